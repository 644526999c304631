/*
 * Runs the game's worker thread as a state machine driven by the integer field Phase, and sorts
 * board cells into movement codes. Game loops while WorkerAlive is set. Each pass runs the case
 * for the current Phase: most cases draw a screen for a fixed number of timed steps while polling
 * input, then store the next Phase. The attract screens chain title, help, high scores, beast
 * table and back to title, while network login, get-ready, running, level change and game-over
 * phases branch off that chain. Input readers called during those waits can change Phase, and most
 * waits test Phase, so they end early and the new value is handled on the next pass. Phase 10
 * advances the simulation four rounds at a time while holding mut3, and FreeWay4 returns a code
 * from 0 to 4 for a cell and direction, opening paired gates on the board when asked.
 */
namespace Tribes
{
    using System;
    using System.Drawing;
    using System.IO;
    using System.Net.Sockets;
    using System.Text;
    using System.Threading;
    using System.Windows.Forms;

    public partial class ClientGUI1 : System.Windows.Forms.Form
    {
        /// <summary>
        /// Thread body that returns only after WorkerAlive is cleared. Each pass of the outer loop
        /// handles one Phase case. A Phase value with no case below, such as 1 or 5, leaves the
        /// switch at once with no sleep, so the outer loop repeats without pausing until Phase
        /// changes.
        /// </summary>
        public void Game()
        {
            // TEST above zero turns on the diagnostic Report calls used throughout both methods;
            // with TEST at zero they are all skipped.
            if (this.TEST > 0)
            {
                this.Report("-WOR Thread started.");
            }
            if (this.TEST > 0 && this.TEST > 0)
            {
                this.Report("- TestModus:" + this.TEST);
            }
            System.Threading.Thread.Sleep(100);
            // One Random instance serves the whole life of the thread, so every sound choice and
            // thunder position draws from a single continuing sequence rather than a fresh seed on
            // each pass.
            System.Random rand = new System.Random();
            // WorkerAlive is also tested inside every wait loop below, so clearing it ends
            // whichever wait is running within one sleep interval and then ends this loop.
            while (this.WorkerAlive)
            {
                // Only ArgumentNullException is caught below; any other exception leaves Game and
                // ends the worker thread.
                try
                {
                    switch (this.Phase)
                    {
                        case 2:
                            ClearReport();
                            FlushReport(0);
                            // Phase moves to 3 before the wait, so the Phase == 3 test inside the
                            // loop holds until input changes it, and the next outer pass runs the
                            // scrolling table of case 3.
                            this.Phase = 3; // Display Hi Score Full
                            this.RowMax = 5;
                            // Phase was set to 3 on the line above, so only the one-in-four random
                            // draw and bGameOver decide whether the sound plays.
                            if (this.Phase == 3 && rand.Next(4) == 0 && !this.bGameOver) // Try another
                            {
                                PlayLobbySound(15); // Thop
                            }
                            if (this.TEST > 0)
                            {
                                this.Report("Phase 3: Hi Score");
                            }
                            int i2 = 0;
                            // The counter is incremented before it is compared, so the wait runs
                            // i3 - 1 steps: with i3 = 5 it draws 4 times, about 400 ms of sleep,
                            // and after a game over (i3 = 25) it draws 24 times, about 2.4 s.
                            int i3 = 5; // 500 ms
                            if (this.bGameOver)
                            {
                                i3 = 25;
                            }
                            while (this.WorkerAlive && (i2 = i2 + 1) < i3)
                            {
                                // If ReadLobbyInput has moved Phase away from 3, the break ends
                                // the wait early, and the next outer pass handles the phase that
                                // input chose.
                                if (this.Phase == 3)
                                {
                                    this.UpdateScene(1); // Highscore
                                    System.Threading.Thread.Sleep(100);
                                    this.ReadLobbyInput();
                                }
                                else
                                {
                                    break;
                                }
                            }
                            // While bPause is set the worker stays here, polling every 100 ms,
                            // until the pause is lifted or the worker is stopped.
                            while (this.WorkerAlive && this.bPause)
                            {
                                System.Threading.Thread.Sleep(100);
                            }
                            break;
                        // Phase 4 scrolls the high-score table: ScoreTable is a vertical position
                        // that starts near the bottom of the video area and drops by one on each
                        // 30 ms step.
                        case 3:
                            this.Phase = 4; // Display Hi Score Table
                            int vh = GetVideoHeight();
                            int vw = GetVideoWidth();
                            // Starting position is the video height less 32; with a height of 720
                            // it starts at 688.
                            this.ScoreTable = vh - 32;
                            if (rand.Next(6) == 0)
                            {
                                PlayLobbySound(46); // Oh
                            }
                            if (this.TEST > 0)
                            {
                                this.Report("Phase 4: ScoreTable");
                            }
                            int i7 = 0;
                            int imax = 1024;
                            // On a video area at least 960 wide and 640 high the start is halved,
                            // so the 720-high example starts at 344 instead of 688.
                            if (vw >= 960 && vh >= 640)
                            {
                                this.ScoreTable = this.ScoreTable / 2;
                            }
                            // i7 runs from 1 to 1023, so the scroll lasts at most 1023 steps,
                            // about 30.7 s of sleep, unless input moves Phase off 4.
                            while (this.WorkerAlive && (i7 = i7 + 1) < imax && this.Phase == 4)
                            {
                                this.UpdateScoreTable();
                                this.ReadLobbyInput();
                                System.Threading.Thread.Sleep(30);
                                // Nothing bounds ScoreTable here, so on a full run it passes below
                                // zero: 688 - 1023 ends at -335.
                                this.ScoreTable = this.ScoreTable - 1;
                                // Pausing is checked inside each step, so the scroll freezes in
                                // place and resumes from the same position when the pause ends.
                                while (this.WorkerAlive && this.bPause)
                                {
                                    System.Threading.Thread.Sleep(1000);
                                }
                            }
                            break;
                        // Phase 4 is reached after the scrolling table. After a game over it shows
                        // the last game for a while before the beast table (22); otherwise it goes
                        // straight to 22.
                        case 4:
                            if (this.bGameOver)
                            {
                                if (rand.Next(3) == 0)
                                {
                                    // rand.Next(25) yields 0 through 24, so one of the first 25
                                    // lobby sounds plays, on a one-in-three chance.
                                    PlayLobbySound(rand.Next(25)); // Funny Screams
                                }
                                this.Phase = 5; // Game over
                                if (this.TEST > 0)
                                {
                                    this.Report("Phase 5: Last Game");
                                }
                                int i4 = 0;
                                // With the pre-increment test the wait runs 49 steps of 100 ms
                                // while Phase stays 5.
                                int i5 = 50; // 5 sec
                                while (this.WorkerAlive && (i4 = i4 + 1) < i5 && this.Phase == 5)
                                {
                                    this.UpdateVisibleTiles();
                                    this.ReadLobbyInput();
                                    System.Threading.Thread.Sleep(100);
                                }
                                while (this.WorkerAlive && this.bPause)
                                {
                                    System.Threading.Thread.Sleep(1000);
                                }
                                // Phase moves to 22 only if it is still 5, so a phase chosen by
                                // input during the wait takes precedence.
                                if (this.Phase == 5)
                                {
                                    this.Phase = 22;
                                }
                            }
                            else
                            {
                                this.Phase = 22;
                            }// go to Beasts
                            break;
                        // Phase 6 shows the get-ready score screen for 9 steps of 100 ms (i6 from
                        // 1 to 9), plays sound 0, then moves to 7.
                        case 6:
                            // Get Ready and HiScore
                            if (this.TEST > 0)
                            {
                                this.Report("Phase 6: get Ready Hi Score");
                            }
                            int i6 = 0;
                            while (this.WorkerAlive && (i6 = i6 + 1) < 10 && this.Phase == 6)
                            {
                                this.UpdateScene(1);
                                this.CheckFullScreen();
                                System.Threading.Thread.Sleep(100);
                            }
                            PlayLobbySound(0); // get Ready ...
                            this.Phase = 7;
                            // Clearing bLoadLevel here means the 6, 7, 8 path always reaches
                            // NewGame(false) in case 8 and then starts at Phase 10.
                            this.bLoadLevel = false;
                            break;
                        // Phase 7 is reached from case 6 and from the host branch of case 21, and
                        // always hands on to Phase 8, where the game is built.
                        case 7:
                            //Get Ready
                            if (this.TEST > 0)
                            {
                                this.Report("Phase 7: get Ready");
                            }
                            int i8 = 0;
                            while (this.WorkerAlive && (i8 = i8 + 1) < 20 && this.Phase == 6)
                            {
                                this.UpdateScene(2);
                                this.CheckFullScreen();
                                System.Threading.Thread.Sleep(100);
                            }
                            this.Phase = 8;
                            break;
                        // The get-ready-go wait does not test Phase, so it always runs its full 19
                        // steps of 100 ms (i9 from 1 to 19) unless the worker is stopped.
                        case 8:
                            //get Ready Go
                            if (this.TEST > 0)
                            {
                                this.Report("Phase 8: get Ready Go");
                            }
                            int i9 = 0;
                            while (this.WorkerAlive && (i9 = i9 + 1) < 20)
                            {
                                this.UpdateScene(2);
                                this.CheckFullScreen();
                                System.Threading.Thread.Sleep(100);
                            }
                            if (this.TEST > 0)
                            {
                                this.Report("Phase 10: RUN " + this.PlayerMax + " Player");
                            }
                            FlushReport(0);
                            // NewGame receives bLoadLevel before the flag is cleared below;
                            // clearing it first would always pass false and a saved game would
                            // never be continued.
                            this.NewGame(this.bLoadLevel);
                            // A continued game goes to the double-score screen (13) when bDSD is
                            // set and otherwise straight to play; a fresh game always goes
                            // straight to Phase 10.
                            if (this.bLoadLevel)
                            {
                                this.bLoadLevel = false;
                                if (this.bDSD)
                                {
                                    this.Phase = 13;
                                }
                                else  //DSD
                                {
                                    this.Phase = 10; // Continue Game
                                }
                            }
                            else
                            {
                                this.Phase = 10; // Game Start
                            }
                            break;
                        // Phase 9 shows the end of the game in two waits of 50 ms steps around the
                        // game-over sound, then either asks for high-score initials (15) or
                        // returns to the score screen (2).
                        case 9:
                            // GameOver
                            if (this.TEST > 0)
                            {
                                this.Report("Phase 9: Game Over");
                            }
                            int i10 = 64;
                            // i10 is decremented before the test, so starting from 64 the body
                            // runs for 63 down to 0, 64 steps or 3.2 s; the second wait from 60
                            // runs 60 steps, 3 s.
                            while (this.WorkerAlive && (i10 = i10 - 1) >= 0 && this.Phase == 9)
                            {
                                this.UpdateVisibleTiles();
                                System.Threading.Thread.Sleep(50);
                                this.ReadInterludeInput();
                            }
                            PlayLobbySound(0); // 'GameOverMusic
                            i10 = 60;
                            while (this.WorkerAlive && (i10 = i10 - 1) >= 0 && this.Phase == 9)
                            {
                                this.UpdateVisibleTiles();
                                System.Threading.Thread.Sleep(50);
                                this.ReadInterludeInput();
                            }
                            // The && operators run left to right, so CheckHiScore is called every
                            // time this line is reached, before bHighScoreCheated and bDeathMatch
                            // are looked at.
                            if (this.CheckHiScore() && !this.bHighScoreCheated && !this.bDeathMatch)
                            {
                                this.Phase = 15;
                                // The 24 passed here is the same value given to StopSound(24) when
                                // the initials are done in case 15 and at the end of case 18.
                                PlayLoopSound(10, 5, 24); // FairyBoy 'Hi Score
                            }
                            else
                            {
                                this.Phase = 2;
                            }
                            break;
                        // Phase 10 is the running game. One outer pass runs four simulation rounds
                        // under mut3, then the network check, then pads the pass to at least about
                        // 25 ms.
                        case 10:
                            // Game Running
                            DateTime dtold = DateTime.Now; // for measuring
                            // mut3 is held across all four rounds and released after them. A Mutex
                            // is owned by the thread that took it, so ReleaseMutex below must run
                            // on this same thread.
                            this.mut3.WaitOne();
                            for (int i16 = 0; i16 < 4; i16++)
                            {
                                // Round advances once per sub-round, and every periodic event
                                // below is keyed on Round modulo a period.
                                this.Round++;
                                this.WorkPlayers();
                                this.WorkLaser();
                                this.WorkRocket();
                                this.WorkMonsters();
                                // Gates open every 5000 rounds and the fountain refills every
                                // 50000 rounds, whatever the level.
                                if ((this.Round % 5000) == 0)
                                {
                                    this.OpenGates();
                                }
                                if ((this.Round % (50000)) == 0)
                                {
                                    this.FillFountain();
                                }
                                // On level 0 the wind sound alternates every 50000 rounds between
                                // 70 and 71: at Round 50000, 50000 / 50000 % 2 = 1 gives 71, and
                                // at 100000 it gives 70.
                                if (this.Round % (50000) == 0 && this.Level == 0) // Wind
                                {
                                    PlayLobbySound(70 + (this.Round / 50000) % 2);
                                }
                                // On level 0, every 2000 rounds thunder strikes with a one-in-five
                                // chance, but only while ThunderY is not negative. On all other
                                // rounds a negative ThunderY climbs by 16 per round, for example
                                // -40, -24, -8, 8, and then thunder is allowed again.
                                if (this.Round % (2000) == 0 && this.Level == 0) // Thunder
                                {
                                    if (rand.Next(5) == 0 && this.ThunderY >= 0)
                                    {
                                        // rand.Next(MAX_Lab) gives 0 to MAX_Lab - 1, so the
                                        // divisor is 1 to MAX_Lab and both coordinates stay
                                        // between 0 and MAX_Lab - 1.
                                        this.ThunderY = (this.Round % (1 + rand.Next(ClientGUI1.MAX_Lab)));
                                        this.ThunderX = (this.Round % (1 + rand.Next(ClientGUI1.MAX_Lab)));
                                        this.PlayFightSound(this.ThunderX, 1, (int)SoundFile.KK_Thunder); // Thunder Sound
                                    }
                                }
                                else
                                {
                                    if (this.ThunderY < 0)
                                    {
                                        this.ThunderY = this.ThunderY + 16;
                                    }
                                }
                                // On level 1 the quest for the current dungeon is animated only if
                                // Q holds an entry at index Dungeon. The entry is changed and then
                                // written back to Q at the end of the block.
                                if (this.Level == 1 && this.Q.Count > this.Dungeon) // Questen
                                {
                                    ClientGUI1.Quest q = ((ClientGUI1.Quest) (this.Q[this.Dungeon]));
                                    if (q.bActivated && q.x > 0)
                                    {
                                        // A negative result from GetFreeShotDir leaves the quest's
                                        // previous direction in place.
                                        int fdir = this.GetFreeShotDir(q.x, q.y); // korr. Quetzalaugen
                                        if (fdir >= 0)
                                        {
                                            q.Dir = fdir;
                                        }
                                        // Tiles are laid out 15 per direction, and the frame
                                        // changes every 50 rounds. For example, Dir 2, Round 1234
                                        // and an animation length of 4 give 1234 / 50 = 24, 24 % 4
                                        // = 0, so the tile is CharacteAnimation + 1 + 30.
                                        this.gameBoard[q.x, q.y].Middle = (ClientGUI1.TileIndex) (q.CharacteAnimation + 1 + q.Dir * 15 + (this.Round / 50 % q.CharacteAnimationLength));
                                        // StoryCtr counts down one per round and stops at zero.
                                        if (q.StoryCtr > 0)
                                        {
                                            q.StoryCtr--;
                                        }
                                        this.Q[this.Dungeon] = q;
                                    }
                                }
                                if (this.Level == 0) // Worluk Shots
                                {
                                    // The cell (21, 66) on level 0 faces the first free shot
                                    // direction, or direction 3 when GetFreeShotDir finds none.
                                    int sdir = GetFreeShotDir(21, 66);
                                    if (sdir < 0)
                                    {
                                        sdir = 3;
                                    }
                                    // Frames cycle through 7 per direction every 50 rounds; with
                                    // sdir 1 and Round 700, 4989 + 15 + 14 % 7 gives tile 5004.
                                    this.gameBoard[21, 66].Middle = (ClientGUI1.TileIndex)(4989 + sdir * 15 + (this.Round / 50) % 7);
                                }
                                if (this.Level == 1 && this.bTreasureTeleport) // Treasure Teleport
                                {
                                    // The teleport is drawn around the board centre offset by tcx
                                    // and tcy: the eye tile at that cell and the teeth tile MAXX
                                    // columns to its left, both with their ground cleared.
                                    int cx = MAXX / 2;
                                    int cy = MAXY / 2;
                                    this.gameBoard[this.tcx + cx, this.tcy + cy].Middle = ClientGUI1.TileIndex.TCEye;
                                    this.gameBoard[this.tcx + cx - MAXX, this.tcy + cy].Middle = ClientGUI1.TileIndex.TCTeeth;
                                    this.gameBoard[this.tcx + cx, this.tcy + cy].Ground = ClientGUI1.TileIndex.None;
                                    this.gameBoard[this.tcx + cx - MAXX, this.tcy + cy].Ground = ClientGUI1.TileIndex.None;
                                }
                                // Only the first three sub-rounds sleep 5 ms; the fourth skips it
                                // because the padding at the end of the pass takes over the
                                // waiting.
                                if (i16 < 3) // 4*5=20
                                {
                                    System.Threading.Thread.Sleep(5); // 5/1000 Sec
                                }
                                if (this.iDisc > 0)
                                {
                                    this.iDisc--;
                                }
                                if (this.MouseDownCtr > 0)
                                {
                                    // The cursor is reset only on the round where MouseDownCtr
                                    // reaches exactly zero; a counter already at zero is left
                                    // alone.
                                    if ((this.MouseDownCtr = this.MouseDownCtr - 1) == 0)
                                    {
                                        // 280 + 127 gives cursor value 407.
                                        this.VideoCursor = 280 + 127; // Mouse cursor normal
                                    }
                                }
                                // MouseClickAge counts rounds since a click and stops at 5.
                                if (this.MouseClickAge < 5)
                                {
                                    this.MouseClickAge++;
                                }
                                // The visible tiles are redrawn after every sub-round, four times
                                // per outer pass.
                                this.UpdateVisibleTiles(); // every loop 5/1000Sec
                            }
                            this.mut3.ReleaseMutex();
                            // The network check runs once per pass, after mut3 has been released.
                            if (this.bNetwork)
                            {
                                this.CheckNet();
                            }
                            // Once something starts HighScoreReachedCtr above zero it grows by one
                            // per pass and falls back to zero on the pass it would pass 250; a
                            // counter at zero stays at zero here.
                            if (this.HighScoreReachedCtr > 0) // Renew Hi Score
                            {
                                if ((this.HighScoreReachedCtr = this.HighScoreReachedCtr + 1) > 250) // 10 sec
                                {
                                    this.HighScoreReachedCtr = 0;
                                }
                            }
                            DateTime dtnew = DateTime.Now;
                            // Only the Millisecond fields are compared, so the difference is the
                            // elapsed time modulo one second. Crossing a second boundary gives a
                            // negative value that adding 1000 corrects: old 980 and new 5 give
                            // -975, then 25.
                            int d1 = dtnew.Millisecond - dtold.Millisecond;
                            if (d1<0)
                            {
                                d1+=1000;
                            }
                            // A pass that took under 25 ms sleeps the rest, so a difference of 10
                            // sleeps 15 ms; a pass at 25 ms or longer goes straight on.
                            if (d1<25)
                            {
                                System.Threading.Thread.Sleep(25 - d1);
                            }
                            break;
                        // Phase 11 is the pause between dungeons: any running Worluk sound is
                        // stopped, sound 0 plays, and 40 steps of 50 ms follow before Phase 12.
                        case 11:
                            if (this.TEST > 0)
                            {
                                this.Report("Phase 11: get Ready");
                            }
                            // WorlukSound values of -10 or below are taken to mean no sound to
                            // stop.
                            if (this.WorlukSound > -10)
                            {
                                StopSound(this.WorlukSound);
                            }
                            PlayLobbySound(0);
                            int i14 = 40;
                            while (this.WorkerAlive && (i14 = i14 - 1) >= 0 && this.Phase == 11)
                            {
                                this.UpdateVisibleTiles();
                                System.Threading.Thread.Sleep(50);
                                this.ReadInterludeInput();
                            }
                            this.Phase = 12; // Get Ready
                            break;
                        case 12:
                            // Get Ready
                            if (this.TEST > 0)
                            {
                                this.Report("Phase 12: get Ready go");
                            }
                            int i15 = 40;
                            // As in case 11, counting down from 40 gives 40 steps of 50 ms, 2 s in
                            // all.
                            while (this.WorkerAlive && (i15 = i15 - 1) >= 0 && this.Phase == 12)
                            {
                                this.UpdateVisibleTiles();
                                System.Threading.Thread.Sleep(50);
                                this.ReadInterludeInput();
                            }
                            // Dungeon advances by one but is held at MAXDUNGEON - 1, so the last
                            // dungeon repeats once reached; NewLevel runs afterwards and so sees
                            // the new number.
                            this.Dungeon = this.Dungeon + 1;
                            if (this.Dungeon >= this.MAXDUNGEON)
                            {
                                this.Dungeon = this.MAXDUNGEON - 1;
                            }
                            this.NewLevel();
                            // Reaching dungeon index 9 (the tenth, counting from 0) the first time
                            // sets both flags. Since bInternetHiScore then stays set, the hint is
                            // raised only once, and every later level change clears it.
                            if (this.Dungeon == 9 && !this.bInternetHiScore) // 10 Dungeon Rounds
                            {
                                this.bInternetHiScore = true;
                                this.bInternetHiScoreHint = true;
                            }
                            else
                            {
                                this.bInternetHiScoreHint = false;
                            }
                            // The player-one view is placed at fixed coordinates for the new
                            // level.
                            this.pl1x = 816;
                            this.pl1y = 1936; // set focus to player 1
                            // The double-score screen is shown for a DSD game, for dungeon indexes
                            // 3 and 12, and when the internet high-score hint was just raised; any
                            // other level goes straight to play.
                            if (this.bDSD || this.Dungeon == 3 || this.Dungeon == 12 || this.bInternetHiScoreHint)
                            {
                                this.Phase = 13;
                            }
                            else
                            {
                                this.Phase = 10;
                            }
                            break;
                        case 13:
                            // Double Score Dungeon
                            if(TEST > 0) this.Report("Phase 13: Double Score Dungeon");
                            PlayLobbySound(18); // double score dungeon
                            // The countdown from 80 gives 80 steps of 50 ms, 4 s, before play
                            // starts at Phase 10.
                            int ig = 80;
                            while (this.WorkerAlive && (ig = ig - 1) >= 0 && this.Phase == 13)
                            {
                                this.UpdateScene(3);
                                this.CheckFullScreen();
                                System.Threading.Thread.Sleep(50);
                                this.ReadInterludeInput();
                            }
                            this.Phase = 10; // Game Start
                            break;
                        // Phase is not changed here, so CloseGame runs on every pass that still
                        // finds Phase 14.
                        case 14:
                            // Quit game
                            this.CloseGame();
                            break;
                        // Phase 15 handles one round of initials entry per outer pass. It keeps
                        // returning here, sleeping 50 ms each time, until every player holding a
                        // rank has a third letter.
                        case 15:
                            // Enter HiSCore
                            this.UpdateScene(1);
                            this.CheckFullScreen();
                            this.ReadHiScoreInput();
                            bool bnext = true;
                            for (int i = 0; i < this.PlayerMax; i++)
                            {
                                ClientGUI1.PlayerTyp p = (ClientGUI1.PlayerTyp) this.Player[i];
                                if (p.HiScoreRank >= 0)
                                {
                                    ClientGUI1.HiScoreTyp h = (ClientGUI1.HiScoreTyp) this.HiScore[p.HiScoreRank];
                                    // A Char3 below zero means that entry's third letter has not
                                    // been entered yet, which holds the phase here.
                                    if (h.Char3 < 0)
                                    {
                                        bnext = false; // 3 Letters missing
                                    }
                                }
                            }
                            if (bnext)
                            {
                                // The relative path resolves against the process's current
                                // directory, and FileMode.Create replaces any existing file.
                                string filepath = "HallOfFame.txt";
                                try
                                {
                                    StringEncryption LobbyStrang = new StringEncryption();
                                    System.IO.StreamWriter myHallOfFameTextFile = null;
                                    System.IO.FileStream fs = new System.IO.FileStream(filepath, System.IO.FileMode.Create, System.IO.FileAccess.Write);
                                    // Encoding.Default writes with the system's default code page
                                    // on the .NET Framework.
                                    myHallOfFameTextFile = new StreamWriter(fs, System.Text.Encoding.Default);
                                    // The first five HiScore entries are saved in order, each as
                                    // score;char1;char2;char3 with a newline, passed through
                                    // EnCodeString. WriteLine then adds its own line end after the
                                    // encoded text.
                                    for (int i = 0; i < 5; i++)
                                    {
                                        ClientGUI1.HiScoreTyp h = (ClientGUI1.HiScoreTyp) this.HiScore[i];
                                        string s = h.Score + ";" + h.Char1 + ";" + h.Char2 + ";" + h.Char3 + "\n";
                                        if (TEST > 0) this.Report(s);
                                        string es = LobbyStrang.EnCodeString(s);
                                        myHallOfFameTextFile.WriteLine(es);
                                    }
                                    myHallOfFameTextFile.Flush();
                                    myHallOfFameTextFile.Close();
                                }
                                catch (System.Exception e)
                                {
                                    if(this.TEST>0) this.Report("Error saving " + filepath + " " + e.Message);
                                }
                                // When the internet high scores were loaded, LobbyAdder runs on
                                // its own named thread, so this worker does not wait for it.
                                if (this.bInternetHiScoreLoaded)
                                {
                                    this.LobbyThread = new System.Threading.Thread(new System.Threading.ThreadStart(this.LobbyAdder));
                                    this.LobbyThread.Name = "Add HiScore Thread";
                                    this.LobbyThread.Start();
                                }
                                // The one-second sleep comes before the long high-score music is
                                // stopped with StopSound(24).
                                System.Threading.Thread.Sleep(1000);
                                StopSound(24); // looong music
                                if (this.bInternetHiScoreLoaded)
                                {
                                    this.Phase = 18; // Internet Highscore
                                }
                                else
                                {
                                    this.Phase = 2;
                                }
                            }
                            else
                            {
                                System.Threading.Thread.Sleep(50);
                            }
                            break;
                        // Phase 16 is the title intro: up to 49 steps of 100 ms, after which the
                        // next phase depends on bStart.
                        case 16:
                            // Title Introduce
                            if (this.TEST > 0)
                            {
                                this.Report("Phase 16: Title Intro");
                            }
                            int ii = 0;
                            // Phase is always 16 at this point, so the sound depends on bStart and
                            // a coin flip.
                            if (this.Phase == 16 && !bStart && rand.Next(2) == 0)
                            {
                                PlayLobbySound(14);
                            }
                            bool bfantasy = rand.Next(2) == 0;
                            while (this.WorkerAlive && (ii = ii + 1) < 50 && this.Phase == 16)
                            {
                                SettilesEnabled(true); // Animation
                                this.UpdateScene(5); // Title Introduce
                                this.ReadLobbyInput();
                                this.CheckFullScreen();
                                if (bfantasy || bStart)
                                {
                                    // ii begins at 1 in the loop body, so the colours start at
                                    // dark green (16, 32, 16) and then cycle blue, yellow, red
                                    // every 100 ms.
                                    switch (ii % 4)
                                    {
                                        case 0:
                                            SetVideoBackColor(255, 0, 0);
                                            break;
                                        case 1:
                                            SetVideoBackColor(16, 32, 16);
                                            break;
                                        case 2:
                                            SetVideoBackColor(0, 0, 255);
                                            break;
                                        case 3:
                                            SetVideoBackColor(255, 255, 0);
                                            break;
                                    }
                                }
                                System.Threading.Thread.Sleep(100);
                            }
                            // The form's BackColor is set to black only when not in full screen,
                            // while the video back colour is reset to black in either case.
                            if (!this.bFull)
                            {
                                this.BackColor = System.Drawing.Color.Black;
                            }
                            SetVideoBackColor(0, 0, 0);
                            while (this.WorkerAlive && this.bPause)
                            {
                                System.Threading.Thread.Sleep(1000);
                            }
                            // Only when nothing moved Phase during the intro: with bStart set, a
                            // network game goes to login (20), a game that is not over goes to
                            // get-ready (8), and any other game is built fresh and starts at once
                            // at Phase 10 without a get-ready. Without bStart the help screen (17)
                            // follows.
                            if (this.Phase == 16)
                            {
                                if (this.bStart)
                                {
                                    FlushReport(0);
                                    if (bNetwork)
                                    {
                                        this.Phase = 20;
                                        // A saved level is continued only when a continue was
                                        // asked for and the loaded game is not over.
                                        this.bLoadLevel = !bLoadedGameOver && bContinueGame;
                                        this.PlayerMax = 4;
                                        if (this.DETAIL > 2) this.Report("Continue 4 Player Network Game");
                                    }
                                    else
                                        if (!bGameOver && !bLoadedGameOver)
                                    {
                                        this.bPause = false;
                                        this.Phase = 8; // Get Ready
                                        this.bLoadLevel = !bLoadedGameOver && bContinueGame;
                                        this.PlayerMax = 4;
                                        if (this.DETAIL > 2) this.Report("Continue 4 Player Game");
                                        ClearReport();
                                        FlushReport(0);
                                    }
                                    else
                                    {
                                        this.NewGame(false);
                                        this.Phase = 10;
                                    }
                                    // bStart is cleared so the next visit to the title intro runs
                                    // the attract chain again.
                                    this.bStart = false;
                                }
                                else
                                {
                                    this.Phase = 17;
                                }
                            }
                            break;
                        // Phase 17 shows help for up to 499 steps of 20 ms, about 10 s of sleep.
                        case 17:
                            // Game Help
                            if (this.TEST > 0)
                            {
                                this.Report("Phase 17: Help");
                            }
                            int i1 = 0;
                            if (rand.Next(4) == 0)
                            {
                                PlayLobbySound(4); // Hurry
                            }
                            while (this.WorkerAlive && (i1 = i1 + 1) < 500 && this.Phase == 17)
                            {
                                // A networked client that is not the host tries GameLogin on every
                                // help step, and bOnline follows the latest result.
                                if (this.bNetwork && !this.bHost)
                                {
                                    if (this.GameLogin())
                                    {
                                        this.bOnline = true;
                                    }
                                    else
                                    {
                                        this.bOnline = false;
                                    }
                                }
                                ClearReport();
                                FlushReport(0);
                                this.UpdateScene(6); // Game Help
                                this.ReadLobbyInput();
                                System.Threading.Thread.Sleep(20);
                            }
                            while (this.WorkerAlive && this.bPause)
                            {
                                System.Threading.Thread.Sleep(1000);
                            }
                            // The help screen leads to the internet high scores (18) when those
                            // were loaded, otherwise to the local score screen (2).
                            if (this.Phase == 17)
                            {
                                if (this.bInternetHiScoreLoaded)
                                {
                                    this.Phase = 18; // Network High Score
                                }
                                else
                                {
                                    this.Phase = 2;
                                }
                            }
                            break;
                        // Phase 18 shows the internet high scores for 49 steps of 100 ms, then the
                        // scrolling table (Phase 3).
                        case 18:
                            // Network High Score
                            if (this.TEST > 0)
                            {
                                this.Report("Phase 18: IWHS");
                            }
                            if (rand.Next(2) == 0)
                            {
                                PlayLoopSound(7, 0, 24); // heaven location
                            }
                            int j2 = 0;
                            while (this.WorkerAlive && (j2 = j2 + 1) < 50 && this.Phase == 18)
                            {
                                this.UpdateScene(7); // Internet High Score
                                this.ReadLobbyInput();
                                System.Threading.Thread.Sleep(100);
                            }
                            while (this.WorkerAlive && this.bPause)
                            {
                                System.Threading.Thread.Sleep(1000);
                            }
                            // StopSound(24) is called whether or not the loop sound was started,
                            // and only after any pause ends.
                            StopSound(24); // heaven location
                            if (this.Phase == 18)
                            {
                                this.Phase = 3;
                            }
                            break;
                        // Phase 19 shows the second monster screen for up to 59 steps of 100 ms,
                        // then the scrolling table.
                        case 19:
                            // Monsters II
                            if (rand.Next(6) == 0)
                            {
                                PlayLobbySound(25); // Little Monster
                            }
                            if (this.TEST > 0)
                            {
                                this.Report("Phase 19: Monsters II");
                            }
                            int j3 = 0;
                            while (this.WorkerAlive && (j3 = j3 + 1) < 60 && this.Phase == 19)
                            {
                                this.UpdateScene(10); // Monsters II
                                this.ReadLobbyInput();
                                System.Threading.Thread.Sleep(100);
                            }
                            while (this.WorkerAlive && this.bPause)
                            {
                                System.Threading.Thread.Sleep(1000);
                            }
                            if (this.Phase == 19)
                            {
                                this.Phase = 4; // Title Beast Table
                            }
                            break;
                        case 20:
                            // Network Login (HOST/JOINT)
                            int i21 = 0;
                            // i21 goes from 1 to 1 only, so this body runs once per outer pass; a
                            // client whose login fails stays at 20 and tries again on the next
                            // pass.
                            while (this.WorkerAlive && (i21 = i21 + 1) < 2 && this.Phase == 20)
                            {
                                this.UpdateNetworkState();
                                this.ReadLobbyNetworkInput();
                                // Every player slot below PlayerMax is deactivated first; each
                                // entry is read, changed and written back to Player.
                                for (int j = 0; j < this.PlayerMax; j++)
                                {
                                    ClientGUI1.PlayerTyp p = (ClientGUI1.PlayerTyp) this.Player[j];
                                    p.bActivated = false;
                                    this.Player[j] = p;
                                }
                                this.UpdateNetworkState();
                                this.ReadLobbyNetworkInput();
                                if (!this.bHost)
                                {
                                    this.UpdateNetworkState();
                                    this.ReadLobbyNetworkInput();
                                    // A client moves to Phase 21 and marks itself online only
                                    // after GameLogin succeeds; otherwise bOnline is cleared.
                                    if (this.GameLogin())
                                    {
                                        this.UpdateNetworkState();
                                        this.ReadLobbyNetworkInput();
                                        System.Threading.Thread.Sleep(200);
                                        this.bOnline = true;
                                        this.Phase = 21; // Network Logged in (WAIT/JOIN)
                                        this.UpdateNetworkState();
                                        this.ReadLobbyNetworkInput();
                                    }
                                    else
                                    {
                                        this.bOnline = false;
                                    }
                                    this.UpdateNetworkState();
                                    this.ReadLobbyNetworkInput();
                                }
                                else // HOST
                                {
                                    this.UpdateNetworkState();
                                    this.ReadLobbyNetworkInput();
                                    // The host always takes slot 0 and goes to Phase 21 without a
                                    // login step.
                                    this.plnr = 0;
                                    this.Phase = 21; // Network Logged in (WAIT/JOIN)
                                    // When sf is present, each network slot below PlayerMax has
                                    // its confirm, seed and wait flags and its counters cleared,
                                    // and the matching player is made local and inactive, so the
                                    // new game starts from a clean slate.
                                    if (this.sf != null)
                                    {
                                        for (int j = 0; j < this.PlayerMax; j++)
                                        {
                                            ServerForm1.NPlayer n = (ServerForm1.NPlayer) this.sf.NP[j];
                                            n.bConfirmed = false;
                                            n.bSeeded = false;
                                            n.bWaiting = false;
                                            n.randctr = 0;
                                            n.Round = 0;
                                            this.sf.NP[j] = n;
                                            ClientGUI1.PlayerTyp p = (ClientGUI1.PlayerTyp) this.Player[j];
                                            p.bActivated = false;
                                            p.bRemote = false;
                                            this.Player[j] = p;
                                        }
                                    }
                                }
                                System.Threading.Thread.Sleep(100);
                            }
                            while (this.WorkerAlive && this.bPause)
                            {
                                System.Threading.Thread.Sleep(1000);
                            }
                            break;
                        // Phase 21 activates this machine's player slot plnr in remote-direct mode
                        // and starts the game: the host through the get-ready phases, the client
                        // by joining.
                        case 21:
                            // Network Logged in (WAIT/JOIN)
                            this.UpdateNetworkState();
                            this.ReadLobbyNetworkInput();
                            PlayLobbySound(0);
                            if (this.bHost)
                            {
                                this.UpdateNetworkState();
                                this.ReadLobbyNetworkInput();
                                ClientGUI1.PlayerTyp p = (ClientGUI1.PlayerTyp) this.Player[plnr];
                                p.bActivated = true;
                                p.Modus = -2; // RemoteDirect
                                p.Typ = 0;
                                this.Player[plnr] = p;
                                // The host goes through Phases 7 and 8, where NewGame builds the
                                // board from bLoadLevel.
                                this.Phase = 7; // Get Ready
                                this.UpdateNetworkState();
                                this.ReadLobbyNetworkInput();
                            }
                            else
                            {
                                this.UpdateNetworkState();
                                this.ReadLobbyNetworkInput();
                                // The client builds a new game before joining, then tries GameJoin
                                // up to 8 times, 100 ms apart (j from 1 to 8), stopping at the
                                // first success.
                                this.NewGame(false);
                                bool bjoin = false;
                                int j = 0;
                                while ((j = j + 1) < 9 && !bjoin)
                                {
                                    bjoin = this.GameJoin();
                                    this.UpdateNetworkState();
                                    this.ReadLobbyNetworkInput();
                                    System.Threading.Thread.Sleep(100);
                                }
                                if (bjoin)
                                {
                                    ClientGUI1.PlayerTyp p2 = (ClientGUI1.PlayerTyp) this.Player[plnr];
                                    p2.bActivated = true;
                                    p2.Modus = -2; // RemoteDirect
                                    p2.Typ = 0;
                                    this.Player[plnr] = p2;
                                    // After a join, the client skips the get-ready phases and goes
                                    // to the double-score screen when bDSD is set, otherwise
                                    // straight into play.
                                    if(this.bDSD)
                                    {
                                        this.Phase = 13;
                                    }
                                    else
                                    {
                                        this.Phase = 10;
                                    }
                                }
                                else
                                {
                                    // After 8 failed joins the client returns to Phase 20 and logs
                                    // in again.
                                    this.Phase = 20; // New Login
                                }
                            }
                            break;
                        // Phase 22 shows the beast table: for each pass of the outer loop below,
                        // the next monster matching the current BeastLevel is found and shown
                        // turning through eight directions. If MT is empty, nothing is shown and
                        // the title intro follows.
                        case 22:
                            // Beast Table
                            for (int i19 = 0; i19 < this.MT.Count && this.Phase == 22; i19++) // show RangedDamageMonsters
                            {
                                if (this.TEST > 0)
                                {
                                    this.Report("Phase 22:Beast " + i19);
                                }
                                this.UpdateCtr = 0;
                                bool bfind = false;
                                int loops = 0;
                                // The search moves BeastNr forward; wrapping it to 0 raises
                                // BeastLevel, which wraps from 100 to 0. It stops at a monster
                                // whose LevelMin equals BeastLevel, or after 998 steps.
                                while (!bfind && (loops = loops + 1) < 999)
                                {
                                    if ((this.BeastNr = this.BeastNr + 1) >= this.MT.Count)
                                    {
                                        this.BeastNr = 0;
                                        if ((this.BeastLevel = this.BeastLevel + 1) >= 100)
                                        {
                                            this.BeastLevel = 0;
                                        }
                                    }
                                    else
                                    {
                                        ClientGUI1.TMonsterTyp m = (ClientGUI1.TMonsterTyp) this.MT[this.BeastNr];
                                        if (this.BeastLevel == m.LevelMin)
                                        {
                                            bfind = true;
                                        }
                                    }
                                }
                                // The monster record is read once and used for all eight
                                // directions.
                                ClientGUI1.TMonsterTyp mt = (ClientGUI1.TMonsterTyp) this.MT[this.BeastNr];
                                for (int i = 0; i < 8; i++)
                                {
                                    // (i + 3) % 8 gives the direction order 3, 4, 5, 6, 7, 0, 1,
                                    // 2.
                                    this.BeastDir = (i + 3) % 8;
                                    int i4 = 0;
                                    int i5 = 50; // 5 sec
                                    while (this.WorkerAlive && (i4 = i4 + 1) < i5 && this.Phase == 22)
                                    {
                                        // A monster with ranged damage plays its fight sound, or
                                        // sound 12 when it has none, once at step 30 of the first
                                        // direction.
                                        if (mt.RangedDamage > 0 && i4 == 30 && i == 0)
                                        {
                                            if (mt.FightSound > 0)
                                            {
                                                PlayLobbySound(mt.FightSound);
                                            }
                                            else
                                            {
                                                PlayLobbySound(12);
                                            }
                                        }
                                        this.UpdateBeastTable(BeastNr);
                                        this.ReadLobbyInput();
                                        System.Threading.Thread.Sleep(20);
                                        while (this.WorkerAlive && this.bPause)
                                        {
                                            System.Threading.Thread.Sleep(1000);
                                        }
                                    }
                                }
                            }
                            // Phase is set to 16 here whatever input chose during the table.
                            this.Phase = 16; // Title Introduce	
                            break;
                    }
                }
                catch (ArgumentNullException e)
                {
                    if (this.TEST > 0)
                    {
                        this.Report("Exception: " + e.Message);
                    }
                }
            }
        }
        
