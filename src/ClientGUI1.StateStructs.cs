using System.Windows.Forms;
using System;

namespace Tribes
{
    public partial class ClientGUI1 : Form
    {
        /// <summary>
        /// Field names and order follow the Win32 ICONINFO structure. Keep them as they are if this
        /// struct is handed to native cursor or icon calls.
        /// </summary>
        public struct IconInfo
        {
            public bool fIcon;
            public int xHotspot;
            public int yHotspot;
            public IntPtr hbmMask;
            public IntPtr hbmColor;
        }

        /// <summary>
        /// State of one monster. Because this is a struct, a copy taken from a collection must be
        /// written back for any change to stick.
        /// </summary>
        public struct MonsterTyp
        {
            public int x;
            public int y;
            public int lvl;
            public int dx;
            public int dy;
            public int dir; // richtung die das objekt gerade immer zerade anguckt
            public int OldDir;
            public int Modus;
            public int Typ;
            public int Power;
            public int Animat; // integer wert fuer zweidimensionale animation
            public int FireCtr; // zaehler fuer monster schuss
            public int fx; // monster schuss position
            public int fy; // monster schuss position
            public int fdx; // monster schuss position
            public int fdy; // monster schuss position
            public int fdir;
            public int fmode;
            public int flen;
            public int CountDown; // geplant runter zaehler fuer dier tode
            public int StealthCtr;
            public int Aggro;
            public int RebirthCtr;
            public int Spawned;
            public int HittedCtr;
            public bool bBite; // monster attackiert player
            public int MoveCtr;
        }

        /// <summary>
        /// Full state of one player. The readers here take a copy with a cast. Where they change
        /// it, they store it back into Player[plnr]; a change made only to the copy is lost.
        /// </summary>
        public struct PlayerTyp
        {
            public int x;
            public int y;
            public int wpx;
            public int wpy;
            public int dx;
            public int dy;
            public int OldDir; // richtung die das objekt gerade angucgt
            public int dir;
            public int dir2;
            public int Modus; // aktuelle Aktion des Objektes
            public int Live; // Leben des Spielers
            public int Power; // Staerke
            public int RedKeys;
            public int GreenKeys;
            public int Keys;
            public int Scrolls;
            public int Torches;
            public int QuestItem;
            public int CountDown; // geplant runter zaehler fuer dier tode
            public int Score;
            public int Animat; // integer wert fuer zweidimensionale animation
            public int Weapon;
            public int Books;
            public int ManaPotions;
            public int HealPotions;
            public int EnduPotions;
            public int Mines;
            public int Multishot;
            public int Armor;
            public int ArmorChest;
            public int ArmorHelm;
            public int ArmorPants;
            public int ArmorGauntlets;
            public int ArmorShoes;
            public int ShieldWeapon;
            public int Amulet;
            public bool bMove;
            public bool bRingLeft;
            public bool bRingRight;
            public int FireCtr; // zaehler fuer player schuss
            public int fx; // player schuss position
            public int fy; // player schuss position
            public int fdx; // player schuss position
            public int fdy; // player schuss position
            public int fdir; // player schuss richtung
            public int fmode;
            public int flen;
            public int BooksCtr; // magic paragraphen ctr
            /// <summary>
            /// Second set of shot fields. The middle-button aim steers toward MouseAim2 only while
            /// rmode is not 0, and it compares rx and ry as tile coordinates.
            /// </summary>
            public int rx, ry, rdx, rdy, rdir, rmode, rlen;
            public int ShoundSound;
            public int ShotSoundCtrCtr;
            public int ShotReload;
            public int ShotFrequency;
            public int PvsPImunCtr;
            /// <summary>
            /// HiScoreRank indexes HiScore. HiScorePos runs 0, 1, 2 for the three initials and
            /// reaches 3 when entry is done. HiScoreValue is the current pick, from 0 to 29, and
            /// wraps at both ends.
            /// </summary>
            public int HiScoreRank; // dieser player ist in der hiscore
            public int HiScorePos; // dies wird einzeln eingebeben
            public int HiScoreValue;
            public int MonsterImunCtr;
            /// <summary>
            /// c1 to c3 receive the same three picks that are written into the HiScore entry.
            /// </summary>
            public int c1;
            public int c2;
            public int c3;
            public bool bFoodHint;
            public bool bMoved;
            public bool bLowHealthHint;
            public int Shield;
            public int ShieldPower;
            public int ShieldDir;
            public int ShieldCtr;
            public int HealCtr;
            public bool bRemote;
            public bool bActivated;
            public int FireAnimat;
            public int HitAnimat;
            public int MagicAnimat;
            public int IdleAnimat;
            public int IdleAnimat2;
            public int IdleCtr;
            public int IdleCtr2;
            public int MoveCtr;
            public int MoveCtr2;
            public int ObjectAnimat; // integer wert fuer zweidimensionale animation
            public int ObjectAnimatLength; // integer wert fuer zweidimensionale animation
            public int ObjectX; // position
            public int ObjectY;
            public int ObjectCtr;
            public int ObjectTyp;
            public int ObjectDir;
            /// <summary>
            /// Indexes PT. The lobby mouse picker treats 0, 1 and 2 as the three choices and steps
            /// between them cyclically.
            /// </summary>
            public int Typ; // int spieler typ
            public int xp;
            public int Rank;
        }

        public struct Quest
        {
            public bool bActivated;
            public int CharacteAnimation; // character animation
            public int CharacteAnimationLength;
            public int ItemAnimation; // items show effect
            public string Description; // what hero will say
            public string Epilog; // what hero will say when given away
            public bool bDone; // all done
            public bool bTold;
            public int x; // character position
            public int y;
            public int Dir; // character direction heading to
            public int StoryCtr; // long story part counter
            public int Typ;
        };

        /// <summary>
        /// Char1 to Char3 hold picker values from 0 to 29, not character codes.
        /// </summary>
        public struct HiScoreTyp
        {
            public int Score;
            public int Char1;
            public int Char2;
            public int Char3;
        };

        private delegate void SetTextCallback(string text);

        private delegate void SetTextCallback2(string text);
    }
}
