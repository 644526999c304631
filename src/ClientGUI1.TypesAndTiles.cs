using System.Windows.Forms;

namespace Tribes
{
	public partial class ClientGUI1 : Form
	{
		public struct TMonsterTyp
		{
			public string Name;

			public int w;

			public int h;

			public int Live;

			public int Score;

			public bool bSpawn;

			public bool bSpawnOnDamage;

			public int Magic;

			public int Damage;

			public int RebirthCtr;

			public bool bLifeLeech;

			public bool bAE;

			public bool bDetonation;

			public bool bArcher;

			public bool bBuilding;

			public bool bNoDir;

			public bool bBallTrap;

			public int VampireMorph;

			public int HiddenRange;

			public bool bImmobile;

			public int Armor;

			public int Shield;

			public int SpawnTyp;

			public int SpawnTimer;

			public int SpawnAmount;

			public bool bUndead;

			public bool bHuman;

			public bool bBoss;

			public int TeleportTimer;

			public int StealthTimer;

			public int Horizont;

			public int RangedDamage;

			public int ShotRand;

			public int ShotSpeed;

			public int AnimationWalk;

			public int AnimationWalkLength;

			public int AnimationShot;

			public int AnimationShotLength;

			public int AnimationMorphLength;

			public int AnimationTimer;

			public int StartAggro;

			public bool bSkelleton;

			public int FightSound;

			public int LevelMin;

			public int LevelMax;

			public int LevelTyp;

			public bool bDecrement;

			public int AnimationHit;

			public int AnimationHitLength;

			public int AnimationFight;

			public int AnimationFightLength;

			public int DropRate;
		}

		public struct TPlayerTyp
		{
			public string Name;

			public int MaxLive;

			public int MaxBooks;

			public int MaxTrap;

			public int MaxScroll;

			public int MaxArmorChest;

			public int MaxArmorHelm;

			public int MaxArmorPants;

			public int MaxArmorGauntlets;

			public int MaxArmorShoes;

			public int MaxShieldWeapon;

			public int MaxView;

			public int DeltaShot;

			public int ShotSpeed;

			public int ShotLen;

			public int BaseDamage;

			public int AnimatFight;

			public int AnimatFightLength;

			public int AnimatWalk;

			public int AnimatWalkLenght;

			public int AnimatRun;

			public int AnimatRunLenght;

			public int AnimatHit;

			public int AnimatHitLength;

			public int AnimatIdle;

			public int AnimatIdleLength;

			public int AnimatIdle2;

			public int AnimatIdle2Length;

			public int AnimatIdle2Run;

			public int AnimatIdle2RunLength;

			public int AnimatIdle2Walk;

			public int AnimatIdle2WalkLength;

			public int AnimatTipp;

			public int AnimatTippLength;
		}

