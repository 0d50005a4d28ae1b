using UnityEngine;

/// <summary>
/// A stage's monster areas, as the scene holds them: the area triggers with their waves
/// (Area_Camera), the walls and doors they lock and open (Area_Map), the item boxes, and the
/// monster, door, box and item prefabs they name, with plain inspector data (placeholders).
/// The hero starts at z -4 and walks up +z: Area_1 (two waves) then Area_2 (a boss).
/// </summary>
public static class StageMonsters
{
    /// <summary>Every clip MonsterMoveCS plays, with a plain length in seconds.</summary>
    static readonly string[] Clips = { "Idle_01", "Walk_01", "Hit_01", "Hit_02", "Down_S0", "Down_L", "Down_E",
        "Attack_01", "Grab_01", "Throw_01", "Skill_01" };
    static readonly float[] ClipLengths = { 1f, 1f, 0.4f, 0.6f, 0.8f, 1f, 0.6f, 0.8f, 0.8f, 1.2f, 1.2f };

    public static void Build()
    {
        GameObject monA, monB, boss, door, box1, box2;
        using (Engine.PrefabScope())
        {
            // One melee attack; a grabber (attack and grab, then the throw); a boss whose skill
            // knocks the hero down.
            monA = Monster("Mon_Jo_AM", Attack("Attack_01", 0.3f, 0.5f, 0, 1, 1f));
            monB = Monster("Mon_Jo_B", Attack("Attack_01", 0.3f, 0.5f, 0, 1, 1f), Attack("Grab_01", 0.3f, 0.5f, 3, 0, 0f));
            boss = Monster("Bos_Jo", Attack("Attack_01", 0.3f, 0.5f, 0, 2, 1.5f), Attack("Skill_01", 0.5f, 0.8f, 0, 3, 2f));
            door = Door();
            box1 = Box(Item("Item_Effect_01"));
            box2 = Box(Item("Item_Effect_02"));
        }

        Transform areaMap = Widgets.Child(null, "Area_Map").transform;
        Transform areaCamera = Widgets.Child(null, "Area_Camera").transform;

        GameObject lock1 = Wall(areaMap, "Lock_1", new Vector3(0f, 0f, -2.5f), true);
        GameObject open1 = Wall(areaMap, "Open_1", new Vector3(0f, 0f, 9f), false);
        Transform door0 = Place(door, areaMap, "Door_0", new Vector3(0f, 0f, -2.5f));
        Transform door1 = Place(door, areaMap, "Door_1", new Vector3(0f, 0f, 9f));
        // Door_0 starts hidden: not drawn, not in the way.
        door0.renderer.enabled = false;
        door0.collider.enabled = false;

        // Area 1: locks the way back, two waves, then opens the way on and hides its door.
        AreaClearCS area1 = Area(areaCamera, "Area_1", new Vector3(0f, 0f, 0f));
        AreaSetCS set1 = area1.GetComponent<AreaSetCS>();
        set1.LockArea = new[] { lock1 };
        set1.LockDoor = new[] { new DoorSet { DoorLocation = door0, isView = true } };
        set1.isSave = true;
        set1.OpenEventName = "s1";
        area1.Mon1 = new[] { monA, monA };
        area1.MonTrans1 = Points(area1.transform, "MonTrans1_", new Vector3(-2f, 0f, 5f), new Vector3(2f, 0f, 5f));
        area1.MonCostume1 = new[] { 0, 0 };
        area1.MonLevel_1 = new[] { 1, 1 };
        area1.MonType_1 = new[] { 0, 0 };
        area1.Mon2 = new[] { monB };
        area1.MonTrans2 = Points(area1.transform, "MonTrans2_", new Vector3(0f, 0f, 6f));
        area1.MonCostume2 = new[] { 0 };
        area1.MonLevel_2 = new[] { 2 };
        area1.MonType_2 = new[] { 1 };
        area1.A_OpenArea = new[] { open1 };
        area1.openDoor = new[] { new DoorSet { DoorLocation = door1, isView = false } };

        // Area 2, the last: the boss, whose death plays the ending event that ends the stage.
        AreaClearCS area2 = Area(areaCamera, "Area_2", new Vector3(0f, 0f, 12f));
        area2.Mon1 = new[] { boss };
        area2.MonTrans1 = Points(area2.transform, "MonTrans1_", new Vector3(0f, 0f, 16f));
        area2.MonCostume1 = new[] { 0 };
        area2.MonLevel_1 = new[] { 3 };
        area2.MonType_1 = new[] { 70 };
        area2.EndEventName = "s2";

        // Boxes beside the start: one leaves a health item, the other an energy item.
        Place(box1, areaMap, "ItemBox_1", new Vector3(2f, 0f, -4f));
        Place(box2, areaMap, "ItemBox_2", new Vector3(-2f, 0f, -4f));
    }

    static Transform Place(GameObject prefab, Transform parent, string name, Vector3 position)
    {
        GameObject go = Object.Instantiate(prefab, position, Quaternion.identity) as GameObject;
        go.name = name;
        go.transform.parent = parent;
        return go.transform;
    }

