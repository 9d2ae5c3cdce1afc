/*
 * Runs a list-building task with a passed limit, waits for it, and prints either the item count or
 * each exception it threw.
 */
using System;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace HandlingExceptionsUsingTryCatch
{
    class Program
    {
        private static void Main(string[] args)
        {
            // The 2000 becomes the state object, unboxed as the loop bound.
            var task = Task<List<int>>.Factory.StartNew(stateObj =>
            {
                var items = new List<int>();

                for (var i = 0; i < (int)stateObj; i++)
                {
                    items.Add(i);

                    // With a bound of 2000, the throw fires at i = 101, after 102 items were
                    // added, faulting the task.
                    if (i > 100)
                        throw new InvalidOperationException("oh no its > 100")
                        {
                            Source = "taskWithFactoryAndState"
                        };
                }

                return items;
            }, 2000
            );

            try
            {
                // For a faulted task, Wait throws an AggregateException wrapping the task's
                // exceptions, so control jumps to the catch.
                task.Wait();

                if (!task.IsFaulted)
                    Console.WriteLine($"managed to get {task.Result.Count} items");
            }
            catch (AggregateException aggregateException)
            {
                foreach (var exception in aggregateException.InnerExceptions)
                {
                    Console.WriteLine($"Caught exception '{exception.Message}'");
                }
            }
            finally
            {
                // Runs on both paths, once Wait has returned or thrown.
                task.Dispose();
            }

            Console.WriteLine("All done, press Enter to Quit");
            Console.ReadLine();
        }
    }
}
