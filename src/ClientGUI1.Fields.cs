using System.Windows.Forms;
using System;
using System.Collections;
using System.Drawing;
using System.Threading;

namespace Tribes
{
    public partial class ClientGUI1 : Form
    {
        // Phase numbers the named phases stand for (see the switch in Game and timer1_Tick).
        public enum Phase_
        {
            LoadAndPlay = 8,                // Get Ready Go, then NewGame(bLoadLevel)
            Initialisation = 14,            // Esc, as the literal readers do
            SoundOptions = 17,              // F1, help page
            QuartettNetworkLobbyStart = 20, // network login, colour lobby
            NetworkLobbyStart1 = 21         // network logged in (wait/join)
        }

        public enum GPHASE
        {
            gpCountDown = 9,    // game over count down
            o2gpDSD = 11        // next dungeon: get ready
        }

        // Results of FreeWay8/FreeWayM: 0 open, 2 west gate, 3 east gate, 4 blocked.
        public enum FreeTest
        {
            Empty = 0,
            Player = 2,
            Horizontal = 3,
            Monster = 4
        }

        // Index into MT of the monster types the code names.
        public enum Monsters
        {
            Thorwor = 2,    // Troll
            Banshee = 5,    // Ghost
            Fireball = 29,  // Wyvern (spawn sound 53 as Typ 29 in ClientGUI1.WorkRocket/WorkLaser)
            Hellhound = 11, // Fire Golem
            Wraith = 14,    // Bat
            Diablo = 15,    // Grave RIP
            Carrier = 26,   // Egg
            Flappy = 8,     // Dragon, what an Egg hatches into
            Bubble = 25     // Stone Dragon (spawn sound 45 as Typ 25)
        }

        // Board and dungeon sizes
        public const int MAX_Lab = 128;
        // One dungeon tile (chamber) is MAXX x MAXY cells, 8 x 8 of them per level.
        public int MAXX = 16;
        public int MAXY = 16;
        // Entrance screen: 15 x 10 cells.
        public int MAXX_OLD = 15;
        public int MAXY_OLD = 10;
        public int MAXDUNGEON = 20;

        // Level store: 16 levels, [level, x, y].
        public TileLocation[,,] Lab = new TileLocation[16, MAX_Lab, MAX_Lab];
        public int[,,] Chamber = new int[8, 8, 16];
        public int[,,] Chamber2 = new int[8, 8, 16];
        // Entrance layouts [d, y, x], d 0..20 (20 the common one).
        public int[,,] Dungeons = EntranceLayouts(21, 10, 15);
        public bool[] DungeonsDone = new bool[15];
        // Burwor, Garwor and Thorwor quotas per dungeon.
        public int[,] MonsterInDungeon = new int[20, 3];
        public int[,] RadarHeader = new int[5, 3];

        // Walls round the entrance; x 1..13, rows 0..7 open, the exit at row 4 on the right.
        private static int[,,] EntranceLayouts(int n, int h, int w)
        {
            int[,,] t = new int[n, h, w];
            for (int d = 0; d < n; d++)
                for (int y = 0; y < h; y++)
                    for (int x = 0; x < w; x++)
                        if (y > 7 || ((x == 0 || x == w - 1) && y != 4))
                            t[d, y, x] = 1;
            return t;
        }

        // Dungeon state
        public int Dungeon;
        public int DungeonSaved;
        public int DungeonTime;
        public int Level;
        public int Difficulty = 1;
        public int SuperAggro;
        public int Ways;
        public int MetaTileCtr;
        public int MaxMetaTileCtr;
        public int MetaKeyCtr;
        public int MetaDebug;
        public int MetaDebug2;
        public int QuestItemMonster;
        public int RedKeyMonster;
        public int Burwor;
        public int Garwor;
        public int Tohrwor;
        public int[] Clouds = new int[16];
        public int[] Trees = new int[64];
        public int[] Bats = new int[9];
        public int[,] Surface = new int[128, 2];
        public string Story;
        public int StoryCtr1;

