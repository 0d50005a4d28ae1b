using System;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// The stage scenes JLA_&lt;chapter&gt;_&lt;mission&gt;: the scene's own objects (HeroCenter, Area_Player, Main
/// Camera, Event_Location, Script_Net) and every prefab a stage loads from Resources, with the
/// names the scripts find and the inspector data the jobs need.
/// </summary>
public static class Stage
{
    public static bool IsStage(string scene)
    {
        string[] p = scene.Split('_');
        int c, m;
        return p.Length == 3 && p[0] == "JLA" && int.TryParse(p[1], out c) && int.TryParse(p[2], out m) && c >= 1 && c <= 4 && m >= 1 && m <= 5;
    }

    public static bool Build(string scene)
    {
        RegisterPrefabs();

        Widgets.Child(null, "Area_Player").transform.position = new Vector3(0f, 0f, -4f);

        GameObject camera = Widgets.Child(null, "Main Camera");
        camera.tag = "MainCamera";
        camera.AddComponent<Camera>();
        camera.AddComponent<Event3CameraCS>();
        camera.transform.position = new Vector3(0f, 3f, -9f);

        EventLocationCS location = Widgets.Add<EventLocationCS>(null, "Event_Location");
        location.EventCamera = Points(location.transform, "EventCamera", 3, new Vector3(0f, 3f, -6f));
        location.EventEffect = Points(location.transform, "EventEffect", 3, new Vector3(0f, 0f, 2f));
        location.EventEnd = Points(location.transform, "EventEnd", 3, new Vector3(0f, 0f, 6f));
        location.EventObject = Points(location.transform, "EventObject", 6, new Vector3(2f, 0f, 4f));

        Widgets.Add<Net>(null, "Script_Net");
        // The fire buttons Fire1..Fire7 (PressType 0..6), placed by FireControll from the camera's width.
        for (int i = 0; i < 7; i++)
        {
            GameObject fire = Widgets.Child(null, "Fire" + (i + 1));
            fire.AddComponent<GUITexture>();
            fire.AddComponent<FireControll>().PressType = i;
        }
        camera.AddComponent<CameraMoveCS>();
        StageMonsters.Build();
        // Last, as its Awake starts the stage and finds everything above.
        Widgets.Add<HeroCenterCS>(null, "HeroCenter");
        return true;
    }

    static Transform[] Points(Transform parent, string name, int count, Vector3 first)
    {
        Transform[] t = new Transform[count];
        for (int i = 0; i < count; i++)
        {
            t[i] = Widgets.Child(parent, name + i).transform;
            t[i].position = first + new Vector3(i * 1.5f, 0f, 0f);
        }
        return t;
    }

    /// <summary>Registers every prefab a stage loads, once a run.</summary>
    public static void RegisterPrefabs()
    {
        if (Engine.Prefabs.ContainsKey("SJ_UI/SJUI")) return;
        // The game's manager is made in the scene, where the scripts would make it, not as a prefab.
        AManager manager = AManager.instance;
        using (Engine.PrefabScope())
        {
            Engine.Prefabs["SJ_UI/SJUI"] = Hud.BuildSJUI();
            Engine.Prefabs["Zero_UI/98_Prefab/PlayUI_Files"] = Hud.BuildPlayUI();
            Engine.Prefabs["SJ_UI/DiePopup"] = Widgets.Child(null, "DiePopup");
            Engine.Prefabs["Prefab/Plane"] = Widgets.Child(null, "Plane");
            foreach (string e in new[] { "Effect0/hp_up", "Effect0/e_red", "Effect0/e_blue", "Effect0/level_up", "Effect0/Damage_N",
                "Effect0/e__PC_damage_screen", "Effect0/e__PC_damage_screen_alert", "Effect/e_Smoke_02" })
                Engine.Prefabs[e] = Widgets.Child(null, e.Substring(e.IndexOf('/') + 1));
            Engine.Prefabs["Effect0/e__PC_damage_screen_alert"].AddComponent<ParticleEmitter>();
            for (int c = 1; c <= 4; c++)
                for (int m = 1; m <= 5; m++)
                    Engine.Prefabs["Map/" + c + "-" + m + "/Map_Prefab"] = Map();
            Engine.Prefabs["Map/4-345/Map_Prefab"] = Map();
            // hp_up, which every stage puts on the hero, flips through its frames (blank placeholders).
            GameObject hpUp = Engine.Prefabs["Effect0/hp_up"];
            hpUp.AddComponent<MeshRenderer>();
            EffectRotateCS flipbook = hpUp.AddComponent<EffectRotateCS>();
            flipbook.tex = new Texture[] { new Texture2D(1, 1) { name = "hp_up_0" }, new Texture2D(1, 1) { name = "hp_up_1" }, new Texture2D(1, 1) { name = "hp_up_2" } };
            flipbook.nextTime = 0.1f;
            Heroes.Register(manager);
            EventPrefabs.Register(manager);
        }
    }

    /// <summary>A flat floor whose top is at y 0.</summary>
    static GameObject Map()
    {
        GameObject map = Widgets.Child(null, "Map_Prefab");
        GameObject floor = Widgets.Child(map.transform, "Floor");
        Widgets.Box(floor, new Vector3(0f, -0.5f, 0f), new Vector3(100f, 1f, 100f), false);
        return map;
    }
}
