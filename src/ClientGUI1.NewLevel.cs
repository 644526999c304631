/*
 * Sets up each new dungeon level and supplies the helpers the game loop uses around it. NewLevel
 * resets the per-level state, fills the monster counts from MonsterInDungeon, grants the time
 * bonus, clears Chamber2 before RandomDungeon builds the maze, and places up to four players at
 * fixed corners. It then randomizes the scenery arrays, shows the players and saves the level.
 * GetDir4, GetDir and GetAngle turn a pair of points into a direction code or an angle. The sound
 * helpers pan and attenuate a sound by the nearest player in Modus 3, and CheckHiScore, OpenGates,
 * CloseGates and FillFountain edit the score table and the gameBoard tiles.
 */
namespace Tribes
{
    using System;
    using System.Windows.Forms;

    public partial class ClientGUI1 : System.Windows.Forms.Form
    {
        public void NewLevel()
        {
            // The log shows Dungeon plus one, so the first dungeon is reported as 1.
            if (TEST > 0) { Report("NewLevel:" + (Dungeon + 1));}
            bBell = false;
            // Columns 0, 1 and 2 of the current Dungeon's row give the three monster counts.
            Burwor = MonsterInDungeon[Dungeon, 0];
            Garwor = MonsterInDungeon[Dungeon, 1];
            Tohrwor = MonsterInDungeon[Dungeon, 2];

            MonsterStep = 1;
            MonsterRound =8;

            MonsterCtr = 0;
            shoppl = -1;
            // The time bonus uses integer division and must run before Round is zeroed below. For
            // example, DungeonTime 500 and Round 120 give (380)/10 = 38 points to each player with
            // Live and Score above zero. A gap under 10, or Round past DungeonTime, gives a
            // quotient of zero or less and no bonus.
            if ((DungeonTime - Round) / 10 > 0 && bDSD)
            {
                for (int i = 0; i < 4; i++)
                {
                    PlayerTyp PP = (PlayerTyp) Player[i];
                    if (PP.Live > 0 && PP.Score > 0)
                    {
                        PP.Score += (DungeonTime - Round) / 10;
                        Player[i] = PP;
                    }
                }
            }
            // Quest items are cleared in all four slots, whatever PlayerMax is.
            for (int j = 0; j < 4; j++)
            {
                PlayerTyp PP2 = (PlayerTyp) Player[j];
                PP2.QuestItem = 0;
                Player[j] = PP2;
            }
            Round = 0;
            bMouseWay = false;
            // Only the network host resets the server side: sf.Round becomes 4 and every NP entry
            // up to PlayerMax loses its confirmation and round count.
            if (bNetwork && bHost == true)
            {
                this.sf.Round = 4;
                for (int i = 0; i < PlayerMax; i++)
                {
                    ServerForm1.NPlayer NP1 = (ServerForm1.NPlayer) this.sf.NP[i];
                    NP1.bConfirmed = false;
                    NP1.Round = 0;
                    this.sf.NP[i] = NP1;
                }
            }
            bWorluk = false;
            // Both thresholds grow by 100 per step of Dungeon plus SuperAggro; Dungeon 2 with
            // SuperAggro 1 gives 3500 and 2700.
            WorlukAggro = 3200 + (Dungeon + SuperAggro) * 100;
            WizardAggro = 2400 + (Dungeon + SuperAggro) * 100;
            bWizard = false;
            WorlukSound = -1;
            iDoubleScore = 0;
            bWorlord = false;
            bEscaped = false;
            bAlarm = false;


            // All 16 layers of the 8 by 8 Chamber2 grid are zeroed, then one cell is seeded with
            // 18 before RandomDungeon runs, so the seed must follow the clear.
            for (int i = 0; i < 16; i++)
            {
                for (int y = 0; y < 8; y++)
                {
                    for (int x = 0; x < 8; x++)
                    {
                        this.Chamber2[y, x, i] = 0;
                    }
                }
            }
            this.Chamber2[0, 0, 0] = 18;
            this.RandomDungeon();
            // Player 0 starts at (12,7) facing 4, player 1 at (2,7) facing 1, player 2 at (2,0)
            // facing 1 and player 3 at (12,0) facing 4. Each record is read, changed and stored
            // back into its slot.
            PlayerTyp pp3 = (PlayerTyp) Player[0];
            pp3.wpx = 0;
            pp3.wpy = 0;
            pp3.x = 12;
            pp3.y = 7;
            pp3.dx = 0;
            pp3.dy = 0;
            pp3.fmode = 0;
            pp3.rmode = 0;
            pp3.dir = 4;
            if (pp3.Modus != 5)
            {
                // Modus 5 and a negative Modus are kept, as for the other players.
                if (pp3.Modus >= 0)
                {
                    pp3.Modus = 0;
                }
            }
            pp3.dir2 = -1;
            pp3.ShoundSound = -1;
            pp3.CountDown = 0;
            // On dungeons 3, 12 and 19 a living player who has moved gains one life; the same rule
            // repeats for each player below.
            if (Dungeon == 3 || Dungeon == 12 || Dungeon == 19)
            {
                if (pp3.Live > 0 && pp3.bMoved)
                {
                    pp3.Live += 1;
                }
            }
            Player[0] = pp3;
            // The second, third and fourth players are set up only when PlayerMax reaches 2, 3 and
            // 4.
            if (PlayerMax >= 2)
            {
                PlayerTyp pp4 = (PlayerTyp) Player[1];
                pp4.wpx = 0;
                pp4.wpy = 0;
                pp4.x = 2;
                pp4.y = 7;
                pp4.dx = 0;
                pp4.dy = 0;
                pp4.fmode = 0;
                pp4.rmode = 0;
                pp4.dir = 1;
                if (pp4.Modus != 5)
                {
                    if (pp4.Modus >= 0)
                    {
                        pp4.Modus = 0;
                    }
                }
                pp4.dir2 = -1;
                pp4.ShoundSound = -1;
                pp4.CountDown = 0;
                if ((Dungeon == 3 || Dungeon == 12) || Dungeon == 19)
                {
                    if (pp4.Live > 0 && pp4.bMoved)
                    {
                        pp4.Live += 1;
                    }
                }
                this.Player[1] = pp4;
            }
            if (PlayerMax >= 3)
            {
                PlayerTyp pp5 = (PlayerTyp) this.Player[2];
                pp5.wpx = 0;
                pp5.wpy = 0;
                pp5.x = 2;
                pp5.y = 0;
                pp5.dx = 0;
                pp5.dy = 0;
                pp5.fmode = 0;
                pp5.rmode = 0;
                pp5.dir = 1;
                if (pp5.Modus != 5)
                {
                    if (pp5.Modus >= 0)
                    {
                        pp5.Modus = 0;
                    }
                }
                pp5.dir2 = -1;
                pp5.ShoundSound = -1;
                pp5.CountDown = 0;
                if ((Dungeon == 3 || Dungeon == 12) || Dungeon == 19)
                {
                    if (pp5.Live > 0 && pp5.bMoved)
                    {
                        pp5.Live += 1;
                    }
                }
                Player[2] = pp5;
            }
            if (PlayerMax >= 4)
            {
                PlayerTyp pp6 = (PlayerTyp) Player[3];
                pp6.x = 12;
                pp6.y = 0;
                pp6.dx = 0;
                pp6.dy = 0;
                pp6.wpx = 0;
                pp6.wpy = 0;
                pp6.fmode = 0;
                pp6.rmode = 0;
                pp6.dir = 4;
                // The nested Modus test used for the other players is folded into one condition
                // here with the same result.
                if (pp6.Modus != 5 && pp6.Modus >= 0)
                {
                    pp6.Modus = 0;
                }
                pp6.dir2 = -1;
                pp6.ShoundSound = -1;
                pp6.CountDown = 0;
                if ((Dungeon == 3 || Dungeon == 12) || Dungeon == 19)
                {
                    if (pp6.Live > 0 && pp6.bMoved)
                    {
                        pp6.Live += 1;
                    }
                }
                Player[3] = pp6;
            }
            Random rnd = new Random();
            this.bFastest = false;


            for (int i = 0; i < 16; i++)
            {
                // Next(8) yields 0 to 7 and values 5 to 7 fold to 0, so 0 comes up with chance 4/8
                // and each of 1 to 4 with chance 1/8.
                this.Clouds[i] = rnd.Next(8);
                if (this.Clouds[i] > 4)
                {
                    this.Clouds[i] = 0;
                }
            }
            // The first four Trees entries are fixed. The rest draw 0 to 24, and 20 to 24 fold to
            // 0, giving 0 a chance of 6/25.
            this.Trees[0] = 1;
            this.Trees[1] = 0;
            this.Trees[2] = 2;
            this.Trees[3] = 0;
            for (int i = 4; i < 64; i++)
            {
                this.Trees[i] = rnd.Next(25);
                if (this.Trees[i] > 19)
                {
                    this.Trees[i] = 0;
                }
            }
            for (int i = 0; i < 9; i++)
            {
                // Each of the nine Bats values is a random whole number below MAXY*16, multiplied
                // by 0x20, so it is a multiple of 32.
                this.Bats[i] = rnd.Next((int)(this.MAXY * 16)) * 0x20;
            }
            this.MondCtr = 0;
            // Each of the 128 Surface columns gets two values. The first 16 are forced to case 2,
            // and the rest pick case 0 or 1 evenly. The cases differ only in the base and span of
            // the random offset, for example 0x942 plus 0 to 12 or 0x834 plus 0 to 11.
            for (int i = 0; i < 128; i++)
            {
                int iy = rnd.Next(2);
                if (i < 16)
                {
                    iy = 2;
                }
                switch (iy)
                {
                    case 0:
                        this.Surface[i, 0] = 0x942 + rnd.Next(13);
                        this.Surface[i, 1] = 0x942 + rnd.Next(8);
                        break;

                    case 1:
                        this.Surface[i, 0] = 0x942 + rnd.Next(13);
                        this.Surface[i, 1] = 0x834 + rnd.Next(12);
                        break;

                    case 2:
                        this.Surface[i, 0] = 0x942 + rnd.Next(8);
                        this.Surface[i, 1] = 0x942 + rnd.Next(8);
                        break;
                }
            }
            for (int i = 0; i < this.PlayerMax; i++)
            {
                this.ShowWorriors(i);
            }
            // The level is saved only after the first dungeon and not while a saved level is being
            // loaded.
            if (Dungeon > 0 && !bLoadLevel)
            {
                SaveLevel();
            }
        }


