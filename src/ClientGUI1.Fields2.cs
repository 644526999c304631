using System.Windows.Forms;
using System;

namespace Tribes
{
    public partial class ClientGUI1 : Form
    {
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
