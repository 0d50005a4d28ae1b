using System;
using UnityEngine;

/// <summary>
/// The scenes the scripts expect, built as Unity would load them: Logo, TestScene and the stages, and
/// the host's ScrollList example.
/// </summary>
public static partial class Scenes
{
    public static bool Known(string scene)
    {
        return scene == "Logo" || scene == "TestScene" || scene == "ScrollList" || Stage.IsStage(scene);
    }

    public static bool Build(string scene)
    {
        switch (scene)
        {
            case "Logo":
                new GameObject("Logo").AddComponent<LogoScript>();
                return true;
            case "TestScene":
                new GameObject("TestScene").AddComponent<TestSceneLoad>();
                return true;
            case "ScrollList":
                ScrollListExample.Build();
                return true;
        }
        return Stage.IsStage(scene) && Stage.Build(scene);
    }
}
