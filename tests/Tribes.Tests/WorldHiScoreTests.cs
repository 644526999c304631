/*
 * Runs the world high-score round trip against a local HiScoreService whose files live in a fresh
 * temporary folder. The default web proxy points at that service, so the game's web requests reach
 * it. LobbyAdder sends hero 1's score and three character values; entry 0 is cleared before
 * LobbyLooker, so the values checked must come back from the service.
 */
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Reflection;
using Xunit;

namespace Tribes.Tests
{
    public class WorldHiScoreTests
    {
        [Fact]
        public void ScoreAddedByLobbyAdderComesBackThroughLobbyLooker()
        {
            string folder = Path.Combine(Path.GetTempPath(), "worldhof" + System.Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(folder);
            // Port 0 lets the system pick a free port, which the listener's endpoint then gives.
            TcpListener service = HiScoreService.Start(0, folder);
            WebRequest.DefaultWebProxy = new WebProxy("http://127.0.0.1:" + ((IPEndPoint)service.LocalEndpoint).Port + "/");
            try
            {
                using (ClientGUI1 gui = new ClientGUI1())
                {
                    gui.Show();
                    typeof(ClientGUI1).GetMethod("LoadHiScore", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(gui, null);
                    ClientGUI1.PlayerTyp pl = (ClientGUI1.PlayerTyp)gui.Player[1];
                    pl.Score = 76543;
                    pl.c1 = 0;
                    pl.c2 = 12;
                    pl.c3 = 25;
                    gui.Player[1] = pl;

                    gui.LobbyAdder();
                    gui.WorldHiScore[0] = new ClientGUI1.HiScoreTyp();
                    gui.LobbyLooker();

                    ClientGUI1.HiScoreTyp h = (ClientGUI1.HiScoreTyp)gui.WorldHiScore[0];
                    Assert.True(gui.bInternetHiScoreLoaded);
                    Assert.Equal(76543, h.Score);
                    Assert.Equal(new[] { 0, 12, 25 }, new[] { h.Char1, h.Char2, h.Char3 });
                    Assert.Equal(0, ((ClientGUI1.HiScoreTyp)gui.WorldHiScore[1]).Score);
                }
            }
            finally
            {
                // The service is stopped, the proxy reset and the folder removed even when an
                // assertion fails.
                service.Stop();
                WebRequest.DefaultWebProxy = null;
                Directory.Delete(folder, true);
            }
        }
    }
}