        // Lists
        public ArrayList Player;
        public ArrayList PT;
        public ArrayList Monster;
        public ArrayList MT;
        public ArrayList Q;
        public ArrayList HiScore;
        public ArrayList WorldHiScore;

        // Monsters
        public int MonsterMax;
        public int MonsterTotal;
        public int MonsterCtr;
        public int MonsterRound;
        public int MonsterStep;
        public int MonsterStrongerCtr;
        public int MonsterWeakerCtr;
        public int WorlukAggro;
        public int WizardAggro;
        public int AlarmAggro;
        public int AlarmCtr;
        public int WorlukSound;
        public int SoundCtr;
        public int MondCtr;
        public int BeastNr;
        public int BeastLevel;
        public int BeastDir;

        // Players
        public int PlayerMax = 4;
        public int PlayerTotal;
        public int PlayerOnline;
        public int Controller;
        public int LevelReachedPl;
        public int HighScoreReachedCtr;
        public int HighScoreReachedPl;
        public int HiScoreEntry;
        public int DeathMatchCtr;
        public int ShowWorriorCtr;
        // Shot sound of weapon type 0 per player.
        public int[] ShotPl = new int[] { 11, 23, 26, 27 };

        // Game flow
        public int Phase;
        public int Round;
        public int SpeedFactor;
        public int Seed;
        public int RowMax;
        public int ScoreTable;
        public int UpdateCtr;
        public int DebugPhase;
        public int ThunderX;
        public int ThunderY;
        public int TEST;
        public int DETAIL;
        public int DUALTEST;
        public string AutoSaveName = "Autosave.dow";
        public string IP;
        public bool WorkerAlive;
        public Thread GameThread;
        public Thread VideoThread;
        public Thread LobbyThread;

        // Input: 4 players, 12 slots (0..3 directions, 4..7 fire, 8..11 second stick).
        public bool[,] Input1 = new bool[4, 12];
        public bool[,] Input2 = new bool[4, 12];
        public bool[,] Input3 = new bool[4, 12];
        // Default keys (DirectInput scan codes) per player: up, right, down, left, fire 1..4.
        // Player 0 numpad, 1 WASD, 2 IJKL, 3 cursor keys, with the lobby's fire keys.
        public int[,] KeyPl = new int[,] {
            { 72, 77, 80, 75, 156, 82, 83, 78 },
            { 17, 32, 31, 30, 29, 16, 18, 42 },
            { 23, 38, 37, 36, 57, 22, 24, 49 },
            { 200, 205, 208, 203, 157, 210, 211, 54 } };
        public int JoyStickMax;
        public int MaxTrigger = 8;
        public int Adapter;
        public int M3Typ;
        public int MouseX;
        public int MouseY;
        public int MouseZ;
        public int MouseDownCtr;
        public int MouseClickAge;
        public int MouseWayX;
        public int MouseWayY;
        public int MouseWayDX;
        public int MouseWayDY;
        public int MouseAimX;
        public int MouseAimY;
        public int MouseAimDX;
        public int MouseAimDY;
        public int MouseAim2X;
        public int MouseAim2Y;
        public int MouseAim2DX;
        public int MouseAim2DY;
        public int CursorWayX;
        public int CursorWayY;
        public int CursorWayDX;
        public int CursorWayDY;

        // Window and video
        public Display D;
        public int DW;
        public int DH;
        // Size of the tile buffer handed to the engine per frame.
        public int TotalTiles = 20000;
        public int VideoCursor = 280 + 127; // Mouse cursor normal
        public Icon Icon1;
        public Icon Icon2;
        public Icon Icon3;
        public int IconAniCtr;
        public Cursor IconHand1;
        public Cursor IconHand2;
        public Cursor IconTarget;

        // Playfield: one cell per tile, MAX_Lab x MAX_Lab, indexed [x, y].
        public TileLocation[,] gameBoard = new TileLocation[MAX_Lab, MAX_Lab];

        // Tiles handed to the engine each frame; (re)allocated with TotalTiles when drawn.
        public TileInstance[] visibleTiles;

