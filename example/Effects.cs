using System;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// The heroes' motion data and the effect prefabs it names, as the inspector holds them: under a
/// hero's MDData one child per motion that PlayerMoveCS.getMD looks up (ATT1-4, DOWN, the SKILL*,
/// FLYSTART, FLYATT, HV_G/HV_F, GUN_G/GUN_F) with its MotionData timings, sounds and effect slots;
/// each slot a child with EffectDataCS that points at an effect prefab (a trigger box with
/// EffectMoveCS, named as the scripts know it where they do). Placeholder timings that fit the
/// clip lengths in Heroes: attacks 0.6 s, skills 1.2 s, the rest 1 s.
/// </summary>
public static class Effects
{
    static readonly Dictionary<string, GameObject> prefabs = new Dictionary<string, GameObject>();

    /// <summary>The effect prefab of that name, made once (inside the host's prefab scope).</summary>
    public static GameObject Prefab(string name, Vector3 size)
    {
        GameObject go;
        if (prefabs.TryGetValue(name, out go) && go) return go;
        go = Widgets.Child(null, name);
        go.AddComponent<EffectMoveCS>();
        Widgets.Box(go, new Vector3(0f, size.y * 0.5f, 0f), size, true);
        prefabs[name] = go;
        return go;
    }

    public static void AddMotions(string hero, Transform md)
    {
        string p = hero == "Superman" ? "su" : hero == "Batman" ? "ba" : hero == "Wonder Woman" ? "ww" : hero == "Greenlantern" ? "gl" : "fl";
        Motion(md, "ATT1", 0.35f, 0, false).Window(0.15f, 0.35f, 0).Move(0.05f, 0.2f, 1.5f).Strike(0.15f, "e_" + p + "_att_01", 1, 0.5f).Sound(0.1f, 1);
        Motion(md, "ATT2", 0.35f, 0, false).Window(0.15f, 0.35f, 0).Move(0.05f, 0.2f, 1.5f).Strike(0.15f, "e_" + p + "_att_02", 1, 0.5f).Sound(0.1f, 2);
        Motion(md, "ATT3", 0.4f, 0, false).Window(0.2f, 0.4f, 0).Move(0.05f, 0.25f, 1.5f).Strike(0.2f, "e_" + p + "_att_03", 2, 0.8f).Sound(0.15f, 3);
        Motion(md, "ATT4", 0.5f, 1, false).Window(0.25f, 0.45f, 0).Move(0.1f, 0.3f, 2f).Strike(0.25f, "e_" + p + "_att_04", 3, 1.5f).Sound(0.2f, 1);
        Motion(md, "DOWN", 1f, 0, false);
        switch (hero)
        {
            case "Superman":
                Motion(md, "FLYSTART", 1f, 2, false).Sound(0f, 2);
                Motion(md, "FLYATT", 0.8f, 2, true).Window(0.3f, 0.6f, 0).Strike(0.3f, "e_su_flyatt", 3, 1.5f, 2.5f).Sound(0.3f, 3);
                Motion(md, "HV_G", 0.8f, 1, false).Beam(0.2f, "e_laser_01", "Bip01 Head", 0.8f, 0.25f, 1).Sound(0.2f, 2);
                Motion(md, "HV_F", 0.8f, 1, false).Beam(0.2f, "e_laser_01", "Bip01 Head", 0.8f, 0.25f, 1).Sound(0.2f, 2);
                Motion(md, "SKILL1", 0.8f, 1, false).Beam(0.2f, "e_su_breath", "Bip01 Head", 0.8f, 0.2f, 1).Sound(0.2f, 3);
                Motion(md, "SKILL2", 0.8f, 1, false).Window(0.3f, 0.5f, 0).Strike(0.3f, "e_su_uppercut", 3, 1f).Sound(0.25f, 1);
                Motion(md, "SKILL3", 0.9f, 2, true).Move(0.1f, 0.9f, 6f).Beam(0.1f, "e_su_dash", "Bip01 Spine1", 0.8f, 0.2f, 2).Sound(0.1f, 2);
                Motion(md, "SKILL4", 1f, 2, false).Strike(0.8f, "e_su_pound", 3, 2f, 3f).Sound(0.8f, 3);
                break;
            case "Batman":
                Motion(md, "SKILL1", 0.6f, 1, false).Shot(0.3f, "e_ba_batarang", "Bip01 R Forearm", 8f).Sound(0.3f, 1);
                Motion(md, "SKILL2", 0.8f, 1, false).Strike(0.3f, "e_ba_spinkick", 3, 1f, 1.8f).Sound(0.3f, 2);
                Motion(md, "SKILL3", 0.9f, 2, true).Move(0.1f, 0.8f, 3f).Strike(0.2f, "e_ba_slash", 1, 0.3f).Strike(0.45f, "e_ba_slash", 1, 0.3f).Strike(0.7f, "e_ba_slash", 2, 0.8f).Sound(0.2f, 1).Sound(0.45f, 2).Sound(0.7f, 3);
                Motion(md, "SKILL4", 0.9f, 1, false).Move(0.05f, 0.3f, -3f).Bomb(0.3f, "e_ba_batbomb", 4f, 0.4f, 3, 1.5f).Sound(0.7f, 3);
                Motion(md, "SKILL5", 0.9f, 1, false).Strike(0.4f, "e_ba_skill_05", 2, 1f, 2f).Sound(0.4f, 2);
                Motion(md, "SKILL6", 1f, 2, false).Strike(0.6f, "e_ba_skill_06", 3, 2f, 3f).Sound(0.6f, 3);
                break;
            case "Wonder Woman":
                Motion(md, "SKILL1", 0.8f, 1, false).Beam(0.1f, "e_ww_heal", "Bip01 Spine1", 1f, 0f, 0).Sound(0.1f, 2);
                Motion(md, "SKILL2", 0.8f, 1, false).Strike(0.4f, "e_ww_skill_02", 3, 1.5f, 2f).Sound(0.4f, 3);
                Motion(md, "SKILL3", 0.8f, 1, true).Move(0.1f, 0.5f, 4f).Strike(0.3f, "e_ww_skill_03", 2, 1f).Sound(0.3f, 1);
                Motion(md, "SKILL4", 0.9f, 1, false).Strike(0.5f, "e_ww_skill_04", 3, 1.5f, 2.5f).Sound(0.5f, 3);
                // The counter stance: a hit inside its location-4 window starts SKILL5_2.
                Motion(md, "SKILL5", 1f, 1, false).Window(0.1f, 1f, 4).Sound(0.1f, 2);
                Motion(md, "SKILL5_2", 0.6f, 2, false).Strike(0.1f, "e_ww_counter", 3, 1.5f, 1.5f).Sound(0.1f, 1);
                Motion(md, "SKILL6", 1f, 1, false).Rope(0.2f, "e_w_rope", "Bip01 R Forearm").Sound(0.2f, 2);
                Motion(md, "SKILL6_2", 0.8f, 2, false).Strike(0.5f, "e_ww_throw", 3, 2f, 2f).Sound(0.5f, 3);
                break;
            case "Greenlantern":
                Motion(md, "FLYSTART", 1f, 2, false).Sound(0f, 2);
                Motion(md, "FLYATT", 0.8f, 2, true).Window(0.3f, 0.6f, 0).Strike(0.35f, "e_gl_flyatt", 3, 1.5f, 2.5f).Sound(0.35f, 3);
                Motion(md, "GUN_G", 0.7f, 1, false).Shot(0.2f, "e_gl_bullet", "Bip01 R Forearm", 10f).Shot(0.4f, "e_gl_bullet", "Bip01 R Forearm", 10f).Shot(0.6f, "e_gl_bullet", "Bip01 R Forearm", 10f).Sound(0.2f, 1).Sound(0.4f, 1).Sound(0.6f, 1);
                Motion(md, "GUN_F", 0.7f, 1, false).Shot(0.2f, "e_gl_bullet", "Bip01 R Forearm", 10f).Shot(0.4f, "e_gl_bullet", "Bip01 R Forearm", 10f).Shot(0.6f, "e_gl_bullet", "Bip01 R Forearm", 10f).Sound(0.2f, 1).Sound(0.4f, 1).Sound(0.6f, 1);
                Motion(md, "SKILL1", 0.8f, 1, false).Strike(0.4f, "e_gl_hammer", 3, 1.5f, 1.5f).Sound(0.4f, 3);
                Motion(md, "SKILL2", 0.8f, 1, false).Beam(0.1f, "e_gl_charge", "Bip01 Spine1", 1f, 0f, 0).Sound(0.1f, 2);
                Motion(md, "SKILL3", 0.9f, 2, false).Beam(0.3f, "e_gl_wall", "Bip01 R Forearm", 0.8f, 0.2f, 2).Sound(0.3f, 2);
                Motion(md, "SKILL4", 1f, 2, false).Strike(0.7f, "e_gl_fist", 3, 2f, 3f).Sound(0.7f, 3);
                break;
            case "Flash":
                Motion(md, "SKILL1", 0.8f, 1, false).Beam(0.2f, "e_fl_whirl", "Bip01 Spine1", 0.8f, 0.2f, 1).Sound(0.2f, 2);
                Motion(md, "SKILL2", 0.8f, 1, true).Move(0.1f, 0.4f, 5f).Strike(0.3f, "e_fl_skill_02", 2, 1f).Sound(0.3f, 1);
                Motion(md, "SKILL3", 0.8f, 1, false).Window(0.2f, 0.5f, 3).Sound(0.2f, 2);
                Motion(md, "SKILL3_2", 0.7f, 2, false).Strike(0.2f, "e_fl_spin", 1, 0.5f).Strike(0.45f, "e_fl_spin", 3, 2f).Sound(0.2f, 1).Sound(0.45f, 3);
                Motion(md, "SKILL4", 1f, 2, true).Beam(0.1f, "e_fl_tornado", "Bip01 Spine1", 4f, 0.3f, 1).Sound(0.1f, 2);
                Motion(md, "SKILL5", 0.3f, 2, true).Strike(0f, "e_fl_bounce", 2, 1f).Sound(0f, 1);
                // The speed force: its trails stay on the bones until PlayerMoveCS ends it.
                Motion(md, "SKILL6", 0.6f, 2, false).Beam(0.1f, "FL_SpeedForce", "Bip01 Spine1", 0.5f, 0.25f, 3)
                    .Beam(0.1f, "e_flash_light01", "Bip01 Spine1", 30f, 0f, 0)
                    .Beam(0.1f, "e_flash_light02", "Bip01 L Calf", 30f, 0f, 0).Beam(0.1f, "e_flash_light02", "Bip01 R Calf", 30f, 0f, 0)
                    .Beam(0.1f, "e_flash_skill6_light", "Bip01 L Foot", 30f, 0f, 0).Beam(0.1f, "e_flash_skill6_light", "Bip01 R Foot", 30f, 0f, 0)
                    .Sound(0.1f, 3);
                break;
        }
    }

