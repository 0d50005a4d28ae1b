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

/// <summary>The stage as the tests play it.</summary>
public static class Play
{
    public static _HeroClass Hero { get { return AManager.instance.HeroClass[AManager.instance.GameSaveClass.PlayHeroIndex]; } }

    /// <summary>A fresh run of JLA_1_1, a few frames in.</summary>
    public static Run Stage()
    {
        Run run = new Run();
        Assert.True(run.Host.Load("JLA_1_1"));
        run.Host.Frames(5);
        return run;
    }

    /// <summary>Walks the hero up the way into Area_1 and skips the event it opens; its first wave is then out.</summary>
    public static void EnterArea(Run run)
    {
        AreaSetCS area = GameObject.Find("Area_1").GetComponent<AreaSetCS>();
        run.Host.Command("axis Vertical 1");
        for (int i = 0; i < 300 && !area.isEnter; i++) run.Host.Frames(1);
        run.Host.Command("axis Vertical 0");
        run.Host.Frames(1);
        Assert.True(area.isEnter);
        for (int i = 0; i < 300 && GManagerCS.instance.isEventScript; i++) run.Host.Command("tap Skip");
        Assert.False(GManagerCS.instance.isEventScript);
    }
}
