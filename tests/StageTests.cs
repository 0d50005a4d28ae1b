/*
 * Starts the game in a fresh Run, loads stage JLA_1_1 and checks what survives a restart. Progress
 * is written by FileSave and the hero's place by LocationSave, and the sound setting persists as
 * well. Run.Restart starts the game again on the same save file, so each test writes state,
 * restarts, reloads the stage and reads AManager.instance afresh. The remaining tests check how a
 * stage opens: where the hero stands, its health and energy, the Fire2 control and the delayed
 * music.
 */
using System.IO;
using UnityEngine;
using Xunit;

public class StageTests
{
    [Fact]
    public void FirstStartWritesTheStartingSaveAndTheNextStartReadsIt()
    {
        using (Run run = new Run())
        {
            Assert.True(run.Host.Load("JLA_1_1"));
            // The first load alone creates the save file, before the test has saved anything.
            Assert.True(File.Exists(run.SaveFile));
            AManager.instance.GameSaveClass.PowerPoint = 777;
            AManager.instance.HeroClass[1].Level = 4;
            AManager.instance.FileSave();
            // After Restart the asserts can only see values that came back from the file.
            run.Restart();
            Assert.True(run.Host.Load("JLA_1_1"));
            AManager a = AManager.instance;
            Assert.Equal(777, a.GameSaveClass.PowerPoint);
            Assert.Equal(4, a.HeroClass[1].Level);
            // Besides the edited values, the starting save unlocks heroes 0 to 2 only, plus
            // chapter 0 and its first mission.
            Assert.True(a.HeroClass[0].Unlock && a.HeroClass[1].Unlock && a.HeroClass[2].Unlock);
            Assert.False(a.HeroClass[3].Unlock || a.HeroClass[4].Unlock);
            Assert.True(a.ChapterClass[0].ChapterUnlock);
            Assert.Equal(1, a.ChapterClass[0].MissionUnlock[0]);
            Assert.Equal(0, a.ChapterClass[0].MissionUnlock[1]);
            Assert.Empty(Engine.Exceptions);
        }
    }

    [Fact]
    public void AChangedProgressFileResetsToTheStartingValues()
    {
        using (Run run = new Run())
        {
            run.Host.Load("JLA_1_1");
            AManager.instance.GameSaveClass.PowerPoint = 5000;
            AManager.instance.FileSave();
            byte[] file = File.ReadAllBytes(run.SaveFile);
            // Flipping bits in the last byte changes the contents but not the length, and the load
            // must then fall back to the starting total of 1000.
            file[file.Length - 1] ^= 0x5a;
            File.WriteAllBytes(run.SaveFile, file);
            run.Restart();
            run.Host.Load("JLA_1_1");
            Assert.Equal(1000, AManager.instance.GameSaveClass.PowerPoint);
        }
    }

    [Fact]
    public void AProgressFileOfAnotherDeviceLeavesNothingOfItsOwn()
    {
        using (Run run = new Run())
        {
            run.Host.Load("JLA_1_1");
            AManager a = AManager.instance;
            a.ChapterClass[1].ChapterUnlock = true;
            a.ChapterClass[0].MissionUnlock[3] = 1;
            a.GameSaveClass.SaveCheck = true;
            a.GameSaveClass.PlayHeroIndex = 1;
            // Saving under a different device id must make the next load discard every field set
            // above.
            a.uID_Device = "another device";
            a.FileSave();
            run.Restart();
            run.Host.Load("JLA_1_1");
            a = AManager.instance;
            Assert.False(a.ChapterClass[1].ChapterUnlock);
            Assert.Equal(0, a.ChapterClass[0].MissionUnlock[3]);
            Assert.False(a.GameSaveClass.SaveCheck);
            Assert.Equal(0, a.GameSaveClass.PlayHeroIndex);
        }
    }