    static MotionData Motion(Transform md, string name, float cancel, int armor, bool crash)
    {
        MotionData m = Widgets.Add<MotionData>(md, name);
        m.CancelTime = cancel;
        m.ArmorType = armor;
        m.isCrash = crash;
        m.TargetLength = 2f;
        m.TargetAngle = 60f;
        m.AttStartTime = new float[0]; m.AttEndTime = new float[0]; m.AttackLocation = new int[0];
        m.MoveStartTime = new float[0]; m.MoveEndTime = new float[0]; m.MoveLength = new float[0];
        m.EffectSet = new GameObject[0]; m.EffectStartTime = new float[0];
        m.SoundSetting = new SoundSet[0];
        return m;
    }

    /// <summary>An attack window (location 0 a hit, 3 a grab, 4 a counter).</summary>
    static MotionData Window(this MotionData m, float start, float end, int location)
    {
        Add(ref m.AttStartTime, start); Add(ref m.AttEndTime, end); Add(ref m.AttackLocation, location);
        return m;
    }

    /// <summary>Moves the hero forward at length units a second between the two times.</summary>
    static MotionData Move(this MotionData m, float start, float end, float length)
    {
        Add(ref m.MoveStartTime, start); Add(ref m.MoveEndTime, end); Add(ref m.MoveLength, length);
        return m;
    }

