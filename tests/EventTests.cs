/*
 * Drives the stage scene JLA_1_1 through its event scripts and the end-of-stage flow, each test
 * opening a Run, loading the scene and stepping a few frames before using GManagerCS.instance. An
 * event script starts with setEvent, whose second argument marks an ending event. Taps on Next,
 * Skip and the result buttons go through run.Host.Command, and time passes only through Frames and
 * Seconds, so every assertion reads the state at a chosen simulated moment. Most tests close by
 * requiring Engine.Exceptions to be empty, so a logged exception fails a test even when the
 * visible state looks right.
 */
using UnityEngine;
using Xunit;

public class EventTests
{
    /// <summary>
    /// Looks up the talk box on every call instead of caching it, because the box exists only while
    /// a line is shown; the cast passes a null result through when there is none.
    /// </summary>
    static TalkManagerCS Talk() { return (TalkManagerCS)Object.FindObjectOfType(typeof(TalkManagerCS)); }

    [Fact]
    public void AnEventWaitsForNextOnItsTalkAndEndsWithTheHeroAtTheEndPoint()
    {
        using (Run run = new Run())
        {
            run.Host.Load("JLA_1_1");
            // Three frames let the scene's start-up code run, so GManagerCS.instance and the hero
            // exist before setEvent is called.
            run.Host.Frames(3);
            GManagerCS g = GManagerCS.instance;
            // setEvent returns true when the named script exists. The hero is hidden for the
            // event, and no talk has opened yet because the first line comes after a delay.
            Assert.True(g.setEvent("s1", false));
            Assert.False(g.getHeroTransform().gameObject.activeSelf);
            Assert.Null(Talk());
            run.Host.Seconds(1.2f);
            // After the wait the boss speaks, and the event stays on this line until Next.
            Assert.Equal("Joker", Talk().NameText.Text);
            // EventChar slot 9 holds the speaker that walks in, and its entrance comes with a
            // smoke effect.
            Assert.NotNull(g.EventChar[9]);
            Assert.True(g.EventChar[9].animation.IsPlaying("Walk_01"));
            Assert.NotNull(GameObject.Find("EventSmoke(Clone)"));
            // Three more seconds with no tap leave the same speaker on screen, which shows the
            // talk never times out on its own.
            run.Host.Seconds(3f);
            Assert.Equal("Joker", Talk().NameText.Text);
            // A speaker with no face of its own (index 0 or 1) shows the default face 0.
            Talk().setTalk(true, false, 0, "...");
            Assert.Equal(0, Talk().TalkFace.curAnimIndex);
            // Each Next advances exactly one line, and the Next after the last line ends the
            // event.
            run.Host.Command("tap Next");
            Assert.Equal("Superman", Talk().NameText.Text);
            Assert.Equal("Then I will end the show myself.", Talk().TalkText.Text);
            run.Host.Command("tap Next");
            Assert.False(g.isEventScript);
            Transform hero = g.getHeroTransform();
            Assert.True(hero.gameObject.activeSelf);
            // The hero is set exactly on the EventEnd1 marker, so the positions are compared
            // without tolerance.
            Assert.Equal(GameObject.Find("EventEnd1").transform.position, hero.position);
            // The talk box and smoke are gone only one frame later, because Unity destroys objects
            // at the end of a frame.
            run.Host.Frames(1);
            Assert.Null(Talk());
            Assert.Null(GameObject.Find("EventSmoke(Clone)"));
            Assert.True(SoundBGM.instance.IsPlaying());
            Assert.Empty(Engine.Exceptions);
        }
    }

    [Fact]
    public void SkipJumpsToTheEndOfTheEventFromEitherTalk()
    {
        // Runs the scenario twice, each time in a fresh Run. With next at 0, Skip is tapped on the
        // first line; with next at 1, it is tapped after one Next. Both must reach the same end
        // state.
        for (int next = 0; next < 2; next++)
        using (Run run = new Run())
        {
            run.Host.Load("JLA_1_1");
            run.Host.Frames(3);
            // With KoreaCheck at 1 the talk uses the Korean lines, which are checked by their
            // opening words.
            AManager.instance.KoreaCheck = 1;
            GManagerCS.instance.setEvent("s1", false);
            run.Host.Seconds(1.2f);
            Assert.StartsWith("내 작은 놀이터", Talk().TalkText.Text);
            // From the second talk, one line nearer the end.
            if (next == 1) run.Host.Command("tap Next");
            // Skip ends the event at once and leaves the hero at EventEnd1, just as a finished
            // event does.
            run.Host.Command("tap Skip");
            Assert.False(GManagerCS.instance.isEventScript);
            Assert.Equal(GameObject.Find("EventEnd1").transform.position, GManagerCS.instance.getHeroTransform().position);
            Assert.Empty(Engine.Exceptions);
        }
    }