        // Tile pitch factor: 32 px per tile at 1.
        public float zoomFactor = 1f;

        // The eight directions: 0 up (smaller y), 1 up-right, 2 right, ... 6 left, 7 up-left.
        public int[] dirx = new int[] { 0, 1, 1, 1, 0, -1, -1, -1 };
        public int[] diry = new int[] { -1, -1, 0, 1, 1, 1, 0, -1 };
        // Angle of each direction, clockwise from up in steps of PI/4.
        public float[] dirz = new float[] { 0f, 0.7853982F, 1.570796F, 2.356194F, 3.141593F, 3.926991F, 4.712389F, 5.497787F };

        // Game state flags
        public bool bAlarm;
        public bool bAutoStart;
        public bool bBell;
        public bool bCheckNet;
        public bool bContinueGame;
        public bool bDSD;
        public bool bDeathMatchHint;
        public bool bDeathMatch;
        public bool bDoubleSize;
        public bool bDownStairs;
        public bool bDungeonShortCut;
        public bool bEscaped;
        public bool bFastest;
        public bool bFull;
        public bool bGameOver;
        public bool bGral;
        public bool bGreenKey;
        public bool bHighScoreCheated;
        public bool bHighScoreLoaded;
        public bool bHighScoreReached;
        public bool bHost;
        public bool bInternetHiScoreHint;
        public bool bInternetHiScoreLoaded;
        public bool bInternetHiScoreLoading;
        public bool bInternetHiScore;
        public bool bKeyHint;
        public bool bLoadLevel;
        public bool bLoadedGameOver;
        public bool bMap;
        public bool bMouseAim2;
        public bool bMouseAim;
        public bool bMouseWay;
        // Mouse steers player 1 until that player joins by key or joystick.
        public bool bMouse = true;
        public bool bNetError;
        public bool bNetwork;
        public bool bOnline;
        public bool bPause;
        public bool bPotionHint;
        // Four-player game: WorkPlayers walks Player[0..3], and network input exists only here.
        public bool bQuartett = true;
        public bool bRadar;
        public bool bRedKey;
        public bool bServerStarted;
        public bool bShootHint;
        public bool bSpy;
        // The first pass through the title starts the game chosen on the start panel.
        public bool bStart = true;
        public bool bStory1;
        public bool bTreasureHint;
        public bool bTreasureTeleport;
        public bool bUpStairs;
        // Set until Form1_Load has offered the screen size.
        public bool bVariableScreen = true;
        public bool bWindows;
        public bool bWizard;
        public bool bWorlord;
        public bool bWorluk;

        // Input: debounce counters (per player, and per lobby reader) and joystick dead zones.
        public int[] detrigger = new int[4];
        public int detrigger1;
        public int detrigger2;
        public int detrigger3;
        public int detrigger4;
        public int joymin = 500;
        public int joymin2 = 500;
        public int colorselectnr;
        // Board offset of the mouse in pixels.
        public int xoc;
        public int yoc;

        // Screen and window
        public int dxx;
        public int dxy;
        public int tmph;
        public int tmph2;
        public ToolTip tip;

        // Network
        public ServerForm1 sf;
        public int port;
        public int plnr;
        public int iNetError;
        public System.Threading.Mutex mut3 = new System.Threading.Mutex();

        // Random numbers (seeded in InitGameData)
        public System.Random rand;
        public int randakt;
        public int randctr;

        // Dungeon building
        public int questroom;
        public int rdxm;
        public int rdym;
        public int tcx;
        public int tcy;
        public int wcx;
        public int wcy;
        public int wcz;

        // Shop
        public int shopcol;
        public int shopctr;
        public int shoppl;
        public int shoprow;
        public int shopx;
        public int shopy;

        // Misc counters
        public int iDisc;
        public int iDoubleScore;
        public int pl1x;
        public int pl1y;
        // Level-up needs xp above Rank * Rank * xpconst.
        public int xpconst = 100;
    }
}