        /// <summary>
        /// Gives a four-way code: 0 for smaller y, 2 for larger x, 4 for larger y, 6 for smaller x.
        /// The y tests run last and win, so (0,0) to (3,5) yields 4, and equal points yield 0.
        /// </summary>
        private int GetDir4(int x1, int y1, int x2, int y2)
        {
            int dir=0;
            
            if (x2<x1) {dir=6;}
            if (x2>x1) {dir=2;}
            if (y2<y1) {dir=0;}
            if (y2>y1) {dir=4;}
            
            return dir;
        }
        /// <summary>
        /// Gives an eight-way code in which odd values are diagonals: 1 for larger x with smaller
        /// y, 3 for larger x with larger y, 5 for smaller x with larger y, 7 for smaller x with
        /// smaller y. Any nonzero difference counts, so (0,0) to (10,1) yields 3.
        /// </summary>
        public int GetDir(int x1, int y1, int x2, int y2)
        {
            int dir=0;
            
            if (x2<x1) {dir=6;}
            if (x2>x1) {dir=2;}
            if (y2<y1) 
            {
                switch (dir)
                {
                    case 2:
                        dir=1;
                        break;
                    case 6:
                        dir=7;
                        break;
                    default:
                        dir=0;
                        break;
                }
            }
            if (y2>y1) 
            {
                switch (dir)
                {
                    case 2:
                        dir=3;
                        break;
                    case 6:
                        dir=5;
                        break;
                    default:
                        dir=4;
                        break;
                }
            }
            return dir;
        }

