using System;
using System.IO;
using Xunit;

// The tests read the console and the scripts' static state, so they run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

public static class Output
{
    // Runs the action and gives the console lines that it wrote.
    public static string[] Capture(Action action)
    {
        TextWriter console = Console.Out;
        StringWriter writer = new StringWriter();
        Console.SetOut(writer);
        try
        {
            action();
        }
        finally
        {
            Console.SetOut(console);
        }
        return writer.ToString().Split(Environment.NewLine, StringSplitOptions.RemoveEmptyEntries);
    }
}
