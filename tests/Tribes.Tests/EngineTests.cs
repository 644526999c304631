using System;
using System.Diagnostics;
using System.Drawing;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using Xunit;

namespace Tribes.Tests
{
    // The engine as the game uses it: keys of the X display reach the game's readers, and the
    // frames the game flushes show in its window D.
    public class EngineTests
    {
        static void Call(ClientGUI1 gui, string name, params object[] args)
        {
            typeof(ClientGUI1).GetMethod(name, BindingFlags.Instance | BindingFlags.NonPublic).Invoke(gui, args);
        }

        static void Xdotool(string args)
        {
            using (Process p = Process.Start(new ProcessStartInfo("xdotool", args) { UseShellExecute = false }))
            {
                p.WaitForExit();
            }
        }

        static void Pump(int ms)
        {
            for (int i = 0; i < ms / 10; i++)
            {
                Application.DoEvents();
                Thread.Sleep(10);
            }
        }

        // F3 held on the launcher's X window: the lobby reader toggles the pause.
        [Fact]
        public void F3PressedOnTheDisplayPausesTheLobby()
        {
            using (ClientGUI1 gui = new ClientGUI1())
            {
                gui.Show();
                Pump(200);
                gui.JoyStickMax = gui.InitializeInputDevices();
                try
                {
                    Xdotool("windowfocus --sync " + gui.Handle);
                    Pump(100);
                    Assert.False(gui.bPause);
                    Xdotool("keydown F3");
                    Pump(200);
                    Call(gui, "ReadLobbyInput");
                    Xdotool("keyup F3");
                    Pump(100);
                    Assert.True(gui.bPause);
                }
                finally
                {
                    Xdotool("keyup F3");
                    Application.RemoveMessageFilter(gui);
                }
            }
        }

        // A title frame built by UpdateScene and flushed: D shows tiles on the black back colour.
        [Fact]
        public void FlushedSceneShowsInTheWindow()
        {
            using (ClientGUI1 gui = new ClientGUI1())
            {
                gui.Show();
                gui.D.Show();
                Pump(200);
                gui.WorkerAlive = true;
                gui.VideoThread = new Thread(gui.Video);
                gui.VideoThread.Start();
                try
                {
                    while (!gui.GetReady()) Thread.Sleep(10);
                    Assert.Equal(0, TilePixels(gui.D));
                    gui.SettilesEnabled(true);
                    Call(gui, "UpdateScene", 1);
                    int n = 0;
                    for (int i = 0; i < 200 && n < 32 * 32; i++)
                    {
                        Pump(20);
                        n = TilePixels(gui.D);
                    }
                    Assert.True(n >= 32 * 32, "only " + n + " pixels of tiles");
                }
                finally
                {
                    gui.WorkerAlive = false;
                    gui.VideoThread.Join();
                }
            }
        }

        // Pixels of D's painted picture that are not the back colour (black).
        static int TilePixels(Display d)
        {
            using (Bitmap b = new Bitmap(d.ClientSize.Width, d.ClientSize.Height))
            {
                d.DrawToBitmap(b, new Rectangle(0, 0, b.Width, b.Height));
                int n = 0;
                for (int x = 0; x < b.Width; x += 2)
                    for (int y = 0; y < b.Height; y += 2)
                        if ((b.GetPixel(x, y).ToArgb() & 0xFFFFFF) != 0) n += 4;
                return n;
            }
        }
    }
}
