/*
 * Drives a running game through the pause menu against a local GameServer to check how the
 * power-point total is reconciled and bought. Each test builds a Run, starts a server on free
 * ports where it needs one, and calls OpenMenu so the game's two ports point at that server. It
 * then calls Check to tap the buy button and wait for the network check to finish. bill_SetPaid
 * decides whether a purchase settles as paid, and it must be set back to 0 afterwards. Server-side
 * totals are read per device id through server.Points.
 */
using System.Net;
using System.Net.Sockets;
using System.Runtime.InteropServices;
using System.Threading;
using UnityEngine;
using Xunit;

/// <summary>Buying power points from the pause menu, and the server's power-point check.</summary>
public class PowerPointTests
{
    /// <summary>
    /// Set to 1 only around the one tap that should be paid; the other tests rely on it staying 0.
    /// </summary>
    [DllImport("bill")] static extern void bill_SetPaid(int paid);

    /// <summary>A stage with the pause menu open, the game pointed at these server ports.</summary>
    static PlayUIMainScript OpenMenu(Run run, int checkPort, int webPort)
    {
        Assert.True(run.Host.Load("JLA_1_1"));
        run.Host.Frames(2);
        // The ports are written after the load and two frames but before the pause tap, so the
        // later buy tap connects to these ports.
        AManager.instance.PORT_LOGIN = checkPort;
        AManager.instance.PORT_WEB = webPort;
        run.Host.Command("tap Pause");
        return GameObject.Find("Script_Main").GetComponent<PlayUIMainScript>();
    }

    /// <summary>Taps 3_Buy_Button and runs frames until the check has shut its socket.</summary>
    static void Check(Run run)
    {
        run.Host.Command("tap 3_Buy_Button");
        Net net = GameObject.Find("Script_Net").GetComponent<Net>();
        // Polls for at most 300 frames while isConnect reports 1, sleeping 5 ms per frame, which
        // gives the server time to answer between frames.
        for (int i = 0; i < 300 && net.isConnect() == 1; i++) { Thread.Sleep(5); run.Host.Frames(1); }
        // Fails here if the socket is still open after the limit, so a hung check shows up at once
        // rather than as a wrong total later.
        Assert.Equal(0, net.isConnect());
    }

    /// <summary>
    /// Reads the live save object, so it reflects what the check changes without a reload.
    /// </summary>
    static int Points { get { return AManager.instance.GameSaveClass.PowerPoint; } }

    [Fact]
    public void CheckReplacesADifferingLocalTotalAndSaves()
    {
        using (Run run = new Run())
        using (GameServer server = new GameServer(0, 0))
        {
            server.Start();
            PlayUIMainScript menu = OpenMenu(run, server.CheckPort, server.WebPort);
            int start = Points;
            Check(run);     // the first check opens this user's ledger at the local total
            Assert.Equal(start, server.Points(AManager.instance.uID_Device));
            run.Host.Command("tap Exit_Button");

            AManager.instance.GameSaveClass.PowerPoint = start + 4000;    // a saved total the server never booked
            AManager.instance.FileSave();
            // The server now holds 4000 less than the local total, so the check puts the server's
            // value, start, in its place.
            Check(run);
            Assert.Equal(start, Points);
            Assert.Equal("4000PP 차감 하였습니다", menu.NetPopup_Text.Text);
            run.Restart();      // the replaced total was saved
            Assert.True(run.Host.Load("JLA_1_1"));
            Assert.Equal(start, Points);
        }
    }

