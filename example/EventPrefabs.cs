using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// The prefabs event scenes and the result screen load: SJ_UI/Talk (TalkManagerCS, with the
/// "Skip" and "Next" buttons), SJ_UI/Screen (EventScreenCS: the fade quad and the credits text),
/// the event characters EventObject/... (EventObjectCS and an Animation with every clip it plays),
/// the event effect Effect/EventSmoke, and SJ_UI/Result (ResultScript, with "10_Next_Button",
/// "13_Mission_Button" and the review offer's "1_Yes_Button" / "2_No_Button" on a panel).
/// </summary>
public static class EventPrefabs
{
    /// <summary>Every clip EventObjectCS plays for a hero, boss or monster, with a plain length.</summary>
    static readonly string[] Clips = {
        "Idle_01", "Walk_01", "Attackidle_01", "Run_01", "Jump_S", "Jump_L", "Jump_E", "Flyidle_01",
        "Skill_01", "Skill_03", "Skill_05", "Down_S0", "Down_E",
        "EV_Call_S", "EV_Call_L", "EV_Call_E", "EV_Lift_S", "EV_Lift_L", "EV_Say_S", "EV_Say_L", "EV_Flyidle_L",
        "EV_Idle_L", "EV_Looksky_S", "EV_Looksky_L", "EV_Pointing_S", "EV_Pointing_L", "EV_Stopflash_S",
        "EV_Stopflash_L", "EV_OMG_S", "EV_OMG_L", "EV_Seering_S", "EV_Seering_L", "EV_Seering_E", "EV_Seering_EL",
        "EV_LookWW_S", "EV_LookWW_L", "EV_Runstop_S", "EV_Runstop_L", "EV_Lost_S", "EV_Lost_L", "EV_Start_S",
        "EV_Start_L", "EV_Start_E", "EV_Start_01_L", "EV_Start_01_E", "EV_Start_02_L", "EV_Start_02_E",
        "EV_Dial_L", "EV_Brrr_S", "EV_Brrr_L" };

    public static void Register(AManager a)
    {
        Engine.Prefabs["SJ_UI/Talk"] = Talk();
        Engine.Prefabs["SJ_UI/Screen"] = Screen();
        Engine.Prefabs["SJ_UI/Result"] = Result();
        Engine.Prefabs["Effect/EventSmoke"] = Widgets.Child(null, "EventSmoke");
        Engine.Prefabs["EventObject/0_Target"] = Model("0_Target", false);
        for (int h = 0; h < 5; h++)
            for (int c = 0; c < a.CostumeMaxNum[h]; c++)
                Engine.Prefabs["EventObject/" + (h + 2) + "_Player/" + c] = Model(c.ToString(), true);
        for (int b = 7; b <= 13; b++) Engine.Prefabs["EventObject/" + b + "_Boss"] = Model(b + "_Boss", true);
        Engine.Prefabs["EventObject/14_Mon"] = Model("14_Mon", true);
        Engine.Prefabs["EventObject/15_Mon"] = Model("15_Mon", true);
    }

    static GameObject Model(string name, bool animated)
    {
        GameObject model = Widgets.Child(null, name);
        model.AddComponent<EventObjectCS>();
        if (!animated) return model;
        Animation anim = model.AddComponent<Animation>();
        foreach (string clip in Clips) anim.AddClip(clip, clip.EndsWith("_S") || clip.EndsWith("_E") ? 0.5f : 1f);
        Widgets.Add<SkinnedMeshRenderer>(model.transform, "Body");
        return model;
    }

    /// <summary>The talk window: the name tag, text and face sit at the top; setTalk moves them.</summary>
    static GameObject Talk()
    {
        GameObject root = Widgets.Child(null, "Talk");
        TalkManagerCS talk = root.AddComponent<TalkManagerCS>();
        Widgets.Fill(talk, root.transform, new Dictionary<string, string[]> {
            { "UI_SkipButton", new[] { "Skip" } }, { "UI_NextButton", new[] { "Next" } },
        }, new Dictionary<string, int>());
        talk.UI_NextButton.transform.localPosition = new Vector3(200f, 120f, 0f);
        talk.UI_SkipButton.transform.localPosition = new Vector3(420f, 280f, 0f);
        talk.NameTag.transform.localPosition = new Vector3(-120f, 200f, 0f);
        talk.NameText.transform.localPosition = new Vector3(-120f, 200f, -1f);
        talk.TalkText.transform.localPosition = new Vector3(-100f, 170f, -1f);
        talk.TalkFace.transform.localPosition = new Vector3(-300f, 170f, 0f);
        return Sprites(root);
    }

    /// <summary>The full-screen fade quad, with the credits text as a child.</summary>
    static GameObject Screen()
    {
        GameObject root = Widgets.Child(null, "Screen");
        root.transform.position = new Vector3(0f, -1000f, 0f);
        root.AddComponent<MeshRenderer>();
        root.AddComponent<EventScreenCS>();
        Widgets.Add<SpriteText>(root.transform, "StepRoll");
        return Sprites(root);
    }

    /// <summary>The result screen, where the 2D camera looks in play (x 500); the review offer's
    /// buttons are on a panel that is switched off while dismissed.</summary>
    static GameObject Result()
    {
        GameObject root = Widgets.Child(null, "Result");
        root.transform.position = new Vector3(500f, 0f, 0f);
        ResultScript result = root.AddComponent<ResultScript>();
        result.commentPanel = Widgets.Add<UIPanel>(root.transform, "CommentPanel");
        result.commentPanel.deactivateAllOnDismiss = true;
        Transform panel = result.commentPanel.transform;
        result.commentText = Widgets.Add<SpriteText>(panel, "CommentText");
        result.Yes_Button = Widgets.Add<UIButton>(panel, "1_Yes_Button");
        result.No_Button = Widgets.Add<UIButton>(panel, "2_No_Button");
        Widgets.Fill(result, root.transform, new Dictionary<string, string[]> {
            { "Next_Button", new[] { "10_Next_Button" } }, { "Mission_Button", new[] { "13_Mission_Button" } },
            { "stageClear", new[] { "StageClear" } },
        }, new Dictionary<string, int>());
        return Sprites(root);
    }

    /// <summary>As in EZGUI's prefabs, every sprite and text carries its MeshRenderer.</summary>
    static GameObject Sprites(GameObject root)
    {
        foreach (Component c in root.GetComponentsInChildren<Component>())
            if ((c is SpriteRoot || c is SpriteText) && c.GetComponent<Renderer>() == null) c.gameObject.AddComponent<MeshRenderer>();
        return root;
    }
}
