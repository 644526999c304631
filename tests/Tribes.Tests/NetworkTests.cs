using System;
using System.Net;
using System.Net.Sockets;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using Xunit;

namespace Tribes.Tests
{
    // Host and client in one process on loopback, through the server stand-in (ServerForm1).
    // The buttons are pressed through their handlers; the test then plays the phases itself
    // (Phase 20/21 and the game loop's CheckNet), so the phase timer is stopped. Report from a
    // worker thread invokes on the forms' thread, so that thread keeps pumping while the net waits.
    public class NetworkTests
    {
        const BindingFlags Priv = BindingFlags.NonPublic | BindingFlags.Instance;

        static void Press(ClientGUI1 g, string handler, int port)
        {
            ((TextBox)typeof(ClientGUI1).GetField("txt_IP", Priv).GetValue(g)).Text = "127.0.0.1";
            ((TextBox)typeof(ClientGUI1).GetField("txt_Port", Priv).GetValue(g)).Text = "" + port;
            g.bNetwork = true;
            typeof(ClientGUI1).GetMethod(handler, Priv).Invoke(g, new object[] { null, EventArgs.Empty });
            ((System.Windows.Forms.Timer)typeof(ClientGUI1).GetField("timer1", Priv).GetValue(g)).Stop();
            g.WorkerAlive = true;
        }

        static Thread Run(ThreadStart f)
        {
            Thread t = new Thread(f);
            t.Start();
            return t;
        }

        static bool Wait(params Thread[] ts)
        {
            DateTime end = DateTime.Now.AddSeconds(60);
            foreach (Thread t in ts)
                while (t != null && t.IsAlive && DateTime.Now < end)
                {
                    Application.DoEvents();
                    Thread.Sleep(5);
                }
            return DateTime.Now < end;
        }

        [Fact]
        public void ClientJoinsHostAndBothGetEachOthersInput()
        {
            TcpListener free = new TcpListener(IPAddress.Loopback, 0);
            free.Start();
            int port = ((IPEndPoint)free.LocalEndpoint).Port;
            free.Stop();
            using (ClientGUI1 h = DungeonTests.NewGame(1))
            using (ClientGUI1 c = DungeonTests.NewGame(2))
            {
                Thread th = null, tc = null;
                try
                {
                    Press(h, "button7_Click_1", port);   // Host
                    h.plnr = 0;
                    h.Round = 4;
                    h.CheckNet();                        // first round alone: Se4, then Ok

                    h.gameBoard[50, 60].Ground = ClientGUI1.TileIndex.shopRoom_store_or_pub;   // shop, closed
                    Press(c, "button7_Click", port);     // Join (says Hello)
                    Assert.True(c.GameLogin());
                    Assert.Equal(1, c.plnr);
                    Assert.False(c.GameJoin());          // Init1: Wait until the host sends its round
                    h.Round += 4;
                    th = Run(h.CheckNet);
                    bool joined = false;
                    tc = Run(delegate
                    {
                        for (int j = 1; j < 9 && !joined; j++)   // as Phase 21 retries
                        {
                            joined = c.GameJoin();
                            Thread.Sleep(100);
                        }
                    });
                    Assert.True(Wait(tc, th));
                    Assert.True(joined);
                    // The client finds the shop cell in the host's board and has it open.
                    Assert.Equal(50, c.shopx);
                    Assert.Equal(60, c.shopy);
                    Assert.Equal(ClientGUI1.TileIndex.ShopTeleport, c.gameBoard[50, 60].Ground);
                    h.gameBoard[50, 60].Ground = ClientGUI1.TileIndex.ShopTeleport;
                    for (int x = 0; x < ClientGUI1.MAX_Lab; x++)
                        for (int y = 0; y < ClientGUI1.MAX_Lab; y++)
                            Assert.Equal(h.gameBoard[x, y], c.gameBoard[x, y]);
                    for (int p = 0; p < 4; p++)
                    {
                        ClientGUI1.PlayerTyp hp = (ClientGUI1.PlayerTyp)h.Player[p];
                        hp.bRemote = ((ClientGUI1.PlayerTyp)c.Player[p]).bRemote;   // the one local flag
                        Assert.Equal(hp, c.Player[p]);
                    }

                    h.Input1[0, 0] = true;
                    c.Input1[1, 2] = true;
                    h.Round += 4;
                    c.Round += 4;
                    th = Run(h.CheckNet);
                    tc = Run(c.CheckNet);
                    Assert.True(Wait(th, tc));
                    foreach (ClientGUI1 g in new ClientGUI1[] { h, c })
                    {
                        Assert.True(g.Input3[0, 0] && g.Input3[1, 2]);
                        Assert.False(g.Input3[0, 2] || g.Input3[1, 0]);
                    }
                    c.SayBye();
                    Assert.False(((ServerForm1.NPlayer)h.sf.NP[1]).bWaiting);
                }
                finally
                {
                    h.WorkerAlive = false;
                    c.WorkerAlive = false;
                    if (h.sf != null) h.sf.Finish();
                    Wait(th, tc);
                }
            }
        }
    }
}