        /// <summary>
        /// Returns the index of the nearest monster with Modus 0 and positive Power by Manhattan
        /// distance, or -1 if none is within dist. The test is inclusive and uses &gt;=, so a
        /// monster at exactly dist qualifies and a tie goes to the later index.
        /// </summary>
        public int FindClosestMonster(int x, int y, int dist)
        {
            int  min=dist, index = -1;

            int cntM = Monster.Count;
            for (int i=0; i< cntM; i++)
            {
                MonsterTyp MP = (MonsterTyp) Monster[i];
                if (MP.Modus == 0 && MP.Power > 0)
                {
                    int dis=Math.Abs(x - MP.x) + Math.Abs(y - MP.y);
                    if (min >= dis)
                    {
                        index = i;
                        min = dis;
                    }
                }
            }
            return index;
        }
        
        /// <summary>
        /// Starts from the dirz entry of the eight-way direction and, for diagonals, shifts it
        /// toward the neighbouring axis entry by the smaller-to-larger offset ratio times a quarter
        /// pi. For dX 4 and dY 2 toward larger x and smaller y this gives dirz[1] minus π/8.
        /// 0.7853982 is π/4. A result still at -1 means a straight direction, and dirz[dir] is
        /// used.
        /// </summary>
        public float GetAngle(int x1, int y1, int x2, int y2)
        {
            float erg = -1;
            float dX = Math.Abs(x1 - x2);
            float dY = Math.Abs(y1 - y2);
            
            int dir=0;
            if (x2 < x1) { dir = 6; }
            if (x2 > x1) { dir = 2; }
            if (y2 < y1)
            {
                switch (dir)
                {
                    case 2:
                        dir = 1;
                        if (dX == dY)
                        {
                            erg = dirz[dir] + 0.7853982F;
                        }
                        else if (dX > dY)
                        {
                            erg = dirz[dir] - dY / dX * 0.25F * (float)Math.PI;
                        }
                        else if (dX < dY)
                        {
                            erg = dirz[dir-1] - dX / dY * 0.25F * (float)Math.PI;	
                        }
                        break;
                    case 6:
                        dir = 7;
                        if (dX == dY)
                        {
                            erg = dirz[dir];
                        }
                        else if (dX > dY)
                        {
                            erg = dirz[dir] + dY / dX * 0.25F * (float)Math.PI;
                        }
                        else if (dX < dY)
                        {
                            erg = dirz[0] + dX / dY * 0.25F * (float)Math.PI;
                        }
                        break;
                    default:
                        dir = 0;
                        break;
                }
            }
            if (y2 > y1)
            {
                switch (dir)
                {
                    case 2:
                        dir = 3;
                        if (dX == dY)
                        {
                            erg = dirz[dir] + 0.7853982F;
                        }
                        else if (dX>dY)
                        {
                            erg = dirz[dir] - dY / dX * 0.25F * (float)Math.PI;
                        }
                        else if (dX<dY)
                        {
                            erg = dirz[dir-1] - dX / dY * 0.25F * (float)Math.PI;	
                        }
                        break;
                    case 6:
                        dir = 5;
                        if (dX == dY)
                        {
                            erg = dirz[dir];
                        }
                        else if (dX > dY)
                        {
                            erg = dirz[dir] - dY / dX * 0.25F * (float)Math.PI;
                        }
                        else if (dX < dY)
                        {
                            erg = dirz[dir - 1] + dX / dY * 0.25F * (float)Math.PI;
                        }
                        break;
                    default:
                        dir = 4;
                        break;
                }
            }
            if (erg == -1) {erg = dirz[dir];}
            return erg;
        }

