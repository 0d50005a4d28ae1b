using UnityEngine;
using Xunit;

/// <summary>The hero in JLA_1_1: the combo, skills and the joystick, as a person drives them.</summary>
public class MoveTests
{
    static PlayerMoveCS Player { get { return GManagerCS.instance.getHeroTransform().GetComponent<PlayerMoveCS>(); } }



    [Fact]
    public void FireTapsStepThroughTheComboAndEachStepMakesItsEffectAtItsTime()
    {
        using (Run run = Play.Stage())
        {
            run.Host.Command("tap Fire");
            for (int step = 0; step < 4; step++)
            {
                Assert.Equal(step, Player.PlayerState);
                MotionData md = Player.getMD(step);
                string effect = md.EffectSet[0].GetComponent<EffectDataCS>().EffectObject.name + "(Clone)";
                float start = Player.AttackStartTime;
                while (Time.time - start < md.EffectStartTime[0])
                {
                    Assert.Null(GameObject.Find(effect));
                    run.Host.Frames(1);
                }
                // The frame that reaches the effect time makes it, set up in front of the hero.
                GameObject made = GameObject.Find(effect);
                Assert.NotNull(made);
                Vector3 ahead = Player.transform.InverseTransformPoint(made.transform.position);
                Assert.True(ahead.z > 0.3f, "effect at " + ahead);
                if (step == 3) break;
                // A tap queues the next step, which starts at this one's cancel time.
                run.Host.Seconds(0.2f);
                run.Host.Command("tap Fire");
                while (Time.time - start < md.CancelTime) run.Host.Frames(1);
            }
            run.Host.Seconds(1f);
            Assert.Equal(4, Player.PlayerState);
            Assert.Empty(Engine.Exceptions);
        }
    }

    [Fact]
    public void ABlowOnAMonsterHitsItAndTheHudShowsTheCountAndItsBar()
    {
        using (Run run = Play.Stage())
        {
            // The event leaves the hero beside the wave: turn to the nearest monster, then one blow.
            Play.EnterArea(run);
            Transform hero = Player.transform;
            MonsterMoveCS[] monsters = System.Array.ConvertAll(System.Array.FindAll(GManagerCS.instance.getMonsterObject(), m => m != null), m => m.GetComponent<MonsterMoveCS>());
            System.Array.Sort(monsters, (m, n) => Vector3.Distance(hero.position, m.transform.position).CompareTo(Vector3.Distance(hero.position, n.transform.position)));
            Vector3 to = monsters[0].transform.position - hero.position;
            run.Host.Command("axis Horizontal " + to.x.ToString(System.Globalization.CultureInfo.InvariantCulture));
            run.Host.Command("axis Vertical " + to.z.ToString(System.Globalization.CultureInfo.InvariantCulture));
            run.Host.Frames(1);
            run.Host.Command("axis Horizontal 0");
            run.Host.Command("axis Vertical 0");
            run.Host.Command("tap Fire");
            run.Host.Seconds(0.3f);
            // Each monster the blow reached has lost health and counts one hit.
            int hit = System.Array.FindAll(monsters, m => m.getMonsterHP() < m.getMonsterMaxHP()).Length;
            Assert.True(hit > 0);
            UIManagerCS ui = GManagerCS.instance.getUIManager();
            Assert.Equal(hit.ToString(), ui.UI_HitText.Text);
            Assert.True(ui.UI_Hit.renderer.enabled);
            Assert.True(ui.UI_MonBack.renderer.enabled);
            Assert.Empty(Engine.Exceptions);
        }
    }

    [Fact]
    public void ASkillEnergyCannotPayIsRefusedAndOneItCanPaysAndStartsItsCooldown()
    {
        using (Run run = Play.Stage())
        {
            // Superman's slots: 1 flight (skill 0, 10 energy), 2 uppercut (skill 1, 20 energy).
            UIManagerCS ui = GManagerCS.instance.getUIManager();
            Play.Hero.Energy = 15f;
            run.Host.Frames(1);
            Assert.True(ui.UI_FailSkill[1].renderer.enabled);
            Assert.False(ui.UI_FailSkill[0].renderer.enabled);

            run.Host.Command("tap Skill2");
            Assert.Equal(17, Player.PlayerState);
            Assert.Equal(15f, Play.Hero.Energy);
            Assert.Equal(Play.Hero.ActiveSkillMaxTime[1], Play.Hero.ActiveSkillCoolTime[1]);

            run.Host.Command("tap Skill1");
            Assert.Equal(37, Player.PlayerState);
            Assert.Equal(5f, Play.Hero.Energy);
            // Its 5.5 s cooldown, less the cooldown stat's percent.
            Assert.Equal(5.5f * (1f - AManager.instance.PlayerStatArray[10] / 100f), Play.Hero.ActiveSkillMaxTime[0], 4);
            Assert.True(Play.Hero.ActiveSkillCoolTime[0] < 0.1f);
            run.Host.Seconds(1f);
            // The icon fills as the cooldown runs: a fifth of the 20 high clip after about 1.1 s.
            float filled = ui.UI_Skill_OnImg[0].ClippingRect.rect.height;
            Assert.InRange(filled, 3f, 5f);

            // Not ready yet: a second press is refused and costs nothing.
            Play.Hero.Energy = 50f;
            run.Host.Seconds(1f);
            run.Host.Command("tap Skill1");
            Assert.Equal(50f, Play.Hero.Energy);
            Assert.Empty(Engine.Exceptions);
        }
    }

