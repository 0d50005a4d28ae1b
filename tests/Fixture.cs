using System;
using System.IO;
using UnityEngine;
using Xunit;

// The engine stand-in is one static world, so tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>A fresh host whose output is kept, and a save folder of its own.</summary>
public class Run : IDisposable
{
    public readonly StringWriter Output = new StringWriter();
    public Host Host;
    public readonly string Dir = Path.Combine(Path.GetTempPath(), "gametest-" + Guid.NewGuid().ToString("N"));

    public Run()
    {
        Directory.CreateDirectory(Dir);
        Environment.SetEnvironmentVariable("GAME_SAVE_PATH", Dir);
        Environment.SetEnvironmentVariable("GAME_DATA_PATH", Path.Combine(Dir, "Data"));
        Host = new Host(Output);
        GUI.TraceDraws = false;
    }

    /// <summary>Quits the game and starts it again on the same save folder.</summary>
    public void Restart()
    {
        Host.Quit();
        Host = new Host(Output);
    }

    /// <summary>The save folder's progress file.</summary>
    public string SaveFile { get { return Path.Combine(Dir, "DBFile", "JLA.dat"); } }

    public void Dispose()
    {
        Host.Quit();
        Engine.Out = Console.Out;
        try { Directory.Delete(Dir, true); } catch (IOException) { }
    }
}
