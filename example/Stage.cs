using System;
using UnityEngine;

/// <summary>
/// The stage scenes JLA_&lt;chapter&gt;_&lt;mission&gt;.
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
        return false;
    }
}