    static Transform[] Points(Transform parent, string name, params Vector3[] at)
    {
        Transform[] t = new Transform[at.Length];
        for (int i = 0; i < at.Length; i++)
        {
            t[i] = Widgets.Child(parent, name + i).transform;
            t[i].position = at[i];
        }
        return t;
    }

    /// <summary>An area trigger (tag "Area") across the way, with its camera data and no waves yet.</summary>
    static AreaClearCS Area(Transform parent, string name, Vector3 position)
    {
        GameObject go = Widgets.Child(parent, name);
        go.tag = "Area";
        go.transform.position = position;
        Widgets.Box(go, new Vector3(0f, 1f, 0f), new Vector3(10f, 2f, 2f), true);
        AreaSetCS set = go.AddComponent<AreaSetCS>();
        set.CameraType = 0;
        set.distance = 6f;
        set.WidthAngle = 0f;
        set.HeightAngle = 30f;
        set.LockArea = new GameObject[0];
        AreaClearCS clear = go.AddComponent<AreaClearCS>();
        clear.Mon1 = new GameObject[0];
        clear.Mon2 = new GameObject[0];
        clear.Mon3 = new GameObject[0];
        clear.A_OpenArea = new GameObject[0];
        return clear;
    }

    /// <summary>A wall across the way: open (a trigger) or closed.</summary>
    static GameObject Wall(Transform parent, string name, Vector3 position, bool open)
    {
        GameObject go = Widgets.Child(parent, name);
        go.transform.position = position;
        Widgets.Box(go, new Vector3(0f, 1.5f, 0f), new Vector3(10f, 3f, 0.5f), open);
        return go;
    }

    static GameObject Door()
    {
        GameObject go = Widgets.Child(null, "Door");
        go.AddComponent<MeshRenderer>();
        Widgets.Box(go, new Vector3(0f, 1.5f, 0f), new Vector3(10f, 3f, 0.5f), false);
        go.AddComponent<DoorMoveCS>();
        return go;
    }

    static GameObject Item(string name)
    {
        GameObject go = Widgets.Child(null, name);
        go.tag = "Item";
        go.AddComponent<MeshRenderer>();
        Widgets.Box(go, new Vector3(0f, 0.5f, 0f), new Vector3(0.6f, 1f, 0.6f), true);
        return go;
    }

    static GameObject Box(GameObject item)
    {
        GameObject go = Widgets.Child(null, "ItemBox");
        go.tag = "ItemBox";
        go.AddComponent<MeshRenderer>();
        Widgets.Box(go, new Vector3(0f, 0.4f, 0f), new Vector3(0.8f, 0.8f, 0.8f), false);
        BoxMoveCS box = go.AddComponent<BoxMoveCS>();
        box.BoxHP = 10;
        box.ItemRate = 100;
        box.ItemPrefab = new[] { item };
        return go;
    }

    /// <summary>One attack window of a monster motion, on a child named after the motion's clip.</summary>
    static MonsterMotionData Attack(string clip, float start, float end, int location, int type, float hitLength)
    {
        MonsterMotionData mmd = Widgets.Child(null, clip).AddComponent<MonsterMotionData>();
        mmd.AttStartTime = new[] { start };
        mmd.AttEndTime = new[] { end };
        mmd.AttackLocation = new[] { location };
        mmd.AttackType = new[] { type };
        mmd.AttHitLength = new[] { hitLength };
        mmd.isJudge = new[] { false };
        return mmd;
    }

    /// <summary>
    /// A monster: the root (CharacterController, MonsterMoveCS), its body collider (tag "Monster"),
    /// the attack zone in front (MonsterAttackCS), the Grab bone, the motion data, and its model
    /// (costume 0) with the clips.
    /// </summary>
    static GameObject Monster(string name, params MonsterMotionData[] motions)
    {
        GameObject root = Widgets.Child(null, name);
        CharacterController cc = root.AddComponent<CharacterController>();
        cc.center = new Vector3(0f, 1f, 0f);
        cc.height = 2f; cc.radius = 0.3f; cc.stepOffset = 0.1f;
        root.AddComponent<MonsterMoveCS>();

        GameObject body = Widgets.Child(root.transform, "Body");
        body.tag = "Monster";
        Widgets.Box(body, new Vector3(0f, 1f, 0f), new Vector3(0.8f, 2f, 0.8f), true);

        GameObject attack = Widgets.Child(root.transform, "AttackZone");
        Widgets.Box(attack, new Vector3(0f, 1f, 0.8f), new Vector3(0.8f, 2f, 1.2f), true);
        attack.AddComponent<MonsterAttackCS>();

        Widgets.Child(root.transform, "Grab").transform.localPosition = new Vector3(0f, 1.2f, 0.5f);

        GameObject mmd = Widgets.Child(root.transform, "MMDData");
        foreach (MonsterMotionData m in motions) m.transform.parent = mmd.transform;

        GameObject model = Widgets.Child(root.transform, "Model_0");
        Animation anim = model.AddComponent<Animation>();
        for (int i = 0; i < Clips.Length; i++) anim.AddClip(Clips[i], ClipLengths[i]);
        Widgets.Child(model.transform, "Mesh").AddComponent<SkinnedMeshRenderer>();
        return root;
    }
}