		public enum TileIndex
		{
			None,
			Empty,
			Block,
			empty = 0, // same as None: "nothing on this layer" (ClientGUI1.Surfaces.cs)
			_17 = 17,
			WestGate = 17, // FreeWay4 case 16 (Ground 17) is the west gate
			_18 = 18,
			WestGateOpen = 18, // OpenGates/CloseGates swap 17 and 18
			_19 = 19,
			EastGate = 19, // FreeWay4 case 18 (Ground 19) is the east gate
			_20 = 20,
			EastGateOpen = 20,
			Pit_ad = 173, // Pit_xx: the hex number in the name
			Pit_f9 = 249,
			Pit_fa = 250,
			Pit_fb = 251,
			runedkey = 255, // red key a knocked-out hero drops (ClientGUI1.PlayerData.cs)
			St1_r = 255, // red key the key monster drops (ClientGUI1.WorkMonsters.cs)
			OpenDoorVertical = 270, // green key: placed as Middle 270, picked up as this
			food = 352, // food tiles are food+1..food+12 (DropFood: 353 + food)
			DoorGreyN = 389, // grey doors 389 (vertical run) / 390 (horizontal run)
			DoorGreyS = 390,
			EndurancePotion = 406, // rare branch of DropPotion
			DoorClosed = 414, // same chain as 414/415/416/448 in ClientGUI1.WorkRocket.cs
			PikesUp = 415,
			PikesDown = 416,
			DoorN = 443, // key doors, same handling as 443/444/446/447 in ClientGUI1.WorkPlayers.cs
			DoorDwarenS = 444,
			DrawbridgeE = 446,
			DrawbridgeW = 447,
			WallCracked = 448,
			bowFirst = 526, // DropBow: 526 + 0..8
			bowLast = 534,
			Ringleft = 539, // DropRing: 539 + 0..1
			Ringright = 540,
			multishotFirst = 541, // DropMultishot: 541 + 0..3
			multishotLast = 544,
			HealPotionSmallFirst = 546, // DropPotion: rare 564 + 0..3 - 3 - 15
			HealPotionHugeLast = 549,
			shieldFirst = 550, // DropShield: 550 + 0..5
			shieldLast = 555,
			gauntletsFirst = 556, // DropArmorGauntlets: 556 + 0..4
			gauntletsLast = 560,
			ManaPotionSmallFirst = 561, // DropPotion: 564 + 0..3 - 3
			ManaPotionHugeLast = 564,
			bookFirst = 566, // DropBook: 566 + 0..9
			bookLast = 575,
			SmallTrapBag = 579, // DropTrapBag
			BigTrapBag = 580,
			pantsArmorFirst = 581, // DropArmorPants: 581 + 0..4
			pantsArmorLast = 585,
			chestArmorFirst = 586, // DropArmorChest: 586 + 0..5
			chestArmorLast = 591,
			Button1 = 1825, // DropSwitch 1825/1834, 9 frames each; Button2/2a are the last frames
			Button2 = 1833,
			Button1a = 1834,
			Button2a = 1842,
			Button3 = 1852, // DropSwitch 1852/1859, 7 frames each
			Button4 = 1858,
			Button3a = 1859,
			Button4a = 1865,
			Button5 = 1876, // red keyhole placed by DropKeyhole, 9 frames
			_1891 = 1891,
			_1892 = 1892,
			_1893 = 1893,
			fogofworldFirst = 2206, // fog is 2206 + 0..6, fading uses +5..+11
			dungeonTorchFirst = 2344, // DropTorch: 2344 normal torch
			_2358 = 2358,
			_2359 = 2359,
			TreasureChestGoldFirst = 2566, // DropTreasure: 2566 + 0/15/30/45
			keyFirst = 2626, // keys 2626..2630 (2625 + Keys)
			KeyHole_with_One_Point = 2626, // keys placed in rooms, worth 1..3 key points
			KeyHole_with_Two_Points = 2627,
			KeyHole_with_Three_Points = 2628,
			Sewer_corn_tr_up = 2656, // values from the comments in ClientGUI1.DigDungeon.cs
			Sewer_corn_br_up = 2657,
			Sewer_corn_br_down = 2658,
			Sewer_corn_tr_down = 2659,
			swordFirst = 3961, // DropSword: 3961 + 0..17
			swordLast = 3978,
			staveFirst = 3979, // DropStave: 3979 + 0..9
			staveLast = 3988,
			bootsArmorFirst = 4021, // DropArmorShoes: 4021 + 0..4
			bootsArmorLast = 4025,
			helmArmorFirst = 4036, // DropArmorHelm: 4036 + 0..6
			helmArmorLast = 4042,
			amuletFirst = 4044, // DropAmulet: 4044 + 0..6
			amuletLast = 4050,
			_16606 = 16606,
			_16607 = 16607,
			_18466 = 18466,
			__61_06_03 = 18795, // footprints +0..+7, reset by OpenGates (18795 + n)
			__61_06_0B = 18803,
			_18973 = 18973,
			FloorType1_1 = 19095, // footprints +0..+7, range up to 19103, reset by OpenGates (19095 + n)
			// No number for these in the code: free range from 20001 (floor, ground,
			// middle, foreground; BrownStoneGrave - 90 .. - 30, Void + 1 .. + 375 and
			// Fence + 1 .. + 24 are kept free too).
			HorizontalFloor_large = 20001,
			LeftWall_large = 20002,
			VerticalWall_large = 20003,
			UpperWall_large = 20004,
			DownWall_large = 20005,
			downRight_large = 20006,
			leftDown_large = 20007,
			rightUp_large = 20008,
			upLeft_large = 20009,
			InvisibleFloor_large = 20010,
			HiddenFloor_large = 20011,
			stoneMediumUpLeft = 20012,
			stoneMediumUpRight = 20013,
			DungenLabyrinth = 20014,
			deadbody_middle = 20015,
			floor_in_Snow_Level = 20016,
			floor_in_Snow_Level__ice_motif = 20017,
			floor_in_Snow_Level__ice_motif_2 = 20018,
			lava_f = 20019,
			lava_c = 20020,
			lava_ci = 20021,
			lava_ml = 20022,
			lava_ms = 20023,
			lava_mr = 20024,
			StairsDown = 20051,
			StairsUp = 20052,
			StairsUp_in_Snow_Level = 20052,
			// The digger's down stairs lead to cz+1 (Level+1, going_up), its up stairs to
			// cz-1 (Level-1, going_down): the same tiles under WorkPlayers' names.
			T_WayUp = 20051,
			T_WayDown = 20052,
			// The shop cell has two states. The digger places it closed, the first new wave
			// with the quotas used up opens it (Coin_1 to Coin_2), and a hero enters it open.
			// LoadLevel and the network reader find it in either state and set it open.
			shopRoom_store_or_pub = 20057,
			Coin_1 = 20057,
			ShopFloorDown = 20057,
			shopdooropen_right = 20057,
			ShopTeleport = 20056,
			Coin_2 = 20056,
			ShopFloorUp = 20056,
			shopdooropen_left = 20056,
			TeleporterI = 20062,
			TeleporterO = 20063,
			TeleporterL = 20064,
			TeleporterR = 20065,
			StdBunkerL = 20066,
			StdBunkerLB = 20067,
			StdBunkerR = 20068,
			floor_in_Spider_Level_light_right_up = 20069,
			trap_left = 20070,
			trap_middle = 20071,
			trap_right = 20072,
			trap_left_with_talkible_snake = 20073,
			trap_middle_with_talkible_snake = 20074,
			trap_right_with_talkible_snake = 20075,
			trappdoor_close_passable_forAgrippa = 20076,
			trap_close_with_steppable_monsters = 20077,
			curveTunnelLeft = 20078,
			curveTunnelRight = 20079,
			DeathTunnel = 20080,
			curveDeathTunnel = 20081,
			TunnelJumpLeft = 20082,
			TunnelJumpRight = 20083,
			ceiling_close = 20084,
			startTunnel = 20089,
			endTunnel = 20093,
			T_CastleEntryFirst = 20094,
			PelicanLeft = 20102,
			EmptySock = 20151,
			emptyStones = 20152,
			HaloBall = 20153,
			TribeEye = 20154,
			TCEye = 20155,
			TCTeeth = 20156,
			Heart = 20157,
			immunity = 20158,
			QuestionMarkColume = 20159,
			Lever = 20160,
			wIsland1 = 20161,
			wIsland2 = 20162,
			R_vert = 20163,
			R_acro = 20164,
			R_horiz = 20165,
			R_from_left = 20166,
			P_firetower_off = 20167,
			P_firetower = 20168,
			LogN = 20169,
			LogS = 20170,
			SkullStoneN = 20171,
			StoneBridgeW1 = 20172,
			StoneBridgeW2 = 20173,
			StoneBridgeW3 = 20174,
			OgreDungeonDoorH = 20175,
			DoorGreenS = 20175,
			OgreDungeonDoorV = 20176,
			DoorGreenN = 20176,
			SwitchUp = 20177,
			SwitchDown = 20178,
			SwitchUpArea = 20179,
			SwitchDownArea = 20180,
			SwitchUpTrap = 20181,
			SwitchDownTrap = 20182,
			SwitchFirst = 20183,
			SwitchLast = 20192,
			MineFireLeft = 20193,
			MineFireDown = 20194,
			MineFireRight = 20195,
			MineFireUp = 20196,
			stoneMedSloppyDownLeft = 20231,
			stoneMedSloppyFullDownRight = 20234,
			Idol = 20251,
			Bars = 20252,
			BarsCircleShotY = 20253,
			Stone3 = 20254,
			Stone3CircleShotY = 20255,
			Stone5 = 20256,
			Stone5CircleShotY = 20257,
			Earth = 20258,
			EarthCircleShotY = 20259,
			HealthPot = 20260,
			ManaPot = 20261,
			FlakPot = 20262,
			PinewoodN = 20263,
			IronwoodN = 20264,
			GoldenoakWS = 20265,
			GoldenoakSE = 20266,
			GoldenoakOrever = 20267,
			HollowoakSE = 20268,
			WalnutoakSE = 20269,
			VortexSW = 20270,
			VortexSE = 20271,
			IceS = 20272,
			P_re2 = 20273,
			Firetower = 20274,
			St2_ex_off = 20275,
			St2_ex = 20276,
			St1_ex = 20277,
			PowerCube = 20278,
			LeverCube = 20279,
			MiniCube1 = 20280,
			MiniCube8 = 20287,
			ForgroundLiane2_1 = 20288,
			ForgroundLiane2_8 = 20295,
			Falling_Rock_space_after = 20296,
			MineDwarfUp = 20305,
			WallFire1 = 20314,
			BrownStoneGrave = 20600,
			LifeVine = 20605,
			SpringPogs = 20607,
			ColumbusEgg = 20609,
			Tree = 20610,
			Void = 21000,
			Fence = 21400
		}

		public struct TileInstance
		{
			public int TileIndex;

			public float X;

			public float Y;

			public float Z;
		}

		public struct TileLocation
		{
			public TileIndex Floor;

			public TileIndex Ground;

			public TileIndex Middle;

			public TileIndex Foreground;

			public TileIndex FogOfWor;
		}
	}
}
