/*
 * Fills MT with one TMonsterTyp per creature kind, appending them in a fixed order so that each
 * kind's position in the list matches the number in its trailing comment and the number printed
 * beside its name at the end. Most kinds are one block: MTemp gets a new TMonsterTyp, its fields
 * are assigned, and it is added. Six loops generate numbered series (gatekeepers, trollkeepers,
 * elephantkeepers, daemonkeepers, facekeepers and a single djin bottle) whose stats are computed
 * from the loop counter. Inside a block, a field assigned twice keeps its last value. After the
 * last Add, every entry is reported by name and position, followed by the total.
 */
using System.Collections;
using System.ComponentModel;
using System.Windows.Forms;
using System.Drawing.Imaging;
using System.Media;


namespace Tribes
{
	public partial class ClientGUI1 : System.Windows.Forms.Form
	{

#region Monster_Typ

	/// <summary>
	/// Builds the whole table in one pass. MT holds a list only from the assignment just below, and
	/// it holds every entry only once the method returns. Calling the method again builds a
	/// brand-new list, so a reference to the previous MT taken earlier still points at the old
	/// entries. Two members from outside this method feed values in: MAX_Lab for the Ghost's
	/// TeleportTimer and Round for the Djin Bottle's SpawnAmount, and both are read at the moment
	/// of the call.
	/// </summary>
	public void InitMonsterTyp()
	{
	// The method assigns a new ArrayList instead of clearing the old one, so positions always
	// restart at 0 with Basilisk. Position comes solely from the order of the Add calls below.
	// Inserting, removing or moving a block therefore shifts every later entry by one and puts the
	// numbered comments after it out of step.
	MT = new System.Collections.ArrayList();
	
	// 0 Basilisk
	TMonsterTyp MTemp = new TMonsterTyp();
	// Each block opens by setting h and w. Basilisk uses 1 and 1, like most entries. Other pairs
	// appear further down: 2/1 for the crosses and standards, 2/2 for Stone Dragon, the tanks and
	// the bunkers, 3/2 and 4/2 for the trollkeepers, and 4/6 for the Dragonkeeper and Blue wyvern.
	// Check these two fields when copying a block as a template.
	MTemp.h=1;
	MTemp.w=1;
	MTemp.Name = "Basilisk";

	MTemp.Live = 1;
	MTemp.Damage = 1;
	MTemp.RangedDamage = 1;
	MTemp.AnimationFightLength = 1;
	MTemp.Score = 1;
	// Basilisk gets an explicit DropRate of 0 rather than leaving the field unassigned. Sewer
	// Snake does the same, and it repeats several other Basilisk numbers: shot animation 130 with
	// length 2, and StealthTimer 1100.
	MTemp.DropRate = 0;
	MTemp.StartAggro = 6;
	
	// AnimationWalk and AnimationWalkLength are set as a pair. Changing one without the other
	// leaves a mismatched start and length. Fixed objects further down use a length of 1, while
	// walking kinds mostly use 7, 8 or 12.
	MTemp.AnimationWalk = 6405;
	MTemp.AnimationWalkLength = 12;
	
	MTemp.AnimationShot = 130;
	MTemp.AnimationShotLength = 2;
	
	MTemp.RebirthCtr = 0;
	
	MTemp.bUndead = false;
	MTemp.bHuman = false;
	
	// ShotRand 500 is a value many blocks share. The archer series further down computes its
	// ShotRand instead, subtracting 50 per step from 400.
	MTemp.ShotRand = 500;
	// Only some kinds set StealthTimer to a nonzero value. Those values run from 300 (Ninja) to
	// 1400 (Manticore and Death Skel), and many human kinds set 0 explicitly.
	MTemp.StealthTimer = 1100;
	
	// Dungeon Generator 
	MTemp.LevelMin = 1;
	// LevelMin and LevelMax form this kind's Dungeon Generator range, and LevelTyp names the group
	// it belongs to. Basilisk covers 1 to 15 in group 1, which overlaps Golem's 10 to 25 in the
	// same group.
	MTemp.LevelMax = 15;
	MTemp.LevelTyp = 1; // cave
	// Add appends the finished MTemp as entry 0. The next block gives MTemp a new instance before
	// assigning any field, so none of its assignments reach the entry just added. That holds for
	// every block except Plant immobile II and III, which skip the new instance.
	this.MT.Add(MTemp);

	// 1 Golem
	MTemp = new TMonsterTyp();
	MTemp.h=1;
	MTemp.w=1;
	MTemp.Name = "Golem";
	
	
	MTemp.Live = 4;
	// Golem assigns DropRate before Damage. The order of assignments inside a block does not
	// change the result, because each one writes a separate field of MTemp before the Add.
	MTemp.DropRate = 30;
	MTemp.Damage = 1;
	MTemp.RangedDamage = 2;
	MTemp.AnimationFightLength = 1;
	MTemp.Score = 2;
	MTemp.StartAggro = 1;
	// FightSound is assigned 12 here and 63 at the end of the block. The second assignment wins,
	// so Golem ends with 63, and editing only this line changes nothing. The same pattern, 12
	// first and another sound later, recurs in Troll, Cloud, Bow Skel, Wyvern, Manticore, Tesla
	// Tower and many others.
	MTemp.FightSound = 12;
	
	MTemp.AnimationWalk = 6000;
	MTemp.AnimationWalkLength = 12;
	
	MTemp.AnimationShot = 153;
	MTemp.AnimationShotLength = 12;
	
	MTemp.RebirthCtr = 0;
	
	MTemp.bUndead = false;
	MTemp.bHuman = false;
	
	MTemp.ShotRand = 500;
	MTemp.StealthTimer = 1000;
	
	// Dungeon Generator 
	MTemp.LevelMin = 10;
	MTemp.LevelMax = 25;
	MTemp.LevelTyp = 1; // cave
	MTemp.FightSound = 63;
	this.MT.Add(MTemp);

	


	// 2 Troll
	MTemp = new TMonsterTyp();
	MTemp.h=1;
	MTemp.w=1;
	MTemp.Name = "Troll";

	MTemp.Live = 5;
	MTemp.Damage = 1;
	MTemp.RangedDamage = 3;
	MTemp.AnimationFightLength = 1;
	MTemp.ShotRand = 500;
	MTemp.Score = 5;
	MTemp.DropRate = 20;
	
	MTemp.StartAggro = 3;
	// As with Golem, this 12 is replaced by the FightSound 64 assigned near the end of the block.
	MTemp.FightSound = 12;
	
	MTemp.AnimationWalk = 6135;
	MTemp.AnimationWalkLength = 12;
	
	MTemp.AnimationShot = 143;
	MTemp.AnimationShotLength = 10;
	
	MTemp.RebirthCtr = 0;
	
	MTemp.bUndead = false;
	MTemp.bHuman = false;
	
	MTemp.StealthTimer = 900;
	
	// Dungeon Generator 
	MTemp.LevelMin = 15;
	MTemp.LevelMax = 35;
	MTemp.LevelTyp = 1; // cave
	MTemp.FightSound = 64;

	// Troll is the first kind with bSpawnOnDamage. Its spawn settings are grouped together:
	// SpawnTimer 1000, SpawnAmount 2 and SpawnTyp 0. The same fields reappear on many later kinds.
	// Where a block leaves SpawnAmount out, that field keeps whatever a new TMonsterTyp starts
	// with.
	MTemp.bSpawnOnDamage = true;
	MTemp.SpawnTimer = 1000;
	MTemp.SpawnAmount = 2;
	MTemp.SpawnTyp = 0;
	this.MT.Add(MTemp);

	// 3	Unicorn
	MTemp = new TMonsterTyp();
	MTemp.h=1;
	MTemp.w=1;
	MTemp.Name = "Unicorn";
	
	
	// Unicorn assigns no AnimationShot, AnimationShotLength, ShotRand, AnimationFightLength or
	// Dungeon Generator fields. Those keep the starting values of the fresh instance, while
	// RangedDamage is set to 0 explicitly. Its Score of 1000 is far above the 1 to 5 of the cave
	// kinds around it.
	MTemp.Live = 1;
	MTemp.Damage = 3;
	MTemp.RangedDamage = 0;
	MTemp.Score = 1000;
	MTemp.DropRate = 2;
	MTemp.StartAggro = 1;
	MTemp.FightSound = 12;
	
	MTemp.AnimationWalk = 6270;
	MTemp.AnimationWalkLength = 12;
	
	MTemp.RebirthCtr = 0;
	
	MTemp.bUndead = false;
	MTemp.bHuman = false;
	
	
	this.MT.Add(MTemp);

	// 4 Wizard
	MTemp = new TMonsterTyp();
	MTemp.h=1;
	MTemp.w=1;
	MTemp.Name = "Wizard of Wor";

	// Wizard of Wor sets AnimationWalk first and its length several lines later. Splitting the
	// pair is harmless, because both are assigned before the Add.
	MTemp.AnimationWalk = 10530;
	MTemp.Live = 1;
	MTemp.Damage = 1;
	MTemp.RangedDamage = 5;
	MTemp.AnimationFightLength = 7;
	MTemp.ShotRand = 100;
	MTemp.Score = 2500;
	MTemp.DropRate = 1;
	MTemp.StartAggro = 1;
	MTemp.FightSound = 55;
	
	MTemp.AnimationWalkLength = 8;
	
	MTemp.AnimationShot = 98;
	MTemp.AnimationShotLength = 1;
	
	MTemp.RebirthCtr = 0;
	
	MTemp.bUndead = false;
	MTemp.bHuman = true; // nur so kann er vom Wall Eye angegriffen werden
	// Only some kinds set TeleportTimer. Among the literal values the table runs from 25 (Spy) to
	// 2000 (both mummies), and Wizard of Wor gets 64.
	MTemp.TeleportTimer = 64;
	
		
	// Wizard of Wor has no LevelMin, LevelMax or LevelTyp assignment, so all three keep their
	// starting values.
	this.MT.Add(MTemp);

	// 5 Ghost
	MTemp = new TMonsterTyp();
	MTemp.h=1;
	MTemp.w=1;
	MTemp.Name = "Ghost";

	MTemp.Live = 2;
	MTemp.Damage = 1;
	MTemp.RangedDamage = 0;
	// Ghost is the first kind with nonzero Armor. Armor rises to 7 on Tank and Twin Tank further
	// down.
	MTemp.Armor = 1;
	MTemp.Score = 6;
	MTemp.DropRate = 50;
	MTemp.StartAggro = 12;
	MTemp.FightSound = 12;
	
	MTemp.AnimationWalk = 14010;
	// AnimationMorphLength 9 is also used by Sword Skel, Bow Skel and Green Zombie. Kinds that
	// never assign the field keep its starting value.
	MTemp.AnimationMorphLength = 9;
	MTemp.AnimationWalkLength = 13;
	// Among nonzero values, HiddenRange runs from 50 (Mushy Man) to 300 (Sorcerer and Spy). Ghost
	// uses 175.
	MTemp.HiddenRange = 175;

	MTemp.RebirthCtr = 0;
	
	MTemp.bUndead = true;
	// TeleportTimer comes from the MAX_Lab member instead of a literal, read when this line runs.
	// It is the only timer in this method that is not a number written in the block itself.
	MTemp.TeleportTimer = MAX_Lab;
	
	MTemp.bHuman = false;
	
	MTemp.StealthTimer = 800;
	
	// Dungeon Generator 
	MTemp.LevelMin = 5;
	MTemp.LevelMax = 40;
	MTemp.LevelTyp = 2; // grave 
	this.MT.Add(MTemp);

	// 6 phoenix
	MTemp = new TMonsterTyp();
	MTemp.h=1;
	MTemp.w=1;
	MTemp.Name = "Phoenix";

	MTemp.Live = 3;
	MTemp.Damage = 1;
	MTemp.RangedDamage = 0;
	MTemp.AnimationFightLength = 1;
	MTemp.ShotRand = 500;
	// Phoenix, Black Knight, Kobold and Blue wyvern are the entries that set bAE.
	MTemp.bAE = true;
	
	
	// Phoenix sets no DropRate, so it keeps the starting value instead of an explicit number.
	MTemp.Score = 10;
	MTemp.StartAggro = 10;
	
	MTemp.AnimationWalk = 6945;
	MTemp.AnimationWalkLength = 12;
	
	MTemp.RebirthCtr = 0;
	
	MTemp.bUndead = false;
	MTemp.bHuman = false;
	
	// Dungeon Generator 
	MTemp.LevelMin = 10;
	MTemp.LevelMax = 35;
	MTemp.LevelTyp = 1; // cave
	this.MT.Add(MTemp);

	
	// 7 tsunami
	MTemp = new TMonsterTyp();
	MTemp.h=1;
	MTemp.w=1;
	MTemp.Name = "Tsunami";

	MTemp.Live = 2;
	MTemp.Damage = 1;
	MTemp.RangedDamage = 4;
	MTemp.AnimationFightLength = 1;
	MTemp.ShotRand = 500;
	
	MTemp.Score = 15;
	MTemp.StartAggro = 2;
	
	MTemp.AnimationWalk = 7080;
	MTemp.AnimationWalkLength = 12;
	
	// RebirthCtr is 1 here, not the 0 most blocks assign. Death Skel, Black Knight, Devil and
	// Black Zombie are the other entries set to 1.
	MTemp.RebirthCtr = 1;
	
	MTemp.AnimationShot = 72;
	MTemp.AnimationShotLength = 1;
	
	MTemp.bUndead = false;
	MTemp.bHuman = false;
	
	// Dungeon Generator 
	MTemp.LevelMin = 15;
	MTemp.LevelMax = 45;
	MTemp.LevelTyp = 1; // cave
		
	// Tsunami assigns FightSound only once, at the end of the block, so it has no 12-then-override
	// pair.
	MTemp.FightSound = 56;
	this.MT.Add(MTemp);

	// 8 dragon
	MTemp = new TMonsterTyp();
	MTemp.h=1;
	MTemp.w=1;
	MTemp.Name = "Dragon";

	MTemp.Live = 8;
	MTemp.Damage = 1;
	MTemp.RangedDamage =5 ;
	MTemp.AnimationFightLength = 1;
	MTemp.ShotRand = 500;
	
	MTemp.Score = 20;
	MTemp.StartAggro = 6;
	
	MTemp.AnimationWalk = 7350;
	MTemp.AnimationWalkLength = 12;
	
	MTemp.AnimationShot = 75;
	MTemp.AnimationShotLength = 7;
	
	MTemp.RebirthCtr = 0;
	
	MTemp.bUndead = false;
	MTemp.bHuman = false;
	
	// Dragon spawns on damage with SpawnTyp 26 and SpawnTimer 3000. It assigns no SpawnAmount, so
	// that field stays at its starting value, unlike Troll's explicit 2.
	MTemp.bSpawnOnDamage = true;
	MTemp.SpawnTyp = 26;
	MTemp.SpawnTimer = 3000;
	// Dungeon Generator 
	MTemp.LevelMin = 20;
	MTemp.LevelMax = 55;
	MTemp.LevelTyp = 1; // cave
	MTemp.FightSound = 54;
	this.MT.Add(MTemp);

	// 9 Earth Element
	MTemp = new TMonsterTyp();
	MTemp.h=1;
	MTemp.w=1;
	MTemp.Name = "Earth Element";

	MTemp.Live = 12;
	MTemp.Damage = 1;
	MTemp.RangedDamage =4 ;
	MTemp.AnimationFightLength = 1;
	MTemp.ShotRand = 500;
	
	MTemp.Score = 25;
	MTemp.StartAggro = 1;
	
	MTemp.AnimationWalk = 9750;
	MTemp.AnimationWalkLength = 12;
	
	MTemp.AnimationShot = 73;
	MTemp.AnimationShotLength = 1;
	
	MTemp.RebirthCtr = 0;
	
	MTemp.bUndead = false;
	MTemp.bHuman = false;
	
	
	// Dungeon Generator 
	MTemp.LevelMin = 30;
	MTemp.LevelMax = 65;
	MTemp.LevelTyp = 1; // cave
	MTemp.FightSound = 56;
	this.MT.Add(MTemp);

	// 10 Wind Element
	MTemp = new TMonsterTyp();
	MTemp.h=1;
	MTemp.w=1;
	MTemp.Name = "Wind Element";

	MTemp.Live = 10;
	MTemp.Damage = 1;
	MTemp.RangedDamage =3 ;
	// ShotSpeed first appears here, at 16. The other values used in the table are 1, 4 and 8, and
	// blocks that never set the field keep its starting value.
	MTemp.ShotSpeed = 16;
	MTemp.AnimationFightLength = 1;
	MTemp.ShotRand = 500;
	
	MTemp.Score = 30;
	MTemp.StartAggro = 12;
	
	MTemp.AnimationWalk = 9885;
	MTemp.AnimationWalkLength = 12;
	
	MTemp.AnimationShot = 74;
	MTemp.AnimationShotLength = 1;
	
	MTemp.RebirthCtr = 0;
	
	MTemp.bUndead = false;
	MTemp.bHuman = false;
	
	
	// Dungeon Generator 
	MTemp.LevelMin = 40;
	MTemp.LevelMax = 75;
	MTemp.LevelTyp = 1; // cave
	MTemp.FightSound = 56;
	this.MT.Add(MTemp);

	// 11 Fire Golem
	MTemp = new TMonsterTyp();
	MTemp.h=1;
	MTemp.w=1;
	MTemp.Name = "Fire Golem";

	// Fire Golem combines bDetonation with a spawn on damage: three of SpawnTyp 19 with a
	// SpawnTimer of 500. That is the shortest timer among the kinds whose bSpawnOnDamage is true.
	MTemp.Live = 24;
	MTemp.Damage = 2;
	MTemp.RangedDamage =8 ;
	MTemp.ShotRand = 500;
	
	MTemp.Score = 40;
	MTemp.DropRate = 5;
	MTemp.StartAggro = 1;
	
	MTemp.AnimationWalk = 7485;
	MTemp.AnimationWalkLength = 8;
	MTemp.AnimationFightLength = 6;
	
	MTemp.AnimationShot = 75;
	MTemp.AnimationShotLength = 7;
	
	MTemp.RebirthCtr = 0;
	
	MTemp.bUndead = false;
	MTemp.bHuman = false;
	MTemp.bDetonation = true;
	
	// Dungeon Generator 
	MTemp.LevelMin = 70;
	MTemp.LevelMax = 95;
	MTemp.LevelTyp = 1; // cave
	MTemp.FightSound = 56;
	
	MTemp.bSpawnOnDamage = true;
	MTemp.SpawnTyp = 19; // minor spawn Fire Sprites
	MTemp.SpawnTimer = 500; // spawn delay
	MTemp.SpawnAmount = 3;
	this.MT.Add(MTemp);

	// 12 Cloud
	MTemp = new TMonsterTyp();
	MTemp.h=1;
	MTemp.w=1;
	MTemp.Name = "Cloud";

	MTemp.Live = 28;
	MTemp.Damage = 1;
	MTemp.RangedDamage = 10;
	MTemp.ShotRand = 500;
	
	MTemp.Score = 50;
	MTemp.StartAggro = 16;
	// This FightSound 12 is overwritten by the 55 assigned near the end of the block. Cloud's
	// TeleportTimer of 256 matches the King and the Queen.
	MTemp.FightSound = 12;
	MTemp.AnimationFightLength = 1;
	
	MTemp.AnimationWalk = 11580;
	MTemp.AnimationWalkLength = 5;
	
	MTemp.AnimationShot = 82;
	MTemp.AnimationShotLength = 1;
	
	MTemp.RebirthCtr = 0;
	
	MTemp.bUndead = false;
	MTemp.bHuman = false;
	MTemp.TeleportTimer = 256;
	
	// Dungeon Generator 
	MTemp.LevelMin = 80;
	MTemp.LevelMax = 100;
	MTemp.LevelTyp = 1; // cave
	MTemp.FightSound = 55;
	this.MT.Add(MTemp);

	// 13 Spider
	MTemp = new TMonsterTyp();
	MTemp.h=1;
	MTemp.w=1;
	MTemp.Name = "Spider";

	// Spider's level range of 13 to 17 spans only five levels, which is narrow next to the wide
	// bands of most cave kinds.
	MTemp.Live = 1;
	MTemp.Damage = 3;
	MTemp.RangedDamage = 0;
	
	MTemp.Score = 5;
	MTemp.StartAggro = 2;
	MTemp.FightSound = 12;
	
	MTemp.AnimationWalk = 7673;
	MTemp.AnimationWalkLength = 7;
	
	MTemp.AnimationShot = 83;
	MTemp.AnimationShotLength = 1;
	
	MTemp.RebirthCtr = 0;
	
	MTemp.bUndead = false;
	MTemp.bHuman = false;
	
	
	// Dungeon Generator 
	MTemp.LevelMin = 13;
	MTemp.LevelMax = 17;
	MTemp.LevelTyp = 1; // cave
	this.MT.Add(MTemp);

	//14 Bat
	MTemp = new TMonsterTyp();
	MTemp.h=1;
	MTemp.w=1;
	MTemp.Name = "Bat";

	MTemp.Live = 1;
	MTemp.Damage = 1;
	MTemp.RangedDamage = 0;
	
	MTemp.Score = 5;
	MTemp.StartAggro = 20;
	MTemp.FightSound = 12;
	
	MTemp.AnimationWalk = 12120;
	MTemp.AnimationWalkLength = 8;
	
	MTemp.AnimationShot = 83;
	MTemp.AnimationShotLength = 1;
	
	MTemp.RebirthCtr = 0;
	// Bat and Trapper both use VampireMorph 5. Baron (1000), King (100), Black Knight (500) and
	// Queen (1500) use larger values, and the remaining kinds set 0 or leave the field alone.
	MTemp.VampireMorph = 5;
	MTemp.HiddenRange = 200;
	MTemp.bUndead = false;
	MTemp.bHuman = false;
	
	
	// Dungeon Generator 
	MTemp.LevelMin = 10;
	MTemp.LevelMax = 70;
	MTemp.LevelTyp = 1; // cave
	this.MT.Add(MTemp);

	//15 Grave
	MTemp = new TMonsterTyp();
	MTemp.h=1;
	MTemp.w=1;
	MTemp.Name = "Grave RIP";
	// Grave RIP is the first fixed object: bNoDir, bImmobile and bSpawn together, with
	// AnimationWalkLength 1 and AnimationTimer 1. It assigns no LevelMin, LevelMax or LevelTyp, so
	// those keep their starting values.
	MTemp.bNoDir = true;
	MTemp.Live = 5;
	MTemp.Damage = 1;
	MTemp.RangedDamage = 0;
	
	MTemp.Score = 100;
	MTemp.DropRate = 50;
	MTemp.StartAggro = 16;
	MTemp.FightSound = 12;
	
	MTemp.AnimationWalk = 1917;
	MTemp.AnimationWalkLength = 1;
	MTemp.AnimationTimer = 1;
	
	MTemp.AnimationShot = 83;
	MTemp.AnimationShotLength = 1;
	
	MTemp.RebirthCtr = 0;
	MTemp.VampireMorph = 0;
	MTemp.bImmobile = true;
	MTemp.bUndead = true;
	MTemp.bHuman = false;
	// bSpawn is a separate flag from bSpawnOnDamage. Graves, crosses and standards use bSpawn,
	// while Troll, Dragon and the keepers use bSpawnOnDamage. Sorcerer shows bSpawn on a moving
	// kind, and the Facekeepers and the Djin Bottle set both flags.
	MTemp.bSpawn = true;
	MTemp.SpawnTyp = 17; // hidden skels
	MTemp.SpawnTimer = 3000;

	this.MT.Add(MTemp);

	//16 Sargophag
	MTemp = new TMonsterTyp();
	// Sarkophag is the first entry with h 2 and w 1. The crosses, standards, Earth Rock, Tower,
	// Red Chair and Excalibur stone use the same pair.
	MTemp.h=2;
	MTemp.w=1;
	MTemp.Name = "Sarkophag";
	MTemp.bNoDir = true;
	MTemp.Live = 12;
	MTemp.Damage = 1;
	MTemp.RangedDamage = 0;
	
	MTemp.Score = 50;
	MTemp.DropRate = 10;
	MTemp.StartAggro = 16;
	MTemp.FightSound = 12;
	
	MTemp.AnimationWalk = 1943;
	MTemp.AnimationWalkLength = 1;
	MTemp.AnimationTimer = 1;
	
	MTemp.AnimationShot = 83;
	MTemp.AnimationShotLength = 1;
	
	MTemp.RebirthCtr = 0;
	MTemp.VampireMorph = 0;
	MTemp.bImmobile = true;
	MTemp.bUndead = true;
	MTemp.bHuman = false;
	MTemp.bSpawn = true;
	MTemp.SpawnTyp = 53; // mini golems
	MTemp.SpawnTimer = 1500;
	// Sarkophag sets SpawnAmount 3 explicitly, unlike Grave RIP, which leaves it unassigned.
	MTemp.SpawnAmount = 3;
	

	// Dungeon Generator 
	MTemp.LevelMin = 30;
	MTemp.LevelMax = 70;
	MTemp.LevelTyp = 5; //  constructs
	this.MT.Add(MTemp);

	//17 Sword Skel
	MTemp = new TMonsterTyp();
	MTemp.h=1;
	MTemp.w=1;
	// bSkelleton, spelled as the field is named, is set true on Sword, Bow, Knight, Death and
	// Ocultist Skel. Daemon sets it false explicitly, and the other entries leave it at its
	// starting value.
	MTemp.bSkelleton = true;
	
	MTemp.Name = "Sword Skel";
	
	MTemp.Live = 1;
	MTemp.Damage = 2;
	MTemp.RangedDamage = 0;
	
	MTemp.Score = 10;
	MTemp.DropRate = 50;
	MTemp.StartAggro = 2;
	MTemp.FightSound = 12;
	
	MTemp.AnimationWalk = 10020;
	MTemp.AnimationWalkLength = 8;
	MTemp.AnimationMorphLength = 9;
	
	MTemp.AnimationShot = 83;
	MTemp.AnimationShotLength = 1;
	
	MTemp.RebirthCtr = 0;
	MTemp.VampireMorph = 0;
	MTemp.HiddenRange = 190;

	MTemp.bImmobile = false;
	MTemp.bUndead = true;
	MTemp.bHuman = false;
	
	
	// Dungeon Generator 
	MTemp.LevelMin = 1;
	MTemp.LevelMax = 20;
	MTemp.LevelTyp = 2; // grave only
	this.MT.Add(MTemp);

	//18 BowSkull
	
	MTemp = new TMonsterTyp();
	MTemp.h=1;
	MTemp.w=1;
	MTemp.bSkelleton = true;
	MTemp.Name = "Bow Skel";
	MTemp.Live = 1;
	MTemp.Damage = 1;
	MTemp.DropRate = 50;
	MTemp.RangedDamage = 2;
	// Bow Skel is the first bArcher entry, paired here with ShotRand 1000 and ShotSpeed 8. The
	// FightSound 12 below is later replaced by 58.
	MTemp.bArcher = true;
	MTemp.AnimationFightLength = 7;
	MTemp.ShotRand = 1000;
	MTemp.ShotSpeed = 8;
	MTemp.Score = 12;
	MTemp.StartAggro = 1;
	MTemp.FightSound = 12;
	
	MTemp.AnimationWalk = 10275;
	MTemp.AnimationWalkLength = 8;
	
	MTemp.AnimationShot = 68;
	MTemp.AnimationShotLength = 1;
	MTemp.AnimationMorphLength = 9;
	
	MTemp.RebirthCtr = 0;
	MTemp.VampireMorph = 0;
	MTemp.HiddenRange = 180;
	MTemp.bImmobile = false;
	MTemp.bUndead = true;
	MTemp.bHuman = false;
	
	
	// Dungeon Generator 
	MTemp.LevelMin = 5;
	MTemp.LevelMax = 30;
	MTemp.LevelTyp = 2; // grave only
	MTemp.FightSound = 58; 
	this.MT.Add(MTemp);

	//19 Flames
	MTemp = new TMonsterTyp();
	MTemp.h=1;
	MTemp.w=1;
	MTemp.Name = "Flame";
	MTemp.Live = 1;
	MTemp.Damage = 2;
	MTemp.bNoDir = true;
	MTemp.RangedDamage = 0;
	MTemp.Score = 0;
	MTemp.StartAggro = 2;
	MTemp.FightSound = 12;
	
	MTemp.AnimationWalk = 5775;
	// Flame has AnimationWalkLength 60 with AnimationTimer 2, a far longer cycle than the 8 or 12
	// used by walking kinds. AnimationMorphLength is zeroed explicitly.
	MTemp.AnimationWalkLength = 60;
	MTemp.AnimationTimer = 2;
	MTemp.AnimationMorphLength = 0;
	
	MTemp.AnimationShot = 83;
	MTemp.AnimationShotLength = 1;
	
	MTemp.RebirthCtr = 0;
	MTemp.VampireMorph = 0;
	MTemp.bImmobile = true;
	MTemp.bUndead = true;
	MTemp.bHuman = false;
	MTemp.HiddenRange = 100;
	
	// Dungeon Generator 
	MTemp.LevelMin = 1;
	MTemp.LevelMax = 25;
	MTemp.LevelTyp = 6; // Statues & Traps
	this.MT.Add(MTemp);

	//20 Mine
	MTemp = new TMonsterTyp();
	MTemp.h=1;
	MTemp.w=1;
	MTemp.Name = "Mine";
	MTemp.Live = 1;
	// Mine pairs Damage 5 with bDetonation. It is not immobile, even though bNoDir is set. Both
	// HiddenRange assignments in the block write 0, so either one alone gives the same result.
	MTemp.Damage = 5;
	MTemp.RangedDamage = 0;
	MTemp.Score = 0;
	MTemp.bNoDir = true;
	MTemp.StartAggro = 5;
	MTemp.FightSound = 12;
	
	MTemp.AnimationWalk = 1812;
	MTemp.AnimationWalkLength = 1;
	MTemp.AnimationTimer = 100; // hide time
	MTemp.AnimationMorphLength = 0;
	
	MTemp.AnimationShot = 83;
	MTemp.AnimationShotLength = 1;
	
	MTemp.RebirthCtr = 0;
	MTemp.VampireMorph = 0;
	MTemp.HiddenRange = 0;
	MTemp.bImmobile = false;
	MTemp.bUndead = true;
	MTemp.bHuman = false;
	MTemp.HiddenRange = 0;
	MTemp.bDetonation = true;
	
	// Dungeon Generator 
	MTemp.LevelMin = 15;
	MTemp.LevelMax = 65;
	MTemp.LevelTyp = 6; // Statues & Traps
	this.MT.Add(MTemp);

//21 Vampire
	MTemp = new TMonsterTyp();
	MTemp.h=1;
	MTemp.w=1;
	MTemp.Name = "Vampire";
	MTemp.Live = 3;
	MTemp.Damage = 1;
	MTemp.RangedDamage = 0;
	MTemp.Score = 50;
	MTemp.DropRate = 5;
	MTemp.StartAggro = 1;
	MTemp.FightSound = 12;
	
	MTemp.AnimationWalk = 11865;
	MTemp.AnimationWalkLength = 8;
	MTemp.AnimationTimer = 100; // summon/hide time
	MTemp.AnimationShot = 83;
	MTemp.AnimationShotLength = 1;
	// Dracula further down reuses this walk start (11865), AnimationTimer 100 and
	// AnimationMorphLength 11. Changing these values here does not change Dracula's block.
	MTemp.AnimationMorphLength = 11;
	
	MTemp.RebirthCtr = 0;
	MTemp.VampireMorph = 0; 
	MTemp.bImmobile = false;
	MTemp.bUndead = true;
	MTemp.bHuman = false;
	MTemp.HiddenRange = 0;
	MTemp.bDetonation = false;
	// bLifeLeech is true on Vampire, and also on Death Skel, Kikaninchen, Devil, the Blue Anti
	// Material Trap and Dracula.
	MTemp.bLifeLeech = true;
	
	// Dungeon Generator 
	MTemp.LevelMin = 25;
	MTemp.LevelMax = 55;
	MTemp.LevelTyp = 2; // Grave only
	this.MT.Add(MTemp);

//22 Knight Skel
	MTemp = new TMonsterTyp();
	MTemp.h=1;
	MTemp.w=1;
	MTemp.bSkelleton = true;
	MTemp.Name = "Knight Skel";
	MTemp.Live = 3;
	MTemp.Damage = 1;
	// Knight Skel is the only skeleton with Armor 1. Death Skel uses 2, and the others leave Armor
	// unassigned.
	MTemp.Armor = 1;
	MTemp.RangedDamage = 0;
	MTemp.Score = 20;
	MTemp.DropRate = 30;
	MTemp.StartAggro = 8;
	MTemp.FightSound = 12;
	
	MTemp.AnimationWalk = 10665;
	MTemp.AnimationWalkLength = 8;
	
	MTemp.AnimationShot = 83;
	MTemp.AnimationShotLength = 1;
	
	MTemp.RebirthCtr = 0;
	MTemp.VampireMorph = 0;
	MTemp.HiddenRange = 0;
	MTemp.bImmobile = false;
	MTemp.bUndead = true;
	MTemp.bHuman = false;
	
	
	// Dungeon Generator 
	MTemp.LevelMin = 15;
	MTemp.LevelMax = 55;
	MTemp.LevelTyp = 2; // grave only
	this.MT.Add(MTemp);
	
	
	//23 Green poison trap
	MTemp = new TMonsterTyp();
	MTemp.h=1;
	MTemp.w=1;
	// This trap sets the layout the other poison traps repeat: bNoDir, bImmobile, Score 0 and
	// AnimationTimer 10. Yellow Poison Trap and Blue Anti Material Trap keep that layout with
	// longer walk cycles and more Live.
	MTemp.Name = "Green Poison Trap";
	MTemp.Live = 1;
	MTemp.Damage = 1;
	MTemp.bNoDir = true;
	MTemp.RangedDamage = 0;
	MTemp.Score = 0;
	MTemp.StartAggro = 2;
	MTemp.FightSound = 12;
	
	MTemp.AnimationWalk = 1959;
	MTemp.AnimationWalkLength = 5;
	MTemp.AnimationTimer = 10; // backswitchtimer
	MTemp.AnimationMorphLength = 0;
	
	MTemp.AnimationShot = 83;
	MTemp.AnimationShotLength = 1;
	
	MTemp.RebirthCtr = 0;
	MTemp.VampireMorph = 0;
	MTemp.bImmobile = true;
	MTemp.bUndead = true;
	MTemp.bHuman = false;
	MTemp.HiddenRange = 100;
	
	// Dungeon Generator 
	MTemp.LevelMin = 20;
	MTemp.LevelMax = 50;
	MTemp.LevelTyp = 6; // Statues & Traps
	this.MT.Add(MTemp);

	//24 Genie
	MTemp = new TMonsterTyp();
	MTemp.h=1;
	MTemp.w=1;
	// The stored Name is "Djin". It combines TeleportTimer 120, StealthTimer 800 and HiddenRange
	// 100 with a grave range of 30 to 100.
	MTemp.Name = "Djin";
	MTemp.Live = 3;
	MTemp.Damage = 1;
	MTemp.RangedDamage = 0;
	MTemp.AnimationFightLength = 1;
	MTemp.Score = 100;
	MTemp.DropRate = 5;
	MTemp.StartAggro = 18;
	MTemp.FightSound = 12;
	
	MTemp.AnimationWalk = 7215;
	MTemp.AnimationWalkLength = 12;
	
	MTemp.AnimationShot = 83;
	MTemp.AnimationShotLength = 1;
	
	MTemp.RebirthCtr = 0;
	MTemp.VampireMorph = 0;
	MTemp.HiddenRange = 100;
	
	MTemp.bUndead = false;
	MTemp.bHuman = false;
	MTemp.TeleportTimer = 120;
	
	MTemp.StealthTimer = 800;
	
	// Dungeon Generator 
	MTemp.LevelMin = 30;
	MTemp.LevelMax = 100;
	MTemp.LevelTyp = 2; // Grave
	this.MT.Add(MTemp);
	
	//25 Stone Dragon
	MTemp = new TMonsterTyp();
	// Stone Dragon is 2 by 2 and immobile, and bSpawn produces eight of SpawnTyp 18 with a
	// SpawnTimer of 1000.
	MTemp.h=2;
	MTemp.w=2;
	MTemp.bNoDir = true;
	
	MTemp.Name = "Stone Dragon";
	
	MTemp.Live = 20;
	MTemp.Damage = 1;
	MTemp.RangedDamage = 0;
	MTemp.Score = 1000;
	MTemp.DropRate = 4;
	MTemp.StartAggro = 16;
	MTemp.FightSound = 12;
	
	MTemp.AnimationWalk = 1764;
	MTemp.AnimationWalkLength = 1;
	MTemp.AnimationTimer = 1;
	MTemp.AnimationShot = 83;
	MTemp.AnimationShotLength = 1;
	
	MTemp.RebirthCtr = 0;
	MTemp.VampireMorph = 0;
	MTemp.bImmobile = true;
	MTemp.bUndead = true;
	MTemp.bHuman = false;
	MTemp.bSpawn = true;
	MTemp.SpawnTyp = 18;
	MTemp.SpawnTimer = 1000;
	MTemp.SpawnAmount = 8;
	
	// Dungeon Generator 
	MTemp.LevelMin = 50;
	MTemp.LevelMax = 70;
	MTemp.LevelTyp = 5; // constructs
	this.MT.Add(MTemp);

	//26 Egg
	MTemp = new TMonsterTyp();
	MTemp.h=1;
	MTemp.w=1;
	MTemp.Name = "Egg";
	MTemp.Live = 1;
	MTemp.Damage = 1;
	MTemp.bNoDir = true;
	MTemp.RangedDamage = 0;
	MTemp.Score = 0;
	MTemp.StartAggro = 2;
	MTemp.FightSound = 12;
	
	MTemp.AnimationWalk = 1932;
	MTemp.AnimationWalkLength = 3;
	// AnimationTimer 1500 sits on a walk cycle only 3 long. This is a fixed object with no Dungeon
	// Generator range assigned.
	MTemp.AnimationTimer = 1500;
	MTemp.AnimationMorphLength = 0;
	MTemp.AnimationShot = 83;
	MTemp.AnimationShotLength = 1;
	
	MTemp.RebirthCtr = 0;
	MTemp.VampireMorph = 0;
	MTemp.HiddenRange = 0;
	MTemp.bImmobile = true;
	MTemp.bUndead = true;
	MTemp.bHuman = false;
	
	this.MT.Add(MTemp);

	//27 Energy
	MTemp = new TMonsterTyp();
	MTemp.h=1;
	MTemp.w=1;
	MTemp.Name = "Energy";
	// Energy's Live of 9999 is far above every other Live in the table, the next highest being the
	// Dragonkeeper's 150. It sets no Dungeon Generator fields.
	MTemp.Live = 9999;
	MTemp.Damage = 1;
	MTemp.bNoDir = true;
	MTemp.RangedDamage = 0;
	MTemp.Score = 0;
	MTemp.StartAggro = 2;
	MTemp.FightSound = 12;
	
	MTemp.AnimationWalk = 1813;
	MTemp.AnimationWalkLength = 1;
	MTemp.AnimationTimer = 0;
	MTemp.AnimationShot = 83;
	MTemp.AnimationShotLength = 1;
	
	MTemp.RebirthCtr = 0;
	MTemp.VampireMorph = 0;
	MTemp.HiddenRange = 0;
	MTemp.bImmobile = true;
	MTemp.bUndead = true;
	MTemp.bHuman = false;
	this.MT.Add(MTemp);
	
	//28 Dino 
	MTemp = new TMonsterTyp();
	// Dino is 2 by 2 with Live 30 and assigns no DropRate.
	MTemp.h=2;
	MTemp.w=2;
	MTemp.Name = "Dino";
	MTemp.Live = 30;
	MTemp.Damage = 1;
	MTemp.RangedDamage = 0;
	
	MTemp.Score = 50;
	MTemp.StartAggro = 1;
	MTemp.FightSound = 12;
	
	MTemp.AnimationWalk = 8685;
	MTemp.AnimationWalkLength = 7;
	
	MTemp.AnimationShot = 83;
	MTemp.AnimationShotLength = 1;
	
	MTemp.RebirthCtr = 0;
	MTemp.VampireMorph = 0;
	MTemp.HiddenRange = 0;
	MTemp.bUndead = false;
	MTemp.bHuman = false;
	
	
	// Dungeon Generator 
	MTemp.LevelMin = 25;
	MTemp.LevelMax = 40;
	MTemp.LevelTyp = 1; // cave
	this.MT.Add(MTemp);

	//29 Wyvern
	MTemp = new TMonsterTyp();
	MTemp.h=2;
	MTemp.w=2;
	MTemp.Name = "Wyvern";
	MTemp.Live = 50;
	MTemp.Damage = 1;
	MTemp.RangedDamage = 5;
	
	MTemp.Score = 250;
	MTemp.StartAggro = 4;
	// This FightSound 12 is replaced by the 56 assigned at the end of the Wyvern block.
	MTemp.FightSound = 12;
	
	MTemp.AnimationWalk = 10920;
	MTemp.AnimationWalkLength = 7;
	
	MTemp.AnimationShot = 75;
	MTemp.AnimationShotLength = 7;
	
	MTemp.RebirthCtr = 0;
	MTemp.VampireMorph = 0;
	MTemp.HiddenRange = 0;
	MTemp.bUndead = false;
	MTemp.bHuman = false;
	
	
	// Dungeon Generator 
	MTemp.LevelMin = 50;
	MTemp.LevelMax = 75;
	MTemp.LevelTyp = 1; // cave
	MTemp.FightSound = 56;
	this.MT.Add(MTemp);
	
	//30 Manticore
	MTemp = new TMonsterTyp();
	MTemp.h=1;
	MTemp.w=1;
	MTemp.Name = "Manticore";
	MTemp.Live = 4;
	MTemp.Damage = 1;
	MTemp.RangedDamage = 1;
	MTemp.AnimationFightLength = 1;
	// ShotRand is assigned 200 here and 400 further down the block. The later 400 is the value
	// Manticore keeps.
	MTemp.ShotRand = 200;
	
	MTemp.Score = 10;
	MTemp.StartAggro = 16;
	MTemp.FightSound = 12;
	
	MTemp.AnimationWalk = 5865;
	MTemp.AnimationWalkLength = 12;
	
	MTemp.AnimationShot = 129;
	MTemp.AnimationShotLength = 1;
	MTemp.RebirthCtr = 0;
	
	MTemp.bUndead = false;
	MTemp.bHuman = false;
	MTemp.ShotRand = 400;
	
	MTemp.StealthTimer = 1400;
	
	// Dungeon Generator 
	MTemp.LevelMin = 15;
	MTemp.LevelMax = 35;
	MTemp.LevelTyp = 1; // cave
	MTemp.FightSound = 63;
	this.MT.Add(MTemp);

	//31 Tesla Tower
	MTemp = new TMonsterTyp();
	// Tesla Tower is 2 by 2, immobile and detonating, with ShotSpeed 16 and ShotRand 100. Its
	// FightSound 12 gives way to 44 at the end of the block.
	MTemp.h=2;
	MTemp.w=2;
	MTemp.Name = "Tesla Tower";
	MTemp.Live = 12;
	MTemp.Damage = 1;
	MTemp.RangedDamage = 6;
	MTemp.ShotSpeed = 16;
	MTemp.ShotRand = 100;
	
	MTemp.Score = 50;
	MTemp.StartAggro = 16;
	MTemp.FightSound = 12;
	
	MTemp.AnimationWalk = 6313;
	MTemp.AnimationWalkLength = 1;
	
	MTemp.AnimationShot = 83;
	MTemp.AnimationShotLength = 1;
	
	MTemp.RebirthCtr = 0;
	MTemp.VampireMorph = 0;
	
	
	MTemp.HiddenRange = 0;
	MTemp.bUndead = false;
	MTemp.bHuman = false;
	MTemp.bImmobile = true;
	MTemp.bDetonation = true;
	
	
	// Dungeon Generator 
	MTemp.LevelMin = 65;
	MTemp.LevelMax = 100;
	MTemp.LevelTyp = 6; // Statues & Traps
	MTemp.FightSound = 44;
	this.MT.Add(MTemp);

	//32	Cannon
	MTemp = new TMonsterTyp();
	MTemp.h=2;
	MTemp.w=2;
	MTemp.Name = "Cannon";
	MTemp.Live = 8;
	MTemp.Damage = 1;
	MTemp.RangedDamage = 4;
	MTemp.ShotSpeed = 16;
	MTemp.ShotRand = 200;
	
	MTemp.Score = 40;
	MTemp.StartAggro = 16;
	MTemp.FightSound = 12;
	
	MTemp.AnimationWalk = 6553;
	MTemp.AnimationWalkLength = 1;
	
	MTemp.AnimationShot = 63;
	MTemp.AnimationShotLength = 1;
	
	MTemp.RebirthCtr = 0;
	MTemp.VampireMorph = 0;
	
	
	MTemp.HiddenRange = 0;
	MTemp.bUndead = false;
	MTemp.bHuman = false;
	MTemp.bImmobile = true;
	MTemp.bDetonation = true;
	
	// Dungeon Generator 
	MTemp.LevelMin = 40;
	MTemp.LevelMax = 70;
	MTemp.LevelTyp = 6; // Statues & Traps
	MTemp.FightSound = 62;
	this.MT.Add(MTemp);

	//33	Ballista
	MTemp = new TMonsterTyp();
	// Ballista follows the Cannon block with lower Live, RangedDamage and Score, a ShotSpeed of 8,
	// and no bDetonation assignment.
	MTemp.h=2;
	MTemp.w=2;
	MTemp.Name = "Ballista";
	MTemp.Live = 4;
	MTemp.Damage = 1;
	MTemp.RangedDamage = 2;
	MTemp.ShotSpeed = 8;
	MTemp.ShotRand = 300;
	
	MTemp.Score = 30;
	MTemp.StartAggro = 16;
	MTemp.FightSound = 12;
	
	MTemp.AnimationWalk = 7063;
	MTemp.AnimationWalkLength = 1;
	
	MTemp.AnimationShot = 69;
	MTemp.AnimationShotLength = 1;
	
	MTemp.RebirthCtr = 0;
	MTemp.VampireMorph = 0;
	
	
	MTemp.HiddenRange = 0;
	MTemp.bUndead = false;
	MTemp.bHuman = false;
	MTemp.bImmobile = true;
	
	// Dungeon Generator 
	MTemp.LevelMin = 30;
	MTemp.LevelMax = 50;
	MTemp.LevelTyp = 6; // Statues & Traps
	MTemp.FightSound = 60;
	this.MT.Add(MTemp);
	
	//34	Fountain
	MTemp = new TMonsterTyp();
	// Fountain has RangedDamage 0 but still fills ShotSpeed 4 and ShotRand 600. It carries Score
	// 800, and its generator range covers only levels 40 to 42.
	MTemp.h=2;
	MTemp.w=2;
	MTemp.Name = "Fountain";
	MTemp.Live = 16;
	MTemp.Damage = 1;
	MTemp.RangedDamage = 0;
	MTemp.ShotSpeed = 4;
	MTemp.ShotRand = 600;
	
	MTemp.Score = 800;
	MTemp.StartAggro = 16;
	MTemp.FightSound = 12;
	
	MTemp.AnimationWalk = 6793;
	MTemp.AnimationWalkLength = 9;
	
	MTemp.AnimationShot = 69;
	MTemp.AnimationShotLength = 1;
	
	MTemp.RebirthCtr = 0;
	MTemp.VampireMorph = 0;
	
	MTemp.HiddenRange = 0;
	MTemp.bUndead = false;
	MTemp.bHuman = false;
	MTemp.bImmobile = true;
	MTemp.AnimationTimer = 40;
	MTemp.bNoDir = true;
	MTemp.bSpawn = true;
	MTemp.SpawnAmount = 4;
	MTemp.SpawnTyp = 7; // summon MiniGolem
	MTemp.SpawnTimer = 2000;
	
	// Dungeon Generator 
	MTemp.LevelMin = 40;
	MTemp.LevelMax = 42;
	MTemp.LevelTyp = 5; // constructs
	
	this.MT.Add(MTemp);

	//35 Death
	MTemp = new TMonsterTyp();
	MTemp.h=1;
	MTemp.w=1;
	MTemp.bSkelleton = true;
	
	MTemp.Name = "Death Skel";
	
	MTemp.Live = 6;
	MTemp.Damage = 1;
	// Death Skel stacks Armor 2, RebirthCtr 1 and bLifeLeech with a spawn on damage every 4000 and
	// TeleportTimer 192.
	MTemp.Armor = 2;
	MTemp.RangedDamage = 0;
	
	MTemp.Score = 70;
	MTemp.DropRate = 6;
	
	MTemp.StartAggro = 7;
	MTemp.FightSound = 12;
	
	MTemp.AnimationWalk = 7620;
	MTemp.AnimationWalkLength = 8;
	
	MTemp.AnimationShot = 83;
	MTemp.AnimationShotLength = 1;
	
	MTemp.RebirthCtr = 1;
	MTemp.VampireMorph = 0;
	
	MTemp.HiddenRange = 0;
	MTemp.bImmobile = false;
	MTemp.bUndead = true;
	MTemp.bHuman = false;
	MTemp.bLifeLeech = true;
	
	MTemp.StealthTimer = 1400;
	MTemp.bSpawnOnDamage = true;
	MTemp.SpawnTimer = 4000;
	MTemp.SpawnTyp = 148; // minor spawn skelgold
	
	MTemp.TeleportTimer = 192;
	
	// Dungeon Generator 
	MTemp.LevelMin = 35;
	MTemp.LevelMax = 75;
	MTemp.LevelTyp = 2; // grave only
	this.MT.Add(MTemp);
	
	//36 Baron
	MTemp = new TMonsterTyp();
	MTemp.h=1;
	MTemp.w=1;
	// Baron is bBoss with VampireMorph 1000. It spawns on damage every 5000 without a SpawnAmount
	// and sits in group 4.
	MTemp.Name = "Baron";
	MTemp.Live = 10;
	MTemp.Damage = 1;
	MTemp.Armor = 0;
	MTemp.RangedDamage = 0;
	
	MTemp.Score = 500;
	MTemp.DropRate = 4;
	MTemp.StartAggro = 10;
	MTemp.FightSound = 12;
	
	MTemp.AnimationWalk = 7755;
	MTemp.AnimationWalkLength = 8;
	
	MTemp.AnimationShot = 83;
	MTemp.AnimationShotLength = 1;
	MTemp.RebirthCtr = 0;
	MTemp.VampireMorph = 1000;
	
	MTemp.HiddenRange = 0;
	MTemp.bImmobile = false;
	MTemp.bUndead = false;
	MTemp.bHuman = true;
	MTemp.bBoss = true;
	MTemp.bLifeLeech = false;
	
	MTemp.StealthTimer = 0;
	MTemp.bSpawnOnDamage = true;
	MTemp.SpawnTimer = 5000;
	MTemp.SpawnTyp = 39; // Ritter, WhiteWizard, Grünerzwerg, 2 Schwertskelette, Fledermaus
	
	MTemp.TeleportTimer = 0;
	
	// Dungeon Generator 
	MTemp.LevelMin = 15;
	MTemp.LevelMax = 40;
	MTemp.LevelTyp = 4; // Marauders
	this.MT.Add(MTemp);

	//37 Kikaninchen
	MTemp = new TMonsterTyp();
	MTemp.h=1;
	MTemp.w=1;
	// Kikaninchen has Live 99 and Score 5000, and no Dungeon Generator fields. FightSound is
	// assigned 12 twice, so it ends with 12.
	MTemp.Name = "Kikaninchen";
	MTemp.Live = 99;
	MTemp.Damage = 1;
	MTemp.Armor = 0;
	MTemp.RangedDamage = 0;
	
	MTemp.Score = 5000;
	MTemp.DropRate = 1;
	MTemp.StartAggro = 5;
	MTemp.FightSound = 12;
	
	MTemp.AnimationWalk = 7890;
	MTemp.AnimationWalkLength = 8;
	
	MTemp.AnimationShot = 83;
	MTemp.AnimationShotLength = 1;
	MTemp.RebirthCtr = 0;
	MTemp.VampireMorph = 0;
	
	MTemp.HiddenRange = 0;
	MTemp.bImmobile = false;
	MTemp.bUndead = false;
	MTemp.bHuman = false;
	MTemp.bBoss = false;
	MTemp.bLifeLeech = true;
	
	MTemp.StealthTimer = 0;
	MTemp.TeleportTimer = 0;
	MTemp.FightSound = 12;
	this.MT.Add(MTemp);

	//38	White Knight
	MTemp = new TMonsterTyp();
	MTemp.h=1;
	MTemp.w=1;
	MTemp.Name = "White Knight";
	MTemp.Live = 3;
	MTemp.Damage = 1;
	MTemp.AnimationFightLength = 1;
	MTemp.Armor = 1;
	MTemp.RangedDamage = 0;
	MTemp.ShotRand = 1000;
	MTemp.Score = 15;
	MTemp.DropRate = 12;
	
	MTemp.StartAggro = 8;
	MTemp.FightSound = 12;
	
	MTemp.AnimationWalk = 8025;
	MTemp.AnimationWalkLength = 12;
	
	MTemp.AnimationShot = 83;
	MTemp.AnimationShotLength = 1;
	MTemp.RebirthCtr = 0;
	MTemp.VampireMorph = 0;
	
	MTemp.HiddenRange = 0;
	MTemp.bImmobile = false;
	MTemp.bUndead = false;
	MTemp.bHuman = true;
	MTemp.bBoss = false;
	MTemp.bLifeLeech = false;
	
	MTemp.StealthTimer = 0;
	// bSpawnOnDamage is false, yet SpawnTimer 5000 and SpawnTyp 18 are still filled in. ClubMan
	// follows the same pattern with 500 and 18.
	MTemp.bSpawnOnDamage = false;
	MTemp.SpawnTimer = 5000;
	MTemp.SpawnTyp = 18; // totenschaedel
	
	MTemp.TeleportTimer = 0;
	
	// Dungeon Generator 
	MTemp.LevelMin = 10;
	MTemp.LevelMax = 30;
	MTemp.LevelTyp = 3; // Human
	this.MT.Add(MTemp);
	
	//39	Barbar
	MTemp = new TMonsterTyp();
	MTemp.h=1;
	MTemp.w=1;
	MTemp.Name = "Barbar";
	MTemp.Live = 3;
	MTemp.Damage = 1;
	MTemp.Armor = 0;
	MTemp.RangedDamage = 2;
	MTemp.AnimationFightLength = 7;
	
	// Barbar gets AnimationHit 10404 with length 5. Its AnimationShot of 13980 with length 12 is
	// the shot start it shares with the zombies, the dwarves and Minotaur.
	MTemp.AnimationHit = 10404;
	MTemp.AnimationHitLength = 5;
	MTemp.ShotRand = 900;
	MTemp.Score = 5;
	MTemp.DropRate = 10;
	
	MTemp.StartAggro = 10;
	MTemp.FightSound = 12;
	
	MTemp.AnimationWalk = 8160;
	MTemp.AnimationWalkLength = 8;
	
	MTemp.AnimationShot = 13980;
	MTemp.AnimationShotLength = 12;
	MTemp.RebirthCtr = 0;
	MTemp.VampireMorph = 0;
	
	MTemp.HiddenRange = 0;
	MTemp.bImmobile = false;
	MTemp.bUndead = false;
	MTemp.bHuman = true;
	MTemp.bBoss = false;
	MTemp.bLifeLeech = false;
	
	MTemp.StealthTimer = 0;
	MTemp.TeleportTimer = 0;
	
	// Dungeon Generator 
	MTemp.LevelMin = 5;
	MTemp.LevelMax = 25;
	MTemp.LevelTyp = 3; // Human
	// This FightSound 82 replaces the 12 assigned earlier in the block.
	MTemp.FightSound = 82;
	this.MT.Add(MTemp);
	
	//40	Green Knight
	MTemp = new TMonsterTyp();
	MTemp.h=1;
	MTemp.w=1;
	MTemp.Name = "Green Knight";
	// Green, Red, Blue and Black Knight form a series. Live is 4, 8, 12, 16; Armor is 2, 3, 4, 5;
	// Score is 20, 30, 40, 50. The AnimationHit starts are 5862, 5982, 6102 and 7302, each with
	// length 3.
	MTemp.Live = 4;
	MTemp.Damage = 1;
	MTemp.Armor = 2;
	MTemp.RangedDamage = 0;
	MTemp.ShotRand = 500;
	MTemp.Score = 20;
	MTemp.DropRate = 10;
	
	MTemp.StartAggro = 8;
	MTemp.FightSound = 12;
	
	MTemp.AnimationWalk = 8565;
	MTemp.AnimationWalkLength = 8;
	
	MTemp.AnimationShot = 83;
	MTemp.AnimationShotLength = 1;
	MTemp.AnimationHit = 5862;
	MTemp.AnimationHitLength = 3;
	MTemp.RebirthCtr = 0;
	MTemp.VampireMorph = 0;
	
	MTemp.HiddenRange = 0;
	MTemp.bImmobile = false;
	MTemp.bUndead = false;
	MTemp.bHuman = true;
	MTemp.bBoss = false;
	MTemp.bLifeLeech = false;
	
	MTemp.StealthTimer = 0;
	MTemp.TeleportTimer = 0;
	
	// Dungeon Generator 
	MTemp.LevelMin = 20;
	MTemp.LevelMax = 50;
	MTemp.LevelTyp = 3; // Human
	this.MT.Add(MTemp);

	//41	Red Knight
	MTemp = new TMonsterTyp();
	MTemp.h=1;
	MTemp.w=1;
	MTemp.Name = "Red Knight";
	// Red Knight assigns no RebirthCtr, and neither does Blue Knight, so both keep the starting
	// value. Green and Black Knight set it explicitly.
	MTemp.Live = 8;
	MTemp.Damage = 1;
	MTemp.Armor = 3;
	MTemp.RangedDamage = 0;
	MTemp.AnimationHit = 5982;
	MTemp.AnimationHitLength = 3;
	MTemp.ShotRand = 1000;
	MTemp.Score = 30;
	MTemp.DropRate = 10;
	
	MTemp.StartAggro = 8;
	MTemp.FightSound = 12;
	
	MTemp.AnimationWalk = 8940;
	MTemp.AnimationWalkLength = 8;
	
	MTemp.AnimationShot = 83;
	MTemp.AnimationShotLength = 1;
	MTemp.VampireMorph = 0;
	
	MTemp.HiddenRange = 0;
	MTemp.bImmobile = false;
	MTemp.bUndead = false;
	MTemp.bHuman = true;
	MTemp.bBoss = false;
	MTemp.bLifeLeech = false;
	
	MTemp.StealthTimer = 0;
	MTemp.TeleportTimer = 0;
	
	// Dungeon Generator 
	MTemp.LevelMin = 30;
	MTemp.LevelMax = 60;
	MTemp.LevelTyp = 3; // Human
	this.MT.Add(MTemp);

	//42	Blue Knight
	MTemp = new TMonsterTyp();
	MTemp.h=1;
	MTemp.w=1;
	MTemp.Name = "Blue Knight";
	MTemp.Live = 12;
	MTemp.Damage = 1;
	MTemp.Armor = 4;
	MTemp.RangedDamage = 0;
	MTemp.ShotRand = 1000;
	MTemp.Score = 40;
	MTemp.DropRate = 10;
	
	MTemp.StartAggro = 8;
	MTemp.FightSound = 12;
	
	MTemp.AnimationWalk = 9075;
	MTemp.AnimationWalkLength = 8;
	
	MTemp.AnimationShot = 83;
	MTemp.AnimationShotLength = 1;
	
	MTemp.AnimationHit = 6102;
	MTemp.AnimationHitLength = 3;
	MTemp.VampireMorph = 0;
	
	MTemp.HiddenRange = 0;
	MTemp.bImmobile = false;
	MTemp.bUndead = false;
	MTemp.bHuman = true;
	MTemp.bBoss = false;
	MTemp.bLifeLeech = false;
	
	MTemp.StealthTimer = 0;
	MTemp.TeleportTimer = 0;
	
	// Dungeon Generator 
	MTemp.LevelMin = 40;
	MTemp.LevelMax = 70;
	MTemp.LevelTyp = 3; // Human
	this.MT.Add(MTemp);

	//43 King
	MTemp = new TMonsterTyp();
	MTemp.h=1;
	MTemp.w=1;
	MTemp.Name = "King";
	// King is a boss with Live 30 and VampireMorph 100. It spawns three of SpawnTyp 79 on damage
	// every 5000, has TeleportTimer 256, and covers group 4 from level 60 to 100.
	MTemp.Live = 30;
	MTemp.Damage = 1;
	MTemp.Armor = 0;
	MTemp.RangedDamage = 0;
	
	MTemp.Score = 1000;
	MTemp.DropRate = 3;
	MTemp.StartAggro = 10;
	MTemp.FightSound = 12;
	
	MTemp.AnimationWalk = 9210;
	MTemp.AnimationWalkLength = 8;
	
	MTemp.AnimationShot = 83;
	MTemp.AnimationShotLength = 1;
	MTemp.RebirthCtr = 0;
	MTemp.VampireMorph = 100;
	
	MTemp.HiddenRange = 0;
	MTemp.bImmobile = false;
	MTemp.bUndead = false;
	MTemp.bHuman = true;
	MTemp.bBoss = true;
	MTemp.bLifeLeech = false;
	
	MTemp.StealthTimer = 0;
	MTemp.bSpawnOnDamage = true;
	MTemp.SpawnTimer = 5000;
	MTemp.SpawnAmount = 3;
	MTemp.SpawnTyp = 79; // mg,bg,gg, se,wswemergen
	
	MTemp.TeleportTimer = 256;
	
	// Dungeon Generator 
	MTemp.LevelMin = 60;
	MTemp.LevelMax = 100;
	MTemp.LevelTyp = 4; // Marauders
	this.MT.Add(MTemp);

	//44 Black Knight
	MTemp = new Tribes.ClientGUI1.TMonsterTyp();
	MTemp.bAE = true;
	
	MTemp.h=1;
	MTemp.w=1;
	MTemp.Name = "Black Knight";
	MTemp.Live = 16;
	MTemp.Damage = 1;
	MTemp.Armor = 5;
	MTemp.RangedDamage = 0;
	MTemp.ShotRand = 1000;
	MTemp.Score = 50;
	MTemp.DropRate = 10;
	
	MTemp.StartAggro = 8;
	MTemp.FightSound = 12;
	
	MTemp.AnimationWalk = 9345;
	MTemp.AnimationWalkLength = 8;
	
	MTemp.AnimationShot = 83;
	MTemp.AnimationShotLength = 1;
	
	MTemp.AnimationHit = 7302;
	MTemp.AnimationHitLength = 3;
	
	MTemp.RebirthCtr = 1;
	// Black Knight, the top of the knight series, is the one that adds RebirthCtr 1 and
	// VampireMorph 500.
	MTemp.VampireMorph = 500;
	
	MTemp.HiddenRange = 0;
	MTemp.bImmobile = false;
	MTemp.bUndead = false;
	MTemp.bHuman = true;
	MTemp.bBoss = false;
	MTemp.bLifeLeech = false;
	
	MTemp.StealthTimer = 0;
	MTemp.bSpawnOnDamage = true;
	MTemp.SpawnTimer = 5000;
	MTemp.SpawnTyp = 18; // totenschaedel
	
	MTemp.TeleportTimer = 0;
	
	// Dungeon Generator 
	MTemp.LevelMin = 50;
	MTemp.LevelMax = 100;
	MTemp.LevelTyp = 3; // Human
	
	this.MT.Add(MTemp);

	//45 Sorcerer
	MTemp = new TMonsterTyp();
	MTemp.h=1;
	MTemp.w=1;
	MTemp.Name = "Sorcerer";
	MTemp.Live = 2;
	MTemp.Damage = 2;
	MTemp.Armor = 0;
	MTemp.RangedDamage = 5;
	MTemp.AnimationFightLength = 1;
	MTemp.ShotRand = 200;
	MTemp.ShotSpeed = 8;
	MTemp.Score =500 ;
	MTemp.DropRate =9;
	
	MTemp.StartAggro = 11;
	MTemp.FightSound = 12;
	
	MTemp.AnimationWalk = 9480;
	MTemp.AnimationWalkLength = 8;
	
	MTemp.AnimationShot = 66;
	MTemp.AnimationShotLength = 2;
	MTemp.RebirthCtr = 0;
	MTemp.VampireMorph = 0;
	
	// Sorcerer uses bSpawn true with bSpawnOnDamage false: three of SpawnTyp 10 every 800. It also
	// has TeleportTimer 50, HiddenRange 300 and StealthTimer 500, and its FightSound 12 ends as
	// 65.
	MTemp.HiddenRange = 300;
	MTemp.bImmobile = false;
	MTemp.bUndead = false;
	MTemp.bHuman = true;
	MTemp.bBoss = false;
	MTemp.bLifeLeech = false;
	
	MTemp.StealthTimer = 500;
	MTemp.bSpawn = true;
	
	MTemp.SpawnAmount = 3;
	MTemp.bSpawnOnDamage = false;
	MTemp.SpawnTimer = 800;
	MTemp.SpawnTyp = 10; // mouse
	
	MTemp.TeleportTimer = 50;
	
	// Dungeon Generator 
	MTemp.LevelMin = 45;
	MTemp.LevelMax = 100;
	MTemp.LevelTyp = 3; // Human
	MTemp.FightSound = 65;
	this.MT.Add(MTemp);


	//46  Mouse
	MTemp = new TMonsterTyp();
	MTemp.h=1;
	MTemp.w=1;
	MTemp.Name = "Mouse";
	MTemp.Live = 1;
	// Mouse has Damage 0 and RangedDamage 0, yet bArcher is true and ShotRand is 300. It sets no
	// AnimationShot, and its range covers levels 1 to 100 in group 6.
	MTemp.Damage = 0;
	MTemp.Armor = 0;
	MTemp.RangedDamage = 0;
	MTemp.bArcher = true;
	MTemp.ShotRand = 300;
	MTemp.Score =0 ;
	
	MTemp.StartAggro = 15;
	MTemp.FightSound = 12;
	
	MTemp.AnimationWalk = 8573;
	MTemp.AnimationWalkLength = 7;
	
	
	
	MTemp.RebirthCtr = 0;
	MTemp.VampireMorph = 0;
	
	MTemp.HiddenRange = 0;
	MTemp.bImmobile = false;
	MTemp.bUndead = false;
	MTemp.bHuman = false;
	MTemp.bBoss = false;
	MTemp.bLifeLeech = false;
	
	MTemp.StealthTimer = 0;
	MTemp.TeleportTimer = 0;
	
	// Dungeon Generator 
	MTemp.LevelMin = 1;
	MTemp.LevelMax = 100;
	MTemp.LevelTyp = 6; // Statues & Traps
	
	this.MT.Add(MTemp);

	//47 Mushy Man

	MTemp = new TMonsterTyp();
	MTemp.h=1;
	MTemp.w=1;
	MTemp.Name = "Mushy Man";
	MTemp.Live = 1;
	MTemp.Damage = 1;
	MTemp.Armor = 0;
	MTemp.RangedDamage = 0;
	MTemp.ShotRand = 300;
	// Mushy Man pairs Score 1000 and DropRate 2 with HiddenRange 50, AnimationMorphLength 6 and
	// TeleportTimer 50, across levels 1 to 100 in group 4.
	MTemp.Score =1000 ;
	MTemp.DropRate =2;
	
	MTemp.StartAggro = 14;
	MTemp.FightSound = 12;
	
	MTemp.AnimationWalk = 11738;
	MTemp.AnimationWalkLength = 7;
	MTemp.AnimationShot = 66;
	MTemp.AnimationShotLength = 2;
	
	MTemp.RebirthCtr = 0;
	MTemp.VampireMorph = 0;
	
	MTemp.HiddenRange = 50;
	MTemp.AnimationMorphLength = 6;
	MTemp.bImmobile = false;
	MTemp.bUndead = false;
	MTemp.bHuman = false;
	MTemp.bBoss = false;
	MTemp.bLifeLeech = false;
	
	MTemp.StealthTimer = 0;
	MTemp.TeleportTimer = 50;
	
	// Dungeon Generator 
	MTemp.LevelMin = 1;
	MTemp.LevelMax = 100;
	MTemp.LevelTyp = 4; // Marauders
	
	this.MT.Add(MTemp);

	//48 Captain
	MTemp = new TMonsterTyp();
	MTemp.h=1;
	MTemp.w=1;
	MTemp.Name = "Captain";
	MTemp.Live = 4;
	MTemp.Damage = 1;
	MTemp.Armor = 0;
	MTemp.RangedDamage = 3;
	MTemp.ShotRand = 400;
	MTemp.Score =20 ;
	MTemp.DropRate =7;
	
	MTemp.StartAggro = 10;
	MTemp.FightSound = 83;
	
	MTemp.AnimationWalk = 11175;
	MTemp.AnimationWalkLength = 9;
	// AnimationShot 5325 with length 32 is reused by Spy. Captain's FightSound of 83 is assigned
	// once and never overwritten.
	MTemp.AnimationShot = 5325;
	MTemp.AnimationShotLength = 32;
	
	MTemp.RebirthCtr = 0;
	MTemp.VampireMorph = 0;
	
	MTemp.HiddenRange = 0;
	MTemp.bImmobile = false;
	MTemp.bUndead = false;
	MTemp.bHuman = true;
	MTemp.bBoss = false;
	MTemp.bLifeLeech = false;
	
	MTemp.StealthTimer = 0;
	MTemp.TeleportTimer = 0;
	
	// Dungeon Generator 
	MTemp.LevelMin = 20;
	MTemp.LevelMax = 50;
	MTemp.LevelTyp = 3; // human
	
	this.MT.Add(MTemp);

	//49 Ninja
	MTemp = new TMonsterTyp();
	MTemp.h=1;
	MTemp.w=1;
	MTemp.Name = "Ninja";
	MTemp.Live = 6;
	MTemp.Damage = 1;
	MTemp.Armor = 0;
	MTemp.RangedDamage = 2;
	MTemp.AnimationFightLength = 7;
	MTemp.ShotRand = 200;
	MTemp.Score =40 ;
	MTemp.DropRate =20;
	
	MTemp.StartAggro = 15;
	MTemp.FightSound = 83;
	
	MTemp.AnimationWalk = 11310;
	MTemp.AnimationWalkLength = 8;
	MTemp.AnimationShot = 135;
	MTemp.AnimationShotLength = 8;
	
	MTemp.RebirthCtr = 0;
	MTemp.VampireMorph = 0;
	
	// Ninja combines HiddenRange 250 with StealthTimer 300, the lowest nonzero StealthTimer.
	// FightSound 83 is assigned twice with the same value.
	MTemp.HiddenRange = 250;
	MTemp.bImmobile = false;
	MTemp.bUndead = false;
	MTemp.bHuman = true;
	MTemp.bBoss = false;
	MTemp.bLifeLeech = false;
	MTemp.StealthTimer = 300;
	
	MTemp.TeleportTimer = 0;
	
	// Dungeon Generator 
	MTemp.LevelMin = 35;
	MTemp.LevelMax = 70;
	MTemp.LevelTyp = 3; // human
	MTemp.FightSound = 83;
	this.MT.Add(MTemp);


	//50 Soldier
	MTemp = new TMonsterTyp();
	MTemp.h=1;
	MTemp.w=1;
	MTemp.Name = "Soldier";
	MTemp.Live = 8;
	MTemp.Damage = 1;
	MTemp.Armor = 0;
	MTemp.RangedDamage = 7;
	// Soldier has RangedDamage 7, ShotRand 100 and ShotSpeed 16. Its FightSound 12 becomes 56 at
	// the end of the block.
	MTemp.ShotRand = 100;
	MTemp.ShotSpeed = 16;
	MTemp.Score =10 ;
	MTemp.DropRate =10;
	
	MTemp.StartAggro = 10;
	MTemp.FightSound = 12;
	
	MTemp.AnimationWalk = 11730;
	MTemp.AnimationWalkLength = 8;
	
	MTemp.AnimationShot = 84;
	MTemp.AnimationShotLength = 1;
	
	MTemp.RebirthCtr = 0;
	MTemp.VampireMorph = 0;
	
	MTemp.HiddenRange = 0;
	MTemp.bImmobile = false;
	MTemp.bUndead = false;
	MTemp.bHuman = true;
	MTemp.bBoss = false;
	MTemp.bLifeLeech = false;
	
	MTemp.StealthTimer = 0;
	MTemp.TeleportTimer = 0;
	
	// Dungeon Generator 
	MTemp.LevelMin = 60;
	MTemp.LevelMax = 100;
	MTemp.LevelTyp = 3; // human
	MTemp.FightSound = 56;
	this.MT.Add(MTemp);

	//51 Devil
	MTemp = new TMonsterTyp();
	MTemp.h=1;
	MTemp.w=1;
	MTemp.Name = "Devil";
	MTemp.Live = 20;
	MTemp.Damage = 1;
	// Devil has Armor 6, RebirthCtr 1 and bLifeLeech. bSpawn is false while bSpawnOnDamage is
	// true, spawning SpawnTyp 95 every 700. It also has TeleportTimer 50, and FightSound goes from
	// 12 to 65. bHuman is true even though its group is 2.
	MTemp.Armor = 6;
	MTemp.RangedDamage = 5;
	MTemp.ShotRand = 100;
	MTemp.ShotSpeed = 8;
	MTemp.Score =2000 ;
	MTemp.DropRate =3;
	
	MTemp.StartAggro = 20;
	MTemp.FightSound = 12;
	
	MTemp.AnimationWalk = 12255;
	MTemp.AnimationWalkLength = 8;
	
	MTemp.AnimationShot = 98;
	MTemp.AnimationShotLength = 1;
	
	MTemp.RebirthCtr = 1;
	MTemp.VampireMorph = 0;
	
	MTemp.HiddenRange = 75;
	MTemp.bImmobile = false;
	MTemp.bUndead = false;
	MTemp.bHuman = true;
	MTemp.bBoss = false;
	MTemp.AnimationMorphLength = 10;
	MTemp.bLifeLeech = true;
	
	MTemp.StealthTimer = 500;
	MTemp.bSpawn = false;
	MTemp.bSpawnOnDamage = true;
	MTemp.SpawnTimer = 700;
	MTemp.SpawnTyp = 95;
	MTemp.TeleportTimer = 50;
	
	// Dungeon Generator 
	MTemp.LevelMin = 50;
	MTemp.LevelMax = 100;
	MTemp.LevelTyp = 2; // Grave 
	MTemp.FightSound = 65;
	this.MT.Add(MTemp);

	//52 Green Zombie
	MTemp = new TMonsterTyp();
	MTemp.h=1;
	MTemp.w=1;
	MTemp.Name = "Green Zombie";
	MTemp.Live = 4;
	MTemp.Damage = 1;
	MTemp.Armor = 0;
	MTemp.RangedDamage = 0;
	MTemp.ShotRand = 500;
	MTemp.Score =10 ;
	MTemp.DropRate =50;
	
	MTemp.StartAggro = 1;
	MTemp.FightSound = 12;
	
	MTemp.AnimationWalk = 12510;
	MTemp.AnimationWalkLength = 8;
	
	// For the zombies, AnimationHit starts eight past AnimationWalk: 12510 to 12518, 12765 to
	// 12773, and 13020 to 13028. Orc, Ogre and Blue Horned Ogre use the same offset, while Black
	// Zombie sets no AnimationHit.
	MTemp.AnimationHit = 12518;
	MTemp.AnimationHitLength = 6;
	MTemp.AnimationShot = 13980;
	MTemp.AnimationShotLength = 12;
	
	MTemp.RebirthCtr = 0;
	MTemp.VampireMorph = 0;
	
	MTemp.HiddenRange = 240;
	MTemp.AnimationMorphLength = 9;
	MTemp.bImmobile = false;
	MTemp.bUndead = true;
	MTemp.bHuman = false;
	MTemp.bBoss = false;
	MTemp.bLifeLeech = false;
	
	MTemp.StealthTimer = 0;
	MTemp.TeleportTimer = 0;
	
	// Dungeon Generator 
	MTemp.LevelMin = 5;
	MTemp.LevelMax = 45;
	MTemp.LevelTyp = 2; // Grave 
	
	this.MT.Add(MTemp);
	//53 red Zombie
	MTemp = new TMonsterTyp();
	MTemp.h=1;
	MTemp.w=1;
	MTemp.Name = "Red Zombie";
	// Compared with Green Zombie, Red Zombie doubles Live to 8, raises Score to 20, lowers
	// DropRate to 40 and HiddenRange to 220, and uses ShotRand 400.
	MTemp.Live = 8;
	MTemp.Damage = 1;
	MTemp.Armor = 0;
	MTemp.RangedDamage = 0;
	MTemp.ShotRand = 400;
	MTemp.Score =20 ;
	MTemp.DropRate =40;
	
	MTemp.StartAggro = 1;
	MTemp.FightSound = 12;
	
	MTemp.AnimationWalk = 12765;
	MTemp.AnimationWalkLength = 8;
	
	MTemp.AnimationHit = 12773;
	MTemp.AnimationHitLength = 7;
	MTemp.AnimationShot = 13980;
	MTemp.AnimationShotLength = 12;
	
	MTemp.RebirthCtr = 0;
	MTemp.VampireMorph = 0;
	
	MTemp.HiddenRange = 220;
	MTemp.AnimationMorphLength = 8;
	MTemp.bImmobile = false;
	MTemp.bUndead = true;
	MTemp.bHuman = false;
	MTemp.bBoss = false;
	MTemp.bLifeLeech = false;
	
	MTemp.StealthTimer = 0;
	MTemp.TeleportTimer = 0;
	
	// Dungeon Generator 
	MTemp.LevelMin = 20;
	MTemp.LevelMax = 65;
	MTemp.LevelTyp = 2; // Grave 
	
	this.MT.Add(MTemp);
//54 Blue Zombie
	MTemp = new TMonsterTyp();
	MTemp.h=1;
	MTemp.w=1;
	MTemp.Name = "Blue Zombie";
	MTemp.Live = 12;
	MTemp.Damage = 1;
	MTemp.Armor = 0;
	MTemp.RangedDamage = 0;
	MTemp.ShotRand = 400;
	MTemp.Score =30 ;
	MTemp.DropRate =30;
	
	MTemp.StartAggro = 1;
	MTemp.FightSound = 12;
	
	MTemp.AnimationWalk = 13020;
	MTemp.AnimationWalkLength = 8;
	
	MTemp.AnimationHit = 13028;
	MTemp.AnimationHitLength = 7;
	MTemp.AnimationShot = 13980;
	MTemp.AnimationShotLength = 12;
	
	MTemp.RebirthCtr = 0;
	MTemp.VampireMorph = 0;
	
	MTemp.HiddenRange = 200;
	MTemp.AnimationMorphLength = 8;
	MTemp.bImmobile = false;
	MTemp.bUndead = true;
	MTemp.bHuman = false;
	MTemp.bBoss = false;
	MTemp.bLifeLeech = false;
	
	MTemp.StealthTimer = 0;
	MTemp.TeleportTimer = 0;
	
	// Dungeon Generator 
	MTemp.LevelMin = 30;
	MTemp.LevelMax = 85;
	MTemp.LevelTyp = 2; // Grave 
	
	this.MT.Add(MTemp);

//55 Black Zombie
	MTemp = new TMonsterTyp();
	MTemp.h=1;
	MTemp.w=1;
	MTemp.Name = "Black Zombie";
	// Black Zombie sets no AnimationHit. It adds RebirthCtr 1 and TeleportTimer 512 on top of the
	// zombie pattern.
	MTemp.Live = 16;
	MTemp.Damage = 1;
	MTemp.Armor = 0;
	MTemp.RangedDamage = 0;
	MTemp.ShotRand = 400;
	MTemp.Score =40 ;
	MTemp.DropRate =10;
	MTemp.StartAggro = 1;
	MTemp.FightSound = 12;
	
	MTemp.AnimationWalk = 13275;
	MTemp.AnimationWalkLength = 8;
	
	
	MTemp.AnimationShot = 13980;
	MTemp.AnimationShotLength = 12;
	
	MTemp.RebirthCtr = 1;
	MTemp.VampireMorph = 0;
	
	MTemp.HiddenRange = 180;
	MTemp.AnimationMorphLength = 8;
	MTemp.bImmobile = false;
	MTemp.bUndead = true;
	MTemp.bHuman = false;
	MTemp.bBoss = false;
	MTemp.bLifeLeech = false;
	
	MTemp.StealthTimer = 0;
	MTemp.TeleportTimer = 512;
	
	// Dungeon Generator 
	MTemp.LevelMin = 45;
	MTemp.LevelMax = 100;
	MTemp.LevelTyp = 2; // Grave 
	
	this.MT.Add(MTemp);

	//56 Yellow Poison Trap
	MTemp = new TMonsterTyp();
	MTemp.h=1;
	MTemp.w=1;
	MTemp.Name = "Yellow Poison Trap";
	// Yellow Poison Trap repeats the Green trap layout with Live 2, walk length 18 and HiddenRange
	// 80.
	MTemp.Live = 2;
	MTemp.Damage = 1;
	MTemp.bNoDir = true;
	MTemp.RangedDamage = 0;
	MTemp.Score = 0;
	MTemp.StartAggro = 2;
	MTemp.FightSound = 12;
	
	MTemp.AnimationWalk = 13950;
	MTemp.AnimationWalkLength = 18;
	MTemp.AnimationTimer = 10; // backswitchtimer
	MTemp.AnimationMorphLength = 0;
	MTemp.AnimationShot = 83;
	MTemp.AnimationShotLength = 1;
	
	MTemp.RebirthCtr = 0;
	MTemp.VampireMorph = 0;
	MTemp.HiddenRange = 80;
	MTemp.bImmobile = true;
	MTemp.bUndead = true;
	MTemp.bHuman = false;
	
	// Dungeon Generator 
	MTemp.LevelMin = 40;
	MTemp.LevelMax = 70;
	MTemp.LevelTyp = 6; // Statues & Traps
	this.MT.Add(MTemp);
	
	//57 mustard trap
	MTemp = new TMonsterTyp();
	MTemp.h=1;
	MTemp.w=1;
	MTemp.Name = "Blue Anti Material Trap";
	// Blue Anti Material Trap has Live 3, walk length 16 and HiddenRange 60. It is the only trap
	// with bLifeLeech set true.
	MTemp.Live = 3;
	MTemp.Damage = 1;
	MTemp.bNoDir = true;
	MTemp.RangedDamage = 0;
	MTemp.Score = 0;
	MTemp.StartAggro = 2;
	MTemp.FightSound = 12;
	
	MTemp.AnimationWalk = 13515;
	MTemp.AnimationWalkLength = 16;
	MTemp.AnimationTimer = 10; // backswitchtimer
	MTemp.AnimationMorphLength = 0;
	MTemp.AnimationShot = 83;
	MTemp.AnimationShotLength = 1;
	
	MTemp.RebirthCtr = 0;
	MTemp.VampireMorph = 0;
	MTemp.HiddenRange = 60;
	MTemp.bImmobile = true;
	MTemp.bUndead = true;
	MTemp.bHuman = false;
	MTemp.bLifeLeech = true;
	
	// Dungeon Generator 
	MTemp.LevelMin = 60;
	MTemp.LevelMax = 100;
	MTemp.LevelTyp = 6; // Statues & Traps
	this.MT.Add(MTemp);
	
	//58 CROSS 1
	MTemp = new TMonsterTyp();
	MTemp.h=2;
	MTemp.w=1;
	MTemp.bNoDir = true;
	// Crosses 1 to 6 form a series. Live is 2, 4, 6, 8, 10, 14; Score is 100, 110, 120, 140, 150,
	// 170; DropRate steps from 8 down to 3. AnimationWalk goes 1695 to 1700, one apart, and
	// SpawnTimer goes 5000, 4000, 3000, 2500, 2000, 1000. Cross 1 sets no SpawnAmount, and Crosses
	// 4 to 6 set HiddenRange after their level range.
	MTemp.Name = "Cross 1";
	MTemp.Live = 2;
	MTemp.Damage = 1;
	MTemp.RangedDamage = 0;
	MTemp.Score = 100;
	MTemp.DropRate = 8;
	MTemp.StartAggro = 16;
	MTemp.FightSound = 12;
	
	MTemp.AnimationWalk = 1695;
	MTemp.AnimationWalkLength = 1;
	MTemp.AnimationTimer = 1;
	MTemp.AnimationShot = 83;
	MTemp.AnimationShotLength = 1;
	
	MTemp.RebirthCtr = 0;
	MTemp.VampireMorph = 0;
	MTemp.bImmobile = true;
	MTemp.bUndead = true;
	MTemp.bHuman = false;
	MTemp.bSpawn = true;
	MTemp.SpawnTyp = 17; // hidden skels
	MTemp.SpawnTimer = 5000;
	
	// Dungeon Generator 
	MTemp.LevelMin = 5;
	MTemp.LevelMax = 35;
	MTemp.LevelTyp = 5; // constructs
	this.MT.Add(MTemp);
	
	//59 CROSS 2
	MTemp = new TMonsterTyp();
	MTemp.h=2;
	MTemp.w=1;
	MTemp.bNoDir = true;
	MTemp.Name = "Cross 2";
	MTemp.Live = 4;
	MTemp.Damage = 1;
	MTemp.RangedDamage = 0;
	MTemp.Score = 110;
	MTemp.DropRate = 7;
	MTemp.StartAggro = 16;
	MTemp.FightSound = 12;
	
	MTemp.AnimationWalk = 1696;
	MTemp.AnimationWalkLength = 1;
	MTemp.AnimationTimer = 1;
	MTemp.AnimationShot = 83;
	MTemp.AnimationShotLength = 1;
	
	MTemp.RebirthCtr = 0;
	MTemp.VampireMorph = 0;
	MTemp.bImmobile = true;
	MTemp.bUndead = true;
	MTemp.bHuman = false;
	MTemp.bSpawn = true;
	MTemp.SpawnAmount = 2;
	MTemp.SpawnTyp = 18; // skulls
	MTemp.SpawnTimer = 4000;
	
	// Dungeon Generator 
	MTemp.LevelMin = 10;
	MTemp.LevelMax = 40;
	MTemp.LevelTyp = 5; // constructs
	this.MT.Add(MTemp);
	
	//60 CROSS3
	MTemp = new TMonsterTyp();
	MTemp.h=2;
	MTemp.w=1;
	MTemp.bNoDir = true;
	MTemp.Name = "Cross 3";
	MTemp.Live = 6;
	MTemp.Damage = 1;
	MTemp.RangedDamage = 0;
	MTemp.Score = 120;
	MTemp.DropRate = 6;
	MTemp.StartAggro = 16;
	MTemp.FightSound = 12;
	
	MTemp.AnimationWalk = 1697;
	MTemp.AnimationWalkLength = 1;
	MTemp.AnimationTimer = 1;
	MTemp.AnimationShot = 83;
	MTemp.AnimationShotLength = 1;
	
	MTemp.RebirthCtr = 0;
	MTemp.VampireMorph = 0;
	MTemp.bImmobile = true;
	MTemp.bUndead = true;
	MTemp.bHuman = false;
	MTemp.bSpawn = true;
	MTemp.SpawnTyp = 5; // flames
	MTemp.SpawnAmount = 2;
	MTemp.SpawnTimer = 3000;
	// Dungeon Generator 
	MTemp.LevelMin = 20;
	MTemp.LevelMax = 50;
	MTemp.LevelTyp = 5; // constructs
	this.MT.Add(MTemp);
	//61 CROSS 4
	MTemp = new TMonsterTyp();
	MTemp.h=2;
	MTemp.w=1;
	MTemp.bNoDir = true;
	MTemp.Name = "Cross 4";
	MTemp.Live = 8;
	MTemp.Damage = 1;
	MTemp.RangedDamage = 0;
	MTemp.Score = 140;
	MTemp.DropRate = 5;
	MTemp.StartAggro = 16;
	MTemp.FightSound = 12;
	
	MTemp.AnimationWalk = 1698;
	MTemp.AnimationWalkLength = 1;
	MTemp.AnimationTimer = 1;
	MTemp.AnimationShot = 83;
	MTemp.AnimationShotLength = 1;
	
	MTemp.RebirthCtr = 0;
	MTemp.VampireMorph = 0;
	MTemp.bImmobile = true;
	MTemp.bUndead = true;
	MTemp.bHuman = false;
	MTemp.bSpawn = true;
	MTemp.SpawnTyp = 22; // mummy
	MTemp.SpawnAmount = 3;
	MTemp.SpawnTimer = 2500;
	// Dungeon Generator 
	MTemp.LevelMin = 25;
	MTemp.LevelMax = 55;
	MTemp.LevelTyp = 5; // constructs
	MTemp.HiddenRange = 250;
	this.MT.Add(MTemp);
	//62 CROSS5
	MTemp = new TMonsterTyp();
	MTemp.h=2;
	MTemp.w=1;
	MTemp.bNoDir = true;
	MTemp.Name = "Cross 5";
	MTemp.Live = 10;
	MTemp.Damage = 1;
	MTemp.RangedDamage = 0;
	MTemp.Score = 150;
	MTemp.DropRate = 4;
	MTemp.StartAggro = 16;
	MTemp.FightSound = 12;
	
	MTemp.AnimationWalk = 1699;
	MTemp.AnimationWalkLength = 1;
	MTemp.AnimationTimer = 1;
	MTemp.AnimationShot = 83;
	MTemp.AnimationShotLength = 1;
	
	MTemp.RebirthCtr = 0;
	MTemp.VampireMorph = 0;
	MTemp.bImmobile = true;
	MTemp.bUndead = true;
	MTemp.bHuman = false;
	MTemp.bSpawn = true;
	MTemp.SpawnTyp = 52; // medusa head
	MTemp.SpawnTimer = 2000;
	MTemp.SpawnAmount = 3;
	// Dungeon Generator 
	MTemp.LevelMin = 35;
	MTemp.LevelMax = 65;
	MTemp.LevelTyp = 5; // constructs
	MTemp.HiddenRange = 200;
	this.MT.Add(MTemp);
	//63 CROSS6
	MTemp = new TMonsterTyp();
	MTemp.h=2;
	MTemp.w=1;
	MTemp.bNoDir = true;
	MTemp.Name = "Cross 6";
	MTemp.Live = 14;
	MTemp.Damage = 1;
	MTemp.RangedDamage = 0;
	MTemp.Score = 170;
	MTemp.DropRate = 3;
	MTemp.StartAggro = 16;
	MTemp.FightSound = 12;
	
	MTemp.AnimationWalk = 1700;
	MTemp.AnimationWalkLength = 1;
	MTemp.AnimationTimer = 1;
	MTemp.AnimationShot = 83;
	MTemp.AnimationShotLength = 1;
	
	MTemp.RebirthCtr = 0;
	MTemp.VampireMorph = 0;
	MTemp.bImmobile = true;
	MTemp.bUndead = true;
	MTemp.bHuman = false;
	MTemp.bSpawn = true;
	MTemp.SpawnTyp = 54; // sm g
	MTemp.SpawnTimer = 1000;
	MTemp.SpawnAmount = 4;
	// Dungeon Generator 
	MTemp.LevelMin = 40;
	MTemp.LevelMax = 100;
	MTemp.LevelTyp = 5; // constructs
	MTemp.HiddenRange = 150;
	
	this.MT.Add(MTemp);

	//64 Standarte
	MTemp = new TMonsterTyp();
	MTemp.h=2;
	MTemp.w=1;
	MTemp.bNoDir = true;
	// The three standards start their walks at 1701, 1704 and 1707, three apart to match
	// AnimationWalkLength 3. AnimationTimer runs 700, 600, 500 and SpawnTimer runs 2000, 1500,
	// 1000, while Live goes 5, 10, 15.
	MTemp.Name = "Standarte Green";

	MTemp.Live = 5;
	MTemp.Damage = 1;
	MTemp.RangedDamage = 0;
	MTemp.Score = 30;
	MTemp.DropRate = 10;
	MTemp.StartAggro = 16;
	MTemp.FightSound = 12;
	
	MTemp.AnimationWalk = 1701;
	MTemp.AnimationWalkLength = 3;
	MTemp.AnimationTimer = 700;
	MTemp.AnimationShot = 83;
	MTemp.AnimationShotLength = 1;
	
	MTemp.RebirthCtr = 0;
	MTemp.VampireMorph = 0;
	MTemp.bImmobile = true;
	MTemp.bUndead = true;
	MTemp.bHuman = false;
	MTemp.bSpawn = true;
	MTemp.SpawnTyp = 39; // spawn Ritter ...
	MTemp.SpawnTimer = 2000;
	MTemp.SpawnAmount = 2;
	
	// Dungeon Generator 
	MTemp.LevelMin = 20;
	MTemp.LevelMax = 50;
	MTemp.LevelTyp = 5; // constructs
	this.MT.Add(MTemp);

	//65 Standarte2
	MTemp = new TMonsterTyp();
	MTemp.h=2;
	MTemp.w=1;
	MTemp.bNoDir = true;
	MTemp.Name = "Standarte Blue";

	MTemp.Live = 10;
	MTemp.Damage = 1;
	MTemp.RangedDamage = 0;
	MTemp.Score = 40;
	MTemp.DropRate = 10;
	MTemp.StartAggro = 16;
	MTemp.FightSound = 12;
	
	MTemp.AnimationWalk = 1704;
	MTemp.AnimationWalkLength = 3;
	MTemp.AnimationTimer = 600;
	MTemp.AnimationShot = 83;
	MTemp.AnimationShotLength = 1;
	
	MTemp.RebirthCtr = 0;
	MTemp.VampireMorph = 0;
	MTemp.bImmobile = true;
	MTemp.bUndead = true;
	MTemp.bHuman = false;
	MTemp.bSpawn = true;
	MTemp.SpawnTyp = 67; // spawn black dwarf ...
	MTemp.SpawnTimer = 1500;
	// Standarte Blue puts its level range between the spawn fields. The position inside the block
	// does not change the result.
	MTemp.LevelMin = 30;
	MTemp.LevelMax = 70;
	MTemp.SpawnAmount = 3;
	MTemp.LevelTyp = 5; // constructs
	this.MT.Add(MTemp);

	//66 Standarte3
	MTemp = new TMonsterTyp();
	MTemp.h=2;
	MTemp.w=1;
	MTemp.bNoDir = true;
	MTemp.Name = "Standarte Karo";

	MTemp.Live = 15;
	MTemp.Damage = 1;
	MTemp.RangedDamage = 0;
	MTemp.Score = 30;
	MTemp.DropRate = 10;
	MTemp.StartAggro = 16;
	MTemp.FightSound = 12;
	
	MTemp.AnimationWalk = 1707;
	MTemp.AnimationWalkLength = 3;
	MTemp.AnimationTimer = 500;
	MTemp.AnimationShot = 83;
	MTemp.AnimationShotLength = 1;
	
	MTemp.RebirthCtr = 0;
	MTemp.VampireMorph = 0;
	MTemp.bImmobile = true;
	MTemp.bUndead = true;
	MTemp.bHuman = false;
	MTemp.bSpawn = true;
	MTemp.SpawnTyp = 68; // spawn black knights seiner verwandten
	MTemp.SpawnTimer = 1000;
	MTemp.LevelMin = 40;
	MTemp.LevelMax = 100;
	MTemp.LevelTyp = 5; // constructs
	MTemp.HiddenRange = 250;
	MTemp.SpawnAmount = 3;
	this.MT.Add(MTemp);

	//67 Green Dwarf
	MTemp = new TMonsterTyp();
	MTemp.h=1;
	MTemp.w=1;
	// Green Dwarf assigns FightSound only once, as 82. Black Dwarf follows this block and adds a
	// spawn on damage of SpawnTyp 67 every 5000.
	MTemp.Name = "Green Dwarf";
	MTemp.Live = 5;
	MTemp.Damage = 1;
	MTemp.Armor = 1;
	MTemp.RangedDamage = 2;
	MTemp.AnimationFightLength = 7;
	MTemp.ShotRand = 1000;
	MTemp.Score = 5;
	MTemp.DropRate = 9;
	MTemp.StartAggro = 8;
	MTemp.AnimationWalk = 13560;
	MTemp.AnimationWalkLength = 8;
	MTemp.AnimationShot = 13980;
	MTemp.AnimationShotLength = 12;
	MTemp.AnimationHit = 6667;
	MTemp.AnimationHitLength = 5;
	MTemp.RebirthCtr = 0;
	MTemp.VampireMorph = 0;
	MTemp.HiddenRange = 0;
	MTemp.bImmobile = false;
	MTemp.bUndead = false;
	MTemp.bHuman = true;
	MTemp.bBoss = false;
	MTemp.bLifeLeech = false;
	MTemp.StealthTimer = 0;
	MTemp.TeleportTimer = 0;
	MTemp.LevelMin = 20;
	MTemp.LevelMax = 70;
	MTemp.LevelTyp = 3; // Human
	MTemp.FightSound = 82;
	this.MT.Add(MTemp);
	//68  black dwarf
	MTemp = new TMonsterTyp();
	MTemp.h=1;
	MTemp.w=1;
	MTemp.Name = "Black Dwarf";
	MTemp.Live = 10;
	MTemp.Damage = 1;
	MTemp.Armor = 1;
	MTemp.RangedDamage = 2;
	MTemp.AnimationFightLength = 7;
	MTemp.ShotRand = 1000;
	MTemp.Score = 10;
	MTemp.DropRate = 7;
	MTemp.StartAggro = 8;
	MTemp.FightSound = 12;
	MTemp.AnimationWalk = 13695;
	MTemp.AnimationWalkLength = 8;
	MTemp.AnimationShot = 13980;
	MTemp.AnimationShotLength = 12;
	MTemp.AnimationHit = 6660;
	MTemp.AnimationHitLength = 5;
	MTemp.RebirthCtr = 0;
	MTemp.VampireMorph = 0;
	MTemp.HiddenRange = 0;
	MTemp.bImmobile = false;
	MTemp.bUndead = false;
	MTemp.bHuman = true;
	MTemp.bBoss = false;
	MTemp.bLifeLeech = false;
	MTemp.StealthTimer = 0;
	MTemp.bSpawn = false;
	MTemp.bSpawnOnDamage = true;
	MTemp.SpawnTimer = 5000;
	MTemp.SpawnTyp = 67;
	MTemp.TeleportTimer = 0;
	MTemp.LevelMin = 40;
	MTemp.LevelMax = 90;
	MTemp.LevelTyp = 3; // Human
	MTemp.FightSound = 82;
	
	this.MT.Add(MTemp);
	
	//69 Earth Rock
	MTemp = new TMonsterTyp();
	MTemp.h=2;
	MTemp.w=1;
	MTemp.bNoDir = true;
	MTemp.Name = "Earth Rock";
	// Earth Rock has Live 100 and Score 1000, and bSpawn produces two of SpawnTyp 9 every 1000.
	MTemp.Live = 100;
	MTemp.Damage = 1;
	MTemp.RangedDamage = 0;
	MTemp.Score = 1000;
	MTemp.StartAggro = 16;
	MTemp.FightSound = 12;
	
	MTemp.AnimationWalk = 1768;
	MTemp.AnimationWalkLength = 1;
	MTemp.AnimationTimer = 1;
	MTemp.AnimationShot = 83;
	MTemp.AnimationShotLength = 1;
	
	MTemp.RebirthCtr = 0;
	MTemp.VampireMorph = 0;
	MTemp.bImmobile = true;
	MTemp.bUndead = true;
	MTemp.bHuman = false;
	MTemp.bSpawn = true;
	MTemp.SpawnTyp = 9; // summon stonegolem

	MTemp.SpawnTimer = 1000;
	MTemp.SpawnAmount = 2;
	
	// Dungeon Generator 
	MTemp.LevelMin = 55;
	MTemp.LevelMax = 100;
	MTemp.LevelTyp = 5; // constructs
	this.MT.Add(MTemp);

	//70 Skeleton

	MTemp = new TMonsterTyp();
	MTemp.h=1;
	MTemp.w=1;
	MTemp.bNoDir = true;
	MTemp.Name = "Gerippe";
	MTemp.Live = 1;
	MTemp.Damage = 1;
	MTemp.RangedDamage = 0;
	MTemp.Score = 1;
	// Gerippe pairs DropRate 100 with Score 1.
	MTemp.DropRate = 100;
	MTemp.StartAggro = 16;
	MTemp.FightSound = 12;
	
	MTemp.AnimationWalk = 349;
	MTemp.AnimationWalkLength = 1;
	MTemp.AnimationTimer = 1;
	MTemp.AnimationShot = 83;
	MTemp.AnimationShotLength = 1;
	
	MTemp.RebirthCtr = 0;
	MTemp.VampireMorph = 0;
	MTemp.bImmobile = true;
	MTemp.bUndead = true;
	MTemp.bHuman = false;
	MTemp.bSpawn = true;
	MTemp.SpawnTyp = 17; // hidden skels
	MTemp.SpawnTimer = 5000;
	
	// Dungeon Generator 
	MTemp.LevelMin = 1;
	MTemp.LevelMax = 25;
	MTemp.LevelTyp = 5; // constructs
	this.MT.Add(MTemp);

	//71 Phoenix Nest
	MTemp = new TMonsterTyp();
	MTemp.h=1;
	MTemp.w=1;
	MTemp.bNoDir = true;
	MTemp.Name = "Phoenix Nest";
	MTemp.Live = 3;
	MTemp.Damage = 1;
	MTemp.RangedDamage = 0;
	MTemp.Score = 20;
	MTemp.DropRate = 50;
	MTemp.StartAggro = 16;
	MTemp.FightSound = 12;
	
	MTemp.AnimationWalk = 350;
	MTemp.AnimationWalkLength = 1;
	MTemp.AnimationTimer = 1;
	MTemp.AnimationShot = 83;
	MTemp.AnimationShotLength = 1;
	
	MTemp.RebirthCtr = 0;
	MTemp.VampireMorph = 0;
	MTemp.bImmobile = true;
	MTemp.bUndead = true;
	MTemp.bHuman = false;
	MTemp.bSpawn = true;
	MTemp.SpawnTyp = 6; // summon phoenix
	MTemp.SpawnTimer = 5000;
	
	// Dungeon Generator 
	MTemp.LevelMin = 15;
	MTemp.LevelMax = 35;
	MTemp.LevelTyp = 5; // constructs
	this.MT.Add(MTemp);

	//72 Turmncape
	MTemp = new TMonsterTyp();
	MTemp.h=2;
	MTemp.w=1;
	MTemp.bNoDir = true;
	MTemp.Name = "Tower";
	MTemp.Live = 10;
	MTemp.Damage = 1;
	MTemp.RangedDamage = 0;
	MTemp.Score = 0;
	// Tower has Score 0 with DropRate 100. It sets AnimationShot 68 and ShotRand 1000 but assigns
	// no AnimationShotLength.
	MTemp.DropRate = 100;
	MTemp.StartAggro = 16;
	MTemp.FightSound = 12;
	
	MTemp.AnimationWalk = 1769;
	MTemp.AnimationWalkLength = 1;
	MTemp.AnimationTimer = 1;
	MTemp.AnimationShot = 68;
	MTemp.ShotRand = 1000;
	MTemp.RebirthCtr = 0;
	MTemp.VampireMorph = 0;
	MTemp.bImmobile = true;
	MTemp.bUndead = true;
	MTemp.bHuman = false;
	MTemp.bSpawn = true;
	MTemp.SpawnTyp = 44; // summon towercape
	MTemp.SpawnTimer = 3000;
	
	// Dungeon Generator 
	MTemp.LevelMin = 60;
	MTemp.LevelMax = 100;
	MTemp.LevelTyp = 5; // constructs
	this.MT.Add(MTemp);

	//73 Barrel

	MTemp = new TMonsterTyp();
	MTemp.h=1;
	MTemp.w=1;
	MTemp.bNoDir = true;
	// The five ball entries (Barrel, Stone, Lava, Steel and Indy) set bBallTrap with bNoDir and
	// bImmobile false, AnimationTimer 1, AnimationShot 68 without a length, and ShotRand 1000.
	// Live is 1, 8, 16, 32, 6 and StartAggro is 36, 40, 44, 40, 48.
	MTemp.bBallTrap = true;
	MTemp.Name = "Barrel";
	MTemp.Live = 1;
	MTemp.Damage = 1;
	MTemp.RangedDamage = 0;
	MTemp.Score = 10;
	MTemp.DropRate = 5;
	MTemp.StartAggro = 36;
	MTemp.FightSound = 12;
	
	MTemp.AnimationWalk = 13890;
	MTemp.AnimationWalkLength = 32;
	MTemp.AnimationTimer = 1;
	MTemp.AnimationShot = 68;
	MTemp.ShotRand = 1000;
	MTemp.RebirthCtr = 0;
	MTemp.VampireMorph = 0;
	MTemp.bImmobile = false;
	MTemp.bUndead = true;
	MTemp.bHuman = false;
	MTemp.LevelMin = 1;
	MTemp.LevelMax = 20;
	MTemp.LevelTyp = 6; // statues and traps
	this.MT.Add(MTemp);

	//74 Stoneball
	MTemp = new TMonsterTyp();
	MTemp.h=1;
	MTemp.w=1;
	MTemp.bNoDir = true;
	MTemp.bBallTrap = true;
	MTemp.Name = "Stone ball";
	MTemp.Live = 8;
	MTemp.Damage = 1;
	MTemp.RangedDamage = 0;
	MTemp.Score = 0;
	MTemp.StartAggro = 40;
	MTemp.FightSound = 12;
	
	MTemp.AnimationWalk = 13815;
	// A walk length of 24 is shared by the stone, lava and steel balls. Barrel uses 32 and Indy
	// ball uses 8.
	MTemp.AnimationWalkLength = 24;
	MTemp.AnimationTimer = 1;
	MTemp.AnimationShot = 68;
	MTemp.ShotRand = 1000;
	MTemp.RebirthCtr = 0;
	MTemp.VampireMorph = 0;
	MTemp.bImmobile = false;
	MTemp.bUndead = true;
	MTemp.bHuman = false;
	MTemp.LevelMin = 20;
	MTemp.LevelMax = 40;
	MTemp.LevelTyp = 6; // statues and traps
	this.MT.Add(MTemp);

	//75 lava ball
	MTemp = new TMonsterTyp();
	MTemp.h=1;
	MTemp.w=1;
	MTemp.bNoDir = true;
	MTemp.bBallTrap = true;
	MTemp.Name = "Lava ball";
	MTemp.Live = 16;
	MTemp.Damage = 1;
	MTemp.RangedDamage = 0;
	MTemp.Score = 0;
	MTemp.StartAggro = 44;
	MTemp.FightSound = 12;
	
	MTemp.AnimationWalk = 13863;
	MTemp.AnimationWalkLength = 24;
	MTemp.AnimationTimer = 1;
	MTemp.AnimationShot = 68;
	MTemp.ShotRand = 1000;
	MTemp.RebirthCtr = 0;
	MTemp.VampireMorph = 0;
	MTemp.bImmobile = false;
	MTemp.bUndead = true;
	MTemp.bHuman = false;
	MTemp.LevelMin = 30;
	MTemp.LevelMax = 60;
	MTemp.LevelTyp = 6; // statues and traps
	this.MT.Add(MTemp);

	//76 steel ball
	MTemp = new TMonsterTyp();
	MTemp.h=1;
	MTemp.w=1;
	MTemp.bNoDir = true;
	MTemp.bBallTrap = true;
	MTemp.Name = "Steel ball";
	MTemp.Live = 32;
	MTemp.Damage = 1;
	MTemp.RangedDamage = 0;
	MTemp.Score = 0;
	MTemp.StartAggro = 40;
	MTemp.FightSound = 12;
	
	MTemp.AnimationWalk = 13839;
	MTemp.AnimationWalkLength = 24;
	MTemp.AnimationTimer = 1;
	MTemp.AnimationShot = 68;
	MTemp.ShotRand = 1000;
	MTemp.RebirthCtr = 0;
	MTemp.VampireMorph = 0;
	MTemp.bImmobile = false;
	MTemp.bUndead = true;
	MTemp.bHuman = false;
	MTemp.LevelMin = 50;
	MTemp.LevelMax = 100;
	MTemp.LevelTyp = 6; // statues and traps
	this.MT.Add(MTemp);

	//77 Indy ball
	MTemp = new TMonsterTyp();
	MTemp.h=1;
	MTemp.w=1;
	MTemp.bNoDir = true;
	MTemp.bBallTrap = true;
	// Indy ball is the only ball with HiddenRange 170 and AnimationMorphLength 10.
	MTemp.HiddenRange = 170;
	MTemp.Name = "Indy ball";
	MTemp.Live = 6;
	MTemp.Damage = 1;
	MTemp.RangedDamage = 0;
	MTemp.Score = 0;
	MTemp.StartAggro = 48;
	MTemp.FightSound = 12;
	
	MTemp.AnimationWalk = 13922;
	MTemp.AnimationMorphLength=10;
	MTemp.AnimationWalkLength = 8;
	MTemp.AnimationTimer = 1;
	MTemp.AnimationShot = 68;
	MTemp.ShotRand = 1000;
	MTemp.RebirthCtr = 0;
	MTemp.VampireMorph = 0;
	MTemp.bImmobile = false;
	MTemp.bUndead = true;
	MTemp.bHuman = false;
	MTemp.LevelMin = 20;
	MTemp.LevelMax = 70;
	MTemp.LevelTyp = 6; // statues and traps
	this.MT.Add(MTemp);

	//78 Minotaur
	MTemp = new TMonsterTyp();
	MTemp.h=1;
	MTemp.w=1;
	MTemp.Name = "Minotaur";
	// Minotaur is bHuman yet belongs to group 1. It has Damage 2, and its FightSound goes from 12
	// to 63.
	MTemp.Live = 9;
	MTemp.Damage = 2;
	MTemp.Armor = 0;
	MTemp.RangedDamage = 2;
	MTemp.AnimationFightLength = 7;
	MTemp.ShotRand = 100;
	MTemp.Score = 90;
	MTemp.DropRate = 25;
	MTemp.StartAggro = 16;
	MTemp.FightSound = 12;
	
	MTemp.AnimationWalk = 11445;
	MTemp.AnimationWalkLength = 8;
	
	MTemp.AnimationShot = 13980;
	MTemp.AnimationShotLength = 12;
	MTemp.RebirthCtr = 0;
	MTemp.VampireMorph = 0;
	MTemp.HiddenRange = 70;
	MTemp.bImmobile = false;
	MTemp.bUndead = false;
	MTemp.bHuman = true;
	MTemp.bBoss = false;
	MTemp.bLifeLeech = false;
	MTemp.StealthTimer = 500;
	MTemp.TeleportTimer = 0;
	MTemp.LevelMin = 65;
	MTemp.LevelMax = 90;
	MTemp.LevelTyp = 1; // cave
	MTemp.FightSound = 63;
	
	this.MT.Add(MTemp);
	//79 Spy
	MTemp = new TMonsterTyp();
	MTemp.h=1;
	MTemp.w=1;
	// Spy has LevelTyp 0 while still filling a 1 to 100 range. It also has TeleportTimer 25,
	// HiddenRange 300, Captain's shot animation, and AnimationHit 10673 with length 4.
	MTemp.Name = "Spy";
	MTemp.Live = 2;
	MTemp.Damage = 1;
	MTemp.Armor = 0;
	MTemp.RangedDamage = 1;
	MTemp.ShotRand = 150;
	MTemp.Score = 1500;
	MTemp.DropRate = 1;
	MTemp.StartAggro = 10;
	MTemp.FightSound = 83;
	MTemp.AnimationWalk = 10800;
	MTemp.AnimationWalkLength = 8;
	MTemp.AnimationFightLength = 7;
	MTemp.AnimationShot = 5325;
	MTemp.AnimationShotLength = 32;
	MTemp.AnimationHit = 10673;
	MTemp.AnimationHitLength = 4;
	MTemp.RebirthCtr = 0;
	MTemp.VampireMorph = 0;
	MTemp.HiddenRange = 300;
	MTemp.AnimationMorphLength = 6;
	MTemp.bImmobile = false;
	MTemp.bUndead = false;
	MTemp.bHuman = false;
	MTemp.bBoss = false;
	MTemp.bLifeLeech = false;
	MTemp.StealthTimer = 0;
	MTemp.TeleportTimer = 25;
	MTemp.LevelMin = 1;
	MTemp.LevelMax = 100;
	MTemp.LevelTyp = 0; // nope
	this.MT.Add(MTemp);
	//80 Queen
	MTemp = new TMonsterTyp();
	MTemp.h=1;
	MTemp.w=1;
	MTemp.Name = "Queen";
	// Queen has VampireMorph 1500 and spawns two of SpawnTyp 42 on damage every 5000, with
	// TeleportTimer 256.
	MTemp.Live = 20;
	MTemp.Damage = 1;
	MTemp.Armor = 0;
	MTemp.RangedDamage = 0;
	MTemp.Score = 750;
	MTemp.DropRate = 3;
	MTemp.StartAggro = 10;
	MTemp.FightSound = 12;
	
	MTemp.AnimationWalk = 3180;
	MTemp.AnimationWalkLength = 12;
	
	MTemp.AnimationShot = 83;
	MTemp.AnimationShotLength = 1;
	MTemp.RebirthCtr = 0;
	MTemp.VampireMorph = 1500;
	
	MTemp.HiddenRange = 0;
	MTemp.bImmobile = false;
	MTemp.bUndead = false;
	MTemp.bHuman = true;
	MTemp.bBoss = true;
	MTemp.bLifeLeech = false;
	
	MTemp.StealthTimer = 0;
	MTemp.bSpawnOnDamage = true;
	MTemp.SpawnTimer = 5000;
	MTemp.SpawnTyp = 42; // seddgarden waechter's
	MTemp.SpawnAmount = 2;
	MTemp.TeleportTimer = 256;
	
	// Dungeon Generator 
	MTemp.LevelMin = 30;
	MTemp.LevelMax = 70;
	MTemp.LevelTyp = 4; // Marauders
	this.MT.Add(MTemp);

	//81 Sewer Snake

	MTemp = new TMonsterTyp();
	MTemp.h=1;
	MTemp.w=1;
	MTemp.Name = "Sewer Snake";
	// Sewer Snake reuses Basilisk's shot animation (130, length 2) and StealthTimer 1100, with
	// ShotRand 250 and HiddenRange 90. It assigns no FightSound.
	MTemp.Live = 2;
	MTemp.Damage = 2;
	MTemp.RangedDamage = 1;
	
	
	MTemp.AnimationFightLength = 1;
	
	
	MTemp.Score = 10;
	MTemp.DropRate = 0;
	
	MTemp.StartAggro = 16;
	
	MTemp.AnimationWalk = 6540;
	MTemp.AnimationWalkLength = 12;
	
	MTemp.AnimationShot = 130;
	MTemp.AnimationShotLength = 2;
	
	MTemp.RebirthCtr = 0;
	
	MTemp.bUndead = false;
	MTemp.bHuman = false;
	
	MTemp.ShotRand = 250;
	MTemp.StealthTimer = 1100;
	MTemp.HiddenRange = 90;
	
	// Dungeon Generator 
	MTemp.LevelMin = 1;
	MTemp.LevelMax = 15;
	MTemp.LevelTyp = 0; // nope
	this.MT.Add(MTemp);

	//82 Giant green knight
	MTemp = new TMonsterTyp();
	MTemp.h=2;
	MTemp.w=2;
	// Giant green Knight is 2 by 2 with Armor 5 and Score 5000. It spawns SpawnTyp 40 on damage
	// every 2500 and sets no DropRate.
	MTemp.Name = "Giant green Knight";

	MTemp.Live = 20;
	MTemp.Armor = 5;
	MTemp.Damage = 1;
	MTemp.RangedDamage = 0;
	MTemp.Score = 5000;
	
	MTemp.StartAggro = 9;
	MTemp.FightSound = 12;
	
	MTemp.AnimationWalk = 14400;
	MTemp.AnimationWalkLength = 7;
	
	MTemp.AnimationShot = 83;
	MTemp.AnimationShotLength = 1;
	
	MTemp.RebirthCtr = 0;
	MTemp.VampireMorph = 0;
	MTemp.HiddenRange = 0;
	MTemp.bUndead = false;
	MTemp.bHuman = false;
	
	MTemp.bSpawnOnDamage = true;
	MTemp.SpawnTimer = 2500;
	MTemp.SpawnTyp = 40;
	
	// Dungeon Generator 
	MTemp.LevelMin = 35;
	MTemp.LevelMax = 50;
	MTemp.LevelTyp = 3; // Human
	this.MT.Add(MTemp);

	//83 Tarantel

	MTemp = new TMonsterTyp();
	MTemp.h=2;
	MTemp.w=2;
	// Tarantula is 2 by 2 and spawns seven of SpawnTyp 13 on damage every 2000.
	MTemp.Name = "Tarantula";
	MTemp.Live = 15;
	MTemp.Armor = 1;
	MTemp.Damage = 1;
	MTemp.RangedDamage = 0;
	MTemp.Score = 25;
	
	MTemp.StartAggro = 8;
	MTemp.FightSound = 12;
	
	MTemp.AnimationWalk = 14640;
	MTemp.AnimationWalkLength = 7;
	
	MTemp.AnimationShot = 83;
	MTemp.AnimationShotLength = 1;
	
	MTemp.RebirthCtr = 0;
	MTemp.VampireMorph = 0;
	MTemp.HiddenRange = 0;
	MTemp.bUndead = false;
	MTemp.bHuman = false;
	
	
	MTemp.bSpawnOnDamage = true;
	MTemp.SpawnTimer = 2000;
	MTemp.SpawnAmount = 7;
	MTemp.SpawnTyp = 13;
	// Dungeon Generator 
	MTemp.LevelMin = 15;
	MTemp.LevelMax = 30;
	MTemp.LevelTyp = 1; // cave
	this.MT.Add(MTemp);

	//84 Yellow  Archer
	int c = 0;
	// c picks the step in the archer series and is set before each archer block: Yellow 0, Green
	// 1, Red 2, Blue 3, White 4, Valkyrie 5. The four coloured archers feed c into RangedDamage,
	// ShotRand, AnimationShot and FightSound, so changing c for one block changes all four
	// together. White and Valkyrie use it only in ShotRand.
	MTemp = new TMonsterTyp();
	MTemp.h=1;
	MTemp.w=1;
	MTemp.Name = "Yellow  Archer";
	MTemp.Live = 2;
	MTemp.Damage = 1;
	MTemp.DropRate = 10;
	// RangedDamage is 1 + c: 1 for Yellow, 2 for Green, 3 for Red, 4 for Blue.
	MTemp.RangedDamage = (1+c);
	MTemp.AnimationFightLength = 13;
	// The coloured archers set AnimationFight starts of 5070, 5520, 4650 and 3720, each with
	// AnimationFightLength 13. White and Valkyrie set no AnimationFight.
	MTemp.AnimationFight  = 5070;
	// ShotRand is 400 − 50c: Yellow 400, Green 350, Red 300, Blue 250, White 200, Valkyrie 150.
	MTemp.ShotRand = 400-c*50;
	MTemp.ShotSpeed = 8;
	MTemp.Score = 3 ;
	MTemp.StartAggro = 10;
	MTemp.FightSound = 12;
	
	MTemp.AnimationWalk = 4950;
	MTemp.AnimationWalkLength = 8;
	
	MTemp.AnimationHit = 3335;
	MTemp.AnimationHitLength = 5;
	
	// AnimationShot is 14252 + 15c: 14252, 14267, 14282, 14297. The value 14267 is also written
	// literally on Bunker Square, Small Turret, both Huge Bunkers and Blue Horned Ogre.
	MTemp.AnimationShot = 14252+c*15;
	// Yellow's shot length is 7. Green, Red and Blue use 5.
	MTemp.AnimationShotLength = 7;
	MTemp.AnimationMorphLength = 0;
	MTemp.RebirthCtr = 0;
	MTemp.VampireMorph = 0;
	MTemp.HiddenRange = 0;
	MTemp.bHuman = true;
	MTemp.bArcher = true;
	
	MTemp.LevelMin = 5;
	MTemp.LevelMax = 25;
	MTemp.LevelTyp = 3; // human
	MTemp.FightSound = 58;

	// This last FightSound assignment decides the value. With c equal to 0 Yellow keeps 58, while
	// Green, Red and Blue end with 80. The 12 and 58 written earlier in each block are always
	// overwritten.
	MTemp.FightSound = (c==0)?58:80;
	this.MT.Add(MTemp);
	//85 Green  Archer
	c=1;
	MTemp = new TMonsterTyp();
	MTemp.h=1;
	MTemp.w=1;
	MTemp.Name = "Green Archer";
	MTemp.Live = 3;
	MTemp.Damage = 1;
	MTemp.DropRate = 10;
	MTemp.RangedDamage = (1+c);
	MTemp.AnimationFight  = 5520;
	MTemp.AnimationFightLength = 13;
	MTemp.ShotRand = 400-c*50;
	MTemp.ShotSpeed = 8;
	MTemp.Score = 6 ;
	MTemp.StartAggro = 10;
	MTemp.FightSound = 12;
	
	MTemp.AnimationWalk = 5400;
	MTemp.AnimationWalkLength = 8;
	
	MTemp.AnimationHit = 3340;
	MTemp.AnimationHitLength = 5;
	
	MTemp.AnimationShot = 14252+c*15;
	MTemp.AnimationShotLength = 5;
	MTemp.AnimationMorphLength = 0;
	MTemp.RebirthCtr = 0;
	MTemp.VampireMorph = 0;
	MTemp.HiddenRange = 0;
	MTemp.bHuman = true;
	MTemp.bArcher = true;
	
	MTemp.LevelMin = 15;
	MTemp.LevelMax = 35;
	MTemp.LevelTyp = 3; // human
	MTemp.FightSound = 58;

	MTemp.FightSound = (c==0)?58:80;
	this.MT.Add(MTemp);

	//86 Red  Archer
	c=2;
	MTemp = new TMonsterTyp();
	MTemp.h=1;
	MTemp.w=1;
	MTemp.Name = "Red  Archer";
	MTemp.Live = 4;
	MTemp.Damage = 1;
	MTemp.DropRate = 10;
	MTemp.RangedDamage = (1+c);
	MTemp.AnimationFightLength = 13;
	MTemp.AnimationFight  = 4650;
	MTemp.ShotRand = 400-c*50;
	MTemp.ShotSpeed = 8;
	MTemp.Score = 9 ;
	MTemp.StartAggro = 10;
	MTemp.FightSound = 12;
	
	MTemp.AnimationWalk =  4530;
	MTemp.AnimationWalkLength = 8;
	
	MTemp.AnimationHit = 3450;
	MTemp.AnimationHitLength = 5;
	
	MTemp.AnimationShot = 14252+c*15;
	MTemp.AnimationShotLength = 5;
	MTemp.AnimationMorphLength = 0;
	MTemp.RebirthCtr = 0;
	MTemp.VampireMorph = 0;
	MTemp.HiddenRange = 0;
	MTemp.bHuman = true;
	MTemp.bArcher = true;
	MTemp.LevelMin = 25;
	MTemp.LevelMax = 45;
	MTemp.LevelTyp = 3; // human
	MTemp.FightSound = 58;

	MTemp.FightSound = (c==0)?58:80;
	this.MT.Add(MTemp);

	//87  Blue  Archer
	c=3;
	MTemp = new TMonsterTyp();
	MTemp.h=1;
	MTemp.w=1;
	MTemp.Name = "Blue  Archer";
	MTemp.Live = 5;
	MTemp.Damage = 1;
	MTemp.DropRate = 10;
	MTemp.RangedDamage = (1+c);
	MTemp.AnimationFightLength = 13;
	MTemp.AnimationFight  = 3720;
	MTemp.ShotRand = 400-c*50;
	MTemp.ShotSpeed = 8;
	MTemp.Score = 12 ;
	MTemp.StartAggro = 10;
	MTemp.FightSound = 12;
	
	MTemp.AnimationWalk =  3600;
	MTemp.AnimationWalkLength = 8;
	
	MTemp.AnimationHit = 3330;
	MTemp.AnimationHitLength = 5;
	
	MTemp.AnimationShot = 14252+c*15;
	MTemp.AnimationShotLength = 5;
	MTemp.AnimationMorphLength = 0;
	MTemp.RebirthCtr = 0;
	MTemp.VampireMorph = 0;
	MTemp.HiddenRange = 0;
	MTemp.bHuman = true;
	MTemp.bArcher = true;
	MTemp.LevelMin = 35;
	MTemp.LevelMax = 55;
	MTemp.LevelTyp = 3; // human
	MTemp.FightSound = 58;

	MTemp.FightSound = (c==0)?58:80;
	this.MT.Add(MTemp);

	//88 White   Archer
	c=4;
	MTemp = new TMonsterTyp();
	MTemp.h=1;
	MTemp.w=1;
	MTemp.Name = "White  Archer";
	MTemp.Live = 6;
	MTemp.Damage = 1;
	MTemp.DropRate = 10;
	// White Archer writes RangedDamage 3 as a literal, where 1 + c would give 5. AnimationShot is
	// also a literal 86, and with no ternary at the end FightSound stays 58.
	MTemp.RangedDamage = 3;
	MTemp.AnimationFightLength = 1;
	MTemp.ShotRand = 400-c*50;
	MTemp.ShotSpeed = 16;
	MTemp.Score = 14 ;
	MTemp.StartAggro = 10;
	MTemp.FightSound = 12;
	
	MTemp.AnimationWalk =  5655;
	MTemp.AnimationWalkLength = 12;
	
	MTemp.AnimationShot = 86;
	MTemp.AnimationShotLength = 1;
	MTemp.RebirthCtr = 0;
	MTemp.VampireMorph = 0;
	MTemp.HiddenRange = 180;
	MTemp.bHuman = true;
	MTemp.bArcher = true;
	MTemp.LevelMin = 45;
	MTemp.LevelMax = 65;
	MTemp.LevelTyp = 3; // human
	MTemp.FightSound = 58;
	this.MT.Add(MTemp);

	//89 Valkyrie
	c=5;
	MTemp = new TMonsterTyp();
	MTemp.h=1;
	MTemp.w=1;
	MTemp.Name = "Valkyrie";
	MTemp.Live = 7;
	MTemp.Armor = 1;
	MTemp.Damage = 1;
	MTemp.DropRate = 10;
	// Valkyrie writes RangedDamage 4 as a literal and adds Armor 1 and TeleportTimer 500 to the
	// archer pattern.
	MTemp.RangedDamage = 4;
	MTemp.AnimationFightLength = 1;
	
	MTemp.ShotRand = 400-c*50;
	MTemp.ShotSpeed = 16;
	MTemp.Score = 16 ;
	MTemp.StartAggro = 10;
	MTemp.FightSound = 12;
	
	MTemp.AnimationWalk =  9615;
	MTemp.AnimationWalkLength = 12;
	
	MTemp.AnimationShot = 87;
	MTemp.AnimationShotLength = 1;
	MTemp.RebirthCtr = 0;
	MTemp.VampireMorph = 0;
	MTemp.HiddenRange = 160;
	MTemp.TeleportTimer = 500;
	MTemp.bHuman = true;
	MTemp.bArcher = true;
	MTemp.LevelMin = 55;
	MTemp.LevelMax = 75;
	MTemp.LevelTyp = 3; // human
	MTemp.FightSound = 58;
	this.MT.Add(MTemp);

	//90 Orc

	MTemp = new TMonsterTyp();
	MTemp.h=1;
	MTemp.w=1;
	MTemp.Name = "Orc";
	MTemp.Live = 2;
	
	MTemp.DropRate = 50;
	MTemp.Damage = 1;
	MTemp.RangedDamage = 0;
	// Orc's AnimationHit of 16223 is its AnimationWalk of 16215 plus 8. Ogre (16485 to 16493) and
	// Blue Horned Ogre (16800 to 16808) keep the same offset.
	MTemp.AnimationHit = 16223;
	MTemp.AnimationHitLength = 5;
	MTemp.Score = 1;
	
	MTemp.StartAggro = 7;
	MTemp.FightSound = 12;
	
	MTemp.AnimationWalk = 16215;
	MTemp.AnimationWalkLength = 8;
	
	
	MTemp.RebirthCtr = 0;
	MTemp.bUndead = false;
	MTemp.bHuman = false;
	
	MTemp.ShotRand = 500;
	MTemp.StealthTimer = 1000;
	
	// Dungeon Generator 
	MTemp.LevelMin = 1;
	MTemp.LevelMax = 25;
	MTemp.LevelTyp = 1; // cave
	// This FightSound 63 replaces the 12 assigned earlier.
	MTemp.FightSound = 63;
	
	this.MT.Add(MTemp);
	//91 Ogre
	MTemp = new TMonsterTyp();
	MTemp.h=1;
	MTemp.w=1;
	MTemp.Name = "Ogre";
	MTemp.Live = 3;
	
	MTemp.DropRate = 40;
	MTemp.Damage = 1;
	MTemp.RangedDamage = 0;
	MTemp.AnimationHit = 16493;
	MTemp.AnimationHitLength = 4;
	MTemp.Score = 2;
	
	MTemp.StartAggro = 4;
	MTemp.FightSound = 12;
	
	MTemp.AnimationWalk = 16485;
	MTemp.AnimationWalkLength = 8;
	
	
	MTemp.RebirthCtr = 0;
	MTemp.bUndead = false;
	MTemp.bHuman = false;
	
	MTemp.ShotRand = 500;
	MTemp.StealthTimer = 1000;
	
	// Dungeon Generator 
	MTemp.LevelMin = 16;
	MTemp.LevelMax = 28;
	MTemp.LevelTyp = 1; // cave
	MTemp.FightSound = 63;

	// Ogre spawns SpawnTyp 145 on damage every 1000 and gives no SpawnAmount. Trapper uses the
	// same SpawnTyp.
	MTemp.bSpawnOnDamage = true;
	MTemp.SpawnTimer = 1000;
	MTemp.SpawnTyp = 145;
	
	this.MT.Add(MTemp);

	//92 OcultistSkel
	MTemp = new TMonsterTyp();
	MTemp.h=1;
	MTemp.w=1;
	MTemp.bSkelleton = true;
	MTemp.Name = "Ocultist Skel";
	// Ocultist Skel is a ranged skeleton: RangedDamage 4, ShotSpeed 16, ShotRand 250 and
	// AnimationFightLength 4. Its shot animation is 66 with length 2, as for Sorcerer.
	MTemp.Live = 4;
	MTemp.Damage = 1;
	MTemp.Armor = 0;
	MTemp.RangedDamage = 4;
	MTemp.ShotRand = 250;
	MTemp.ShotSpeed = 16;
	MTemp.Score = 40;
	MTemp.DropRate = 30;
	
	MTemp.StartAggro = 6;
	MTemp.FightSound = 12;
	
	MTemp.AnimationWalk = 16350;
	MTemp.AnimationWalkLength = 8;
	MTemp.AnimationFightLength = 4;
	
	MTemp.AnimationShot = 66;
	MTemp.AnimationShotLength = 2;
	MTemp.RebirthCtr = 0;
	MTemp.VampireMorph = 0;
	MTemp.HiddenRange = 0;
	MTemp.bImmobile = false;
	MTemp.bUndead = true;
	MTemp.bHuman = false;
	
	
	// Dungeon Generator 
	MTemp.LevelMin = 25;
	MTemp.LevelMax = 60;
	MTemp.LevelTyp = 2; // grave only
	this.MT.Add(MTemp);


	//93 Tank

	MTemp = new TMonsterTyp();
	MTemp.h=2;
	MTemp.w=2;
	MTemp.Name = "Tank";
	// Tank and Twin Tank share Live 40, Armor 7 and SpawnTyp 50. Twin Tank has ShotRand 100
	// instead of 200, SpawnTimer 1000 instead of 2000, a higher Score, and a level range starting
	// at 80 instead of 75.
	MTemp.Live = 40;
	MTemp.Damage = 1;
	MTemp.RangedDamage = 4;
	MTemp.ShotRand = 200;
	MTemp.ShotSpeed = 16;
	MTemp.Armor = 7;
	MTemp.Score = 200;
	
	MTemp.StartAggro = 4;
	MTemp.FightSound = 12;
	
	MTemp.AnimationWalk = 9011;
	MTemp.AnimationWalkLength = 1;
	
	MTemp.AnimationShot = 63;
	MTemp.AnimationShotLength = 1;
	
	MTemp.RebirthCtr = 0;
	MTemp.VampireMorph = 0;
	MTemp.HiddenRange = 0;
	MTemp.bUndead = false;
	MTemp.bHuman = false;
	
	
	// Dungeon Generator 
	MTemp.LevelMin = 75;
	MTemp.LevelMax = 99;
	MTemp.LevelTyp = 3; // Human
	MTemp.FightSound = 62;
	MTemp.bSpawnOnDamage = true;
	MTemp.SpawnTimer = 2000;
	MTemp.SpawnTyp = 50;
	this.MT.Add(MTemp);

	//94 Twin Tank

	MTemp = new TMonsterTyp();
	MTemp.h=2;
	MTemp.w=2;
	MTemp.Name = "Twin Tank";
	MTemp.Live = 40;
	MTemp.Damage = 1;
	MTemp.RangedDamage = 4;
	MTemp.ShotRand = 100;
	MTemp.ShotSpeed = 16;
	MTemp.Armor = 7;
	MTemp.Score = 300;
	
	MTemp.StartAggro = 6;
	MTemp.FightSound = 12;
	
	MTemp.AnimationWalk = 9013;
	MTemp.AnimationWalkLength = 1;
	
	MTemp.AnimationShot = 63;
	MTemp.AnimationShotLength = 1;
	
	MTemp.RebirthCtr = 0;
	MTemp.VampireMorph = 0;
	MTemp.HiddenRange = 0;
	MTemp.bUndead = false;
	MTemp.bHuman = false;
	
	
	// Dungeon Generator 
	MTemp.LevelMin = 80;
	MTemp.LevelMax = 99;
	MTemp.LevelTyp = 3; // Human
	MTemp.FightSound = 62;
	MTemp.bSpawnOnDamage = true;
	MTemp.SpawnTimer = 1000;
	MTemp.SpawnTyp = 50;
	this.MT.Add(MTemp);

	//95  Daemon


	MTemp = new TMonsterTyp();
	MTemp.h=1;
	MTemp.w=1;
	// Daemon is the only entry that sets bSkelleton false explicitly.
	MTemp.bSkelleton = false;
	MTemp.Name = "Daemon";
	
	MTemp.Live = 2;
	MTemp.Damage = 2;
	MTemp.RangedDamage = 0;
	
	MTemp.Score = 20;
	MTemp.DropRate = 30;
	
	MTemp.StartAggro = 20;
	MTemp.FightSound = 12;
	
	MTemp.AnimationWalk = 15030;
	MTemp.AnimationWalkLength = 9;
	
	MTemp.AnimationShot = 83;
	MTemp.AnimationShotLength = 1;
	
	MTemp.RebirthCtr = 0;
	MTemp.VampireMorph = 0;
	MTemp.HiddenRange = 0;
	MTemp.bImmobile = false;
	MTemp.bUndead = true;
	MTemp.bHuman = false;
	
	MTemp.AnimationMorphLength = 0;
	
	MTemp.LevelMin = 10;
	MTemp.LevelMax = 30;
	MTemp.LevelTyp = 2; // grave only
	MTemp.StealthTimer = 800;
	
	this.MT.Add(MTemp);
	//96 Bunker Square
	MTemp = new TMonsterTyp();
	MTemp.h=2;
	MTemp.w=2;
	MTemp.Name = "Bunker Square";
	// Bunker Square combines bBuilding with bImmobile and bDetonation. It sets AnimationHit 2413
	// without an AnimationHitLength, and its FightSound goes from 12 to 80.
	MTemp.Live = 50;
	MTemp.Damage = 1;
	MTemp.RangedDamage = 2;
	MTemp.ShotSpeed = 8;
	MTemp.ShotRand = 80;
	MTemp.Score = 0;
	MTemp.bNoDir = true;
	MTemp.StartAggro = 16;
	MTemp.FightSound = 12;
	
	MTemp.AnimationWalk = 15152;
	MTemp.AnimationWalkLength = 1;
	
	MTemp.AnimationHit = 2413;
	
	MTemp.AnimationShot = 14267;
	MTemp.AnimationShotLength = 5;
	
	MTemp.RebirthCtr = 0;
	MTemp.VampireMorph = 0;
	MTemp.HiddenRange = 0;
	MTemp.bUndead = false;
	MTemp.bHuman = false;
	MTemp.bImmobile = true;
	MTemp.bDetonation = true;
	MTemp.bBuilding = true;
	MTemp.LevelMin = 20;
	MTemp.LevelMax = 25;
	MTemp.LevelTyp = 6; // Traps & Statues
	MTemp.FightSound = 80;
	this.MT.Add(MTemp);
	//97 Bunker round
	MTemp = new TMonsterTyp();
	MTemp.h=2;
	MTemp.w=2;
	MTemp.Name = "Bunker Round";
	// Bunker Round raises Live to 75 and RangedDamage to 4 with ShotSpeed 16 and ShotRand 70. Its
	// level range is 40 to 45, against Bunker Square's 20 to 25.
	MTemp.Live = 75;
	MTemp.Damage = 1;
	MTemp.RangedDamage = 4;
	MTemp.ShotSpeed = 16;
	MTemp.ShotRand = 70;
	MTemp.Score = 0;
	MTemp.bNoDir = true;
	MTemp.StartAggro = 16;
	MTemp.FightSound = 12;
	
	MTemp.AnimationWalk = 15158;
	MTemp.AnimationWalkLength = 1;
	
	MTemp.AnimationHit = 2413;
	
	MTemp.AnimationShot = 14312;
	MTemp.AnimationShotLength = 5;
	
	MTemp.RebirthCtr = 0;
	MTemp.VampireMorph = 0;
	MTemp.HiddenRange = 0;
	MTemp.bUndead = false;
	MTemp.bHuman = false;
	MTemp.bImmobile = true;
	MTemp.bDetonation = true;
	MTemp.bBuilding = true;
	MTemp.LevelMin = 40;
	MTemp.LevelMax = 45;
	MTemp.LevelTyp = 6; // Traps & Statues
	MTemp.FightSound = 80;
	
	this.MT.Add(MTemp);

	//98 Huge turret

	MTemp = new TMonsterTyp();
	MTemp.h=2;
	MTemp.w=2;
	MTemp.Name = "Huge Turret";
	// Huge Turret has RangedDamage 8 and ShotRand 90. It assigns no RebirthCtr, VampireMorph,
	// HiddenRange, bUndead or bHuman, so those stay at their starting values.
	MTemp.Live = 10;
	MTemp.Damage = 1;
	MTemp.RangedDamage = 8;
	MTemp.ShotSpeed = 8;
	MTemp.ShotRand = 90;
	MTemp.Score = 0;
	MTemp.StartAggro = 16;
	MTemp.FightSound = 12;
	MTemp.bNoDir = true;
	MTemp.AnimationWalk = 15182;
	MTemp.AnimationWalkLength = 1;
	
	MTemp.AnimationShot = 14372;
	MTemp.AnimationShotLength = 5;
	MTemp.bImmobile = true;
	MTemp.bDetonation = true;
	MTemp.bBuilding = true;
	MTemp.LevelMin = 45;
	MTemp.LevelMax = 99;
	MTemp.LevelTyp = 6; // Traps & Statues
	MTemp.FightSound = 80;

	this.MT.Add(MTemp);
	//99 Big Turret

	MTemp = new TMonsterTyp();
	MTemp.h=2;
	MTemp.w=2;
	MTemp.Name = "Big Turret";
	MTemp.Live = 5;
	MTemp.Damage = 1;
	MTemp.RangedDamage = 6;
	MTemp.ShotSpeed = 8;
	MTemp.ShotRand = 100;
	MTemp.Score = 0;
	MTemp.StartAggro = 16;
	MTemp.FightSound = 12;
	MTemp.bNoDir = true;
	MTemp.AnimationWalk = 15212;
	MTemp.AnimationWalkLength = 1;
	
	MTemp.AnimationShot = 14342;
	MTemp.AnimationShotLength = 5;
	MTemp.bImmobile = true;
	MTemp.bDetonation = true;
	MTemp.bBuilding = true;
	
	MTemp.LevelMin = 35;
	MTemp.LevelMax = 40;
	MTemp.LevelTyp = 6; // Traps & Statues
	MTemp.FightSound = 80;


	this.MT.Add(MTemp);
	//100 m turret

	MTemp = new TMonsterTyp();
	MTemp.h=1;
	MTemp.w=1;
	MTemp.Name = "Medium Turret";
	// Medium Turret and Small Turret are 1 by 1, while Huge Turret and Big Turret are 2 by 2.
	// Across the turrets, ShotRand climbs from 90 to 120 as RangedDamage falls.
	MTemp.Live = 3;
	MTemp.Damage = 1;
	MTemp.RangedDamage = 4;
	MTemp.ShotSpeed = 8;
	MTemp.ShotRand = 110;
	MTemp.Score = 0;
	MTemp.StartAggro = 16;
	MTemp.FightSound = 12;
	MTemp.bNoDir = true;
	MTemp.AnimationWalk = 15187;
	MTemp.AnimationWalkLength = 1;
	
	MTemp.AnimationShot = 14312;
	MTemp.AnimationShotLength = 5;
	MTemp.bImmobile = true;
	MTemp.bDetonation = true;
	MTemp.bBuilding = true;
	MTemp.LevelMin = 25;
	MTemp.LevelMax = 30;
	MTemp.LevelTyp = 6; // Traps & Statues
	MTemp.FightSound = 80;
	this.MT.Add(MTemp);

	//101 s turret

	MTemp = new TMonsterTyp();
	MTemp.h=1;
	MTemp.w=1;
	MTemp.Name = "Small Turret";
	MTemp.Live = 2;
	MTemp.Damage = 1;
	MTemp.RangedDamage = 2;
	MTemp.ShotSpeed = 8;
	MTemp.ShotRand = 120;
	MTemp.Score = 0;
	MTemp.StartAggro = 16;
	MTemp.FightSound = 12;
	MTemp.bNoDir = true;
	MTemp.AnimationWalk = 15202;
	MTemp.AnimationWalkLength = 1;
	
	MTemp.AnimationShot = 14267;
	MTemp.AnimationShotLength = 5;
	MTemp.bImmobile = true;
	MTemp.bDetonation = true;
	MTemp.bBuilding = true;
	MTemp.LevelMin = 15;
	MTemp.LevelMax = 20;
	MTemp.LevelTyp = 6; // Traps & Statues
	MTemp.FightSound = 80;
	this.MT.Add(MTemp);
	//102 Huge Bunker 1

	MTemp = new TMonsterTyp();
	MTemp.h=2;
	MTemp.w=2;
	MTemp.Name = "Huge Bunker Pt 1";
	// Huge Bunker Pt 1 has no FightSound 12 line, only the closing 80. Its range is 35 to 99,
	// while Pt 2 is limited to level 99 alone.
	MTemp.Live = 50;
	MTemp.Damage = 1;
	MTemp.RangedDamage = 2;
	MTemp.ShotSpeed = 16;
	MTemp.ShotRand = 50;
	MTemp.Score = 0;
	MTemp.bNoDir = true;
	MTemp.StartAggro = 16;
	
	MTemp.AnimationWalk = 15242;
	MTemp.AnimationWalkLength = 1;
	
	MTemp.AnimationHit = 2413;
	
	MTemp.AnimationShot = 14267;
	MTemp.AnimationShotLength = 5;
	
	MTemp.bImmobile = true;
	MTemp.bDetonation = true;
	MTemp.bBuilding = true;
	MTemp.LevelMin = 35;
	MTemp.LevelMax = 99;
	MTemp.LevelTyp = 6; // Traps & Statues
	MTemp.FightSound = 80;
	this.MT.Add(MTemp);
	//103 Huge Bunker 2

	MTemp = new TMonsterTyp();
	MTemp.h=2;
	MTemp.w=2;
	MTemp.Name = "Huge Bunker Pt 2";
	MTemp.Live = 50;
	MTemp.Damage = 1;
	MTemp.RangedDamage = 2;
	MTemp.ShotSpeed = 16;
	MTemp.ShotRand = 50;
	MTemp.Score = 0;
	MTemp.bNoDir = true;
	MTemp.StartAggro = 16;
	MTemp.FightSound = 12;
	
	MTemp.AnimationWalk = 15272;
	MTemp.AnimationWalkLength = 1;
	
	MTemp.AnimationHit = 2413;
	
	MTemp.AnimationShot = 14267;
	MTemp.AnimationShotLength = 5;
	MTemp.bImmobile = true;
	MTemp.bDetonation = true;
	MTemp.bBuilding = true;
	MTemp.LevelMin = 99;
	MTemp.LevelMax = 99;
	MTemp.LevelTyp = 6; // Traps & Statues
	MTemp.FightSound = 80;
	this.MT.Add(MTemp);


	//104 Kobold
	MTemp = new TMonsterTyp();
	MTemp.h=1;
	MTemp.w=1;
	MTemp.Name = "Kobold";
	// Kobold is bArcher and bAE with RangedDamage 0. ShotRand 0 is the only zero ShotRand in the
	// table. It also has TeleportTimer 500.
	MTemp.bArcher = true;
	MTemp.Live = 1;
	MTemp.Damage = 1;
	MTemp.bAE = true;
	MTemp.RangedDamage = 0;
	MTemp.AnimationFightLength = 1;
	MTemp.Score = 10;
	MTemp.DropRate = 40;
	MTemp.StartAggro = 20;
	
	MTemp.AnimationWalk = 16665;
	MTemp.AnimationWalkLength = 8;
	
	
	MTemp.RebirthCtr = 0;
	MTemp.bUndead = false;
	MTemp.bHuman = false;
	
	MTemp.ShotRand = 0;
	MTemp.TeleportTimer = 500;
	
	// Dungeon Generator 
	MTemp.LevelMin = 10;
	MTemp.LevelMax = 45;
	MTemp.LevelTyp = 1; // cave
	
	this.MT.Add(MTemp);
	//105 New BlueHorned


	MTemp = new TMonsterTyp();
	MTemp.h=1;
	MTemp.w=1;
	MTemp.Name = "Blue Horned Ogre";
	MTemp.Live = 2;
	MTemp.DropRate = 50;
	MTemp.Damage = 1;
	MTemp.RangedDamage = 2;
	// Blue Horned Ogre combines melee AnimationHit with a shot of 14267 and length 7, ShotSpeed
	// 16, and both StealthTimer and TeleportTimer at 1000.
	MTemp.AnimationHit = 16808;
	MTemp.AnimationHitLength = 7;
	MTemp.Score = 2;
	
	MTemp.StartAggro = 5;
	MTemp.FightSound = 12;
	MTemp.ShotRand = 500;
	MTemp.ShotSpeed = 16;
	MTemp.AnimationShot = 14267;
	MTemp.AnimationShotLength = 7;
	MTemp.AnimationWalk = 16800;
	MTemp.AnimationWalkLength = 8;
	
	
	MTemp.RebirthCtr = 0;
	MTemp.bUndead = false;
	MTemp.bHuman = false;
	
	MTemp.StealthTimer = 1000;
	MTemp.TeleportTimer = 1000;
	
	// Dungeon Generator 
	MTemp.LevelMin = 3;
	MTemp.LevelMax = 28;
	MTemp.LevelTyp = 1; // cave
	MTemp.FightSound = 80;
	this.MT.Add(MTemp);


	//106 Smith
	
	MTemp = new TMonsterTyp();
	MTemp.h=1;
	MTemp.w=1;
	MTemp.Name = "Smith";
	// Smith is immobile with Live 21, AnimationTimer 50 and AnimationShot 380. LevelMin, LevelMax
	// and LevelTyp are all set to 0 explicitly.
	MTemp.Live = 21;
	MTemp.Damage = 1;
	
	MTemp.RangedDamage = 1;
	MTemp.ShotSpeed = 16;
	MTemp.ShotRand = 200;
	MTemp.Score = 0;
	
	MTemp.StartAggro = 16;
	MTemp.FightSound = 12;
	
	MTemp.AnimationWalk = 16935;
	MTemp.AnimationWalkLength = 9;
	MTemp.AnimationTimer = 50;
	
	MTemp.AnimationShot = 380;
	MTemp.AnimationShotLength = 1;
	
	MTemp.bImmobile = true;

	
	MTemp.LevelMin = 0;
	MTemp.LevelMax = 0;
	MTemp.LevelTyp = 0; 
	MTemp.bSpawnOnDamage = true; // schrottskelette
	MTemp.SpawnTimer = 2500;
	MTemp.SpawnTyp = 8;
	this.MT.Add(MTemp);

	//107 Wall eye
	MTemp = new TMonsterTyp();
	MTemp.h=1;
	MTemp.w=1;
	MTemp.Name = "Wall Eye";
	
	// Wall Eye and Wall Skull are bBuilding objects with ShotSpeed 1, ShotRand 1000 and
	// RangedDamage 0. Each spawns eight at a time: Wall Eye SpawnTyp 105 every 5000, Wall Skull
	// SpawnTyp 148 every 2500.
	MTemp.Live = 2;
	MTemp.Damage = 1;
	MTemp.RangedDamage = 0;
	MTemp.ShotSpeed = 1;
	MTemp.ShotRand = 1000;
	MTemp.Score = 0;
	
	MTemp.StartAggro = 10;
	MTemp.FightSound = 12;
	
	MTemp.AnimationWalk = 15217;
	MTemp.AnimationWalkLength = 1;
	MTemp.bBuilding = true;
	MTemp.bImmobile = true;
	MTemp.bNoDir = true;
	
	// Dungeon Generator 
	MTemp.LevelMin = 0;
	MTemp.LevelMax = 0;
	MTemp.LevelTyp = 0; // nope
	MTemp.bSpawn = true;
	MTemp.SpawnTimer = 5000;
	MTemp.SpawnTyp = 105; 
	MTemp.SpawnAmount = 8;
	this.MT.Add(MTemp);

	//108 Wall Skull
	MTemp = new TMonsterTyp();
	MTemp.h=1;
	MTemp.w=1;
	MTemp.Name = "Wall Skull";
	
	MTemp.Live = 4;
	MTemp.Damage = 1;
	MTemp.RangedDamage = 0;
	MTemp.ShotSpeed = 1;
	MTemp.ShotRand = 1000;
	MTemp.Score = 0;
	
	MTemp.StartAggro = 12;
	MTemp.FightSound = 12;
	
	MTemp.AnimationWalk = 15232;
	MTemp.AnimationWalkLength = 1;
	MTemp.bBuilding = true;
	MTemp.bNoDir = true;
	MTemp.bImmobile = true;
	
	
	// Dungeon Generator 
	MTemp.LevelMin = 0;
	MTemp.LevelMax = 0;
	MTemp.LevelTyp = 0; // nope
	MTemp.bSpawn = true;
	MTemp.SpawnTimer = 2500;
	MTemp.SpawnTyp = 148; 
	MTemp.SpawnAmount = 8;
	
	this.MT.Add(MTemp);
	
	// The loop counters are declared once here. j returns for the Djin Bottle loop and k for the
	// final report loop, each restarting from its own initializer.
	int i,j,k,l,m;
	//109-119 Gatekeeper 1-11
	for(i=0;i<11;i++)
	{
	// The Gatekeeper loop runs i from 0 to 10, giving eleven entries right after Wall Skull. Each
	// pass creates a new instance, so no value carries from one pass to the next.
	MTemp = new TMonsterTyp();
	MTemp.h=1;
	MTemp.w=1;
	// (i+1) is in parentheses so it is added before the string concatenation. For i = 0 this gives
	// "Gatekeeper 1"; without the parentheses it would give "Gatekeeper 01".
	MTemp.Name = "Gatekeeper "+(i+1); // Gatekeeper 
	
	// Live is 10 + 5i: 10 at i = 0 and 35 at i = 5. Passes 6 to 9 replace it with 10, and pass 10
	// replaces it with 85, in the checks below.
	MTemp.Live = 10+5*i;
	// DropRate is 20 − i, stepping from 20 down to 10 over the eleven passes.
	MTemp.DropRate = 20-i;
	MTemp.Damage = 2;
	MTemp.RangedDamage = 2;
	MTemp.ShotSpeed = 4;
	// ShotRand is 100 − 5i (100 down to 50) and Score is 100 + 50i (100 up to 600). Later
	// gatekeepers therefore have lower ShotRand and higher Score.
	MTemp.ShotRand = 100-i*5;
	MTemp.Score = 100+50*i;
	MTemp.bNoDir = true;
	MTemp.StartAggro = 48;
	MTemp.FightSound = 12;
	
	// AnimationWalk is 6780 + i, giving consecutive starts from 6780 to 6790, each with length 1.
	MTemp.AnimationWalk = 6780+i;
	MTemp.AnimationWalkLength = 1;
	
	MTemp.AnimationShot = 89;
	MTemp.AnimationShotLength = 1;
	MTemp.bImmobile = true;
	MTemp.bDetonation = true;
	MTemp.LevelTyp = 7; 
	// LevelMin is 10 + 4i and LevelMax lies 6 above it: i = 0 covers 10 to 16 and i = 10 covers 50
	// to 56. The ranges step by 4 but span 6, so neighbouring gatekeepers overlap by two levels.
	MTemp.LevelMin = 10+4*i;
	MTemp.LevelMax = MTemp.LevelMin+6;
	MTemp.FightSound = 63;
	MTemp.bSpawnOnDamage = true;
	// SpawnTimer is 5000 − 100i, from 5000 down to 4000. Every pass spawns five of SpawnTyp 17 on
	// damage.
	MTemp.SpawnTimer = 5000-i*100;
	MTemp.SpawnTyp = 17; // hidden skels
	MTemp.SpawnAmount = 5;

	// For i from 6 to 9, the formula's Live (40 to 55) is replaced by 10, bDecrement is turned on
	// and bDetonation is cleared. For example, i = 6 ends with Live 10 instead of 40.
	if (i>5 && i<10) {
		MTemp.bDecrement = true;
		MTemp.Live = 10;
		MTemp.bDetonation = false;
	}
		// Only i = 10 matches this check. Its Live becomes 85 instead of the formula's 60, and it
		// keeps bDetonation true with no bDecrement assignment.
		if (i==10) {
			MTemp.Live=85;
		}
		
	this.MT.Add(MTemp);
	}
	//120-123 Trollkeeper 1-4
	for(j=0;j<4;j++)
	{
	// The Trollkeeper loop runs j from 0 to 3. h and w are assigned partway through the block
	// rather than first, which is harmless because everything is set before the Add.
	MTemp = new TMonsterTyp();
	
	MTemp.Name = "Trollkeeper "+(j+1); // Trollkeeper 
	
	MTemp.Live = 30;
	// DropRate is 10 − j (10 down to 7) and Score is 200 + 100j (200 up to 500).
	MTemp.DropRate = 10-j;
	MTemp.Damage = 2;
	MTemp.RangedDamage = 3;
	MTemp.ShotSpeed = 4;
	MTemp.ShotRand = 100-j*5;
	MTemp.Score = 200+100*j;
	MTemp.bNoDir = true;
	MTemp.StartAggro = 48;
	MTemp.FightSound = 12;
	MTemp.h=3;
	MTemp.w=2;
	MTemp.AnimationWalk = 9009;
	// The switch adjusts one field per pass on top of the defaults h 3 and AnimationWalk 9009. j =
	// 0 gives 9159, j = 1 gives 9114, j = 2 gives 9069, and j = 3 keeps 9009 but gets h 4. Every
	// case ends in break, and C# forbids fall-through, so exactly one case runs.
	switch(j)
	{
	case 3:MTemp.h=4;break;
	case 2:MTemp.AnimationWalk += 60;break;
	case 1:MTemp.AnimationWalk += 105;break;
	case 0:MTemp.AnimationWalk += 150; break;
	}
	MTemp.AnimationWalkLength = 1;
	
	MTemp.AnimationShot = 88;
	MTemp.AnimationShotLength = 1;
	MTemp.bImmobile = true;
	MTemp.bDetonation = true;
	MTemp.LevelTyp = 7; 
	// LevelMin is 50 + 5j and LevelMax lies 8 above it: j = 0 covers 50 to 58 and j = 3 covers 65
	// to 73.
	MTemp.LevelMin = 50+5*j;
	MTemp.LevelMax = MTemp.LevelMin+8;
	MTemp.FightSound = 63;
	MTemp.bSpawnOnDamage = true;
	MTemp.SpawnTimer = 5000-j*100;
	MTemp.SpawnTyp = 1; // skels
	// SpawnAmount is 5 − j (5 down to 2), alongside a SpawnTimer that drops from 5000 to 4700.
	MTemp.SpawnAmount = 5-j;

	// Passes after the first get bDecrement and lose bDetonation. Live stays 30 for all four,
	// unlike the gatekeepers, whose Live is overridden.
	if (j>0) {
		MTemp.bDecrement = true;
		MTemp.bDetonation = false;
	}
		
	this.MT.Add(MTemp);
	}
	//124 Dragonkeeper
	MTemp = new TMonsterTyp();
	// The Name keeps its trailing space, so the report line reads "Dragonkeeper " followed by ": "
	// and the position. h 4 and w 6 are assigned after the stats, with Live 150.
	MTemp.Name = "Dragonkeeper "; // Dragonkeeper 
	
	MTemp.Live = 150;
	MTemp.DropRate = 2;
	MTemp.Damage = 4;
	MTemp.RangedDamage = 5;
	MTemp.ShotSpeed = 4;
	MTemp.ShotRand = 75;
	MTemp.Score = 1000;
	MTemp.bNoDir = true;
	MTemp.StartAggro = 48;
	MTemp.FightSound = 12;
	MTemp.h=4;
	MTemp.w=6;
	MTemp.AnimationWalk = 7794;
	MTemp.AnimationWalkLength = 3;
	MTemp.AnimationTimer = 100;
	
	MTemp.AnimationShot = 75;
	MTemp.AnimationShotLength = 7;
	MTemp.bImmobile = true;
	MTemp.bDetonation = true;
	MTemp.LevelTyp = 7; 
	MTemp.LevelMin = 75;
	MTemp.LevelMax = 99;
	MTemp.FightSound = 63;
	MTemp.bSpawnOnDamage = true;
	MTemp.SpawnTimer = 5000;
	MTemp.SpawnTyp = 8; // schrottskels
	MTemp.SpawnAmount = 5;

	this.MT.Add(MTemp);
	//125 Red Chair

	MTemp = new TMonsterTyp();
	MTemp.h=2;
	MTemp.w=1;
	MTemp.Name = "Red Chair";
	MTemp.bNoDir = true;
	// Red Chair has Live 120 and spawns one of SpawnTyp 51 every 1000. HiddenRange 150 is set
	// after the level range.
	MTemp.Live = 120;
	MTemp.Damage = 1;
	MTemp.RangedDamage = 0;
	
	MTemp.Score = 250;
	MTemp.DropRate = 2;
	MTemp.StartAggro = 16;
	MTemp.FightSound = 12;
	
	MTemp.AnimationWalk = 6762;
	MTemp.AnimationWalkLength = 1;
	MTemp.AnimationTimer = 1;
	MTemp.AnimationShot = 83;
	MTemp.AnimationShotLength = 1;
	
	MTemp.RebirthCtr = 0;
	MTemp.VampireMorph = 0;
	MTemp.bImmobile = true;
	MTemp.bUndead = true;
	MTemp.bHuman = false;
	MTemp.bSpawn = true;
	MTemp.SpawnTyp = 51; // hare
	MTemp.SpawnTimer = 1000;
	MTemp.SpawnAmount = 1;
	
	// Dungeon Generator 
	MTemp.LevelMin = 70;
	MTemp.LevelMax = 100;
	MTemp.LevelTyp = 5; // constructs
	MTemp.HiddenRange = 150;
	
	this.MT.Add(MTemp);
	//126 Plant

	MTemp = new TMonsterTyp();
	MTemp.h=2;
	MTemp.w=2;
	MTemp.Name = "Plant immobile";
	// Plant immobile is 2 by 2 with walk 17550 (length 4) and AnimationTimer 200. It also sets
	// fight 17640 (length 7), shot 17558 (length 3) and hit 17670 (length 4), but no FightSound.
	MTemp.bImmobile = true;
	MTemp.Live = 8;
	MTemp.Armor = 0;
	MTemp.Damage = 1;
	MTemp.RangedDamage = 4;
	MTemp.ShotRand = 100;
	MTemp.Score = 20;
	MTemp.StartAggro = 10;
	
	MTemp.AnimationWalk = 17550;
	MTemp.AnimationWalkLength = 4;
	MTemp.AnimationTimer = 200;
	MTemp.AnimationFight = 17640;
	MTemp.AnimationFightLength = 7;
	MTemp.AnimationShot = 17558;
	MTemp.AnimationShotLength = 3;
	MTemp.AnimationHit = 17670;
	MTemp.AnimationHitLength = 4;
	MTemp.bNoDir = true;
	
	MTemp.RebirthCtr = 0;
	MTemp.VampireMorph = 0;
	MTemp.HiddenRange = 0;
	MTemp.bUndead = false;
	MTemp.bHuman = false;
	MTemp.bSpawnOnDamage = true;
	MTemp.SpawnTimer = 2000;
	MTemp.SpawnAmount = 1;
	MTemp.SpawnTyp = 127; // another mindflyer
	MTemp.LevelMin = 10;
	MTemp.LevelMax = 30;
	MTemp.LevelTyp = 8; // Overworld Creatures
	this.MT.Add(MTemp);
	//127 Plant2

	MTemp = new TMonsterTyp();
	MTemp.h=2;
	MTemp.w=2;
	MTemp.Name = "Plant mobile";
	// Plant mobile is not immobile. It has walk 17580 (length 7), fight 17610 (length 6) and shot
	// 17561 (length 3), shares the 17670 hit, and uses LevelTyp 0.
	MTemp.Live = 4;
	MTemp.Armor = 0;
	MTemp.Damage = 1;
	MTemp.ShotRand = 500;
	MTemp.RangedDamage = 4;
	MTemp.Score = 20;
	MTemp.StartAggro = 12;
	MTemp.FightSound = 12;
	
	MTemp.AnimationWalk = 17580;
	MTemp.AnimationWalkLength = 7;
	
	MTemp.AnimationFight = 17610;
	MTemp.AnimationFightLength = 6;
	
	MTemp.AnimationShot = 17561;
	MTemp.AnimationShotLength = 3;
	
	MTemp.AnimationHit = 17670;
	MTemp.AnimationHitLength = 4;
	MTemp.bNoDir = true;
	
	MTemp.RebirthCtr = 0;
	MTemp.VampireMorph = 0;
	MTemp.HiddenRange = 0;
	MTemp.bUndead = false;
	MTemp.bHuman = false;
	
	

	// Dungeon Generator 
	
	MTemp.LevelMin = 15;
	MTemp.LevelMax = 30;
	MTemp.LevelTyp = 0; // nope
	this.MT.Add(MTemp);
	//128 Plant3

	MTemp.Name = "Plant immobile II";
	// No new TMonsterTyp is created before this block, so MTemp still carries the Plant mobile
	// values. Every field written here overwrites the old one, and fields left unassigned keep the
	// Plant mobile values, such as h 2, w 2 and FightSound 12.
	MTemp.bImmobile = true;
	MTemp.Live = 10;
	MTemp.Armor = 0;
	MTemp.Damage = 1;
	MTemp.RangedDamage = 4;
	MTemp.ShotRand = 100;
	MTemp.Score = 20;
	MTemp.StartAggro = 10;
	
	MTemp.AnimationWalk = 17550;
	MTemp.AnimationWalkLength = 4;
	MTemp.AnimationTimer = 200;
	MTemp.AnimationFight = 17640;
	MTemp.AnimationFightLength = 7;
	MTemp.AnimationShot = 17558;
	MTemp.AnimationShotLength = 3;
	MTemp.AnimationHit = 17670;
	MTemp.AnimationHitLength = 4;
	MTemp.bNoDir = true;
	
	MTemp.RebirthCtr = 0;
	MTemp.VampireMorph = 0;
	MTemp.HiddenRange = 0;
	MTemp.bUndead = false;
	MTemp.bHuman = false;
	MTemp.bSpawnOnDamage = true;
	MTemp.SpawnTimer = 2000;
	MTemp.SpawnAmount = 2;
	MTemp.SpawnTyp = 127; // another mindflyer
	MTemp.LevelMin = 20;
	MTemp.LevelMax = 40;
	MTemp.LevelTyp = 8; // Overworld Creatures
	this.MT.Add(MTemp);
	//129 Plant4

	MTemp.Name = "Plant immobile III";
	// Again MTemp is not renewed, so this block starts from Plant immobile II. Of the values
	// written, only Name, Live 12, SpawnAmount 3 and the 25 to 50 range differ from that entry.
	MTemp.bImmobile = true;
	MTemp.Live = 12;
	MTemp.Armor = 0;
	MTemp.Damage = 1;
	MTemp.RangedDamage = 4;
	MTemp.ShotRand = 100;
	MTemp.Score = 20;
	MTemp.StartAggro = 10;
	
	MTemp.AnimationWalk = 17550;
	MTemp.AnimationWalkLength = 4;
	MTemp.AnimationTimer = 200;
	MTemp.AnimationFight = 17640;
	MTemp.AnimationFightLength = 7;
	MTemp.AnimationShot = 17558;
	MTemp.AnimationShotLength = 3;
	MTemp.AnimationHit = 17670;
	MTemp.AnimationHitLength = 4;
	MTemp.bNoDir = true;
	
	MTemp.RebirthCtr = 0;
	MTemp.VampireMorph = 0;
	MTemp.HiddenRange = 0;
	MTemp.bUndead = false;
	MTemp.bHuman = false;
	MTemp.bSpawnOnDamage = true;
	MTemp.SpawnTimer = 2000;
	MTemp.SpawnAmount = 3;
	MTemp.SpawnTyp = 127; // another mindflyer
	MTemp.LevelMin = 25;
	MTemp.LevelMax = 50;
	MTemp.LevelTyp = 8; // Overworld Creatures
	
	this.MT.Add(MTemp);


	//130 Freya

	MTemp = new TMonsterTyp();
	MTemp.h=1;
	MTemp.w=1;
	MTemp.Name = "Freya";
	// Freya is a boss with Score 0 and DropRate 0 and TeleportTimer 1000. It assigns no LevelMin
	// or LevelMax.
	MTemp.Live = 20;
	MTemp.Damage = 1;
	MTemp.Armor = 1;
	MTemp.RangedDamage = 0;
	MTemp.Score = 0;
	MTemp.DropRate = 0;
	MTemp.StartAggro = 8;
	MTemp.AnimationWalk = 12908;
	MTemp.AnimationWalkLength = 7;
	
	MTemp.RebirthCtr = 0;
	MTemp.VampireMorph = 0;
	MTemp.HiddenRange = 0;
	MTemp.bImmobile = false;
	MTemp.bUndead = false;
	MTemp.bHuman = true;
	MTemp.bBoss = true;
	MTemp.bLifeLeech = false;
	MTemp.StealthTimer = 0;
	MTemp.TeleportTimer = 1000;
	MTemp.LevelTyp = 0; // only diablo
	MTemp.FightSound = 82;
	this.MT.Add(MTemp);

	//131 Dracula

	MTemp = new TMonsterTyp();
	MTemp.h=1;
	MTemp.w=1;
	MTemp.Name = "Dracula";
	// Dracula copies Vampire's animation numbers but has Live 30 instead of 3, and Score 0 and
	// DropRate 0 instead of 50 and 5.
	MTemp.Live = 30;
	MTemp.Damage = 1;
	
	MTemp.RangedDamage = 0;
	MTemp.Score = 0;
	MTemp.DropRate = 0;
	MTemp.StartAggro = 1;
	MTemp.FightSound = 12;
	
	MTemp.AnimationWalk = 11865;
	MTemp.AnimationWalkLength = 8;
	MTemp.AnimationTimer = 100; // summon/hide time
	MTemp.AnimationShot = 83;
	MTemp.AnimationShotLength = 1;
	MTemp.AnimationMorphLength = 11;
	
	MTemp.RebirthCtr = 0;
	MTemp.VampireMorph = 0; 
	MTemp.bImmobile = false;
	MTemp.bUndead = true;
	MTemp.bHuman = false;
	MTemp.HiddenRange = 0;
	MTemp.bDetonation = false;
	MTemp.bLifeLeech = true;
	
	// Dungeon Generator 
	MTemp.LevelTyp = 0;
	MTemp.LevelMin = 25;
	MTemp.LevelMax = 55;
	MTemp.LevelTyp = 0; // only main quest
	this.MT.Add(MTemp);

	//132 Earth Golem
		MTemp = new TMonsterTyp();
	MTemp.h=1;
	MTemp.w=1;
	MTemp.Name = "Earth Golem";

	// Earth Golem and Water Golem share one layout with bDetonation. Earth spawns one of SpawnTyp
	// 9 every 1000, while Water spawns two of SpawnTyp 7 every 800 and has more Live and Score.
	MTemp.Live = 16;
	MTemp.Damage = 1;
	MTemp.RangedDamage = 0;
	MTemp.ShotRand = 500;
	MTemp.Score = 30;
	MTemp.DropRate = 7;
	MTemp.StartAggro = 1;
	
	MTemp.AnimationWalk = 17760;
	MTemp.AnimationWalkLength = 8;
	
	
	MTemp.RebirthCtr = 0;
	MTemp.bUndead = false;
	MTemp.bHuman = false;
	MTemp.bDetonation = true;
	
	// Dungeon Generator 
	MTemp.LevelMin = 50;
	MTemp.LevelMax = 75;
	MTemp.LevelTyp = 1; // cave
	MTemp.FightSound = 56;

	MTemp.bSpawnOnDamage = true; // spawn Earth rocks
	MTemp.SpawnTyp = 9;
	MTemp.SpawnTimer = 1000;
	MTemp.SpawnAmount = 1;
	this.MT.Add(MTemp);
	//133 water  Golem

		MTemp = new TMonsterTyp();
	MTemp.h=1;
	MTemp.w=1;
	MTemp.Name = "Water Golem";

	MTemp.Live = 20;
	MTemp.Damage = 1;
	MTemp.RangedDamage = 0;
	MTemp.ShotRand = 500;
	MTemp.Score = 35;
	MTemp.DropRate = 6;
	MTemp.StartAggro = 1;
	
	MTemp.AnimationWalk = 17880;
	MTemp.AnimationWalkLength = 8;
	
	
	MTemp.RebirthCtr = 0;
	MTemp.bUndead = false;
	MTemp.bHuman = false;
	MTemp.bDetonation = true;
	
	// Dungeon Generator 
	MTemp.LevelMin = 60;
	MTemp.LevelMax = 85;
	MTemp.LevelTyp = 1; // cave
	MTemp.FightSound = 56;

	MTemp.bSpawnOnDamage = true; // spawn minor sprites
	MTemp.SpawnTyp = 7;
	MTemp.SpawnTimer = 800;
	MTemp.SpawnAmount = 2;
	this.MT.Add(MTemp);

	
	//134 Willy Ratz
		MTemp = new TMonsterTyp();
	MTemp.h=1;
	MTemp.w=1;
	MTemp.Name = "Willy Ratz";

	// Willy Ratz and the three blocks after it are short: LevelTyp 0, FightSound 56, and no level
	// range. They leave bUndead and bHuman unassigned.
	MTemp.Live = 4;
	MTemp.Damage = 1;
	MTemp.RangedDamage = 0;
	MTemp.ShotRand = 500;
	MTemp.Score = 0;
	MTemp.DropRate = 10;
	MTemp.StartAggro = 12;
	
	MTemp.AnimationWalk = 17888;
	MTemp.AnimationWalkLength = 7;
	
	
	MTemp.RebirthCtr = 0;
	
	MTemp.LevelTyp = 0; // only main quest
	MTemp.FightSound = 56;
	this.MT.Add(MTemp);
	
	//135  GreenHornedOgre
		MTemp = new TMonsterTyp();
	MTemp.h=1;
	MTemp.w=1;
	MTemp.Name = "Green Horned ogre";

	MTemp.Live = 2;
	MTemp.Damage = 1;
	
	MTemp.Score = 0;
	MTemp.DropRate = 0;
	MTemp.StartAggro = 12;
	
	MTemp.AnimationWalk = 17768;
	MTemp.AnimationWalkLength = 7;
	
	
	MTemp.RebirthCtr = 0;
	
	MTemp.LevelTyp = 0; // only main quest
	MTemp.FightSound = 56;
	this.MT.Add(MTemp);
	
	
	//136 Werbear	
		MTemp = new TMonsterTyp();
	MTemp.h=1;
	MTemp.w=1;
	MTemp.Name = "Brown Werbear";

	MTemp.Live = 10;
	MTemp.Damage = 1;
	
	MTemp.Score = 0;
	MTemp.DropRate = 0;
	MTemp.StartAggro = 16;
	
	MTemp.AnimationWalk = 16673;
	MTemp.AnimationWalkLength = 7;
	
	
	MTemp.RebirthCtr = 0;
	
	MTemp.LevelTyp = 0; // only main quest
	MTemp.FightSound = 56;
	this.MT.Add(MTemp);

	//137 White Werbear
	MTemp = new Tribes.ClientGUI1.TMonsterTyp();
	MTemp.h=1;
	MTemp.w=1;
	
	MTemp.Name = "White Werbear";
	MTemp.Live = 12;
	MTemp.Damage = 1;
	
	MTemp.RangedDamage = 0;
	
	MTemp.Score = 0;
	MTemp.DropRate = 0;
	MTemp.StartAggro = 18;
	
	MTemp.AnimationWalk = 14903;
	MTemp.AnimationWalkLength = 7;
	
	
	MTemp.RebirthCtr = 0;
	
	
	MTemp.LevelTyp = 0; // only main quest
	MTemp.FightSound = 56;
	
		
	this.MT.Add(MTemp);
	
	


	//138-140 multimonster
	for(k=0;k<3;k++)
	{
	// The Elephantkeeper loop runs k from 0 to 2. ShotRand is 80, 70, 60; AnimationWalk counts
	// down 1886, 1885, 1884; SpawnTimer is 5000, 4000, 3000. All three are fixed at level 99, and
	// passes after the first get bDecrement.
	MTemp = new TMonsterTyp();
	MTemp.h=1;
	MTemp.w=1;
	MTemp.Name = "Elephantkeeper "+(k+1); // Elephantkeeper 
	
	MTemp.Live = 20;
	MTemp.DropRate = 0;
	MTemp.Damage = 2;
	MTemp.RangedDamage = 2;
	MTemp.ShotSpeed = 4;
	MTemp.ShotRand = 80-k*10;
	MTemp.Score = 0;
	MTemp.bNoDir = true;
	MTemp.StartAggro = 48;
	MTemp.FightSound = 12;
	
	MTemp.AnimationWalk = 1886-k;
	MTemp.AnimationWalkLength = 1;
	
	MTemp.AnimationShot = 89;
	MTemp.AnimationShotLength = 1;
	MTemp.bImmobile = true;
	MTemp.bDetonation = true;
	MTemp.LevelTyp = 7; 
	MTemp.LevelMin = 99;
	MTemp.LevelMax = 99;
	MTemp.FightSound = 63;
	MTemp.bSpawnOnDamage = true;
	MTemp.SpawnTimer = 5000-k*1000;
	MTemp.SpawnTyp = 17; // hidden skels
	MTemp.SpawnAmount = 5;

	if (k>0) {
		MTemp.bDecrement = true;
		MTemp.bDetonation = false;
	}
		
	this.MT.Add(MTemp);
	}

//141-143 multimonster 2
	for(l=0;l<3;l++)
	{
	// The Daemonkeeper loop runs l from 0 to 2 with Live 25. ShotRand is 60, 50, 40; AnimationWalk
	// is 1889, 1888, 1887, just above the elephantkeepers' starts; SpawnTimer is 4500, 3500, 2500.
	MTemp = new TMonsterTyp();
	MTemp.h=1;
	MTemp.w=1;
	MTemp.Name = "Daemonkeeper "+(l+1); // Daemonkeeper 
	
	MTemp.Live = 25;
	MTemp.DropRate = 0;
	MTemp.Damage = 2;
	MTemp.RangedDamage = 2;
	MTemp.ShotSpeed = 4;
	MTemp.ShotRand = 60-l*10;
	MTemp.Score = 0;
	MTemp.bNoDir = true;
	MTemp.StartAggro = 48;
	MTemp.FightSound = 12;
	
	MTemp.AnimationWalk = 1889-l;
	MTemp.AnimationWalkLength = 1;
	
	MTemp.AnimationShot = 89;
	MTemp.AnimationShotLength = 1;
	MTemp.bImmobile = true;
	MTemp.bDetonation = true;
	MTemp.LevelTyp = 7; 
	MTemp.LevelMin = 99;
	MTemp.LevelMax = 99;
	MTemp.FightSound = 63;
	MTemp.bSpawnOnDamage = true;
	MTemp.SpawnTimer = 4500-l*1000;
	MTemp.SpawnTyp = 17; // hidden skels
	MTemp.SpawnAmount = 5;

	if (l>0) {
		MTemp.bDecrement = true;
		MTemp.bDetonation = false;
	}
		
	this.MT.Add(MTemp);
	}

	//144 Excalibur stone
	MTemp = new TMonsterTyp();
	MTemp.h=2;
	MTemp.w=1;
	MTemp.Name = "Excalibur stone";
	MTemp.bNoDir = true;
	// Excalibur stone has Live 1 and spawns SpawnTyp 55 on damage every 5000, with no SpawnAmount.
	MTemp.Live = 1;
	MTemp.Damage = 1;
	MTemp.RangedDamage = 0;
	MTemp.Score = 0;
	MTemp.DropRate = 0;
	MTemp.StartAggro = 16;
	MTemp.FightSound = 12;
	
	MTemp.AnimationWalk = 217;
	MTemp.AnimationWalkLength = 1;
	MTemp.AnimationTimer = 1;
	MTemp.AnimationShot = 83;
	MTemp.AnimationShotLength = 1;
	
	MTemp.RebirthCtr = 0;
	MTemp.VampireMorph = 0;
	MTemp.bImmobile = true;
	MTemp.bUndead = true;
	MTemp.bHuman = false;
	MTemp.bSpawnOnDamage = true;
	MTemp.SpawnTyp = 55; // summon b founder
	MTemp.SpawnTimer = 5000;
	
	// Dungeon Generator 
	MTemp.LevelMin = 5;
	MTemp.LevelMax = 35;
	MTemp.LevelTyp = 0; // only drag staff quest
	this.MT.Add(MTemp);

	//145 Wolve
	MTemp = new TMonsterTyp();
	MTemp.h=1;
	MTemp.w=1;
	MTemp.Name = "Wolve";

	// Wolve has Live 1 and the narrowest cave range in the table, levels 1 to 2.
	MTemp.Live = 1;
	MTemp.Damage = 1;
	
	MTemp.Score = 1;
	MTemp.DropRate = 0;
	MTemp.StartAggro = 18;
	
	MTemp.AnimationWalk = 13268;
	MTemp.AnimationWalkLength = 7;
	
	MTemp.RebirthCtr = 0;
	
	MTemp.bUndead = false;
	MTemp.bHuman = false;
	
	MTemp.ShotRand = 500;
	MTemp.StealthTimer = 0;
	
	// Dungeon Generator 
	MTemp.LevelMin = 1;
	MTemp.LevelMax = 2;
	MTemp.LevelTyp = 1; // cave
	this.MT.Add(MTemp);
	
	//146 White Wizard

	MTemp = new TMonsterTyp();
	MTemp.h=1;
	MTemp.w=1;
	MTemp.Name = "White Wizard";
	MTemp.Live = 10;
	MTemp.Damage = 1;
	
	MTemp.RangedDamage = 0;
	MTemp.Armor = 0;
	MTemp.Score = 0;
	MTemp.DropRate = 0;
	MTemp.StartAggro = 12;
	MTemp.FightSound = 12;
	
	MTemp.AnimationWalk = 13148;
	MTemp.AnimationWalkLength = 7;
	
	// White Wizard combines HiddenRange 200 and TeleportTimer 50 with bSpawn, over the short range
	// 39 to 41.
	MTemp.HiddenRange = 200;

	MTemp.RebirthCtr = 0;
	
	MTemp.bUndead = false;
	MTemp.bHuman = false;
	
	
	MTemp.TeleportTimer = 50;
	
	MTemp.StealthTimer = 800;
	
	// Dungeon Generator 
	MTemp.LevelMin = 39;
	MTemp.LevelMax = 41;
	MTemp.LevelTyp = 3; // Human
	MTemp.bSpawn = true; 
	MTemp.SpawnTyp = 24; // spawn wiz at ds 40
	MTemp.SpawnTimer = 5000;
	this.MT.Add(MTemp);
	
	//147 Trapper
	MTemp = new TMonsterTyp();
	MTemp.h=1;
	MTemp.w=1;
	MTemp.Name = "Trapper";
	MTemp.Live = 3;
	MTemp.Damage = 1;
	MTemp.Armor = 0;
	MTemp.RangedDamage = 0;
	MTemp.Score = 0;
	MTemp.DropRate = 0;
	MTemp.StartAggro = 9;
	MTemp.FightSound = 12;
	
	MTemp.AnimationWalk = 13388;
	MTemp.AnimationWalkLength = 7;
	
	
	MTemp.RebirthCtr = 0;
	// Trapper shares Bat's VampireMorph of 5 and spawns two of SpawnTyp 145 on damage every 5000.
	MTemp.VampireMorph = 5;
	MTemp.HiddenRange = 200;
	MTemp.bImmobile = false;
	MTemp.bUndead = false;
	MTemp.bHuman = true;
	MTemp.bBoss = false;
	MTemp.bLifeLeech = false;
	MTemp.StealthTimer = 0;
	MTemp.bSpawn = false;
	MTemp.bSpawnOnDamage = true;
	MTemp.SpawnTimer = 5000;
	MTemp.SpawnTyp = 145;
	MTemp.SpawnAmount = 2;
	MTemp.TeleportTimer = 0;
	MTemp.LevelMin = 5;
	MTemp.LevelMax = 15;
	MTemp.LevelTyp = 4; // Marauders
	MTemp.FightSound = 82;
	this.MT.Add(MTemp);
	
	// 148 skull
	MTemp = new TMonsterTyp();
	MTemp.h=1;
	MTemp.w=1;
	MTemp.Name = "Skull";
	
	// Skull has Live 1 and StartAggro 25, with a grave range of only 7 to 11.
	MTemp.Live = 1;
	MTemp.Damage = 1;
	MTemp.RangedDamage = 0;
	MTemp.Score = 0;
	MTemp.DropRate = 0;
	MTemp.StartAggro = 25;
	
	MTemp.AnimationWalk = 12639;
	MTemp.AnimationWalkLength = 6;

	MTemp.RebirthCtr = 0;
	MTemp.bUndead = true;
	MTemp.bHuman = false;
	
	MTemp.ShotRand = 500;
	MTemp.StealthTimer = 800;
	
	// Dungeon Generator 
	MTemp.LevelMin = 7;
	MTemp.LevelMax = 11;
	MTemp.LevelTyp = 2; //  grave Chambers only
	this.MT.Add(MTemp);

	//149 MUMMY 
	MTemp = new TMonsterTyp();
	MTemp.h=1;
	MTemp.w=1;
	
	// Mummy Run and Mummy Walk share AnimationHit 16944 (length 6) and TeleportTimer 2000. Walk
	// adds bDecrement, HiddenRange 230, Live 4 and group 2, while Run uses group 0.
	MTemp.Name = "Mummy Run";
	
	MTemp.Live = 2;
	MTemp.Damage = 1;
	MTemp.Armor = 0;
	MTemp.RangedDamage = 0;
	MTemp.ShotRand = 500;
	
	MTemp.Score = 25;
	MTemp.DropRate = 50;
	
	MTemp.StartAggro = 24;
	MTemp.FightSound = 12;
	
	MTemp.AnimationWalk = 15024;
	MTemp.AnimationWalkLength = 6;
	
	MTemp.AnimationHit = 16944;
	MTemp.AnimationHitLength = 6;

	MTemp.RebirthCtr = 0;
	MTemp.VampireMorph = 0;
	MTemp.HiddenRange = 0;
	MTemp.bImmobile = false;
	MTemp.bUndead = true;
	MTemp.bHuman = false;
	MTemp.bBoss = false;
	MTemp.bLifeLeech = false;
	MTemp.StealthTimer = 0;
	MTemp.TeleportTimer = 2000;
	MTemp.LevelMin = 10;
	MTemp.LevelMax = 50;
	MTemp.LevelTyp = 0; // main quest
	this.MT.Add(MTemp);

		//150 MUMMY walk
	MTemp = new TMonsterTyp();
	MTemp.h=1;
	MTemp.w=1;
	MTemp.bDecrement = true;
	
	MTemp.Name = "Mummy Walk";
	
	MTemp.Live = 4;
	MTemp.Damage = 1;
	MTemp.Armor = 0;
	MTemp.RangedDamage = 0;
	MTemp.ShotRand = 500;
	
	MTemp.Score = 5;
	MTemp.DropRate = 0;
	
	MTemp.StartAggro = 1;
	MTemp.FightSound = 12;
	
	MTemp.AnimationWalk = 9353;
	MTemp.AnimationWalkLength = 7;
	
	MTemp.AnimationHit = 16944;
	MTemp.AnimationHitLength = 6;

	MTemp.RebirthCtr = 0;
	MTemp.VampireMorph = 0;
	MTemp.HiddenRange = 230;
	MTemp.bImmobile = false;
	MTemp.bUndead = true;
	MTemp.bHuman = false;
	MTemp.bBoss = false;
	MTemp.bLifeLeech = false;
	MTemp.StealthTimer = 0;
	MTemp.TeleportTimer = 2000;
	MTemp.LevelMin = 10;
	MTemp.LevelMax = 50;
	MTemp.LevelTyp = 2; // grave
	this.MT.Add(MTemp);
		
	// 151  Frozen water
	MTemp = new TMonsterTyp();
	MTemp.h=1;
	MTemp.w=1;
	// Frozen Water is a fixed object that spawns one of SpawnTyp 133 every 5000, with
	// AnimationTimer 400 over a walk cycle of 4.
	MTemp.Name = "Frozen Water";
	MTemp.bNoDir = true;
	MTemp.Live = 5;
	MTemp.Damage = 1;
	MTemp.RangedDamage = 0;
	MTemp.Score = 0;
	MTemp.DropRate = 0;
	MTemp.StartAggro = 16;
	MTemp.FightSound = 12;
	
	MTemp.AnimationWalk = 3160;
	MTemp.AnimationWalkLength = 4;
	MTemp.AnimationTimer = 400;
	
	MTemp.RebirthCtr = 0;
	MTemp.VampireMorph = 0;
	MTemp.bImmobile = true;
	MTemp.bUndead = false;
	MTemp.bHuman = false;
	MTemp.bSpawn = true;
	MTemp.SpawnTyp = 133;
	MTemp.SpawnTimer = 5000;
	MTemp.SpawnAmount = 1;
	// Dungeon Generator 
	MTemp.LevelMin = 65;
	MTemp.LevelMax = 80;
	MTemp.LevelTyp = 5; // constructs
	MTemp.HiddenRange = 0;
	
	this.MT.Add(MTemp);


	//152 blue wyvern

	MTemp = new TMonsterTyp();
	MTemp.h=4;
	MTemp.w=6;
	// The Name has a leading and a trailing space. Blue wyvern has the same 4 by 6 h and w as the
	// Dragonkeeper, and its SpawnTimer of 10000 is twice the 5000 many spawners use. Its LevelTyp
	// is 0 even though a range is filled in.
	MTemp.Name = " Blue wyvern ";
	MTemp.Live = 100;
	MTemp.bAE = true;
	MTemp.DropRate = 1;
	MTemp.Damage = 4;
	MTemp.RangedDamage = 5;
	MTemp.ShotSpeed = 8;
	MTemp.ShotRand = 75;
	MTemp.Score = 1000;
	MTemp.bNoDir = true;
	MTemp.StartAggro = 16;
	MTemp.FightSound = 12;
	MTemp.AnimationWalk = 18000;
	MTemp.AnimationWalkLength = 7;
	MTemp.AnimationTimer = 30;
	
	MTemp.AnimationShot = 75;
	MTemp.AnimationShotLength = 7;
	MTemp.bImmobile = true;
	MTemp.bDetonation = true;
	MTemp.LevelTyp = 0; // only named quest
	MTemp.LevelMin = 60;
	MTemp.LevelMax = 89;
	MTemp.FightSound = 63;
	MTemp.bSpawn = true;
	MTemp.SpawnTimer = 10000;
	MTemp.SpawnTyp = 29;
	MTemp.SpawnAmount = 1;
	this.MT.Add(MTemp);


	//153 SpearMan
	MTemp = new TMonsterTyp();
	MTemp.h=1;
	MTemp.w=1;
	// SpearMan is a bArcher with RangedDamage 1 and AnimationFight 18126 of length 9.
	MTemp.Name = "SpearMan";
	MTemp.Live = 2;
	MTemp.Damage = 1;
	MTemp.Armor = 0;
	MTemp.RangedDamage = 1;
	MTemp.bArcher = true;
	MTemp.AnimationFight = 18126;
	MTemp.AnimationFightLength = 9;
	
	MTemp.AnimationHit = 4781;
	MTemp.AnimationHitLength = 4;
	MTemp.ShotRand = 1000;
	MTemp.Score = 4;
	MTemp.DropRate = 8;
	
	MTemp.StartAggro = 10;
	MTemp.FightSound = 12;
	
	MTemp.AnimationWalk = 18006;
	MTemp.AnimationWalkLength = 8;
	
	MTemp.AnimationShot = 69;
	MTemp.AnimationShotLength = 1;
	MTemp.RebirthCtr = 0;
	MTemp.VampireMorph = 0;
	MTemp.HiddenRange = 0;
	MTemp.bImmobile = false;
	MTemp.bUndead = false;
	MTemp.bHuman = true;
	MTemp.bBoss = false;
	MTemp.bLifeLeech = false;
	MTemp.StealthTimer = 0;
	MTemp.TeleportTimer = 0;
	MTemp.LevelMin = 2;
	MTemp.LevelMax = 16;
	MTemp.LevelTyp = 3; // Human
	MTemp.FightSound = 82;
	this.MT.Add(MTemp);

	//154 ClubMan
	MTemp = new TMonsterTyp();
	MTemp.h=1;
	MTemp.w=1;
	// ClubMan leaves both spawn flags false but still stores SpawnTimer 500 and SpawnTyp 18.
	MTemp.Name = "ClubMan";
	MTemp.Live = 2;
	MTemp.Damage = 1;
	MTemp.Armor = 0;
	MTemp.RangedDamage = 0;
	
	MTemp.AnimationHit = 3850;
	MTemp.AnimationHitLength = 5;
	MTemp.ShotRand = 1000;
	MTemp.Score = 4;
	MTemp.DropRate = 10;
	
	MTemp.StartAggro = 10;
	MTemp.FightSound = 12;
	
	MTemp.AnimationWalk = 18246;
	MTemp.AnimationWalkLength = 8;
	
	MTemp.AnimationShot = 69;
	MTemp.AnimationShotLength = 1;
	MTemp.RebirthCtr = 0;
	MTemp.VampireMorph = 0;
	MTemp.HiddenRange = 0;
	MTemp.bImmobile = false;
	MTemp.bUndead = false;
	MTemp.bHuman = true;
	MTemp.bBoss = false;
	MTemp.bLifeLeech = false;
	MTemp.StealthTimer = 0;
	MTemp.bSpawn = false;
	MTemp.bSpawnOnDamage = false;
	MTemp.SpawnTimer = 500;
	MTemp.SpawnTyp = 18;
	MTemp.TeleportTimer = 0;
	MTemp.LevelMin = 1;
	MTemp.LevelMax = 12;
	MTemp.LevelTyp = 3; // Human
	MTemp.FightSound = 82;
	this.MT.Add(MTemp);


	//155 Grave Asian

	MTemp = new TMonsterTyp();
	MTemp.h=1;
	MTemp.w=1;
	// Grave Asian has Live 8 and spawns SpawnTyp 18 every 2500, confined to levels 24 to 26 in
	// group 5.
	MTemp.Name = "Grave Asian";
	MTemp.Live = 8;
	MTemp.bNoDir = true;
	MTemp.Damage = 1;
	MTemp.RangedDamage = 0;
	
	MTemp.Score = 100;
	MTemp.DropRate = 50;
	MTemp.StartAggro = 16;
	MTemp.FightSound = 12;
	
	MTemp.AnimationWalk = 18441;
	MTemp.AnimationWalkLength = 1;
	MTemp.AnimationTimer = 1;
	MTemp.AnimationShot = 83;
	MTemp.AnimationShotLength = 1;
	
	MTemp.RebirthCtr = 0;
	MTemp.VampireMorph = 0;
	MTemp.bImmobile = true;
	MTemp.bUndead = true;
	MTemp.bHuman = false;
	MTemp.bSpawn = true;
	MTemp.SpawnTyp = 18; 
	MTemp.SpawnTimer = 2500;
	MTemp.LevelMin = 24;
	MTemp.LevelMax = 26;
	MTemp.LevelTyp = 5; // Constructs
	this.MT.Add(MTemp);
	
	//156 medusa

	MTemp = new TMonsterTyp();
	MTemp.h=1;
	MTemp.w=1;
	// Medusa Head assigns bNoDir twice with the same value. It spawns eight of SpawnTyp 52 every
	// 5000.
	MTemp.Name = "Medusa Head";
	MTemp.bNoDir = true;
	MTemp.Live = 7;
	MTemp.Damage = 1;
	MTemp.RangedDamage = 0;
	MTemp.Score = 0;
	MTemp.DropRate = 0;
	MTemp.StartAggro = 16;
	MTemp.FightSound = 12;
	
	MTemp.AnimationWalk = 3175;
	MTemp.AnimationWalkLength = 3;
	MTemp.AnimationTimer = 100;
	
	MTemp.RebirthCtr = 0;
	MTemp.VampireMorph = 0;
	MTemp.bImmobile = true;
	MTemp.bNoDir = true;
	MTemp.bUndead = false;
	MTemp.bHuman = false;
	MTemp.bSpawn = true;
	MTemp.SpawnTyp = 52; // medusa head
	MTemp.SpawnTimer = 5000;
	MTemp.SpawnAmount = 8;
	MTemp.LevelMin = 30;
	MTemp.LevelMax = 32;
	MTemp.LevelTyp = 5; // constructs
	MTemp.HiddenRange = 0;
	this.MT.Add(MTemp);


	//157-160 Facekeeper 1-4
	for(m=0;m<4;m++)
	{
	// The Facekeeper loop runs m from 0 to 3. ShotRand is 80 down to 50, AnimationWalk is 226 to
	// 229, SpawnTimer is 5000 down to 2000, and SpawnAmount is 4 down to 1. All of them have
	// bDetonation false and both spawn flags set.
	MTemp = new TMonsterTyp();
	MTemp.h=1;
	MTemp.w=1;
	MTemp.Name = "Facekeeper "+(m+1); // Facekeeper 
	
	MTemp.Live = 1;
	MTemp.DropRate = 10;
	MTemp.Damage = 2;
	MTemp.RangedDamage = 2;
	MTemp.ShotSpeed = 4;
	MTemp.ShotRand = 80-m*10;
	MTemp.Score = 100;
	MTemp.bNoDir = true;
	MTemp.StartAggro = 48;
	MTemp.FightSound = 12;
	
	MTemp.AnimationWalk = 226+m;
	MTemp.AnimationWalkLength = 1;
	
	MTemp.AnimationShot = 89;
	MTemp.AnimationShotLength = 1;
	MTemp.bImmobile = true;
	MTemp.bDetonation = false;
	MTemp.LevelTyp = 5; 
	MTemp.FightSound = 63;
	MTemp.bSpawn = true;
	MTemp.bSpawnOnDamage = true;
	MTemp.SpawnTimer = 5000-m*1000;
	MTemp.SpawnTyp = 148; // hidden GKskels
	MTemp.SpawnAmount = 4-m;

	if (m>0) {
		MTemp.bDecrement = true;
		MTemp.bDetonation = false;
	}
	// Only m = 3 gets a level range, 20 to 22. Passes 0 to 2 keep LevelMin and LevelMax at a new
	// instance's starting values.
	if (m==3) {
		MTemp.LevelMin = 20;
		MTemp.LevelMax = 22;
	}
		
	this.MT.Add(MTemp);
	}



	//161 Djinnbottle
	for(j=0;j<1;j++)
	{
	// This loop runs once, with j = 0, so every term that multiplies or subtracts j adds nothing.
	// The result is the Name "Djin Bottle 1", DropRate 2, ShotRand 80, AnimationWalk 225 (just
	// below the Facekeepers' 226) and SpawnTimer 1000.
	MTemp = new TMonsterTyp();
	
	MTemp.Name = "Djin Bottle "+(j+1); // Djinbottle 
	
	MTemp.Live = 4;
	MTemp.DropRate = 2-j;
	MTemp.Damage = 2;
	MTemp.RangedDamage = 2;
	MTemp.ShotSpeed = 4;
	MTemp.ShotRand = 80-j*10;
	MTemp.Score = 500;
	MTemp.bNoDir = true;
	MTemp.StartAggro = 48;
	MTemp.FightSound = 12;
	MTemp.h=1;
	MTemp.w=1;
	MTemp.AnimationWalk = 225+j;

	MTemp.AnimationWalkLength = 1;
	
	MTemp.AnimationShot = 89;
	MTemp.AnimationShotLength = 1;
	MTemp.bImmobile = true;
	MTemp.bDetonation = true;
	MTemp.LevelTyp = 5; 
	MTemp.FightSound = 63;
	MTemp.bSpawn = true;
	MTemp.bSpawnOnDamage = true;
	MTemp.SpawnTimer = 1000-j*1000;
	MTemp.SpawnTyp = 24; // genie d30
	// / and % bind tighter than + and are evaluated left to right, so this is ((Round / 4) % 4) +
	// 1. With integer arithmetic and a non-negative Round the result is 1 to 4: Round 13 gives 3,
	// then 3, then 4; Round 16 gives 4, then 0, then 1. The value is fixed when this line runs.
	MTemp.SpawnAmount = 1+Round/4%4;
	MTemp.LevelMin = 30;
	MTemp.LevelMax = 32;
		
	this.MT.Add(MTemp);
	}
			// MEssage-Description
	for(k=0;k<this.MT.Count;k++)
	{
		// ArrayList stores plain objects, so each entry is cast back to TMonsterTyp. Every Add
		// above passes a TMonsterTyp, so the cast matches each entry. k restarts at 0 and runs to
		// MT.Count.
		MTemp = (Tribes.ClientGUI1.TMonsterTyp)this.MT[k];
		// Report is called once per entry with the name and the position, for example "Basilisk:
		// 0", so the output lists positions in the order of the Add calls.
		Report(MTemp.Name+": "+k);
	}

	// The total is reported last, after all the per-entry lines.
	Report(this.MT.Count+" Creatures loaded.");
	}
	#endregion


	}
}
