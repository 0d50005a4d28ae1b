using System;

/// <summary>
/// dotnet run --project example -- &lt;scene&gt;: builds the scene and runs it, one input command a line
/// from standard input (see README).
/// </summary>
public static class Program
{
    public static int Main(string[] args)
    {
        if (args.Length == 0)
        {
            Console.Error.WriteLine("usage: dotnet run --project example -- <scene>   (Logo, TestScene, JLA_<c>_<m>, ScrollList)");
            Console.Error.WriteLine("       dotnet run --project example -- --bundles <folder>   (builds the asset-bundle folder)");
            return 2;
        }
        Host host = new Host();
        if (args[0] == "--bundles")
        {
            Bundles.Build(args.Length > 1 ? args[1] : "AssetBundles");
            return 0;
        }
        if (!host.Load(args[0])) return 1;
        string line;
        while ((line = Console.ReadLine()) != null)
            if (!host.Command(line)) break;
        host.Quit();
        return 0;
    }
}