    [Fact]
    public void FlashsBounceDrawsAmongEveryMonsterInReach()
    {
        using (Run run = Play.Stage())
        {
            Play.EnterArea(run);
            Transform hero = Player.transform;
            GameObject[] monsters = System.Array.FindAll(GManagerCS.instance.getMonsterObject(), m => m != null);
            hero.position = (monsters[0].transform.position + monsters[1].transform.position) / 2f;
            var bounce = typeof(PlayerMoveCS).GetMethod("setBounceAttack", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance);
            bool[] faced = new bool[2];
            for (int draw = 0; draw < 20; draw++)
            {
                hero.rotation = Quaternion.identity;
                bounce.Invoke(Player, null);
                for (int m = 0; m < 2; m++)
                    if (Vector3.Angle(hero.forward, monsters[m].transform.position - hero.position) < 1f) faced[m] = true;
            }
            Assert.True(faced[0] && faced[1]);
        }
    }

    [Fact]
    public void TheHudFollowsHealthEnergyAndExpAndShowsTheAutosave()
    {
        using (Run run = Play.Stage())
        {
            UIManagerCS ui = GManagerCS.instance.getUIManager();
            float[] stat = AManager.instance.PlayerStatArray;
            Play.Hero.Health = stat[0] / 2f;
            Play.Hero.Energy = stat[1] / 4f;
            Play.Hero.Exp = 12;
            run.Host.Frames(1);
            // Bars 76 and 62 wide; one exp segment per tenth of the 25 that level 1 needs.
            Assert.Equal(38f, ui.UI_HP[1].ClippingRect.rect.width, 2);
            Assert.Equal(15.5f, ui.UI_MP[1].ClippingRect.rect.width, 2);
            Assert.Equal(4, System.Array.FindAll(ui.UI_Exp, e => e.renderer.enabled).Length);

            // Area_1 saves on entry, and the popup shows for two seconds; the camera has snapped to
            // the area's framing, 6 from the pivot.
            Play.EnterArea(run);
            Assert.Equal(6f, Vector3.Distance(GameObject.Find("Main Camera").transform.position, GameObject.Find("HeroCenter").transform.position), 3);
            Assert.True(ui.UI_Saving.renderer.enabled);
            run.Host.Seconds(2.1f);
            Assert.False(ui.UI_Saving.renderer.enabled);
            Assert.Empty(Engine.Exceptions);
        }
    }

    [Fact]
    public void TheJoystickMovesTheHeroInTheFrameOfTheCamera()
    {
        using (Run run = Play.Stage())
        {
            // An area's camera data, turned to look along +x.
            Transform camera = GameObject.Find("Main Camera").transform;
            camera.GetComponent<CameraMoveCS>().setCameraData(0, 4f, 90f, 30f, null);
            run.Host.Seconds(1.5f);
            Assert.InRange(Mathf.DeltaAngle(camera.eulerAngles.y, 90f), -2f, 2f);

            // The joystick's centre is at screen (100, 100); dragging its knob up runs "up" the screen.
            Transform hero = Player.transform;
            Vector3 from = hero.position;
            run.Host.Command("mouse down 100 100");
            run.Host.Frames(1);
            run.Host.Command("mouse drag 100 160");
            run.Host.Seconds(0.5f);
            Vector3 moved = hero.position - from;
            Assert.Equal(16, Player.PlayerState);
            Assert.True(moved.x > 0.8f && Mathf.Abs(moved.z) < 0.1f, "moved " + moved);
            Assert.InRange(Mathf.DeltaAngle(hero.eulerAngles.y, 90f), -2f, 2f);
            // The camera has followed, still looking along +x.
            Assert.InRange(camera.InverseTransformPoint(hero.position).z, 3f, 8f);
            run.Host.Command("mouse up 100 160");
            run.Host.Frames(2);
            Assert.Equal(17, Player.PlayerState);
            // On the floor: the ground ray keeps it on the shadow plane, 0.005 above the top.
            Assert.InRange(hero.position.y, 0f, 0.01f);
            Assert.Empty(Engine.Exceptions);
        }
    }

    [Fact]
    public void OnAPhoneAnotherFingerLiftingLeavesTheJoystickHeld()
    {
        using (Run run = Play.Stage())
        {
            Application.platform = RuntimePlatform.Android;
            try
            {
                // A finger on the right of the screen, the stick dragged up past its base with a
                // second one, then the first lifts.
                run.Host.Command("touch began 800 300 0");
                run.Host.Frames(1);
                run.Host.Command("touch began 100 100 1");
                run.Host.Frames(1);
                run.Host.Command("touch moved 100 300 1");
                run.Host.Frames(1);
                run.Host.Command("touch ended 800 300 0");
                run.Host.Frames(2);
                Vector3 from = Player.transform.position;
                run.Host.Seconds(0.5f);
                Assert.True(GManagerCS.instance.getUIManager().JoystickPosition.y > 0.5f);
                Assert.True(Vector3.Distance(from, Player.transform.position) > 0.5f);
            }
            finally { Application.platform = RuntimePlatform.LinuxPlayer; }
        }
    }
}
