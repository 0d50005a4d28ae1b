using System;
using System.Collections.Generic;
using System.IO;
using System.IO.Compression;
using System.Text;
using UnityEngine;

/// <summary>
/// Builds the folder of asset bundles the game downloads when AManager.isAssetBundles is on, from
/// Resources/ and the host's prefabs (placeholders only): a bundle is a zip whose entries are
/// assets in Resources' forms, a prefab entry naming the prefab the host registers; ".p" files
/// are plain PNG pictures. Run: dotnet run --project example -- --bundles &lt;folder&gt;
/// </summary>
public static class Bundles
{
    public static void Build(string folder)
    {
        Stage.RegisterPrefabs();
        foreach (KeyValuePair<string, GameObject> p in Engine.Prefabs)
        {
            string path = p.Key, name = Path.GetFileName(path), dir = Path.GetDirectoryName(path).Replace('\\', '/');
            // A stage map travels as "Map/<c>-<m>_Map_Prefab", the asset named like the file.
            if (path.StartsWith("Map/")) { name = dir.Substring(4) + "_" + name; dir = "Map"; }
            Zip(Path.Combine(folder, dir, name + ".unity3d"), name + ".prefab", Encoding.UTF8.GetBytes(path));
        }
        string resources = Engine.ResourcesPath;
        foreach (string wav in Files(resources, "Sound", "*.wav"))
            Zip(Path.Combine(folder, Path.ChangeExtension(Relative(resources, wav), ".unity3d")), Path.GetFileName(wav), File.ReadAllBytes(wav));
        foreach (string sub in new[] { "Help_Img", "M_Card", "L_Card" })
            foreach (string png in Files(resources, "Zero_UI/" + sub, "*.png"))
                Copy(png, Path.Combine(folder, sub, Path.GetFileNameWithoutExtension(png) + ".p"));
        Zip(Path.Combine(folder, "TestScene.unity3d"), "JLA_1_1.unity", Encoding.UTF8.GetBytes("JLA_1_1"));
    }

    static IEnumerable<string> Files(string root, string sub, string pattern)
    {
        string dir = Path.Combine(root, sub);
        return Directory.Exists(dir) ? Directory.GetFiles(dir, pattern, SearchOption.AllDirectories) : new string[0];
    }
    static string Relative(string root, string file) { return Path.GetRelativePath(root, file); }

    static void Copy(string from, string to)
    {
        Directory.CreateDirectory(Path.GetDirectoryName(to));
        File.Copy(from, to, true);
    }

    static void Zip(string file, string entry, byte[] data)
    {
        Directory.CreateDirectory(Path.GetDirectoryName(file));
        if (File.Exists(file)) File.Delete(file);
        using (ZipArchive zip = ZipFile.Open(file, ZipArchiveMode.Create))
        using (Stream s = zip.CreateEntry(entry).Open())
            s.Write(data, 0, data.Length);
    }
}
