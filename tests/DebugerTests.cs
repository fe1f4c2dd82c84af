/*
 * Checks that Debuger.Open succeeds only the first time for a module, and that an opened module
 * logs at a level set by the log type, with Assert and Exception both going to error, while the
 * unopened Task module stays silent.
 */
using UnityEngine;
using Xunit;

public class DebugerTests
{
    [Fact]
    public void OpenedModuleLogsAtItsLevelAndAClosedOneIsSilent()
    {
        Assert.True(Debuger.Open(DebugType.Resource));
        Assert.False(Debuger.Open(DebugType.Resource));
        string[] lines = Output.Capture(() =>
        {
            Debuger.Log(LogType.Warning, DebugType.Resource, "a");
            Debuger.Log(LogType.Log, DebugType.Resource, "b");
            Debuger.Log(LogType.Assert, DebugType.Resource, "c");
            Debuger.Log(LogType.Exception, DebugType.Resource, "d");
            Debuger.Log(LogType.Error, DebugType.Task, "closed");
        });
        Assert.Equal(new[]
        {
            "Warning [Warning] [Resource]a",
            "Log [Log] [Resource]b",
            "Error [Assert] [Resource]c",
            "Error [Exception] [Resource]d",
        }, lines);
    }
}
