using UnityEngine;

/// <summary>
/// The hero prefabs: for each of the five heroes the playable body (CharacterController,
/// PlayerMoveCS, an MDData child with the MotionData children of Effects, a shadow Plane) at
/// HeroDir + name, and its costume models (an Animation with every clip PlayerMoveCS plays) at
/// HeroDir + costume number ("e_" before it for the fifth hero's menu previews).
/// </summary>
public static class Heroes
{
    static readonly string[] Names = { "Superman", "Batman", "Wonder Woman", "Greenlantern", "Flash" };

    /// <summary>Every clip PlayerMoveCS names, with a plain length in seconds.</summary>
    static readonly string[] Clips = {
        "Attack_01", "Attack_02", "Attack_03", "Attack_04", "Attackidle_01", "Down_S0", "Down_L", "Down_E", "Hit_01", "Hit_02",
        "Jump_S", "Jump_L", "Jump_E", "Skill_01", "Skill_02", "Walk_01", "Run_01", "Idle_01", "Grab_01", "Throw_01",
        "Skill_03", "Skill_03_01", "Skill_03_02", "Skill_04", "Skill_04_S", "Skill_04_L", "Skill_04_E", "Skill_05",
        "Skill_05_01", "Skill_05_02", "Skill_06", "Skill_06_01", "Skill_06_02", "Heatvision_G", "Heatvision_F",
        "Machinegun_G", "Machinegun_F", "Fly_S", "Flyattack_01", "Flyidle_01", "Flymove_01", "Flyhit_01", "SpeedForce" };

    public static void Register(AManager a)
    {
        for (int h = 0; h < Names.Length; h++)
        {
            GameObject body = Body(Names[h]);
            Effects.AddMotions(Names[h], body.GetComponent<PlayerMoveCS>().MDData.transform);
            Engine.Prefabs[a.HeroDir[h] + Names[h]] = body;
            for (int c = 0; c < a.CostumeMaxNum[h]; c++)
            {
                Engine.Prefabs[a.HeroDir[h] + c] = Model(a, h, c);
                Engine.Prefabs[a.HeroDir[h] + "e_" + c] = Model(a, h, c);
            }
        }
    }

    static GameObject Body(string name)
    {
        GameObject hero = Widgets.Child(null, name);
        CharacterController cc = hero.AddComponent<CharacterController>();
        cc.center = new Vector3(0f, 0.5f, 0f);
        cc.height = 1f; cc.radius = 0.2f; cc.stepOffset = 0.1f;
        PlayerMoveCS move = hero.AddComponent<PlayerMoveCS>();
        move.MDData = Widgets.Child(hero.transform, "MDData");
        Widgets.Add<MeshRenderer>(hero.transform, "Plane");
        // What monster attacks find: a "Player" collider whose parent holds PlayerMoveCS.
        GameObject hitBox = Widgets.Child(hero.transform, "HitBox");
        hitBox.tag = "Player";
        Widgets.Box(hitBox, new Vector3(0f, 0.5f, 0f), new Vector3(0.4f, 1f, 0.4f), true);
        return hero;
    }

    /// <summary>A costume model: its clips, and a mesh for each part the menu tints
    /// (AManager.HeroTransformName; "Body" always).</summary>
    static GameObject Model(AManager a, int hero, int costume)
    {
        GameObject model = Widgets.Child(null, "Model_" + costume);
        Animation anim = model.AddComponent<Animation>();
        foreach (string clip in Clips)
            anim.AddClip(clip, clip.StartsWith("Attack_") ? 0.6f : clip.StartsWith("Skill") ? 1.2f : 1f);
        Widgets.Add<SkinnedMeshRenderer>(model.transform, "Body");
        for (int k = 0; k < 7; k++)
        {
            string part = a.HeroTransformName[hero * 5 + costume, k];
            if (!string.IsNullOrEmpty(part) && part != "Body") Widgets.Add<SkinnedMeshRenderer>(model.transform, part);
        }
        // The bones that effects link to, at a plain body's heights.
        string[] bones = { "Bip01 Spine1", "Bip01 Head", "Bip01 L Calf", "Bip01 R Calf", "Bip01 L Foot", "Bip01 R Foot", "Bip01 L Forearm", "Bip01 R Forearm" };
        float[] heights = { 0.6f, 0.9f, 0.25f, 0.25f, 0.05f, 0.05f, 0.6f, 0.6f };
        for (int i = 0; i < bones.Length; i++)
            Widgets.Child(model.transform, bones[i]).transform.localPosition = new Vector3(i < 2 ? 0f : i % 2 == 0 ? -0.15f : 0.15f, heights[i], 0f);
        return model;
    }
}
