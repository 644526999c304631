/*
 * Tests drive the ClientGUI1 form directly instead of through its lobby. A shared helper shows a
 * form, sets the player count and a seeded random source, and starts a new game; the other test
 * classes reuse it. Dungeon tests set every hero's mode, run one WorkPlayers tick and check
 * walkability with a breadth-first search built on FreeWayP. Save, dungeon-end and hall-of-fame
 * tests write files in the working directory, share the "files" collection and delete those files
 * in finally blocks. Some of them run the form's Game loop on a second thread and stop it by
 * clearing WorkerAlive and joining.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using Xunit;

// Mono's Windows Forms is not safe with forms made on several threads at once.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Tribes.Tests
{
    // New game as Phase 8 starts it: PlayerMax as the lobby sets it, then NewGame(false).
    // RandNext draws from gui.rand, seeded here as InitGameData seeds it.
    public class DungeonTests
    {
        /// <summary>
        /// The form is shown and its message queue pumped before any game field is set, so whatever
        /// showing does runs first and cannot overwrite PlayerMax or rand afterwards. Replacing
        /// rand just before NewGame(false) makes each test's board follow from its seed.
        /// </summary>
        internal static ClientGUI1 NewGame(int seed)
        {
            ClientGUI1 gui = new ClientGUI1();
            gui.Show();
            Application.DoEvents();
            gui.PlayerMax = 4;
            gui.rand = new Random(seed);
            gui.NewGame(false);
            return gui;
        }

        // Sets every hero to mode m and runs one tick of WorkPlayers.
        internal static void Tick(ClientGUI1 gui, ClientGUI1.MODE m)
        {
            for (int p = 0; p < gui.PlayerMax; p++)
            {
                ClientGUI1.PlayerTyp pl = (ClientGUI1.PlayerTyp)gui.Player[p];
                pl.Modus = (int)m;
                pl.bActivated = true;
                gui.Player[p] = pl;
            }
            // Only the heroes change before this call; monsters and the board keep what NewGame
            // left them.
            gui.WorkPlayers();
        }

        // The step rule of WorkPlayers: free from this cell (0) and the next cell not blocking (4).
        static bool Reaches(ClientGUI1 gui, int x, int y, Func<ClientGUI1.TileLocation, bool> goal)
        {
            // Breadth-first search over the board. seen is marked when a cell is queued, not when
            // it is taken out, so no cell is queued twice.
            bool[,] seen = new bool[ClientGUI1.MAX_Lab, ClientGUI1.MAX_Lab];
            Queue<int[]> q = new Queue<int[]>();
            q.Enqueue(new int[] { x, y });
            seen[x, y] = true;
            while (q.Count > 0)
            {
                int[] c = q.Dequeue();
                // The goal is tested on each cell as it is taken out, so a start cell that already
                // matches returns true at once.
                if (goal(gui.gameBoard[c[0], c[1]])) return true;
                // d runs 0, 2, 4, 6, so only four of the eight dirx/diry entries are used as
                // steps.
                for (int d = 0; d < 8; d += 2)
                {
                    int nx = c[0] + gui.dirx[d], ny = c[1] + gui.diry[d];
                    if (gui.FreeWayP(c[0], c[1], d, false) == 0 && gui.FreeWayP(nx, ny, d, false) != 4 && !seen[nx, ny])
                    {
                        seen[nx, ny] = true;
                        q.Enqueue(new int[] { nx, ny });
                    }
                }
            }
            // The queue ran dry: every cell reachable under the step rule was visited and none
            // matched.
            return false;
        }

        /// <summary>
        /// Each hero must have all four used directions free from its own cell, and must also be
        /// able to reach some cell that matches goal.
        /// </summary>
        static void AssertHeroesFree(ClientGUI1 gui, Func<ClientGUI1.TileLocation, bool> goal)
        {
            for (int p = 0; p < gui.PlayerMax; p++)
            {
                ClientGUI1.PlayerTyp pl = (ClientGUI1.PlayerTyp)gui.Player[p];
                for (int d = 0; d < 8; d += 2)
                    Assert.Equal(0, gui.FreeWayP(pl.x, pl.y, d, false));
                Assert.True(Reaches(gui, pl.x, pl.y, goal), "hero " + p + " at " + pl.x + "," + pl.y + " is shut in");
            }
        }

        [Fact]
        public void NewGameHasWalkableStartAndDungeonEntrance()
        {
            using (ClientGUI1 gui = NewGame(1))
            {
                // Released heroes (wait) stand on the surface and can walk to the dungeon stairs.
                Tick(gui, ClientGUI1.MODE.wait);
                Assert.Equal(0, gui.Level);
                // Level 0 is checked against the tile's Floor layer here, while the check after
                // entering uses Ground.
                AssertHeroesFree(gui, t => t.Floor == (ClientGUI1.TileIndex)18898);
                // Entering puts them below the dungeon exit on level 1; the way back out is open.
                Tick(gui, ClientGUI1.MODE.entering);
                Assert.Equal(1, gui.Level);
                AssertHeroesFree(gui, t => t.Ground == (ClientGUI1.TileIndex)18900);
            }
        }

        [Fact]
        public void LavaFieldAgainstTheBoardEdgeIsLaidOut()
        {
            using (ClientGUI1 gui = NewGame(1))
            {
                // The field starts 12 cells before the end on both axes, so a 12 by 12 field ends
                // on the last row and column. The assertion checks that corner cell, MAX_Lab - 1
                // on both axes.
                int at = ClientGUI1.MAX_Lab - 12;
                gui.GreenLavaSurface(at, at, 12, 12);
                Assert.Equal((ClientGUI1.TileIndex)18566, gui.gameBoard[ClientGUI1.MAX_Lab - 1, ClientGUI1.MAX_Lab - 1].Floor);
            }
        }

        [Fact]
        public void LethalHitLeavesTheCarriedQuestItemOnTheBoard()
        {
            using (ClientGUI1 gui = NewGame(1))
            {
                // Down in the dungeon: the start cells are cleared when a hero is shown again.
                Tick(gui, ClientGUI1.MODE.entering);
                ClientGUI1.PlayerTyp pl = (ClientGUI1.PlayerTyp)gui.Player[0];
                // The hero carries quest item 40, and its Power of 1 is below the hit of 5 dealt
                // next.
                pl.Typ = 0; pl.Power = 1; pl.QuestItem = 40;
                gui.Player[0] = pl;
                gui.HitPlayer(0, 5);
                // The hero is read again after HitPlayer, so both the emptied QuestItem and the x,
                // y used for the board check are the values the hit left behind.
                pl = (ClientGUI1.PlayerTyp)gui.Player[0];
                Assert.Equal(0, pl.QuestItem);
                Assert.Equal((ClientGUI1.TileIndex)41, gui.gameBoard[pl.x, pl.y].Middle);
            }
        }
    }

    [Collection("files")]
    public class SaveLoadTests
    {
        /// <summary>
        /// Fields are joined into one string per hero, so whole lists of them compare with a single
        /// Assert.Equal.
        /// </summary>
        static string Hero(ClientGUI1.PlayerTyp p)
        {
            return string.Join(";", p.Live, p.Weapon, p.Power, p.Score, p.Modus, p.dir, p.x, p.dx, p.y, p.dy,
                p.Keys, p.RedKeys, p.Armor, p.Typ, p.bRingLeft, p.Torches, p.Amulet, p.Rank, p.xp);
        }

        static string Mob(ClientGUI1.MonsterTyp m)
        {
            return string.Join(";", m.Typ, m.Modus, m.Power, m.x, m.dx, m.y, m.dy, m.dir, m.Aggro, m.RebirthCtr, m.Spawned, m.lvl);
        }

        static List<string> State(ClientGUI1 gui)
        {
            List<string> s = new List<string>();
            // The first entry holds the game-wide values and the queue size. One entry per hero
            // and one per monster follow, so a change in either count also makes the lists differ.
            s.Add(string.Join(";", gui.Dungeon, gui.PlayerMax, gui.Level, gui.Difficulty, gui.bDSD, gui.wcx, gui.wcy, gui.pl1x, gui.pl1y, gui.Q.Count));
            foreach (ClientGUI1.PlayerTyp p in gui.Player) s.Add(Hero(p));
            foreach (ClientGUI1.MonsterTyp m in gui.Monster) s.Add(Mob(m));
            return s;
        }

        [Fact]
        public void SavedLevelIsReadBackWithSameHeroesMonstersAndBoard()
        {
            try
            {
                using (ClientGUI1 gui = DungeonTests.NewGame(4))
                {
                    ClientGUI1.PlayerTyp pl = (ClientGUI1.PlayerTyp)gui.Player[1];
                    pl.Score = 4321; pl.Modus = (int)ClientGUI1.MODE.playing; pl.x = 30; pl.y = 70; pl.dx = 8;
                    pl.Keys = 2; pl.bRingLeft = true; pl.Rank = 3; pl.xp = 77;
                    gui.Player[1] = pl;
                    ClientGUI1.MonsterTyp m = (ClientGUI1.MonsterTyp)gui.Monster[0];
                    m.Power = 99; m.dx = -4;
                    gui.Monster[0] = m;
                    gui.Dungeon = 2; gui.Difficulty = 2; gui.bDSD = true;
                    // A single board cell is marked before saving, to show the board itself goes
                    // through the save.
                    gui.gameBoard[40, 60].Middle = (ClientGUI1.TileIndex)594;
                    gui.SaveLevel();
                    List<string> before = State(gui);
                    // Copies are taken because NewGame and the new Lab below change or replace
                    // what gui holds.
                    ClientGUI1.TileLocation[,,] lab = (ClientGUI1.TileLocation[,,])gui.Lab.Clone();
                    int[,,] chamber = (int[,,])gui.Chamber.Clone();

                    // Scramble: a fresh game with other rolls, other heroes and an empty store.
                    gui.rand = new Random(5);
                    gui.NewGame(false);
                    gui.Lab = new ClientGUI1.TileLocation[16, ClientGUI1.MAX_Lab, ClientGUI1.MAX_Lab];
                    // The scramble must really change the state, or the equality after loading
                    // would prove nothing.
                    Assert.NotEqual(before, State(gui));

                    gui.LoadLevel();
                    Assert.Equal(before, State(gui));
                    Assert.Equal(lab, gui.Lab);
                    Assert.Equal(chamber, gui.Chamber);
                    Assert.Equal((ClientGUI1.TileIndex)594, gui.gameBoard[40, 60].Middle);
                }
            }
            finally
            {
                // The save file is deleted even when an assertion fails, so no later test in the
                // collection finds it.
                File.Delete("Autosave.dow");
            }
        }

        [Fact]
        public void MissingSaveCountsAsGameOverAndLoadsNothing()
        {
            // Deleting first ensures no file left by an earlier run is present.
            File.Delete("Autosave.dow");
            using (ClientGUI1 gui = DungeonTests.NewGame(6))
            {
                List<string> before = State(gui);
                gui.CheckSavedLevel();
                gui.LoadLevel();
                Assert.True(gui.bLoadedGameOver);
                // The form reports game over, and none of the compared state was touched by the
                // load.
                Assert.Equal(before, State(gui));
            }
        }
    }

    [Collection("files")]
    public class DungeonEndTests
    {
        [Fact]
        public void FinishedDungeonGoesThroughGetReadyToTheNext()
        {
            try
            {
                using (ClientGUI1 gui = DungeonTests.NewGame(3))
                {
                    DungeonTests.Tick(gui, ClientGUI1.MODE.entering);
                    Assert.Equal(1, gui.Level);
                    // Every monster dead and due for a new wave; NewLevel left the quotas used up.
                    for (int i = 0; i < gui.Monster.Count; i++)
                    {
                        ClientGUI1.MonsterTyp m = (ClientGUI1.MonsterTyp)gui.Monster[i];
                        // Each monster is put in mode 2 with its countdown at 0 and lvl 1, so the
                        // one WorkMonsters call that follows sees the wave as done.
                        m.Modus = 2; m.CountDown = 0; m.lvl = 1;
                        gui.Monster[i] = m;
                    }
                    gui.WorkMonsters();
                    Assert.Equal(11, gui.Phase);
                    // Hero 1 is still choosing its class: the next dungeon keeps it at that.
                    ClientGUI1.PlayerTyp first = (ClientGUI1.PlayerTyp)gui.Player[0];
                    first.Modus = -2;
                    gui.Player[0] = first;

                    Exception error = null;
                    gui.WorkerAlive = true;
                    // Exceptions are caught inside the thread and kept in error, because an
                    // exception on another thread does not reach the test runner.
                    Thread worker = new Thread(() => { try { gui.Game(); } catch (Exception e) { error = e; } });
                    worker.Start();
                    // The form's thread takes the game thread's reports (RandomDungeon sends one).
                    for (int t = 0; t < 1000 && gui.Phase != 10 && worker.IsAlive; t++) { Application.DoEvents(); Thread.Sleep(10); }
                    gui.WorkerAlive = false;
                    while (!worker.Join(10)) Application.DoEvents();
                    Assert.Null(error);
                    Assert.Equal(10, gui.Phase);
                    Assert.Equal(1, gui.Dungeon);
                    Assert.Equal(-2, ((ClientGUI1.PlayerTyp)gui.Player[0]).Modus);
                    Assert.Equal(0, ((ClientGUI1.PlayerTyp)gui.Player[1]).Modus);
                }
            }
            finally
            {
                File.Delete("Autosave.dow");
            }
        }
    }

    [Collection("files")]
    public class HallOfFameTests
    {
        static void LoadHiScore(ClientGUI1 gui)
        {
            // LoadHiScore is a private instance method, so it is found by reflection and invoked
            // with no arguments.
            typeof(ClientGUI1).GetMethod("LoadHiScore", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(gui, null);
        }

        [Fact]
        public void HallOfFameWrittenByTheGameIsReadBack()
        {
            try
            {
                using (ClientGUI1 gui = DungeonTests.NewGame(7))
                {
                    LoadHiScore(gui); // Phase 1 loads the table before any game
                    // The scores fall from first to fifth, and each row gets different letter
                    // codes, so any mix-up of rows on reload shows.
                    int[] scores = { 60000, 31000, 22000, 1300, 40 };
                    for (int i = 0; i < 5; i++)
                    {
                        ClientGUI1.HiScoreTyp h = new ClientGUI1.HiScoreTyp();
                        h.Score = scores[i]; h.Char1 = i; h.Char2 = 10 + i; h.Char3 = 25 - i;
                        gui.HiScore[i] = h;
                    }
                    // Phase 15 of the game thread writes the table once no hero still enters letters.
                    gui.Phase = 15;
                    gui.WorkerAlive = true;
                    Thread worker = new Thread(gui.Game);
                    worker.Start();
                    // This waits up to 100 rounds of 100 ms for the game thread to leave phase 15;
                    // this loop pumps no messages.
                    for (int t = 0; t < 100 && gui.Phase == 15; t++) Thread.Sleep(100);
                    gui.WorkerAlive = false;
                    worker.Join();
                    Assert.NotEqual(15, gui.Phase);

                    List<ClientGUI1.HiScoreTyp> written = new List<ClientGUI1.HiScoreTyp>();
                    for (int i = 0; i < 5; i++) written.Add((ClientGUI1.HiScoreTyp)gui.HiScore[i]);
                    // The in-memory table and its flags are cleared, so whatever is found after
                    // reloading must come from the file.
                    gui.HiScore = null;
                    gui.HiScoreEntry = 0;
                    gui.bInternetHiScore = false;
                    LoadHiScore(gui);
                    for (int i = 0; i < 5; i++) Assert.Equal(written[i], (ClientGUI1.HiScoreTyp)gui.HiScore[i]);
                    Assert.True(gui.bHighScoreLoaded);
                    // After reading back the written table, HiScoreEntry equals the top score,
                    // 60000.
                    Assert.Equal(60000, gui.HiScoreEntry);
                    Assert.True(gui.bInternetHiScore);
                }
            }
            finally
            {
                File.Delete("HallOfFame.txt");
            }
        }

        [Fact]
        public void WithoutHallOfFameTheDefaultListingStands()
        {
            File.Delete("HallOfFame.txt");
            using (ClientGUI1 gui = new ClientGUI1())
            {
                gui.Show();
                Application.DoEvents();
                LoadHiScore(gui);
                // With no file, the listing has 10 entries. The first is 50000, the fifth is 10000
                // with Char1 at -1, and HiScoreEntry matches that fifth score.
                Assert.Equal(10, gui.HiScore.Count);
                Assert.Equal(50000, ((ClientGUI1.HiScoreTyp)gui.HiScore[0]).Score);
                Assert.Equal(10000, ((ClientGUI1.HiScoreTyp)gui.HiScore[4]).Score);
                Assert.Equal(-1, ((ClientGUI1.HiScoreTyp)gui.HiScore[4]).Char1);
                Assert.Equal(10000, gui.HiScoreEntry);
                Assert.False(gui.bInternetHiScore);
            }
        }

        [Fact]
        public void EachHeroConfirmsOnlyItsOwnInitialWithItsFireKey()
        {
            using (ClientGUI1 gui = DungeonTests.NewGame(1))
            {
                LoadHiScore(gui);
                for (int p = 0; p < 4; p++)
                {
                    ClientGUI1.PlayerTyp pl = (ClientGUI1.PlayerTyp)gui.Player[p];
                    // Hero p gets rank p, starts at letter position 0 and holds value 3, so the
                    // four heroes differ only by rank.
                    pl.HiScoreRank = p; pl.HiScorePos = 0; pl.HiScoreValue = 3;
                    gui.Player[p] = pl;
                }
                ((Dictionary<int, int>)ViewTests.Field(gui, "engHeld"))[0] = 29;
                ViewTests.Call(gui, "ReadHiScoreInputQuartett");
                // Only hero index 1 moves on from position 0 to 1, while hero index 2 stays at 0.
                Assert.Equal(1, ((ClientGUI1.PlayerTyp)gui.Player[1]).HiScorePos);
                Assert.Equal(0, ((ClientGUI1.PlayerTyp)gui.Player[2]).HiScorePos);
            }
        }
    }
}