    [Fact]
    public void AMissingEventScriptReturnsFalseSoTheCallerEndsTheStage()
    {
        using (Run run = new Run())
        {
            run.Host.Load("JLA_1_1");
            run.Host.Frames(3);
            // No script named "none" exists, so setEvent returns false and the game never enters
            // event mode, even with the ending flag set.
            Assert.False(GManagerCS.instance.setEvent("none", true));
            Assert.False(GManagerCS.instance.isEventScript);
        }
    }

    [Fact]
    public void AStageEndingWithNoEventTurnsTheCameraToTheHeroAndNextLeavesCleanly()
    {
        using (Run run = new Run())
        {
            run.Host.Load("JLA_1_1");
            run.Host.Frames(3);
            // Market code 0 is also used by the other tests that go on to the result buttons; the
            // test that opens the store page sets 1 instead.
            AManager.instance.IndicatorMarketCode = 0;
            // The boss dies in no area with an ending event: the stage ends at once.
            GManagerCS.instance.setAreaMonsterDie(true);
            // 8.5 seconds carries the end sequence to the point where the result screen takes
            // taps.
            run.Host.Seconds(8.5f);
            Transform hero = GManagerCS.instance.getHeroTransform();
            Vector3 toCamera = GameObject.Find("Main Camera").transform.position - hero.position;
            // A positive dot product between the hero's forward vector and the vector to the
            // camera means the hero faces the camera.
            Assert.True(Vector3.Dot(hero.forward, toCamera) > 0f);
            run.Host.Command("tap 10_Next_Button");
            Assert.Equal("JLA_1_2", Application.loadedLevelName);
            Assert.Empty(Engine.Exceptions);
        }
    }

    [Fact]
    public void AnEndingEventRollsTheCreditsAndOpensTheResultScreen()
    {
        using (Run run = new Run())
        {
            run.Host.Load("JLA_1_1");
            run.Host.Frames(3);
            // The true argument marks s2 as an ending event, so after its talk the game rolls the
            // credits instead of handing control back.
            GManagerCS.instance.setEvent("s2", true);
            run.Host.Command("tap Next");
            SpriteText roll = GameObject.Find("StepRoll").GetComponent<SpriteText>();
            // The credits start on the first AboutUsText entry.
            Assert.Equal(AManager.instance.AboutUsText[0], roll.Text);
            // There is no Result after 99 seconds but there is one two seconds later, which pins
            // when the roll gives way to the result screen.
            run.Host.Seconds(99f);
            Assert.Null(GameObject.Find("Result"));
            run.Host.Seconds(2f);
            ResultScript result = GameObject.Find("Result").GetComponent<ResultScript>();
            Assert.True(AManager.instance.PlayUICheck);
            // Another 6.5 seconds brings up the stage-clear mark over a nearly opaque black
            // background.
            run.Host.Seconds(6.5f);
            Assert.True(result.stageClear.renderer.enabled);
            Assert.True(result.BlackBG.renderer.material.color.a > 0.9f);
            Assert.Empty(Engine.Exceptions);
        }
    }

    /// <summary>Plays on through both waves of Area_1, then up into Area_2 and its boss, each felled by one blow.</summary>
    static ResultScript ClearByPlay(Run run)
    {
        // Holding Vertical at 1 keeps the hero walking forward. On each frame, every live monster
        // takes 10000 damage and any running event is skipped, for at most 600 frames or until
        // Result appears.
        run.Host.Command("axis Vertical 1");
        for (int i = 0; i < 600 && GameObject.Find("Result") == null; i++)
        {
            foreach (GameObject m in GManagerCS.instance.getMonsterObject())
                if (m != null) m.GetComponent<MonsterMoveCS>().setHit(false, Vector3.zero, Quaternion.identity, 10000, 1, 1f, false);
            if (GManagerCS.instance.isEventScript) run.Host.Command("tap Skip");
            run.Host.Frames(1);
        }
        Assert.NotNull(GameObject.Find("Result"));
        return GameObject.Find("Result").GetComponent<ResultScript>();
    }

