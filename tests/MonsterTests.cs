/*
 * Each test starts from Play.Stage and usually Play.EnterArea, then reads the live monsters
 * through Monsters, which drops the null slots of getMonsterObject and takes each monster's
 * MonsterMoveCS. Hit calls setHit with one fixed set of arguments, and 10000 damage kills any of
 * these monsters at once, with setHit returning true. Checks that depend on time step one frame at
 * a time with an upper bound, so behaviour that never happens fails an assertion instead of
 * hanging the test.
 */
using System;
using UnityEngine;
using Xunit;

/// <summary>Monster waves in JLA_1_1: the hero walks up into Area_1, whose waves come at it.</summary>
public class MonsterTests
{



    static MonsterMoveCS[] Monsters()
    {
        return Array.ConvertAll(Array.FindAll(GManagerCS.instance.getMonsterObject(), m => m != null), m => m.GetComponent<MonsterMoveCS>());
    }

    /// <summary>What an attack effect does to a monster: a light hit of the given damage.</summary>
    static bool Hit(MonsterMoveCS monster, int damage)
    {
        return monster.setHit(false, Vector3.zero, Quaternion.identity, damage, 1, 1f, false);
    }

    [Fact]
    public void EnteringAnAreaSpawnsWaveOneAndKillingItSpawnsWaveTwo()
    {
        using (Run run = Play.Stage())
        {
            Play.EnterArea(run);
            MonsterMoveCS[] wave1 = Monsters();
            Assert.Equal(new[] { "Mon_Jo_AM", "Mon_Jo_AM" }, Array.ConvertAll(wave1, m => m.name));
            // While wave one lives, Lock_1 blocks movement as a solid collider and Door_0 is
            // enabled.
            Assert.False(GameObject.Find("Lock_1").collider.isTrigger);
            Assert.True(GameObject.Find("Door_0").collider.enabled);

            Assert.True(Hit(wave1[0], 10000));
            // Killing only one of the pair does not bring on wave two, and the count stays at two.
            Assert.Equal(2, Monsters().Length);
            Assert.True(Hit(wave1[1], 10000));
            MonsterMoveCS[] wave2 = Monsters();
            Assert.Equal("Mon_Jo_B", wave2[0].name);

            Assert.True(Hit(wave2[0], 10000));
            // The last wave gone, the way on opens and its door hides.
            Assert.True(GameObject.Find("Open_1").collider.isTrigger);
            Assert.False(GameObject.Find("Door_1").collider.enabled);
            // After 2.5 seconds the dead monster has been removed, leaving none.
            run.Host.Seconds(2.5f);
            Assert.Empty(Monsters());
            Assert.Empty(Engine.Exceptions);
        }
    }

    [Fact]
    public void AMonsterAttackWindowLowersTheHeroHealthOncePerWindow()
    {
        using (Run run = Play.Stage())
        {
            Play.EnterArea(run);
            MonsterMoveCS[] wave1 = Monsters();
            Hit(wave1[1], 10000);
            MonsterMoveCS monster = wave1[0];
            int hits = 0, windows = 0;
            bool inWindow = false;
            float health = Play.Hero.Health;
            // A window is the span 0.3 to 0.5 seconds after AttackStartTime while monsterState is
            // 10, counted on the frame it closes, and drops in health are counted over the same
            // frames. Two windows with two drops mean one hit per window from the single remaining
            // attacker.
            for (int i = 0; i < 300 && windows < 2; i++)
            {
                run.Host.Frames(1);
                if (Play.Hero.Health < health) hits++;
                health = Play.Hero.Health;
                bool now = monster.monsterState == 10 && Time.time - monster.AttackStartTime >= 0.3f && Time.time - monster.AttackStartTime <= 0.5f;
                if (inWindow && !now) windows++;
                inWindow = now;
            }
            Assert.Equal(2, windows);
            Assert.Equal(2, hits);
            Assert.Empty(Engine.Exceptions);
        }
    }

    [Fact]
    public void AKilledMonsterGivesExperienceAndTheLevelRisesAtTheThreshold()
    {
        using (Run run = Play.Stage())
        {
            Play.EnterArea(run);
            // Level 1 needs 25; the level-1 monsters give 10 each and the level-2 one 15.
            MonsterMoveCS[] wave1 = Monsters();
            Hit(wave1[0], 10000);
            Hit(wave1[1], 10000);
            Assert.Equal(20, Play.Hero.Exp);
            Assert.Equal(1, Play.Hero.Level);
            Hit(Monsters()[0], 10000);
            Assert.Equal(2, Play.Hero.Level);
            // Reaching 25 experience raises the level to 2, which shows in the level text along
            // with a level_up effect.
            Assert.Equal(0, Play.Hero.Exp);
            Assert.Equal("2", GManagerCS.instance.getUIManager().UI_LevelText.Text);
            Assert.NotNull(GameObject.Find("level_up(Clone)"));
        }
    }

    [Fact]
    public void TheHeroAtNoHealthGetsTheDiePopup()
    {
        using (Run run = Play.Stage())
        {
            Play.EnterArea(run);
            // Down to its last point as the first attack comes.
            for (int i = 0; i < 600 && Array.TrueForAll(Monsters(), m => m.monsterState < 10); i++) run.Host.Frames(1);
            Play.Hero.Health = 1f;
            // Waits up to 150 frames for the popup. Health ends at exactly 0, and the popup sits
            // under PlayUI_Files with the play UI held.
            for (int i = 0; i < 150 && GameObject.Find("DiePopup") == null; i++) run.Host.Frames(1);
            Assert.Equal(0f, Play.Hero.Health);
            Assert.Equal("PlayUI_Files", GameObject.Find("DiePopup").transform.parent.name);
            Assert.True(AManager.instance.PlayUICheck);
        }
    }

