/*
 * Each test loads JLA_1_1 through Stage, which returns the PlayUIMainScript on Script_Main, then
 * drives the pause menu by tapping buttons by name. Tap asserts that each button was found and
 * steps one frame after it, so a missing button fails with its name as the message. Values that
 * must persist are checked by calling run.Restart and loading the stage again. A and Hero read
 * AManager.instance on each use, so they follow the current manager after a restart.
 */
using System.Net;
using System.Net.Sockets;
using UnityEngine;
using Xunit;

/// <summary>The pause and hero menu, run from a stage by its buttons and keys.</summary>
public class MenuTests
{
    static AManager A { get { return AManager.instance; } }
    static _HeroClass Hero { get { return AManager.instance.HeroClass[0]; } }

    static PlayUIMainScript Stage(Run run)
    {
        Assert.True(run.Host.Load("JLA_1_1"));
        run.Host.Frames(2);
        return GameObject.Find("Script_Main").GetComponent<PlayUIMainScript>();
    }

    static void Tap(Run run, params string[] names)
    {
        foreach (string n in names) { Assert.True(run.Host.Tap(n), n); run.Host.Frames(1); }
    }

    [Fact]
    public void EscapePausesAndOpensTheStatsAndAQuitPromptGoesBackOnNo()
    {
        using (Run run = new Run())
        {
            PlayUIMainScript menu = Stage(run);
            // Escape pauses the game: PlayUICheck and isNoCount turn on, BGM drops to 0.3 and the
            // stat panel opens.
            run.Host.Command("key escape");
            Assert.True(A.PlayUICheck && GManagerCS.instance.isNoCount);
            Assert.Equal(0.3f, SoundBGM.instance.GetVolume());
            Assert.Same(menu.InfoStat_Panel, menu.PanelManager.CurrentPanel);
            // A second escape while paused opens the quit prompt.
            run.Host.Command("key escape");
            Assert.True(menu.Android_Popup_Panel.shown);
            // No closes the prompt; the tab select then opens the skill panel.
            Tap(run, "2_No_Button", "8_TopTextSelect_Button");
            Assert.False(menu.Android_Popup_Panel.shown);
            Assert.Same(menu.InfoSkill_Panel, menu.PanelManager.CurrentPanel);
            // Back unpauses the game and returns BGM to full volume.
            Tap(run, "2_Back_Button");
            Assert.False(A.PlayUICheck || GManagerCS.instance.isNoCount);
            Assert.Equal(1f, SoundBGM.instance.GetVolume());
            Assert.Empty(Engine.Exceptions);
        }
    }

    [Fact]
    public void AConfirmedStatPointIsStoredAndSavedWhileACancelledOneIsNot()
    {
        using (Run run = new Run())
        {
            PlayUIMainScript menu = Stage(run);
            // Plus raises the shown stat from 12 to 13 and the derived detail value by one before
            // anything is stored.
            Tap(run, "Pause", "8_StatPlus_Button");
            Assert.Equal("13", menu.StatNum_Text[0].Text);
            Assert.Equal(A.PlayerStatArray[2] + 1 + "", GameObject.Find("26_DetailInfoNum_Text").GetComponent<SpriteText>().Text);
            Tap(run, "39_Cancel_Button");
            Assert.Equal(12, Hero.MainStat[0]);
            // Once the only point is spent StatPoint is 0, and the next plus button can no longer
            // be tapped.
            Tap(run, "8_StatPlus_Button", "19_Confirm_Button", "1_Yes_Button");
            Assert.Equal(13, Hero.MainStat[0]);
            Assert.Equal(0, Hero.StatPoint);
            Assert.False(run.Host.Tap("9_StatPlus_Button"));
            run.Restart();
            Stage(run);
            Assert.Equal(13, Hero.MainStat[0]);
            Assert.Empty(Engine.Exceptions);
        }
    }

