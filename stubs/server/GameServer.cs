// Stand-in for the game server the game names by a fixed address. It keeps each user's power-point
// ledger (users are the device ids the game sends, AManager.uID_Device) and answers, on 127.0.0.1:
// - the power-point check of Net (TCP): the request is [int length][that many bytes: the user id,
//   UTF-8][int local points], the answer [int points in the ledger]; ints are 4 bytes, big-endian.
// - the WWW reports of AManager (HTTP GET), answered with the ledger's new total as text:
//   /setPPPoint?uid=&pack=&pp=      a power-point pack was bought: its points are added
//   /setCostume?uid=&hero=&costume=&pp=   a costume was bought: its price is taken off
//   /setSCard?uid=&card=&level=&pp=  a card was hired (level 0) or levelled up from level: price taken off
//   pp is the game's total after the change; it only opens the ledger of a user the server does not
//   know yet, as does the check's local total.
// The prices are the server's own catalogue: the same values as AManager.PowerPointBuy and
// PlayUIMainScript's HeroCostumePrice, SupportCardPrice and SupportPlusPrice.
using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;

public class GameServer : IDisposable
{
    public static readonly int[] PackPoints = { 100, 300, 600, 1200 };
    public static readonly int[,] CostumePrice = {
        {0,1500,2500,3500,4000}, {0,1500,2500,3500,4000}, {0,1500,2500,3500,4000}, {0,1500,2500,3500,4000}, {0,1500,3000,4000,0}
    };
    public static readonly int[] CardPrice = {
        0,0,500,500,500,500,1000,1000,1000,1000,1500,1500,1500,1500,1500,1500,2000,2000,2000,2000,2000,2500,2500,2500,2500,3000,3000,3000,3000,3000
    };
    /// <summary>Level-up price, [card, level before the level-up].</summary>
    public static readonly int[,] CardLevelPrice = {
        {0,200,250,300,400},{0,200,250,300,400},{0,200,250,300,400},{0,200,250,300,400},{0,200,250,300,400},{0,200,250,300,400},{0,300,350,400,500},{0,300,350,400,500},{0,300,350,400,500},{0,300,350,400,500},
        {0,400,500,600,700},{0,400,500,600,700},{0,400,500,600,700},{0,400,500,600,700},{0,400,500,600,700},{0,400,500,600,700},{0,550,650,800,1000},{0,550,650,800,1000},{0,550,650,800,1000},{0,550,650,800,1000},{0,550,650,800,1000},
        {0,650,750,900,1200},{0,650,750,900,1200},{0,650,750,900,1200},{0,650,750,900,1200},{0,800,1000,1200,1400},{0,800,1000,1200,1400},{0,800,1000,1200,1400},{0,800,1000,1200,1400},{0,800,1000,1200,1400}
    };

    readonly Dictionary<string, int> ledger = new Dictionary<string, int>();
    readonly TcpListener check, web;
    /// <summary>Where each request is logged; none by default.</summary>
    public TextWriter Log;
    /// <summary>A folder of asset bundles served over HTTP by their paths; none by default.</summary>
    public string BundleFolder;

    /// <summary>Port 0 takes a free port (see CheckPort, WebPort once started).</summary>
    public GameServer(int checkPort, int webPort)
    {
        check = new TcpListener(IPAddress.Loopback, checkPort);
        web = new TcpListener(IPAddress.Loopback, webPort);
    }

    public int CheckPort { get { return ((IPEndPoint)check.LocalEndpoint).Port; } }
    public int WebPort { get { return ((IPEndPoint)web.LocalEndpoint).Port; } }

    public void Start()
    {
        check.Start();
        web.Start();
        Accept(check, AnswerCheck);
        Accept(web, AnswerWeb);
    }

    public void Stop()
    {
        check.Stop();
        web.Stop();
    }
    public void Dispose() { Stop(); }

    /// <summary>The user's points in the ledger, or null for a user the server does not know.</summary>
    public int? Points(string user)
    {
        lock (ledger) { int p; return ledger.TryGetValue(user, out p) ? p : (int?)null; }
    }

    /// <summary>Adds change to the user's points, or opens the ledger at total for a new user.</summary>
    int Book(string user, int total, int change, string what)
    {
        int p;
        lock (ledger)
        {
            p = ledger.TryGetValue(user, out p) ? p + change : total;
            ledger[user] = p;
        }
        Write(what + " " + user + ": " + p);
        return p;
    }

    void Write(string line)
    {
        TextWriter log = Log;
        if (log != null) lock (log) log.WriteLine(line);
    }

