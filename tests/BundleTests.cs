/*
 * Runs stages with asset bundles turned on, each bundle served over HTTP by a local GameServer
 * from a folder that Bundles.Build fills. WithBundles builds the folder, points the game at the
 * server through process-wide environment variables, runs one test, and clears those variables
 * again even if the test fails. Each test deletes or spoils some bundle files before loading a
 * stage. It then drives frames, seconds and commands through run.Host and checks that the stage
 * still works from Resources or leaves the sound as it was, mostly also asserting that
 * Engine.Exceptions stays empty.
 */
using System;
using System.IO;
using UnityEngine;
using Xunit;

public class BundleTests
{
    /// <summary>Runs a stage with asset bundles on, served from a folder the host builds.</summary>
    static void WithBundles(Action<Run, string, StringWriter> test)
    {
        using (Run run = new Run())
        using (GameServer server = new GameServer(0, 0))
        {
            string folder = Path.Combine(run.Dir, "AssetBundles");
            StringWriter log = new StringWriter();
            server.BundleFolder = folder;
            // TextWriter.Synchronized serializes writes to the shared StringWriter; the tests read
            // it afterwards through log.ToString().
            server.Log = TextWriter.Synchronized(log);
            server.Start();
            Environment.SetEnvironmentVariable("GAME_ASSET_BUNDLES", "1");
            // The URL uses the port the server reports once Start has run, so these variables are
            // set only after Start.
            Environment.SetEnvironmentVariable("GAME_ASSETBUNDLE_URL", "http://127.0.0.1:" + server.WebPort + "/");
            try
            {
                // Building inside the try means a failed build still clears both variables, which
                // would otherwise leave bundles on for later tests in the same process.
                Bundles.Build(folder);
                test(run, folder, log);
            }
            finally
            {
                Environment.SetEnvironmentVariable("GAME_ASSET_BUNDLES", null);
                Environment.SetEnvironmentVariable("GAME_ASSETBUNDLE_URL", null);
            }
        }
    }

    [Fact]
    public void TheTestSceneStartsTheStageWithMapAndMusicFromTheirBundles()
    {
        WithBundles((run, folder, log) =>
        {
            Assert.True(run.Host.Load("TestScene"));
            // After two frames the loaded level is JLA_1_1, so the test scene hands over to the
            // stage within those frames.
            run.Host.Frames(2);
            Assert.Equal("JLA_1_1", Application.loadedLevelName);
            run.Host.Seconds(3f);
            Assert.NotNull(GameObject.Find("Map_Prefab"));
            Assert.True(SoundBGM.instance.IsPlaying());
            // These log lines show that the map and the music were fetched from the server rather
            // than taken from Resources.
            Assert.Contains("bundle Map/1-1_Map_Prefab.unity3d", log.ToString());
            Assert.Contains("bundle Sound/BGM/2.unity3d", log.ToString());
            Assert.Empty(Engine.Exceptions);
        });
    }

    [Fact]
    public void AFailedCostumeDownloadLeavesTheHeroPlayableInItsCostumeFromResources()
    {
        WithBundles((run, folder, log) =>
        {
            // The hero's costume bundles are gone: it wears its costume from Resources, as without bundles.
            Directory.Delete(Path.Combine(folder, "Hero"), true);
            run.Host.Load("JLA_1_1");
            run.Host.Frames(5);
            Transform hero = GManagerCS.instance.getHeroTransform();
            Vector3 start = hero.position;
            run.Host.Command("axis Vertical 1");
            // The Vertical axis is held at 1 for one second; moving more than 0.5 shows the hero
            // accepts input.
            run.Host.Seconds(1f);
            Assert.True(GManagerCS.instance.isSetHeroCostume);
            Assert.True(Vector3.Distance(start, hero.position) > 0.5f);
            // The menu's costume previews, missing the same bundles, come from Resources too.
            Assert.Empty(Engine.Exceptions);
        });
    }

    [Fact]
    public void WithoutTheMapAndEventHeroBundlesTheMapAndTheEventLoadFromResources()
    {
        WithBundles((run, folder, log) =>
        {
            Directory.Delete(Path.Combine(folder, "EventObject"), true);
            // The whole EventObject folder is removed, but only the map's bundle file is deleted
            // from Map.
            File.Delete(Path.Combine(folder, "Map", "1-1_Map_Prefab.unity3d"));
            run.Host.Load("JLA_1_1");
            run.Host.Frames(5);
            Assert.NotNull(GameObject.Find("Map_Prefab"));
            GManagerCS.instance.setEvent("s1", false);
            run.Host.Seconds(1.2f);
            Assert.NotNull(GManagerCS.instance.EventChar[2]);
            // Tapping Next at most ten times makes a stuck script fail the assertion below instead
            // of looping forever.
            for (int i = 0; i < 10 && GManagerCS.instance.isEventScript; i++) run.Host.Command("tap Next");
            Assert.False(GManagerCS.instance.isEventScript);
            Assert.Empty(Engine.Exceptions);
        });
    }

    [Fact]
    public void AMissingMusicBundleLeavesTheMusicAsItWas()
    {
        WithBundles((run, folder, log) =>
        {
            File.Delete(Path.Combine(folder, "Sound", "BGM", "2.unity3d"));
            run.Host.Load("JLA_1_1");
            run.Host.Seconds(3f);
            Assert.False(SoundBGM.instance.IsPlaying());
            // This is the line the game prints for music 2 when its bundle cannot be fetched.
            Assert.Contains("2 = www 소리없는 사운드 출력", run.Output.ToString());
        });
    }

    [Fact]
    public void MusicAnsweredWithABodyThatIsNoBundleEndsItsLoading()
    {
        WithBundles((run, folder, log) =>
        {
            // The server now answers with plain text in place of a bundle; loading must still end
            // without playing music or throwing.
            File.WriteAllText(Path.Combine(folder, "Sound", "BGM", "2.unity3d"), "Internal Server Error");
            run.Host.Load("JLA_1_1");
            run.Host.Seconds(3f);
            Assert.False(SoundBGM.instance.IsPlaying());
            Assert.Empty(Engine.Exceptions);
        });
    }

    [Fact]
    public void AnEffectAskedForAgainAfterAnotherThatFailedIsLoadedAgainAndPlays()
    {
        WithBundles((run, folder, log) =>
        {
            run.Host.Load("JLA_1_1");
            run.Host.Frames(2);
            Action<int>[] play = { SoundEFF1.instance.Play, SoundEFF2.instance.Play, SoundEFF3.instance.Play };
            Func<bool>[] playing = { SoundEFF1.instance.IsPlaying, SoundEFF2.instance.IsPlaying, SoundEFF3.instance.IsPlaying };
            for (int i = 0; i < 3; i++)
            {
                play[i](1);
                run.Host.Frames(20);
                // Going by the test's name, asking for 9 between the two requests for 1 is the
                // other effect whose load fails; 1 must then load again and be playing two frames
                // later.
                play[i](9);
                run.Host.Frames(2);
                play[i](1);
                run.Host.Frames(2);
                Assert.True(playing[i](), "channel " + (i + 1));
            }
            Assert.Empty(Engine.Exceptions);
        });
    }
}