    /// <summary>Effect sound SoundNum (Sound/Effect_1/n) at that time.</summary>
    static MotionData Sound(this MotionData m, float time, int num)
    {
        Add(ref m.SoundSetting, new SoundSet { SoundStartTime = time, SoundNum = num });
        return m;
    }

    /// <summary>A blow in front of the hero: placed once, one 0.2 s hit window, gone after 0.3 s.</summary>
    static MotionData Strike(this MotionData m, float time, string effect, int attackType, float hitLength, float size = 1f)
    {
        EffectDataCS e = Slot(m, time, effect, new Vector3(size, 1f, size));
        e.EffectType = 2;
        e.StartPosition = new Vector3(0f, 0f, 0.3f + size * 0.3f);
        e.EndTime = 0.3f;
        Hits(e, 1, 0f, 0.2f, attackType, hitLength);
        return m;
    }

    /// <summary>A thrown object from a bone, flying forward; used up by the first monster it hits.</summary>
    static MotionData Shot(this MotionData m, float time, string effect, string bone, float speed)
    {
        EffectDataCS e = Slot(m, time, effect, new Vector3(0.4f, 0.4f, 0.4f));
        e.EffectType = 1;
        e.LinkName = bone;
        e.StartPosition = new Vector3(0f, -0.2f, 0.3f);
        e.EndTime = 1f;
        e.ThrowSpeed = speed;
        Hits(e, 1, 0f, 1f, 1, 0.3f);
        return m;
    }