    static void Accept(TcpListener listener, Action<NetworkStream> answer)
    {
        Thread t = new Thread(() =>
        {
            while (true)
            {
                TcpClient c;
                try { c = listener.AcceptTcpClient(); }
                catch (Exception e) when (e is SocketException || e is ObjectDisposedException || e is InvalidOperationException) { return; }
                ThreadPool.QueueUserWorkItem(_ =>
                {
                    using (c)
                        try { answer(c.GetStream()); }
                        catch (Exception e) when (e is IOException || e is SocketException || e is FormatException) { }
                });
            }
        });
        t.IsBackground = true;
        t.Start();
    }

    void AnswerCheck(NetworkStream s)
    {
        byte[] user = ReadFully(s, ReadInt(s));
        int local = ReadInt(s);
        int p = Book(Encoding.UTF8.GetString(user), local, 0, "check (local " + local + ")");
        s.Write(new byte[] { (byte)(p >> 24), (byte)(p >> 16), (byte)(p >> 8), (byte)p }, 0, 4);
    }

    static int ReadInt(Stream s)
    {
        byte[] b = ReadFully(s, 4);
        return b[0] << 24 | b[1] << 16 | b[2] << 8 | b[3];
    }

    static byte[] ReadFully(Stream s, int n)
    {
        if (n < 0 || n > 1024) throw new FormatException("bad length " + n);
        byte[] b = new byte[n];
        for (int got = 0, r; got < n; got += r)
            if ((r = s.Read(b, got, n - got)) == 0) throw new IOException("connection closed");
        return b;
    }

    void AnswerWeb(NetworkStream s)
    {
        StreamReader reader = new StreamReader(s, Encoding.ASCII);
        string[] request = (reader.ReadLine() ?? "").Split(' ');
        while (!string.IsNullOrEmpty(reader.ReadLine())) { }
        byte[] file = Bundle(request.Length > 1 && request[0] == "GET" ? request[1] : "");
        if (file != null)
        {
            byte[] h = Encoding.ASCII.GetBytes("HTTP/1.1 200 OK\r\nContent-Type: application/octet-stream\r\nContent-Length: " + file.Length + "\r\nConnection: close\r\n\r\n");
            s.Write(h, 0, h.Length);
            s.Write(file, 0, file.Length);
            return;
        }
        int status = 200;
        string body;
        try { body = Report(request.Length > 1 && request[0] == "GET" ? request[1] : "", ref status); }
        catch (Exception e) when (e is FormatException || e is KeyNotFoundException || e is IndexOutOfRangeException || e is OverflowException)
        {
            status = 400;
            body = e.Message;
        }
        byte[] b = Encoding.UTF8.GetBytes(body);
        byte[] head = Encoding.ASCII.GetBytes("HTTP/1.1 " + status + (status == 200 ? " OK" : status == 404 ? " Not Found" : " Bad Request")
            + "\r\nContent-Type: text/plain; charset=utf-8\r\nContent-Length: " + b.Length + "\r\nConnection: close\r\n\r\n");
        s.Write(head, 0, head.Length);
        s.Write(b, 0, b.Length);
    }

    /// <summary>The bundle file at that path (doubled slashes as one), or null.</summary>
    byte[] Bundle(string target)
    {
        if (BundleFolder == null) return null;
        string rel = Uri.UnescapeDataString(target).Replace("//", "/").TrimStart('/');
        string full = Path.GetFullPath(Path.Combine(BundleFolder, rel));
        if (!full.StartsWith(Path.GetFullPath(BundleFolder)) || !File.Exists(full)) return null;
        if (Log != null) Log.WriteLine("bundle " + rel);
        return File.ReadAllBytes(full);
    }

    /// <summary>Books one WWW report; the answer is the ledger's new total.</summary>
    string Report(string target, ref int status)
    {
        int q = target.IndexOf('?');
        string path = q < 0 ? target : target.Substring(0, q);
        Dictionary<string, string> a = new Dictionary<string, string>();
        if (q >= 0)
            foreach (string pair in target.Substring(q + 1).Split('&'))
            {
                int e = pair.IndexOf('=');
                if (e > 0) a[pair.Substring(0, e)] = Uri.UnescapeDataString(pair.Substring(e + 1));
            }
        switch (path)
        {
            case "/setPPPoint":
                return "" + Book(a["uid"], int.Parse(a["pp"]), PackPoints[int.Parse(a["pack"])], "bought pack " + a["pack"]);
            case "/setCostume":
                return "" + Book(a["uid"], int.Parse(a["pp"]), -CostumePrice[int.Parse(a["hero"]), int.Parse(a["costume"])],
                    "costume " + a["hero"] + "/" + a["costume"]);
            case "/setSCard":
                int card = int.Parse(a["card"]), level = int.Parse(a["level"]);
                return "" + Book(a["uid"], int.Parse(a["pp"]), -(level == 0 ? CardPrice[card] : CardLevelPrice[card, level]),
                    "card " + card + " level " + level);
        }
        status = 404;
        return "not found: " + path;
    }
}