    [Fact]
    public void ClearingAStageByPlayShowsItsResultsAndNextSavesTheNextMissionUnlocked()
    {
        using (Run run = Play.Stage())
        {
            Play.EnterArea(run);
            _GameSaveClass save = AManager.instance.GameSaveClass;
            // Points and time saved on entering the area are kept, to compare against the values
            // after the clear and after the restart.
            int savedTime = save.ClearTime, savedBattle = save.BattlePoint;
            AreaSetCS area2 = GameObject.Find("Area_2").GetComponent<AreaSetCS>();
            ResultScript result = ClearByPlay(run);
            Assert.True(area2.isEnter);
            Assert.True(save.ClearTime > savedTime);
            Assert.True(save.BattlePoint > savedBattle);
            Assert.Equal(save.BattlePoint.ToString(), result.Result_Text[0].Text);
            // Clear time is held in seconds and shown as minutes and two-digit seconds; for
            // example, 75 gives "1:15".
            Assert.Equal(save.ClearTime / 60 + ":" + (save.ClearTime % 60).ToString("00"), result.Result_Text[2].Text);
            Assert.All(result.Result_Text, t => Assert.NotEqual("", t.Text));
            Assert.Equal("Hero Card 3 open!", result.SCardOpen_Text.Text);
            // Quitting on the result screen resumes at the in-area save, with its points only.
            run.Restart();
            run.Host.Load("JLA_1_1");
            save = AManager.instance.GameSaveClass;
            Assert.Equal(savedBattle, save.BattlePoint);
            Assert.Equal(savedTime, save.ClearTime);
            // The second mission stays locked until Next is pressed on the result screen.
            Assert.Equal(0, AManager.instance.ChapterClass[0].MissionUnlock[1]);
            run.Host.Frames(5);
            ClearByPlay(run);
            // Next saves the unlock and the first mission's result, and the reload after the
            // restart proves both were written.
            run.Host.Command("tap 10_Next_Button");
            run.Restart();
            run.Host.Load("JLA_1_1");
            _ChapterClass chapter = AManager.instance.ChapterClass[0];
            Assert.Equal(1, chapter.MissionUnlock[1]);
            Assert.True(chapter.MissionResult[0, 0] > 0);
            Assert.Empty(Engine.Exceptions);
        }
    }

    [Fact]
    public void NextAfterTheLastMissionOfAChapterLoadsTheNextChapterAndSavesIt()
    {
        using (Run run = new Run())
        {
            run.Host.Load("JLA_1_5");
            run.Host.Frames(3);
            // Mission index 4 makes JLA_1_5 the last mission of chapter one, so Next goes on to
            // chapter two.
            AManager.instance.GameSaveClass.MissionNowIndex = 4;
            GManagerCS.instance.setEvent("s2", true);
            run.Host.Command("tap Skip");
            run.Host.Seconds(8.5f);
            run.Host.Command("tap 10_Next_Button");
            Assert.Equal("JLA_2_1", Application.loadedLevelName);
            Assert.NotNull(GameObject.Find("HeroCenter"));
            run.Restart();
            run.Host.Load("JLA_2_1");
            AManager a = AManager.instance;
            // Chapter index 1 is the second chapter, and the mission index starts again at 0.
            Assert.Equal(1, a.GameSaveClass.ChapterNowIndex);
            Assert.Equal(0, a.GameSaveClass.MissionNowIndex);
            // Finishing the chapter's last mission unlocks the support card listed at
            // SupportCardOpenData[4], setting it to 1.
            Assert.Equal(1, a.SupportCardClass.SupportCardUnlock[a.SupportCardOpenData[4]]);
            Assert.Empty(Engine.Exceptions);
        }
    }

    [Fact]
    public void TheReviewOfferGivesPowerPointsAndOpensTheStorePage()
    {
        using (Run run = new Run())
        {
            run.Host.Load("JLA_1_1");
            run.Host.Frames(3);
            // Market code 1 brings up the offer button on the result screen.
            AManager.instance.IndicatorMarketCode = 1;
            int points = AManager.instance.GameSaveClass.PowerPoint;
            GManagerCS.instance.setEvent("s2", true);
            run.Host.Command("tap Skip");
            run.Host.Seconds(6.5f);
            run.Host.Command("tap Result/1_Yes_Button");
            // The store page is seen only through the "[OpenURL] " line written to the run output.
            Assert.Contains("[OpenURL] ", run.Output.ToString());
            run.Restart();
            run.Host.Load("JLA_1_1");
            Assert.True(AManager.instance.isComment);
            // Accepting the offer sets isComment and adds 500 PowerPoint, and both survive the
            // restart.
            Assert.Equal(points + 500, AManager.instance.GameSaveClass.PowerPoint);
        }
    }

    [Fact]
    public void TheMissionButtonGoesToTheMainMenu()
    {
        using (Run run = new Run())
        {
            run.Host.Load("JLA_1_1");
            run.Host.Frames(3);
            AManager.instance.IndicatorMarketCode = 0;
            GManagerCS.instance.setEvent("s2", true);
            run.Host.Command("tap Skip");
            run.Host.Seconds(8.5f);
            run.Host.Command("tap 13_Mission_Button");
            Assert.True(AManager.instance.MainMenuGo);
            // JLA_0 is not a scene of this program, so the load is confirmed through the logged
            // message instead of the loaded level.
            Assert.Contains("[LoadLevel] scene \"JLA_0\" is not part of this code", run.Output.ToString());
        }
    }
}