    /// <summary>
    /// A bomb thrown from the hero that does no harm itself; its blast (a child with EffectSubMoveCS)
    /// hits everything round it for 0.3 s from blastAt.
    /// </summary>
    static MotionData Bomb(this MotionData m, float time, string effect, float speed, float blastAt, int attackType, float hitLength)
    {
        EffectDataCS e = Slot(m, time, effect, new Vector3(0.3f, 0.3f, 0.3f));
        if (e.EffectObject.transform.childCount == 0)
        {
            GameObject blast = Widgets.Child(e.EffectObject.transform, "Blast");
            blast.AddComponent<EffectSubMoveCS>();
            Widgets.Box(blast, Vector3.zero, new Vector3(2.5f, 1f, 2.5f), true);
        }
        e.EffectType = 0;
        e.StartPosition = new Vector3(0f, 0.5f, 0.5f);
        e.EndTime = blastAt + 0.3f;
        e.ThrowSpeed = speed;
        e.SubEffectType = 0;
        e.SubCrashStartTime = new[] { blastAt };
        e.SubCrashEndTime = new[] { blastAt + 0.3f };
        e.SubHitLength = new[] { hitLength };
        e.SubAttackType = new[] { attackType };
        return m;
    }

    /// <summary>
    /// An effect held on a bone for life seconds, a hit window every `every` seconds (none for 0).
    /// </summary>
    static MotionData Beam(this MotionData m, float time, string effect, string bone, float life, float every, int attackType)
    {
        // The laser stretches along its up axis every frame (EffectMoveCS), so it is turned to point
        // forward and starts thin.
        bool stretch = effect == "e_laser_01";
        EffectDataCS e = Slot(m, time, effect, stretch ? new Vector3(0.3f, 0.02f, 0.3f) : new Vector3(1.2f, 1f, 1.2f));
        e.EffectType = 2;
        e.LinkName = bone;
        e.StartPosition = stretch ? Vector3.zero : new Vector3(0f, -0.5f, 0f);
        e.StartRotation = stretch ? new Vector3(90f, 0f, 0f) : Vector3.zero;
        e.EndTime = life;
        Hits(e, every > 0f ? (int)(life / every + 0.01f) : 0, every, every * 0.5f, attackType, 0.5f);
        return m;
    }

    /// <summary>Wonder Woman's lasso: catches (attack type 0) the first monster it reaches.</summary>
    static MotionData Rope(this MotionData m, float time, string effect, string bone)
    {
        EffectDataCS e = Slot(m, time, effect, new Vector3(0.3f, 0.02f, 0.3f));
        e.EffectType = 2;
        e.LinkName = bone;
        e.StartRotation = new Vector3(90f, 0f, 0f);
        e.EndTime = 0.8f;
        Hits(e, 1, 0f, 0.8f, 0, 1f);
        return m;
    }

    static EffectDataCS Slot(MotionData m, float time, string effect, Vector3 size)
    {
        EffectDataCS e = Widgets.Add<EffectDataCS>(m.transform, "EF" + m.EffectSet.Length);
        e.EffectObject = Prefab(effect, size);
        e.LinkName = "";
        e.CrashStartTime = new float[0]; e.CrashEndTime = new float[0]; e.HitLength = new float[0]; e.AttackType = new int[0];
        e.SubCrashStartTime = new float[0]; e.SubCrashEndTime = new float[0]; e.SubHitLength = new float[0]; e.SubAttackType = new int[0];
        Add(ref m.EffectSet, e.gameObject);
        Add(ref m.EffectStartTime, time);
        return e;
    }

    /// <summary>count hit windows, one every `every` seconds, each `length` long.</summary>
    static void Hits(EffectDataCS e, int count, float every, float length, int attackType, float hitLength)
    {
        for (int i = 0; i < count; i++)
        {
            Add(ref e.CrashStartTime, i * every);
            Add(ref e.CrashEndTime, i * every + length);
            Add(ref e.HitLength, hitLength);
            Add(ref e.AttackType, attackType);
        }
    }

    static void Add<T>(ref T[] a, T v)
    {
        Array.Resize(ref a, a.Length + 1);
        a[a.Length - 1] = v;
    }
}