    [Fact]
    public void ARejectedLocationFileIsResetAndTheNextStartKeepsTheProgress()
    {
        using (Run run = new Run())
        {
            run.Host.Load("JLA_1_1");
            // Only the location file is written under the other device id, so only that file is
            // rejected.
            AManager.instance.uID_Device = "another device";
            AManager.instance.LocationSave();
            run.Restart();
            run.Host.Load("JLA_1_1");
            // This progress save comes after the rejected location file was reset, and it must
            // survive the next restart.
            AManager.instance.GameSaveClass.PowerPoint = 4321;
            AManager.instance.FileSave();
            run.Restart();
            run.Host.Load("JLA_1_1");
            Assert.Equal(4321, AManager.instance.GameSaveClass.PowerPoint);
        }
    }

    [Fact]
    public void ASavedPlaceIsWhereTheNextStartPutsTheHero()
    {
        using (Run run = new Run())
        {
            run.Host.Load("JLA_1_1");
            _GameSaveClass save = AManager.instance.GameSaveClass;
            // SaveCheck is set and both saves are written, because progress and place are stored
            // in separate files.
            save.SaveCheck = true;
            save.PLLocation = new[] { 3f, 0f, 5f };
            save.PLRotation = new[] { 0f, 90f, 0f };
            AManager.instance.FileSave();
            AManager.instance.LocationSave();
            run.Restart();
            run.Host.Load("JLA_1_1");
            Transform hero = GManagerCS.instance.getHeroTransform();
            Assert.Equal(new Vector3(3f, 0f, 5f), hero.position);
            // Compared to two decimal places, since the angle passes through float rotation math.
            Assert.Equal(90f, hero.eulerAngles.y, 2);
        }
    }

    [Fact]
    public void AStageStartsWithTheHeroAtAreaPlayerAndFullHealth()
    {
        using (Run run = new Run())
        {
            run.Host.Load("JLA_1_1");
            // Three frames let the stage place the hero and fill its stats before they are read.
            run.Host.Frames(3);
            Transform hero = GManagerCS.instance.getHeroTransform();
            Assert.Equal("Superman", hero.name);
            Assert.True(Vector3.Distance(GameObject.Find("Area_Player").transform.position, hero.position) < 0.01f);
            AManager a = AManager.instance;
            Assert.True(a.PlayerStatArray[0] > 0);
            // Full health means the first two PlayerStatArray entries equal hero 0's Health and
            // Energy.
            Assert.Equal(a.PlayerStatArray[0], a.HeroClass[0].Health);
            Assert.Equal(a.PlayerStatArray[1], a.HeroClass[0].Energy);
            Assert.NotNull(GameObject.Find("Map_Prefab"));
            Assert.Empty(Engine.Exceptions);
        }
    }

    [Fact]
    public void Fire2PressesTheStagesFire2ButtonPlacedFromTheCameraWidth()
    {
        using (Run run = Play.Stage())
        {
            FireControll fire2 = GameObject.Find("Fire2").GetComponent<FireControll>();
            // The expected x is 960 less 340, which matches a placement measured from the camera
            // width.
            Assert.Equal(960f - 340f, fire2.guiTexture.pixelInset.x);
            // Driving the Fire2 axis must press Fire2 and leave Fire1 unpressed.
            run.Host.Command("axis Fire2 1");
            run.Host.Frames(1);
            Assert.True(fire2.isPress);
            Assert.False(GameObject.Find("Fire1").GetComponent<FireControll>().isPress);
        }
    }

    [Fact]
    public void TheMusicStartsAfterTwoSecondsOnlyWithSoundOn()
    {
        using (Run run = new Run())
        {
            run.Host.Load("JLA_1_1");
            // At 1.5 s the music has not begun, and by 2.5 s it has, which brackets the two-second
            // delay.
            run.Host.Seconds(1.5f);
            Assert.False(SoundBGM.instance.IsPlaying());
            run.Host.Seconds(1f);
            Assert.True(SoundBGM.instance.IsPlaying());

            // SoundCheck 1 turns sound off and is saved so it holds across the restart; three
            // seconds in, the music still has not started.
            AManager.instance.SoundCheck = 1;
            AManager.instance.FileSave();
            run.Restart();
            run.Host.Load("JLA_1_1");
            run.Host.Seconds(3f);
            Assert.False(SoundBGM.instance.IsPlaying());
        }
    }
}