    [Fact]
    public void ASkillUpgradeSpendsAPointAndStopsAtLevelFive()
    {
        using (Run run = new Run())
        {
            PlayUIMainScript menu = Stage(run);
            // At level 4, skill index 2 opens at 0 while index 3 stays at -1, the closed value.
            Hero.Level = 4;
            Hero.SkillPoint = 10;
            Tap(run, "Pause", "8_TopTextSelect_Button");
            Assert.Equal(0, Hero.ActiveSkillLevel[2]);   // opens at level 4
            Assert.Equal(-1, Hero.ActiveSkillLevel[3]);
            Tap(run, "24_ActiveIcon_Button");
            Assert.Equal("Flight", menu.SkillName_Text.Text);
            Assert.Equal("Superman flies. Landing with kick deals 180% of Attack.", menu.SkillNextInfo_Text[2].Text);
            // Four upgrades take skill 0 to level 5 for 4 of the 10 points. A fifth tap finds no
            // button, and the next-level text is empty.
            for (int i = 0; i < 4; i++) Tap(run, "18_Upgrade_Button");
            Assert.Equal(5, Hero.ActiveSkillLevel[0]);
            Assert.Equal(6, Hero.SkillPoint);
            Assert.False(run.Host.Tap("18_Upgrade_Button"));
            Assert.Equal("", menu.SkillNextInfo_Text[2].Text);
            // The selected skill goes into slot 2 and leaves slot 0; a double tap empties slot 2.
            Tap(run, "7_SlotIcon_Button");
            Assert.Equal(new[] { -1, 1, 0, -1, -1 }, Hero.SkillSlot);
            Tap(run, "7_SlotIcon_Button", "7_SlotIcon_Button");
            Assert.Equal(-1, Hero.SkillSlot[2]);
            Assert.Empty(Engine.Exceptions);
        }
    }

    [Fact]
    public void BuyingACostumeWithTooFewPointsOpensTheBuyListInstead()
    {
        using (Run run = new Run())
        {
            PlayUIMainScript menu = Stage(run);
            // Binds a free loopback port and stops listening on it, so PORT_LOGIN points at a port
            // with nothing behind it.
            TcpListener unused = new TcpListener(IPAddress.Loopback, 0);
            unused.Start();
            A.PORT_LOGIN = ((IPEndPoint)unused.LocalEndpoint).Port;
            unused.Stop();
            Tap(run, "Pause", "20_Costume_Button", "11_CostumeRight_Button", "12_CostumeSelect_Button");
            Assert.Equal("This costume costs 1500 PP. Are you sure to purchase this?", menu.Note_Text.Text);
            Tap(run, "1_Yes_Button");
            run.Host.Frames(10);
            // With 1000 against a price of 1500 the purchase does not go through: the points buy
            // list shows, the points stay at 1000 and the costume stays locked.
            Assert.True(menu.PowerPointPopup_Panel.shown);
            Assert.Equal(1000, A.GameSaveClass.PowerPoint);
            Assert.False(Hero.CostumeUnlock[1]);

            Tap(run, "Exit_Button");
            // With 2000 points the same purchase takes 1500, leaving 500. The costume is worn and
            // Model_1 is attached under the hero.
            A.GameSaveClass.PowerPoint = 2000;
            Tap(run, "1_Yes_Button", "12_CostumeSelect_Button", "2_Back_Button");
            Assert.Equal(500, A.GameSaveClass.PowerPoint);
            Assert.Equal(1, Hero.NowCostume);
            Assert.NotNull(GManagerCS.instance.getHeroTransform().Find("Model_1(Clone)"));
            Assert.Empty(Engine.Exceptions);
        }
    }

