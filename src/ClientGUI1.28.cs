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
			Block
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
