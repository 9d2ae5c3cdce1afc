/*
 * Runs the program's entry point with console output captured and one empty input line, then
 * checks the printed text for the caught-exception message and the final prompt.
 */
using System;
using System.IO;
using System.Reflection;
using Xunit;

public class ProgramTests
{
    [Fact]
    public void MainCatchesTheFaultAndQuits()
    {
        var output = new StringWriter();
        Console.SetOut(output);
        // Gives the program one empty line to read when it asks for Enter.
        Console.SetIn(new StringReader("\n"));

        // Main is invoked with an empty argument array.
        Assembly.Load("HandlingExceptionsUsingTryCatch").EntryPoint!
            .Invoke(null, new object[] { new string[0] });

        var text = output.ToString();
        Assert.Contains("Caught exception 'oh no its > 100'", text);
        Assert.EndsWith("All done, press Enter to Quit" + Environment.NewLine, text);
        Assert.DoesNotContain("managed to get", text);
    }
}
