// Stand-in for the game server: `dotnet run --project stubs/server [-- <check port> <web port> [<bundle folder>]]`
// listens on 127.0.0.1 until Ctrl+C (defaults: AManager.PORT_LOGIN 9100 and PORT_WEB 8090).
using System;
using System.Threading;

public static class Program
{
    public static int Main(string[] args)
    {
        int checkPort = args.Length > 0 ? int.Parse(args[0]) : 9100;
        int webPort = args.Length > 1 ? int.Parse(args[1]) : 8090;
        using (GameServer server = new GameServer(checkPort, webPort))
        {
            server.Log = Console.Out;
            if (args.Length > 2) server.BundleFolder = args[2];
            server.Start();
            Console.WriteLine("game server on 127.0.0.1: check port " + server.CheckPort + ", web port " + server.WebPort + " (Ctrl+C stops)");
            ManualResetEvent stop = new ManualResetEvent(false);
            Console.CancelKeyPress += (s, e) => { e.Cancel = true; stop.Set(); };
            stop.WaitOne();
        }
        return 0;
    }
}