        /// <summary>
        /// Finds the nearest player in Modus 3 by Manhattan distance. The search starts at 24 but
        /// the sound plays only under 20. The third argument is minus 100 times the player's x
        /// offset, so a player at x 10 hearing a source at x 7 gives -300. The fourth is -500 minus
        /// 125 per step, so distance 8 gives -1500. Any exception is swallowed, and nr is returned.
        /// </summary>
        private int PlayFightSound(int x, int y, int nr)
        {
            try 
            {
                int mindist = 24;
                int erg = 0;
                for (int i = 0; i < PlayerMax; i++)
                {
                    PlayerTyp PP = (PlayerTyp) Player[i];
                    if (PP.Modus == 3)
                    {
                        if (Math.Abs(x - PP.x) + Math.Abs(y - PP.y) < mindist)
                        {
                            mindist = Math.Abs(x - PP.x) + Math.Abs(y - PP.y);
                            erg = -(PP.x - x) * 100;
                        }
                    }
                }
                if (mindist < 20)
                {
                    PlayCSound(nr, 48000, erg, -500 - (mindist * 125), false);
                }
                }
                catch (Exception) 
                {
                }
            return nr;
        }
        
        /// <summary>
        /// Same nearest-player search as PlayFightSound, but with the caller's f in place of 48000
        /// and a fourth argument of -700 minus 100 per step.
        /// </summary>
        private int PlayFrequencySound(int x,int y,int nr, int f)
        {
            try 
            {
                int mindist = 20;
                int erg = 0;
                for (int i = 0; i < PlayerMax; i++)
                {
                    PlayerTyp PP = (PlayerTyp) Player[i];
                    if (PP.Modus == 3)
                    {
                        if (Math.Abs(x - PP.x) + Math.Abs(y - PP.y) < mindist)
                        {
                            mindist = Math.Abs(x - PP.x) + Math.Abs(y - PP.y);
                            erg = -(PP.x - x) * 100;
                        }
                    }
                }
                if (mindist < 20)
                {
                    PlayCSound(nr, f, erg, -700 - (mindist * 100), false);	
                }
                }
                catch (Exception) 
                {
                }
            return nr;
        }
        