    [Fact]
    public void AnItemFromABrokenBoxHealsAQuarterOfTheMaximumAndEndsTheLowHealthAlert()
    {
        using (Run run = Play.Stage())
        {
            float max = AManager.instance.PlayerStatArray[0];
            // At a tenth of maximum health the low-health alert is on. The item heals a quarter of
            // maximum; for example, with a maximum of 1000, health goes from 100 to 350.
            Play.Hero.Health = max / 10f;
            GameObject.Find("ItemBox_1").GetComponent<BoxMoveCS>().setHit(GManagerCS.instance.getHeroTransform(), 10);
            run.Host.Frames(1);
            Assert.Null(GameObject.Find("ItemBox_1"));
            // Walking sideways picks up the item the box dropped, and the loop ends once its
            // pickup effect is gone.
            run.Host.Command("axis Horizontal 1");
            for (int i = 0; i < 120 && GameObject.Find("Item_Effect_01(Clone)") != null; i++) run.Host.Frames(1);
            Assert.Null(GameObject.Find("Item_Effect_01(Clone)"));
            Assert.Equal(max / 10f + max / 4f, Play.Hero.Health, 3);
            // After the heal, the alert's emitter has stopped emitting.
            Assert.False(GameObject.Find("e__PC_damage_screen_alert(Clone)").GetComponent<ParticleEmitter>().emit);
            Assert.Empty(Engine.Exceptions);
        }
    }

    [Fact]
    public void APauseHoldsAMonsterAttackAndShiftsItsTimer()
    {
        using (Run run = Play.Stage())
        {
            Play.EnterArea(run);
            MonsterMoveCS monster = Monsters()[0];
            for (int i = 0; i < 600 && monster.monsterState != 10; i++) run.Host.Frames(1);
            float start = monster.AttackStartTime;
            // While paused the monster stays in state 10. On unpause its AttackStartTime moves
            // forward by the 3 paused seconds, so one more second ends the attack.
            GManagerCS.instance.setObjectPause(true);
            run.Host.Seconds(3f);
            Assert.Equal(10, monster.monsterState);
            GManagerCS.instance.setObjectPause(false);
            Assert.Equal(start + 3f, monster.AttackStartTime, 1);
            run.Host.Seconds(1f);
            Assert.NotEqual(10, monster.monsterState);
        }
    }

    [Fact]
    public void AnEffectHitsEachOfSevenMonstersOncePerWindowInBothOfTwoOverlappingWindows()
    {
        using (Run run = Play.Stage())
        {
            Play.EnterArea(run);
            // The wave's first monster and six copies with IDs of their own, on one spot.
            MonsterMoveCS first = Monsters()[0];
            MonsterMoveCS[] seven = new MonsterMoveCS[7];
            seven[0] = first;
            for (int n = 1; n < 7; n++)
            {
                seven[n] = ((GameObject)UnityEngine.Object.Instantiate(first.gameObject, first.transform.position, first.transform.rotation)).GetComponent<MonsterMoveCS>();
                // Each copy gets its own ID, 101 to 106, so hits are tracked per monster even
                // though all seven share one spot.
                seven[n].initMonsterID(100 + n);
                seven[n].initAnimation(first.name, 0);
            }
            Transform hero = GManagerCS.instance.getHeroTransform();
            // Two type-1 windows, 0 to 0.3 and 0.1 to 0.4, overlap between 0.1 and 0.3.
            float[] start = { 0f, 0.1f }, end = { 0.3f, 0.4f }, length = { 0f, 0f };
            int[] type = { 1, 1 };
            for (int sub = 0; sub < 2; sub++)
            {
                // Resetting the stats at the start of each pass means each effect's damage is
                // measured on its own.
                Array.ForEach(seven, m => m.initMonsterStat(1, 0));
                GameObject effect = new GameObject("Effect");
                effect.transform.position = first.transform.position;
                BoxCollider box = effect.AddComponent<BoxCollider>();
                box.size = new Vector3(10f, 10f, 10f);
                box.isTrigger = true;
                // The first pass tests EffectMoveCS and the second EffectSubMoveCS, both given the
                // same hit data.
                if (sub == 0)
                {
                    EffectMoveCS move = effect.AddComponent<EffectMoveCS>();
                    move.setObject(0, true, hero, null, 1f);
                    move.setHitData(start, end, length, type, 1, false);
                }
                else
                {
                    EffectSubMoveCS move = effect.AddComponent<EffectSubMoveCS>();
                    move.setSubObject(0, true, hero);
                    move.setSubHitData(start, end, length, type, 1, false);
                }
                run.Host.Seconds(0.6f);
                UnityEngine.Object.Destroy(effect);
                run.Host.Frames(1);
                // Each monster ends exactly two below its maximum, one point for each window, so
                // the overlap never hits a monster twice within a window.
                Assert.All(seven, m => Assert.Equal(m.getMonsterMaxHP() - 2, m.getMonsterHP()));
            }
            Assert.Empty(Engine.Exceptions);
        }
    }
}