    [Fact]
    public void WithNoServerTheCheckFallsBackToTheList()
    {
        using (Run run = new Run())
        {
            // Port 0 makes the system pick a free loopback port, which is then released, so
            // connecting there finds no server.
            TcpListener unused = new TcpListener(IPAddress.Loopback, 0);
            unused.Start();
            int port = ((IPEndPoint)unused.LocalEndpoint).Port;
            unused.Stop();
            PlayUIMainScript menu = OpenMenu(run, port, port);
            int start = Points;
            Check(run);
            // A refused connection must not surface as an exception.
            Assert.Empty(Engine.Exceptions);
            // The points popup still opens and the total is unchanged when no server answers.
            Assert.True(menu.PowerPointPopup_Panel.shown);
            Assert.Equal(start, Points);
            run.Host.Command("tap 1_List_Button");   // the list takes the pick at once
            Assert.True(menu.PPConfirm_Popup_Panel.shown);
        }
    }

    [Fact]
    public void UnpaidPurchaseFailsAndAddsNothing()
    {
        using (Run run = new Run())
        using (GameServer server = new GameServer(0, 0))
        {
            server.Start();
            PlayUIMainScript menu = OpenMenu(run, server.CheckPort, server.WebPort);
            int start = Points;
            Check(run);
            run.Host.Command("tap 1_List_Button");
            Assert.Equal("PP points cost $ 0.99", menu.PPConfirm_Note_Text.Text);
            run.Host.Command("tap 1_PP_Yes_Button");
            // Two frames let the purchase result reach the popup text.
            run.Host.Frames(2);
            Assert.Equal("Purchase Failure", menu.NetPopup_Text.Text);
            Assert.Equal(start, Points);
            // The sleep gives any message to the server time to arrive before the test checks that
            // the ledger stayed at start.
            Thread.Sleep(200);
            Assert.Equal(start, server.Points(AManager.instance.uID_Device));
        }
    }

    [Fact]
    public void PaidPurchaseAddsThePackAndTheLedgerFollows()
    {
        using (Run run = new Run())
        using (GameServer server = new GameServer(0, 0))
        {
            server.Start();
            PlayUIMainScript menu = OpenMenu(run, server.CheckPort, server.WebPort);
            int start = Points;
            Check(run);
            run.Host.Command("tap 3_List_Button");
            // The finally resets it even if the tap throws, so later tests still buy unpaid.
            bill_SetPaid(1);
            try { run.Host.Command("tap 1_PP_Yes_Button"); run.Host.Frames(1); }
            finally { bill_SetPaid(0); }
            Assert.Equal("Purchase Success", menu.NetPopup_Text.Text);
            // List button 3 maps to PowerPointBuy[2], the zero-based third pack, and the local
            // total grows by it at once.
            Assert.Equal(start + AManager.instance.PowerPointBuy[2], Points);
            // The ledger updates asynchronously, so the test polls for up to 400 frames until it
            // moves off start.
            for (int i = 0; i < 400 && server.Points(AManager.instance.uID_Device) == start; i++) { Thread.Sleep(5); run.Host.Frames(1); }
            Assert.Equal(start + AManager.instance.PowerPointBuy[2], server.Points(AManager.instance.uID_Device));
        }
    }

    [Fact]
    public void BuyingACostumeTakesItsPriceOffTheLedgerToo()
    {
        using (Run run = new Run())
        using (GameServer server = new GameServer(0, 0))
        {
            server.Start();
            OpenMenu(run, server.CheckPort, server.WebPort);
            // Set before the first check so this device's ledger opens at 5000.
            AManager.instance.GameSaveClass.PowerPoint = 5000;
            Check(run);
            run.Host.Command("tap Exit_Button");
            // Opens the costumes, steps right, selects that costume and confirms; its price here
            // takes 5000 to 3500 on both sides.
            foreach (string tap in new[] { "20_Costume_Button", "11_CostumeRight_Button", "12_CostumeSelect_Button", "1_Yes_Button" })
                run.Host.Command("tap " + tap);
            Assert.Equal(3500, Points);
            for (int i = 0; i < 400 && server.Points(AManager.instance.uID_Device) == 5000; i++) { Thread.Sleep(5); run.Host.Frames(1); }
            Assert.Equal(3500, server.Points(AManager.instance.uID_Device));
        }
    }
}