        /// <summary>
        /// Returns a movement code for cell (x, y) and direction dir: 0 when no rule matches, 1
        /// from the direction rules, 2 for a west gate, 3 for an east gate, and 4 for off-board
        /// cells, void, marsh, lava and the blocking tiles below. Checks run ground first, then
        /// middle, then foreground, and a later match replaces an earlier code. With bGates set,
        /// testing a gate also opens it and its partner on the board.
        /// </summary>
        public int FreeWay4(int x, int y, int dir, bool bGates)
        {
            int free = 0;
            // Coordinates outside 0 to MAX_Lab - 1 never reach the board arrays and get code 4 in
            // the else branch.
            if (x < MAX_Lab && y < MAX_Lab && x >= 0 && y >= 0)
            {
                // Case labels are the ground value minus one, so ground value 3 lands in case 2,
                // which gives 1 for any dir except 0.
                int t = (int) this.gameBoard[x, y].Ground - 1;
                switch( t )
                {
                    case 1:
                        free = 4; // Void
                        break;
                    case 2:
                        if (dir != 0)
                        {
                            free = 1;
                        }
                        break;
                    case 3:
                        if (dir != 1)
                        {
                            free = 1;
                        }
                        break;
                    case 4:
                        if (dir != 2)
                        {
                            free = 1;
                        }
                        break;
                    case 5:
                        if (dir != 3)
                        {
                            free = 1;
                        }
                        break;
                    // Cases 6 to 11 each give 1 for two of the four directions and leave 0 for the
                    // other two.
                    case 6:
                        switch(dir)
                        {
                            case 1: case 3: 
                                free = 1;
                                break;
                        }
                        break;
                    case 7:
                        switch (dir)
                        {
                            case 0: case 2: 
                                free = 1;
                                break;
                        }
                        break;
                    case 8:
                        switch (dir)
                        {
                            case 2: case 3: 
                                free = 1;
                                break;
                        }
                        break;
                    case 9:
                        switch (dir)
                        {
                            case 0: case 1: 
                                free = 1;
                                break;
                        }
                        break;
                    case 10:
                        switch (dir)
                        {
                            case 1: case 2: 
                                free = 1;
                                break;
                        }
                        break;
                    case 11:
                        switch (dir)
                        {
                            case 0: case 3: 
                                free = 1;
                                break;
                        }
                        break;
                    case 12:
                    // Ground value 1950 shares the rule of case 12, giving 1 only for dir 2; value
                    // 1949 below shares case 14, giving 1 only for dir 0.
                    case 1949: // 45 degree bottom left corner
                        if (dir == 2)
                        {
                            free = 1;
                        }
                        break;
                    case 13:
                        if (dir == 3)
                        {
                            free = 1;
                        }
                        break;
                    case 14:
                    case 1948: // 45 degree top left corner
                        if (dir == 0)
                        {
                            free = 1;
                        }
                        break;
                    case 15:
                        if (dir == 1)
                        {
                            free = 1;
                        }
                        break;
                    case 16:
                        // With bGates set, this cell becomes an open west gate, and the row is
                        // scanned rightward from x for an east gate to open. A match found only at
                        // column MAX_Lab - 1 counts as not found and is left closed.
                        free = 2; // Westgate
                        if (bGates)
                        {
                            this.gameBoard[x, y].Ground = ClientGUI1.TileIndex.WestGateOpen;
                            int i;
                            for (i = x; this.gameBoard[i, y].Ground != ClientGUI1.TileIndex.EastGate && i < ClientGUI1.MAX_Lab - 1; i++)
                            {
                            }
                            if (i < ClientGUI1.MAX_Lab-1)
                            {
                                this.gameBoard[i, y].Ground = ClientGUI1.TileIndex.EastGateOpen;
                            }
                            if (this.TEST > 0)
                            {
                                this.Report("WestGate");
                            }
                        }
                        break;
                    case 18:
                    {
                        // This mirrors the west gate: the scan runs leftward from x, and a west
                        // gate found only at column 0 is left closed.
                        free = 3; // Eastgate
                        if (bGates)
                        {
                            this.gameBoard[x, y].Ground = ClientGUI1.TileIndex.EastGateOpen;
                            int i;
                            for (i = x; (this.gameBoard[i, y].Ground != ClientGUI1.TileIndex.WestGate) && (i > 0); i--)
                            {
                            }
                            if (i > 0)
                            {
                                this.gameBoard[i, y].Ground = ClientGUI1.TileIndex.WestGateOpen;
                            }
                            if (this.TEST > 0)
                            {
                                this.Report("EastGate");
                            }
                        }
                        break;
                    }
                    case 17: // Marsh
                    case 19: // Lava
                        free = 4;
                        break;
                }
                // Ground values from Void + 1 to Void + 375 count as code 4, replacing whatever
                // the switch chose, including a gate code after that gate was already opened.
                if (this.gameBoard[x, y].Ground > ClientGUI1.TileIndex.Void && this.gameBoard[x, y].Ground <= ClientGUI1.TileIndex.Void + 375)
                {
                    free = 4;
                }
                // Middle tiles from Fence + 1 to Fence + 24 give 4; Fence itself is not in the
                // range.
                if (this.gameBoard[x, y].Middle > ClientGUI1.TileIndex.Fence && this.gameBoard[x, y].Middle <= ClientGUI1.TileIndex.Fence + 24)
                {
                    free = 4;
                }
                t = (int) this.gameBoard[x, y].Middle - 1;
                // A Middle value of zero or less is skipped; otherwise cases again use the tile
                // value minus one.
                if (t >= 0)
                {
                    switch( t )
                    {
                        // FireLeft keeps the code set so far.
                        case 444: // FireLeft
                            break;
                        // Each mud tile sets 1 for its one matching direction and otherwise keeps
                        // the earlier code, so mud never lowers a code.
                        case 442: // Mud13R
                            if (dir != 1)
                            {
                                break;
                            }
                            free = 1;
                            break;
                        case 443: // Mud13L
                            if (dir != 3)
                            {
                                break;
                            }
                            free = 1;
                            break;
                        case 445: // Mud24L
                            if (dir != 2)
                            {
                                break;
                            }
                            free = 1;
                            break;
                        case 446: // Mud24R
                            if (dir != 0)
                            {
                                break;
                            }
                            free = 1;
                            break;
                        case 597: // Nuke
                        case 598: // Nuke
                            free = 4;
                            break;
                        case 388: // Tire dungeon
                        case 389: // Tire worluk
                            free = 4;
                            break;
                    }
                }
                // The foreground checks run last, so a tree, grave, vine, spring, egg or tile in
                // the range below gives 4 even over a gate or a direction rule.
                if ( this.gameBoard[x, y].Foreground == ClientGUI1.TileIndex.Tree)
                {
                    free = 4;
                }
                if ( this.gameBoard[x, y].Foreground == ClientGUI1.TileIndex.BrownStoneGrave)
                {
                    free = 4;
                }
                if ( this.gameBoard[x, y].Foreground == ClientGUI1.TileIndex.BrownStoneGrave + 1)
                {
                    free = 4;
                }
                if ( this.gameBoard[x, y].Foreground == ClientGUI1.TileIndex.BrownStoneGrave + 2)
                {
                    free = 4;
                }
                if ( this.gameBoard[x, y].Foreground == ClientGUI1.TileIndex.BrownStoneGrave + 3)
                {
                    free = 4;
                }
                if ( this.gameBoard[x, y].Foreground == ClientGUI1.TileIndex.BrownStoneGrave + 4)
                {
                    free = 4;
                }
                if ( this.gameBoard[x, y].Foreground == ClientGUI1.TileIndex.LifeVine)
                {
                    free = 4;
                }
                if ( this.gameBoard[x, y].Foreground == ClientGUI1.TileIndex.LifeVine + 1)
                {
                    free = 4;
                }
                if ( this.gameBoard[x, y].Foreground == ClientGUI1.TileIndex.SpringPogs)
                {
                    free = 4;
                }
                if ( this.gameBoard[x, y].Foreground == ClientGUI1.TileIndex.SpringPogs + 1)
                {
                    free = 4;
                }
                if ( this.gameBoard[x, y].Foreground == ClientGUI1.TileIndex.ColumbusEgg)
                {
                    free = 4;
                }
                // Foreground values from BrownStoneGrave - 90 to BrownStoneGrave - 30, both ends
                // included, also give 4.
                if ( this.gameBoard[x, y].Foreground >= ClientGUI1.TileIndex.BrownStoneGrave - 90 && this.gameBoard[x, y].Foreground <= ClientGUI1.TileIndex.BrownStoneGrave - 30)
                {
                    free = 4;
                }
            }
            else
            {
                // Off-board coordinates get code 4, and the "Wrong Way" report appears only under
                // TEST.
                free = 4;
                if (this.TEST > 0) this.Report("Wrong Way");
            }
            return free;
        }
    }
}