    [Fact]
    public void HiringACardTakesItsPriceAndEquippingItRaisesTheDerivedStat()
    {
        using (Run run = new Run())
        {
            PlayUIMainScript menu = Stage(run);
            A.SupportCardClass.SupportCardUnlock[2] = 1;   // as a cleared mission opens it
            Hero.Level = 10;
            // RenewalPlayerStat recomputes PlayerStatArray for the new level, so energy is the
            // value before any card is equipped.
            A.RenewalPlayerStat();
            float energy = A.PlayerStatArray[1];
            Tap(run, "11_SCard_Button_1", "2_CardIcon_Button");
            Assert.Equal("500", menu.AssemblePrice_Text.Text);
            // Hiring takes 500 of the 1000 points and raises the card's unlock value from 1 to 2.
            Tap(run, "8_Assemble_Button", "1_Yes_Button");
            Assert.Equal(500, A.GameSaveClass.PowerPoint);
            Assert.Equal(2, A.SupportCardClass.SupportCardUnlock[2]);
            // The middle plus costs 200 more and sets the card's bonus to +8%.
            Tap(run, "17_MiddleCardPlus_Button", "1_Yes_Button");
            Assert.Equal(300, A.GameSaveClass.PowerPoint);
            Assert.Equal("+8%", menu.CardStatName_Text[2].Text);
            Tap(run, "1_SlotCardIcon_Button", "2_Back_Button");   // slot 1 opened at level 10
            Assert.Equal(2, Hero.SupportCardSlot[1]);
            // Equipped in slot 1, the card raises energy to the base times 1.08, rounded; for
            // example, 250 gives 270.
            Assert.Equal(Mathf.Round(energy * 1.08f), A.PlayerStatArray[1]);
            Assert.Empty(Engine.Exceptions);
        }
    }

    [Fact]
    public void TheSoundOptionFlipsSoundCheckAndTheVolumes()
    {
        using (Run run = new Run())
        {
            Stage(run);
            // The first tap turns sound off: SoundCheck becomes 1 and both volumes go to 0. The
            // next tap restores 0.3 for BGM and 1 for effects.
            Tap(run, "Pause", "10_TopTextSelect_Button", "0_Option_List_Button");
            Assert.Equal(1, A.SoundCheck);
            Assert.Equal(0f, SoundBGM.instance.GetVolume());
            Assert.Equal(0f, SoundEFF3.instance.GetVolume());
            Tap(run, "0_Option_List_Button");
            Assert.Equal(0, A.SoundCheck);
            Assert.Equal(0.3f, SoundBGM.instance.GetVolume());
            Assert.Equal(1f, SoundEFF3.instance.GetVolume());
            // A third tap leaves sound off, and the restart shows the setting was saved.
            Tap(run, "0_Option_List_Button");
            run.Restart();
            Stage(run);
            Assert.Equal(1, A.SoundCheck);
            Assert.Empty(Engine.Exceptions);
        }
    }

    [Fact]
    public void HelpPagesStopAtTheLastAndAHeroResetCosts1000Points()
    {
        using (Run run = new Run())
        {
            PlayUIMainScript menu = Stage(run);
            Hero.MainStat[0] = 20;
            Tap(run, "Pause", "10_TopTextSelect_Button", "2_Option_List_Button");
            Assert.Equal("MainMenu_50", menu.Help_Image.renderer.material.mainTexture.name);
            // Four rights reach the last page. The fifth right is ignored, so one left lands on
            // MainMenu_53.
            for (int i = 0; i < 4; i++) Tap(run, "6_HelpRight_Button");
            Tap(run, "6_HelpRight_Button", "5_HelpLeft_Button");
            Assert.Equal("MainMenu_53", menu.Help_Image.renderer.material.mainTexture.name);
            // The hero reset costs 1000, taking the points to 0 and MainStat[0] from 20 back to
            // 12.
            Tap(run, "9_HelpExit_Button", "4_Option_List_Button", "1_Yes_Button");
            Assert.Equal(0, A.GameSaveClass.PowerPoint);
            Assert.Equal(12, Hero.MainStat[0]);
            Assert.Empty(Engine.Exceptions);
        }
    }
}