        /// <summary>
        /// Same as PlayFrequencySound with a lower level: -1600 minus 125 per step of distance.
        /// </summary>
        private int PlayFrequencySoundSilent(int x,int y,int nr, int f)
        {
            try 
            {
                int mindist = 20;
                int erg = 0;
                for (int i = 0; i < PlayerMax; i++)
                {
                    PlayerTyp PP = (PlayerTyp) Player[i];
                    if (PP.Modus == 3)
                    {
                        if (Math.Abs(x - PP.x) + Math.Abs(y - PP.y) < mindist)
                        {
                            mindist = Math.Abs(x - PP.x) + Math.Abs(y - PP.y);
                            erg = -(PP.x - x) * 100;
                        }
                    }
                }
                if (mindist < 20)
                {
                    PlayCSound(nr, f, erg, -1600 - (mindist * 125), false);
                }
                }
                catch (Exception) 
                {
                }
            return nr;
        }
        
        /// <summary>
        /// Same nearest-player search, but the values go to ControlCSound. The method returns -1
        /// whatever happens, since xxx is never changed.
        /// </summary>
        private int ControlSound(int x, int y, int nr, int f)
        {
            int xxx = -1;
            try 
            {
                int mindist = 20;
                int erg = 0;
                for (int i = 0; i < PlayerMax; i++)
                {
                    PlayerTyp PP = (PlayerTyp) Player[i];
                    if (PP.Modus == 3)
                    {
                        if (Math.Abs(x - PP.x) + Math.Abs(y - PP.y) < mindist)
                        {
                            mindist = Math.Abs(x - PP.x) + Math.Abs(y - PP.y);
                            erg = -(PP.x - x) * 100;
                        }
                    }
                }
                if (mindist < 20)
                {
                    ControlCSound(nr, f, erg, -700 - (mindist * 100));
                }
                }
                catch (Exception) 
                {
                }
            return xxx;
        }
        //---------------------------------------------------------------
        public bool CheckHiScore()
        {
            // Returns true if at least one moved player entered the table. RowMax starts at 5 and
            // is not reset between players, so rows taken from the world list pile up across
            // players.
            bool erg=false;
            this.RowMax = 5;
            for (int i = 0; i < PlayerMax; i++)
            {
                PlayerTyp PP = (PlayerTyp) Player[i];
                if (PP.bMoved == true)
                {
                    bool bDone = false;
                    
                    if (bInternetHiScoreLoaded == true)
                    {
                        // With the world list loaded, the first of its 24 entries scoring below
                        // the player is copied into row RowMax, but only if the player is also
                        // below local row 4. This lets a score that misses the local five still
                        // rank among the extra rows.
                        for (int n = 0; n < 24; n++)
                        {
                            if (bDone == false)
                            {
                                HiScoreTyp HST4 = (HiScoreTyp) WorldHiScore[n];
                                HiScoreTyp HST8 = (HiScoreTyp) HiScore[4];
                                if (PP.Score > HST4.Score && PP.Score < HST8.Score)
                                {
                                    HiScoreTyp HST = (HiScoreTyp) this.HiScore[this.RowMax];
                                    HST.Score = HST4.Score;
                                    HiScore[this.RowMax] = HST;
                                    this.RowMax++;
                                    bDone=true;
                                }
                            }
                        }
                    }	
                    bDone=false;
                    // The first row whose score the player beats takes the new entry. For local
                    // scores 900, 700, 500, 300, 100 and a player at 600, j is 2: rows 3 and 4
                    // become 500 and 300, and the old 100 is dropped.
                    for (int j = 0; j < this.RowMax; j++)
                    {
                        if (bDone==false)
                        {
                            HiScoreTyp HST = (HiScoreTyp) this.HiScore[j];
                            if (PP.Score > HST.Score)
                            {
                                bDone = true;
                                // The shift runs only for j below 4. A match in row 4 or an extra
                                // row overwrites that row directly.
                                for (int k = 4; k > j; k--)
                                {
                                    HiScoreTyp HST444 = (HiScoreTyp) this.HiScore[k];
                                    HiScoreTyp HST555 = (HiScoreTyp) this.HiScore[k - 1];
                                    HST444 = HST555;
                                    this.HiScore[k] = HST444;
                                }
                                // Only Score and the three Char fields are reset, to -1. Other
                                // fields carry over from the record that was at row j.
                                HST.Score = PP.Score;
                                HST.Char1 = -1;
                                HST.Char2 = -1;
                                HST.Char3 = -1;
                                this.HiScore[j] = HST;
                                erg = true;
                                PP.HiScoreRank = j;
                                PP.HiScorePos = 0;
                                PP.HiScoreValue = 0;
                                this.Player[i] = PP;
                            }
                        }
                    }
                    if (this.TEST > 0)
                    {
                        this.Report("CheckHiScore" + (i + 1) + " " + PP.HiScoreRank);
                    }
                }
            }	
            return erg;
        }
        //---------------------------------------------------------------
        public void OpenGates()
        {
            Report("Open Gates");
            // Round/5000 shifts which floor tile each cell matches below; Round 12000 gives 2.
            int rnd = Round / 5000;
            {
                for (int j = 0; j < MAX_Lab; j++)
                {
                    for (int k = 0; k < MAX_Lab; k++)
                    {
                        if (gameBoard[j,k].Ground == TileIndex._18)
                        {
                            gameBoard[j,k].Ground = TileIndex._17;
                        }
                        if (gameBoard[j,k].Ground == TileIndex._20)
                        {
                            gameBoard[j,k].Ground = TileIndex._19;
                        }
                        // The else-if chain moves each Foreground tile one step per call, so three
                        // calls take _1891 to None. Middle follows the same pattern in two steps.
                        if (gameBoard[j,k].Foreground == TileIndex._1891)
                        {
                            gameBoard[j,k].Foreground = TileIndex._1892;
                        }
                        else if (gameBoard[j, k].Foreground == TileIndex._1892)
                        {
                            gameBoard[j, k].Foreground = TileIndex._1893;
                        }
                        else if (gameBoard[j, k].Foreground == TileIndex._1893)
                        {
                            gameBoard[j, k].Foreground = TileIndex.None;
                        }

                        if (gameBoard[j, k].Middle == TileIndex._16606)
                        {
                            gameBoard[j, k].Middle = TileIndex._16607;
                        }
                        else if (gameBoard[j, k].Middle == TileIndex._16607)
                        {
                            gameBoard[j, k].Middle = TileIndex.None;
                        }
                        // The matching floor value moves with position and rnd. With rnd 2 at cell
                        // (1,3), (2+1+3)%8 is 6, so only 18801 is replaced.
                        if ((int) gameBoard[j,k].Floor == 18795 + (rnd + j + k) % 8)
                        {
                            gameBoard[j,k].Floor = TileIndex._18466;
                        }
                        if ((int) gameBoard[j,k].Floor == 19095 + (rnd + j + k) % 8)
                        {
                            gameBoard[j,k].Floor = TileIndex._18973;	
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Every Ground tile _2358 on the MAX_Lab square becomes _2359; nothing here reverses it.
        /// </summary>
        public void FillFountain()
        {
            Report("Fountain");
            for (int j = 0; j < MAX_Lab; j++)
            {
                for (int k = 0; k < MAX_Lab; k++)
                {
                    if (gameBoard[j,k].Ground == TileIndex._2358)
                    {
                        gameBoard[j,k].Ground = TileIndex._2359;
                    }
                }
            }
        }
        
        /// <summary>
        /// Reverses only the Ground changes of OpenGates. Foreground, Middle and Floor tiles
        /// changed there stay as they are.
        /// </summary>
        public void CloseGates()
        {
            Report("Close Gates");
            for (int j = 0; j < MAX_Lab; j++)
            {
                for (int k = 0; k < MAX_Lab; k++)
                {
                    if (gameBoard[j,k].Ground == TileIndex._17)
                    {
                        gameBoard[j,k].Ground = TileIndex._18;
                    }
                    if (gameBoard[j,k].Ground == TileIndex._19)
                    {
                        gameBoard[j,k].Ground = TileIndex._20;
                    }
                }
            }
        }
    }
}
