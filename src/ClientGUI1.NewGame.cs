/*
 * Sets up and resets a game session for the form. It wraps every random draw in a counted helper,
 * builds the starting players and monsters, rolls a quest list and resets all per-game state in
 * NewGame. Two in-game effects, a magic burst and trap placement, rewrite board tiles.
 * InitGameData creates rand, Player and Monster, and NewGame and InitQuests then rely on them.
 * Because all randomness passes through RandNext, randctr records the order of draws, and with
 * DETAIL above 2 each draw is shown. DoMagic and DropMine change gameBoard cells and write changed
 * Monster or Player entries back into their ArrayLists.
 */
using System;
using System.Drawing.Text;
using System.Collections;
using System.Windows.Forms;
namespace Tribes
{
    public partial class ClientGUI1 : System.Windows.Forms.Form
    {
        /// <summary>
        /// Returns a value from 0 to max − 1, so RandNext(4) yields 0, 1, 2 or 3. The result is
        /// also left in randakt, and randctr counts the call.
        /// </summary>
        public int RandNext(int max)
        {
            // The counter goes up before the range check, so even a call with max ≤ 0 counts as a
            // draw and keeps the numbering shown by ShowRand in step with the calls made.
            randctr = (randctr + 1);
            // rand.Next is only called for a positive max. Otherwise no value is taken from rand,
            // the result is 0 and, with TEST on, the case is reported.
            if (max > 0)
            {
                randakt = rand.Next(max);
            }
            else
            {
                randakt = 0;
                if (TEST > 0)
                {
                    Report("Max Random<=0!");
                }
            }
            // At detail levels above 2, each draw is shown as counter:value. For example, a 17th
            // call that returns 3 shows "17:3".
            if (DETAIL > 2)
            {
                ShowRand(((randctr.ToString() + ":") + randakt.ToString()));
            }
            return randakt;
        }
        
        /// <summary>
        /// Same bookkeeping as the one-argument form, but the draw runs from min up to max − 1:
        /// RandNext(2, 13) yields 2 to 12. Only max is compared with zero; min goes to rand.Next
        /// unchanged.
        /// </summary>
        public int RandNext(int min, int max)
        {
            randctr = (randctr + 1);
            if (max > 0)
            {
                randakt = rand.Next(min, max);
            }
            else
            {
                randakt = 0;
                if (TEST > 0)
                {
                    Report("Max Random<0!");
                }
            }
            if (DETAIL > 2)
            {
                ShowRand(((randctr.ToString() + ":") + randakt.ToString()));
            }
            return randakt;
        }
        
        /// <summary>
        /// Creates the generator rand, the Player list and the Monster list that NewGame,
        /// InitQuests and both RandNext overloads use, so it runs ahead of them.
        /// </summary>
        public void InitGameData()
        {
            if (TEST > 0)
            {
                Report("InitGameData");
            }
            // The seed is drawn below the number of hundredths-style ticks since midnight: at
            // 10:30:15.250 the bound is 3600000 + 180000 + 1500 + 250 = 3781750. The largest
            // bound, just before midnight, is 8640899, which fits in an int. At exactly
            // 00:00:00.000 the bound is 0 and Next returns 0.
            System.Random r = new System.Random();
            System.DateTime d = System.DateTime.Now;
            this.Seed = r.Next((((((d.Hour * 360000) 
                            + (d.Minute * 6000)) 
                            + (d.Second * 100)) 
                            + d.Millisecond)));
            // All later RandNext draws come from this generator. Keeping Seed therefore reproduces
            // the same quest rolls and monster positions for the same sequence of calls.
            this.rand = new System.Random(this.Seed);
            this.InitMonsterTyp();
            this.InitPlayerData();
            // Two players are always created, at tiles (12,7) and (2,7). bQuartett adds two more
            // at (2,0) and (12,0), so the list holds 2 or 4 entries in that order. Each starts
            // with 3 lives, dir 4, Modus 0, and -1 in dir2 and ShoundSound.
            this.Player = new System.Collections.ArrayList();
            ClientGUI1.PlayerTyp newPlayer;
            newPlayer = new ClientGUI1.PlayerTyp();
            newPlayer.Live = 3;
            newPlayer.x = 12;
            newPlayer.y = 7;
            newPlayer.dir = 4;
            newPlayer.Modus = 0;
            newPlayer.dir2 = -1;
            newPlayer.ShoundSound = -1;
            this.Player.Add(newPlayer);
            newPlayer = new ClientGUI1.PlayerTyp();
            newPlayer.Live = 3;
            newPlayer.x = 2;
            newPlayer.y = 7;
            newPlayer.dir = 4;
            newPlayer.Modus = 0;
            newPlayer.dir2 = -1;
            newPlayer.ShoundSound = -1;
            this.Player.Add(newPlayer);
            if (this.bQuartett)
            {
                newPlayer = new ClientGUI1.PlayerTyp();
                newPlayer.Live = 3;
                newPlayer.x = 2;
                newPlayer.y = 0;
                newPlayer.dir = 4;
                newPlayer.Modus = 0;
                newPlayer.dir2 = -1;
                newPlayer.ShoundSound = -1;
                this.Player.Add(newPlayer);
                newPlayer = new ClientGUI1.PlayerTyp();
                newPlayer.Live = 3;
                newPlayer.x = 12;
                newPlayer.y = 0;
                newPlayer.dir = 4;
                newPlayer.Modus = 0;
                newPlayer.dir2 = -1;
                newPlayer.ShoundSound = -1;
                this.Player.Add(newPlayer);
            }
            // Exactly MonsterMax monsters are placed, and MonsterTotal records that count.
            this.MonsterTotal = this.MonsterMax;
            this.Monster = new System.Collections.ArrayList();
            int k = 0;
            while (k < this.MonsterTotal)
            {
                ClientGUI1.MonsterTyp tmpMonster = new ClientGUI1.MonsterTyp();
                bool bOK = false;
                
                // Rejection sampling: x is drawn from 2..12 and y from 1..4, and a position is
                // kept only if its 2×2 block (x/2, y/2) is free. For example, x=5, y=3 and x=4,
                // y=2 both fall in block (2,1), so the second one is redrawn. There are 6 × 3 = 18
                // blocks, so at most 18 monsters fit; the loop keeps retrying until a free block
                // turns up.
                while ((bOK == false))
                {
                    tmpMonster.x = this.RandNext(2, 13);
                    tmpMonster.y = this.RandNext(1, 5);
                    bOK = true;
                    int i = 0;
                    // Only the k monsters already placed are compared. A clash clears bOK and a
                    // new position is drawn. Each retry costs two RandNext calls, so randctr after
                    // setup depends on how many clashes occurred.
                    while (i < k) {
                        ClientGUI1.MonsterTyp tmpM2 = ((ClientGUI1.MonsterTyp)(this.Monster[i]));
                        if (((tmpMonster.x / 2) 
                                    == (tmpM2.x / 2)) 
                                    && ((tmpMonster.y / 2) == (tmpM2.y / 2)))
                        {
                            bOK = false;
                        }	
                        i = (i + 1);
                    }
                }
                // Every monster starts as Typ 0 with Power 1, dir 3 and lvl 0, whatever its
                // position.
                tmpMonster.Typ = 0;
                tmpMonster.Power = 1;
                tmpMonster.dir = 3;
                tmpMonster.lvl = 0;
                this.Monster.Add(tmpMonster);
                k = (k + 1);
            }
            this.MonsterStep = 1;
            this.MonsterRound = 8;
        }
        
        /// <summary>
        /// Builds Q as a fixed sequence of 16 slots, some always the same and others picked by a
        /// roll. When a roll matches no case, the slot still gets a Quest with none of its fields
        /// set here, so later slots keep their positions. The 13 RandNext calls are made whatever
        /// the outcomes, so randctr always advances by 13.
        /// </summary>
        public void InitQuests()
        {
            this.Q = new System.Collections.ArrayList();
            ClientGUI1.Quest tmpQuest;
            tmpQuest = new ClientGUI1.Quest();
            // Four outcomes, with cases 0 to 2 plus a default that catches 3. This slot is
            // therefore always filled, and one time in four it holds the exit quest.
            int i = this.RandNext(4);
            switch (i)
            {
                case 0:
                    tmpQuest.bActivated = true;
                    tmpQuest.CharacteAnimation = 5198;
                    tmpQuest.CharacteAnimationLength = 7;
                    tmpQuest.Description = "please bring back my axe";
                    tmpQuest.Epilog = "ty man here are 100";
                    tmpQuest.ItemAnimation = 221;
                    tmpQuest.bDone = false;
                    tmpQuest.Typ = 1;
                    break;
                case 1:
                    tmpQuest.CharacteAnimation = 5198;
                    tmpQuest.CharacteAnimationLength = 7;
                    tmpQuest.Description = "a giant rat hides in this dungeon";
                    tmpQuest.Epilog = "Here are 500 gold";
                    tmpQuest.ItemAnimation = 1896;
                    tmpQuest.Typ = 7;
                    tmpQuest.bActivated = true;
                    tmpQuest.bDone = false;
                    break;
                case 2:
                    tmpQuest.CharacteAnimation = 5198;
                    tmpQuest.CharacteAnimationLength = 7;
                    tmpQuest.Description = "Hunt a wolve";
                    tmpQuest.Epilog = "Here is some gold";
                    tmpQuest.ItemAnimation = 31;
                    tmpQuest.Typ = 17;
                    tmpQuest.bActivated = true;
                    tmpQuest.bDone = false;
                    break;
                default:
                    tmpQuest.bActivated = true;
                    tmpQuest.CharacteAnimation = 5198;
                    tmpQuest.CharacteAnimationLength = 7;
                    tmpQuest.Description = "Follow the signs to the exit";
                    tmpQuest.Epilog = "Here we go";
                    tmpQuest.ItemAnimation = 2656;
                    tmpQuest.bDone = false;
                    tmpQuest.Typ = 0;
                    break;
            }
            
            // The second slot is fixed to the potion quest, with no roll.
            this.Q.Add(tmpQuest);
            tmpQuest = new ClientGUI1.Quest();
            tmpQuest.bActivated = true;
            tmpQuest.CharacteAnimation = 4298;
            tmpQuest.CharacteAnimationLength = 5;
            tmpQuest.Description = "Bring me the lost potion";
            tmpQuest.Epilog = "Here are 1000 gold";
            tmpQuest.ItemAnimation = 393;
            tmpQuest.bDone = false;
            tmpQuest.Typ = 1;
            this.Q.Add(tmpQuest);
            tmpQuest = new ClientGUI1.Quest();
            // Three outcomes and three cases, so this slot is always filled.
            i = this.RandNext(3);
            switch (i)
            {
                case 0:
                    tmpQuest.CharacteAnimation = 4538;
                    tmpQuest.CharacteAnimationLength = 7;
                    tmpQuest.Description = "I am so afraid of the darkness";
                    tmpQuest.Epilog = "Here are 1000 gold";
                    tmpQuest.ItemAnimation = 391;
                    tmpQuest.Typ = 1;
                    tmpQuest.bActivated = true;
                    tmpQuest.bDone = false;
                    break;
                case 1:
                    tmpQuest.CharacteAnimation = 5198;
                    tmpQuest.CharacteAnimationLength = 7;
                    tmpQuest.Description = "Hunt a green horned ogre for its fish";
                    tmpQuest.Epilog = "Here are 500 gold";
                    tmpQuest.ItemAnimation = 30;
                    tmpQuest.Typ = 8;
                    tmpQuest.bActivated = true;
                    tmpQuest.bDone = false;
                    break;
                case 2:
                    tmpQuest.bActivated = true;
                    tmpQuest.CharacteAnimation = 4988;
                    tmpQuest.CharacteAnimationLength = 7;
                    tmpQuest.Description = "Defeat the mad trappers";
                    tmpQuest.Epilog = "Here are 1000 gold";
                    tmpQuest.ItemAnimation = 218;
                    tmpQuest.bDone = false;
                    tmpQuest.Typ = 18;
                    break;
            }
            this.Q.Add(tmpQuest);
            // The fourth slot is fixed to the hammer quest.
            tmpQuest = new ClientGUI1.Quest();
            tmpQuest.bActivated = true;
            tmpQuest.CharacteAnimation = 8438;
            tmpQuest.CharacteAnimationLength = 7;
            tmpQuest.Description = "Search for the hammer";
            tmpQuest.Epilog = "Here are 1000 gold";
            tmpQuest.ItemAnimation = 392;
            tmpQuest.bDone = false;
            tmpQuest.Typ = 3;
            this.Q.Add(tmpQuest);
            tmpQuest = new ClientGUI1.Quest();
            // Four outcomes but only cases 0 to 2, so a roll of 3 leaves this slot as an unset
            // Quest. The next four RandNext(4) slots behave the same way.
            i = this.RandNext(4);
            switch (i)
            {
                case 0:
                    tmpQuest.bActivated = true;
                    tmpQuest.CharacteAnimation = 4988;
                    tmpQuest.CharacteAnimationLength = 7;
                    tmpQuest.Description = "Recover the cup of gold";
                    tmpQuest.Epilog = "Here are 1000 gold";
                    tmpQuest.ItemAnimation = 390;
                    tmpQuest.bDone = false;
                    tmpQuest.Typ = 2;
                    break;
                case 1:
                    tmpQuest.CharacteAnimation = 5198;
                    tmpQuest.CharacteAnimationLength = 7;
                    tmpQuest.Description = "Hunt a brown Werbear";
                    tmpQuest.Epilog = "Here are 500 gold";
                    tmpQuest.ItemAnimation = 31;
                    tmpQuest.Typ = 9;
                    tmpQuest.bActivated = true;
                    tmpQuest.bDone = false;
                    break;
                case 2:
                    tmpQuest.CharacteAnimation = 5198;
                    tmpQuest.CharacteAnimationLength = 7;
                    tmpQuest.Description = "look for a longhorn";
                    tmpQuest.Epilog = "Here are 500 gold";
                    tmpQuest.ItemAnimation = 1776;
                    tmpQuest.Typ = 1;
                    tmpQuest.bActivated = true;
                    tmpQuest.bDone = false;
                    break;
            }
            this.Q.Add(tmpQuest);
            tmpQuest = new ClientGUI1.Quest();
            i = this.RandNext(4);
            switch (i)
            {
                case 0:
                    tmpQuest.bActivated = true;
                    tmpQuest.CharacteAnimation = 5438;
                    tmpQuest.CharacteAnimationLength = 7;
                    tmpQuest.Description = "can you bring some wood ?";
                    tmpQuest.Epilog = "god bless you";
                    tmpQuest.ItemAnimation = 348;
                    tmpQuest.bDone = false;
                    tmpQuest.Typ = 1;
                    break;
                case 1:
                    tmpQuest.CharacteAnimation = 5198;
                    tmpQuest.CharacteAnimationLength = 7;
                    tmpQuest.Description = "Hunt a white Werbear";
                    tmpQuest.Epilog = "Here are 500 gold";
                    tmpQuest.ItemAnimation = 31;
                    tmpQuest.Typ = 10;
                    tmpQuest.bActivated = true;
                    tmpQuest.bDone = false;
                    break;
                case 2:
                    tmpQuest.CharacteAnimation = 4538;
                    tmpQuest.CharacteAnimationLength = 7;
                    tmpQuest.Description = "please return my mirror ";
                    tmpQuest.Epilog = "Here are 1000 gold";
                    tmpQuest.ItemAnimation = 1777;
                    tmpQuest.Typ = 1;
                    tmpQuest.bActivated = true;
                    tmpQuest.bDone = false;
                    break;
            }
            this.Q.Add(tmpQuest);
            tmpQuest = new ClientGUI1.Quest();
            i = this.RandNext(4);
            switch (i)
            {
                case 0:
                    tmpQuest.bActivated = true;
                    tmpQuest.CharacteAnimation = 4538;
                    tmpQuest.CharacteAnimationLength = 7;
                    tmpQuest.Description = "This juwel was taken by a thief";
                    tmpQuest.Epilog = "Here are 1000 gold";
                    tmpQuest.ItemAnimation = 23;
                    tmpQuest.bDone = false;
                    tmpQuest.Typ = 4;
                    break;
                case 1:
                    tmpQuest.bActivated = true;
                    tmpQuest.CharacteAnimation = 4988;
                    tmpQuest.CharacteAnimationLength = 7;
                    tmpQuest.Description = "Return the golden mask";
                    tmpQuest.Epilog = "Here are 1000 gold";
                    tmpQuest.ItemAnimation = 1895;
                    tmpQuest.bDone = false;
                    tmpQuest.Typ = 2;
                    break;
                case 2:
                    tmpQuest.bActivated = true;
                    tmpQuest.CharacteAnimation = 13148;
                    tmpQuest.CharacteAnimationLength = 7;
                    tmpQuest.Description = "A djin have stolen my lamp";
                    tmpQuest.Epilog = "Here are 1000 gold";
                    tmpQuest.ItemAnimation = 1778;
                    tmpQuest.bDone = false;
                    tmpQuest.Typ = 19;
                    break;
            }
            this.Q.Add(tmpQuest);
            tmpQuest = new ClientGUI1.Quest();
            i = this.RandNext(4);
            switch (i)
            {
                case 0:
                    tmpQuest.bActivated = true;
                    tmpQuest.CharacteAnimation = 4988;
                    tmpQuest.CharacteAnimationLength = 7;
                    tmpQuest.Description = "A monster stole my cloak";
                    tmpQuest.Epilog = "Here are 1000 gold";
                    tmpQuest.ItemAnimation = 347;
                    tmpQuest.bDone = false;
                    tmpQuest.Typ = 2;
                    break;
                case 1:
                    tmpQuest.CharacteAnimation = 8438;
                    tmpQuest.CharacteAnimationLength = 7;
                    tmpQuest.Description = "Destroy the cursed elephant";
                    tmpQuest.Epilog = "Here are 2000 gold";
                    tmpQuest.ItemAnimation = 33;
                    tmpQuest.Typ = 11;
                    tmpQuest.bActivated = true;
                    tmpQuest.bDone = false;
                    break;
                case 2:
                    tmpQuest.bActivated = true;
                    tmpQuest.CharacteAnimation = 13148;
                    tmpQuest.CharacteAnimationLength = 7;
                    tmpQuest.Description = "Find the big spellbook";
                    tmpQuest.Epilog = "take this book";
                    tmpQuest.ItemAnimation = 219;
                    tmpQuest.bDone = false;
                    tmpQuest.Typ = 1;
                    break;
            }
            this.Q.Add(tmpQuest);
            tmpQuest = new ClientGUI1.Quest();
            i = this.RandNext(4);
            switch (i)
            {
                case 0:
                    tmpQuest.bActivated = true;
                    tmpQuest.CharacteAnimation = 8438;
                    tmpQuest.CharacteAnimationLength = 7;
                    tmpQuest.Description = "Bring me the axe of Freya";
                    tmpQuest.Epilog = "Here are 1000 gold";
                    tmpQuest.ItemAnimation = 26;
                    tmpQuest.bDone = false;
                    tmpQuest.Typ = 5;
                    break;
                case 1:
                    tmpQuest.CharacteAnimation = 4988;
                    tmpQuest.CharacteAnimationLength = 7;
                    tmpQuest.Description = "get a giant Green Knights Armor";
                    tmpQuest.Epilog = "Here are 5000 gold";
                    tmpQuest.ItemAnimation = 32;
                    tmpQuest.Typ = 15;
                    tmpQuest.bActivated = true;
                    tmpQuest.bDone = false;
                    break;
                case 2:
                    tmpQuest.bActivated = true;
                    tmpQuest.CharacteAnimation = 13148;
                    tmpQuest.CharacteAnimationLength = 7;
                    tmpQuest.Description = "Find the magic stick";
                    tmpQuest.Epilog = "take this book";
                    tmpQuest.ItemAnimation = 220;
                    tmpQuest.bDone = false;
                    tmpQuest.Typ = 1;
                    break;
            }
            this.Q.Add(tmpQuest);
            tmpQuest = new ClientGUI1.Quest();
            // Only cases 0 and 1 exist, so a roll of 2, one time in three, leaves this slot unset.
            i = this.RandNext(3);
            switch (i)
            {
                case 0:
                    tmpQuest.bActivated = true;
                    tmpQuest.CharacteAnimation = 4988;
                    tmpQuest.CharacteAnimationLength = 7;
                    tmpQuest.Description = "Kill the Vampire Dracula";
                    tmpQuest.Epilog = "Here are 1000 gold";
                    tmpQuest.ItemAnimation = 27;
                    tmpQuest.bDone = false;
                    tmpQuest.Typ = 6;
                    break;
                case 1:
                    tmpQuest.CharacteAnimation = 13148;
                    tmpQuest.CharacteAnimationLength = 7;
                    tmpQuest.Description = "Destroy the cursed Daemon";
                    tmpQuest.Epilog = "Here are 2000 gold";
                    tmpQuest.ItemAnimation = 33;
                    tmpQuest.Typ = 12;
                    tmpQuest.bActivated = true;
                    tmpQuest.bDone = false;
                    break;
            }
            this.Q.Add(tmpQuest);
            tmpQuest = new ClientGUI1.Quest();
            // The next four slots are filled only on a roll of 0: one chance in two here, one in
            // three for the following slot, and one in two for the two after it.
            i = this.RandNext(2);
            if (i== 0)
            {
                tmpQuest.bActivated = true;
                tmpQuest.CharacteAnimation = 5438;
                tmpQuest.CharacteAnimationLength = 7;
                tmpQuest.Description = "I am soo hungry";
                tmpQuest.Epilog = "god bless you";
                tmpQuest.ItemAnimation = 381;
                tmpQuest.bDone = false;
                tmpQuest.Typ = 1;
            }
            this.Q.Add(tmpQuest);
            tmpQuest = new ClientGUI1.Quest();
            i = this.RandNext(3);
            if (i == 0)
            {
                tmpQuest.bActivated = true;
                tmpQuest.CharacteAnimation = 4538;
                tmpQuest.CharacteAnimationLength = 7;
                tmpQuest.Description = "Thievery again ";
                tmpQuest.Epilog = "Here are 1000 gold";
                tmpQuest.ItemAnimation = 24;
                tmpQuest.bDone = false;
                tmpQuest.Typ = 4;
            }
            this.Q.Add(tmpQuest);
            tmpQuest = new ClientGUI1.Quest();
            i = this.RandNext(2);
            if (i == 0)
            {
                tmpQuest.bActivated = true;
                tmpQuest.CharacteAnimation = 8438;
                tmpQuest.CharacteAnimationLength = 7;
                tmpQuest.Description = "I have lost my heart";
                tmpQuest.Epilog = "take this extra live";
                tmpQuest.ItemAnimation = 28;
                tmpQuest.bDone = false;
                tmpQuest.Typ = 1;
            }
            this.Q.Add(tmpQuest);
            tmpQuest = new ClientGUI1.Quest();
            i = this.RandNext(2);
            if (i == 0)
            {
                tmpQuest.CharacteAnimation = 4988;
                tmpQuest.CharacteAnimationLength = 7;
                tmpQuest.Description = "get a Black Knights Armor";
                tmpQuest.Epilog = "Here are 5000 gold";
                tmpQuest.ItemAnimation = 32;
                tmpQuest.Typ = 13;
                tmpQuest.bActivated = true;
                tmpQuest.bDone = false;
            }
            this.Q.Add(tmpQuest);
            // The Excalibur slot is always filled, with no roll.
            tmpQuest = new ClientGUI1.Quest();
            tmpQuest.bActivated = true;
            tmpQuest.CharacteAnimation = 8438;
            tmpQuest.CharacteAnimationLength = 7;
            tmpQuest.Description = "Search for Excalibur";
            tmpQuest.Epilog = "Well done";
            tmpQuest.ItemAnimation = 215;
            tmpQuest.bDone = false;
            tmpQuest.Typ = 16;
            this.Q.Add(tmpQuest);
            tmpQuest = new ClientGUI1.Quest();
            // Here the empty outcome is 0 rather than the highest roll: 1 picks the dragon quest
            // and 2 picks the wizards quest.
            i = this.RandNext(3);
            switch (i)
            {
                case 1:
                    tmpQuest.CharacteAnimation = 13148;
                    tmpQuest.CharacteAnimationLength = 7;
                    tmpQuest.Description = "Destroy the cursed Dragon";
                    tmpQuest.Epilog = "Here are 2000 gold";
                    tmpQuest.ItemAnimation = 33;
                    tmpQuest.Typ = 14;
                    tmpQuest.bActivated = true;
                    tmpQuest.bDone = false;
                    break;
                case 2:
                    tmpQuest.bActivated = true;
                    tmpQuest.CharacteAnimation = 4988;
                    tmpQuest.CharacteAnimationLength = 7;
                    tmpQuest.Description = "Defeat the traitor wizards";
                    tmpQuest.Epilog = "Here are 1000 gold";
                    tmpQuest.ItemAnimation = 220;
                    tmpQuest.bDone = false;
                    tmpQuest.Typ = 20;
                    break;
            }
            this.Q.Add(tmpQuest);
        }
        
        /// <summary>
        /// Applies a magic burst centred on tile (x, y). For each monster in Modus 0, 7 or 11, it
        /// sweeps the board within 13 tiles, changing doors, pikes, cracked walls and certain
        /// ground and middle tiles. If the monster lies inside that square, it is knocked out, with
        /// extra effects for Typ 3 and Typ 4. The board sweep sits inside the monster loop, so it
        /// runs once per qualifying monster and not at all when none qualifies.
        /// </summary>
        private void DoMagic(int x, int y)
        {
            // The sound id is 48, 49 or 50, picked by RandNext(3).
            this.PlayFightSound(x, y, (48 + this.RandNext(3)));
            int k = 0;
            // The loop runs to MonsterMax and indexes Monster directly, so Monster must hold at
            // least MonsterMax entries.
            while (k < this.MonsterMax)
            {
                ClientGUI1.MonsterTyp tmpM = ((ClientGUI1.MonsterTyp)(this.Monster[k]));
                if (((tmpM.Modus == 0) || (tmpM.Modus == 7)) || (tmpM.Modus == 11))
                {
                    // The monster's hit box in pixels is its tile times 32 plus the sub-tile
                    // offset dx or dy, trimmed by 3 pixels on each side. A monster on tile 4 with
                    // dx 0 spans 131 to 156.
                    int i = ((tmpM.x * 32) + (tmpM.dx + 3));
                    int p = ((tmpM.x * 32) + (tmpM.dx + 28));
                    int j = ((tmpM.y * 32) + (tmpM.dy + 3));
                    int tR = ((tmpM.y * 32) + (tmpM.dy + 28));
                    // The burst reaches 13 tiles, or 416 pixels, in every direction from the
                    // centre tile.
                    int dx1 = (13 * 32);
                    int dy1 = (13 * 32);
                    int x2 = (x * 32 - dx1);
                    int x3 = ((x * 32) + dx1);
                    int y2 = ((y * 32) - dy1);
                    int y3 = ((y * 32) + dy1);
                    // The swept tiles run from x − 13 to x + 12 and from y − 13 to y + 12, with
                    // the upper bound exclusive. For example, x = 20 gives columns 7 to 32. The
                    // pixel values are multiples of 32, so dividing back to tiles is exact even
                    // when they are negative.
                    int l = (x2 / 32);
                    while (l < (x3 / 32))
                    {
                        int z = (y2 / 32);
                        while (z < (y3 / 32))
                        {
                            // Row and column 0 and any index at or beyond MAX_Lab are skipped.
                            // This also screens out the negative indexes that occur when the
                            // centre is near the left or top edge.
                            if ((((l > 0) && (z > 0)) 
                                        && ((l < MAX_Lab) 
                                        & (z < MAX_Lab))))
                            {
                                // A closed door is removed and DropLoot runs on its tile. Because
                                // the door becomes None first, that tile then falls through the
                                // chain below to the Middle check.
                                if ((this.gameBoard[l, z].Foreground == ClientGUI1.TileIndex.DoorClosed))
                                {
                                    this.gameBoard[l, z].Foreground = ClientGUI1.TileIndex.None;
                                    this.DropLoot(l, z);
                                }
                                // Only the first matching branch of this chain applies. Pikes in
                                // either state are cleared; otherwise a Middle id in 1741..1763 is
                                // cleared; otherwise a cracked wall becomes PikesUp.
                                if (this.gameBoard[l, z].Foreground == ClientGUI1.TileIndex.PikesUp)
                                {
                                    this.gameBoard[l, z].Foreground = ClientGUI1.TileIndex.None;
                                }
                                else if (this.gameBoard[l, z].Foreground == ClientGUI1.TileIndex.PikesDown)
                                {
                                    this.gameBoard[l, z].Foreground = ClientGUI1.TileIndex.None;
                                }
                                else if ((((int)(this.gameBoard[l, z].Middle) >= 1741) 
                                            && ((int)(this.gameBoard[l, z].Middle) <= 1763)))
                                {
                                    this.gameBoard[l, z].Middle = ClientGUI1.TileIndex.None;
                                }
                                else if (this.gameBoard[l, z].Foreground == ClientGUI1.TileIndex.WallCracked)
                                {
                                    this.gameBoard[l, z].Foreground = ClientGUI1.TileIndex.PikesUp;
                                }
                                // Ground ids 2282, 2286 and 2290 are each replaced by one of the
                                // three ids right after them; for example, 2286 becomes 2287, 2288
                                // or 2289. The new id never equals a value tested later in this
                                // loop, so a cell changes at most once here, and a draw is made
                                // only on a match.
                                int t = 2282;
                                int t2 = 0;
                                while (t2 < 3)
                                {
                                    if ((((int)(this.gameBoard[l, z].Ground) == t)))
                                    {
                                        this.gameBoard[l, z].Ground = ((ClientGUI1.TileIndex)((t + 
                                                            (1 + 
                                                            this.RandNext(3)))));
                                    }
                                    t = (t + 4);
                                    t2 = (t2 + 1);
                                }
                                // The seven odd ground ids 2237, 2239 and so on up to 2249 each
                                // step to the following even id, so 2241 becomes 2242. No result
                                // equals a later test value.
                                int t3 = 2237;
                                int t4 = 0;
                                while (t4 < 7)
                                {
                                    if ((((int)(this.gameBoard[l, z].Ground) == t3)))
                                    {
                                        this.gameBoard[l, z].Ground = ((ClientGUI1.TileIndex)((t3 + 1)));
                                    }
                                    t3 = (t3 + 2);
                                    t4 = (t4 + 1);
                                }
                                // Ground in 2130..2136 or 2233..2236 gets a Middle id from 15147
                                // to 15150 chosen by (l + z) % 4, so the id varies between
                                // neighbouring cells. For example, l = 5 and z = 6 give 11 % 4 =
                                // 3, which yields 15150.
                                if ((((((int)(this.gameBoard[l, z].Ground) 
                                            >= 2130) 
                                            && ((int)(this.gameBoard[l, z].Ground) 
                                            < 2137))
                                            || (((int)(this.gameBoard[l, z].Ground) 
                                            >= 2233) 
                                            && ((int)(this.gameBoard[l, z].Ground) 
                                            < 2237)))))
                                {
                                    this.gameBoard[l, z].Middle = ((ClientGUI1.TileIndex)((15146 + ((l + 
                                                        z) 
                                                        % 4) + 1)));
                                }
                            }
                            z = (z + 1);
                        }
                        l = (l + 1);
                    }
                    // Tests whether the burst square (centre ±416 pixels) overlaps the monster's
                    // hit box; any overlap counts as a hit. The tile sweep above has already run
                    // whether or not this hits.
                    if ((((((x * 32) - dx1) 
                                <= p) 
                                && (((x * 32) + dx1) 
                                >= i)) 
                                && (((y * 32) - dy1) 
                                <= tR)) 
                                && (((y * 32) + dy1) 
                                >= j))
                    {
                        // A hit sets Power to 0, StealthCtr and CountDown to 0, and Modus to 1. A
                        // monster whose MT type entry has bDetonation goes to Modus 8 instead. Typ
                        // 3 and Typ 4 then override Modus again below.
                        tmpM.StealthCtr = 0;
                        tmpM.Power = 0;
                        tmpM.Modus = 1;
                        tmpM.CountDown = 0;
                        if (((ClientGUI1.TMonsterTyp)(this.MT[tmpM.Typ])).bDetonation)
                        {
                            tmpM.CountDown = 0;
                            tmpM.Modus = 8;
                        }
                        switch (tmpM.Typ)
                        {
                            // WorlukSound is stopped only when it holds a valid index into the
                            // sound list. It is then set to -1 so a later hit does not stop it
                            // again.
                            case 3:
                                if (((this.WorlukSound >= 0) 
                                            && ((GetSoundlistCount() > this.WorlukSound))))
                                {
                                    StopSound(this.WorlukSound);
                                    this.WorlukSound = -1;
                                }
                                this.PlayFightSound(tmpM.x, tmpM.y, 10);
                                if ((this.TEST > 0))
                                {
                                    this.Report("Double Score");
                                }
                                // RadarHeader entries [0..4, 0] become 245 to 249.
                                int iHs = 0;
                                for (;(iHs < 5); iHs = (iHs + 1))
                                {
                                    this.RadarHeader[iHs, 0] = (245 + iHs);
                                }
                                // iDoubleScore is set to 120 here and to 180 for Typ 4, and bDSD
                                // is raised. The monster goes to Modus 4 with a countdown of 100.
                                this.iDoubleScore = (60 * 2);
                                this.bDSD = true;
                                tmpM.CountDown = 50 * 2;
                                tmpM.Modus = 4;
                                // The order matters because of short-circuiting: RandNext(2) is
                                // drawn, and randctr moves, only when Dungeon > 1. Dungeons 2 and
                                // 19 always set bWizard, any other dungeon above 1 does so on a
                                // roll of 0, and dungeons 0 and 1 never do. With bWizard set, the
                                // monster takes Modus 2 with no countdown.
                                if ((((this.Dungeon > 1) 
                                            && ((this.RandNext(2) == 0)) 
                                            || (this.Dungeon == 2)) 
                                            || (this.Dungeon == 19)))
                                {
                                    this.bWizard = true;
                                    tmpM.Modus = 2;
                                    tmpM.CountDown = 0;
                                }
                                break;
                            case 4:
                                this.PlayFightSound(tmpM.x, tmpM.y, 19);
                                // Ground cells (5,7) to (9,7) get PelicanLeft and the four ids
                                // after it, one per cell from left to right.
                                int iHs2 = 0;
                                for (;(iHs2 < 5); iHs2 = (iHs2 + 1))
                                {
                                    this.gameBoard[5 + iHs2, 7].Ground = ((ClientGUI1.TileIndex)(((int)(ClientGUI1.TileIndex.PelicanLeft) + 
                                                        iHs2)));
                                }
                                this.iDoubleScore = (90 * 2);
                                this.bWorlord = true;
                                tmpM.CountDown = 50 * 2;
                                tmpM.Modus = 4;
                                break;
                        }

                        // The changed monster is stored back into Monster at the same index. This
                        // happens only on a hit, so missed monsters are left as read.
                        this.Monster[k] = tmpM;
                    }
                }
                k = (k + 1);
            }
        }
        
        /// <summary>
        /// Places one of three traps depending on typ; any other typ does nothing. For typ 0, x and
        /// y are the target cell; for typ 1 they are the origin of a one-step offset. For typ 2
        /// they only position the sound, since the target comes from player p's own position and
        /// facing.
        /// </summary>
        private void DropMine(int typ, int dir, int x, int y, int p)
        {
            ClientGUI1.PlayerTyp tmpP;
            switch (typ)
            {
                case 0:
                    this.PlayFightSound(x, y, 51);
                    // Repeated drops on the same cell cycle its Middle tile: empty, then
                    // MineFireLeft, MineFireDown, MineFireRight and MineFireUp. MineFireUp and any
                    // other non-empty Middle stay as they are, although the sound still plays.
                    if ((int)(this.gameBoard[x, y].Middle) == 0)
                    {
                        this.gameBoard[x, y].Middle = ClientGUI1.TileIndex.MineFireLeft;
                    }
                    else
                    {
                        if ((this.gameBoard[x, y].Middle == ClientGUI1.TileIndex.MineFireLeft))
                        {
                            this.gameBoard[x, y].Middle = ClientGUI1.TileIndex.MineFireDown;
                        }
                        else
                        {
                            if ((this.gameBoard[x, y].Middle == ClientGUI1.TileIndex.MineFireDown))
                            {
                                this.gameBoard[x, y].Middle = ClientGUI1.TileIndex.MineFireRight;
                            }
                            else
                            {
                                if ((this.gameBoard[x, y].Middle == ClientGUI1.TileIndex.MineFireRight))
                                {
                                    this.gameBoard[x, y].Middle = ClientGUI1.TileIndex.MineFireUp;
                                }
                            }
                        }
                    }
                    break;
                case 1:
                    this.PlayFightSound(x, y, 51);
                    // The mine goes one step from (x, y) in direction dir, and only onto an empty
                    // Foreground. Its id is MineDwarfUp plus dir + 1, so dir 0 gives MineDwarfUp +
                    // 1.
                    if ((int)(this.gameBoard[(x + this.dirx[dir]), (y + this.diry[dir])].Foreground) == 0)
                    {
                        this.gameBoard[x + this.dirx[dir], y + this.diry[dir]].Foreground = ((ClientGUI1.TileIndex)(((int)(ClientGUI1.TileIndex.MineDwarfUp) + 
                                            (dir + 1))));
                    }

                    break;
                case 2:
                    // The code works on a value read from Player[p] and stores it back at the end
                    // of this case whether or not anything changed.
                    tmpP = ((ClientGUI1.PlayerTyp)(this.Player[p]));
                    if ((this.DETAIL > 1))
                    {
                        this.Report("Interact 1");
                    }
                    // The tile in front of the player must be empty on all three layers, and the
                    // player must have no object running (ObjectCtr of 0). Otherwise nothing is
                    // placed and no sound plays.
                    if ((((int)(this.gameBoard[(tmpP.x + this.dirx[tmpP.dir]), (tmpP.y + this.diry[tmpP.dir])].Foreground) == 0) && 
                            ((int)(this.gameBoard[(tmpP.x + this.dirx[tmpP.dir]), (tmpP.y + this.diry[tmpP.dir])].Ground) == 0) && 
                            ((int)(this.gameBoard[(tmpP.x + this.dirx[tmpP.dir]), (tmpP.y + this.diry[tmpP.dir])].Middle) == 0) && 
                            (tmpP.ObjectCtr == 0)))
                    {
                        this.PlayFightSound(x, y, 54);
                        if ((this.DETAIL > 1))
                        {
                            this.Report("Interact Firewall");
                        }
                        // Starts a fire-wall object of ObjectTyp 7 on that tile, animated from
                        // WallFire1 with length 15 and MoveCtr reset. ObjectDir is dir + 2 wrapped
                        // to 0..7, so dir 7 gives 1.
                        tmpP.ObjectTyp = 7;
                        tmpP.ObjectX = (tmpP.x + this.dirx[tmpP.dir]);
                        tmpP.ObjectY = (tmpP.y + this.diry[tmpP.dir]);
                        tmpP.ObjectCtr = 1;
                        tmpP.ObjectAnimat = (int)ClientGUI1.TileIndex.WallFire1;
                        tmpP.ObjectAnimatLength = 15;
                        tmpP.ObjectDir = ((tmpP.dir + 2) % 8);
                        tmpP.MoveCtr = 0;
                        tmpP.MagicAnimat = 1;
                    }
                    this.Player[p] = tmpP;
                    break;
            }
        }
        
        /// <summary>
        /// Resets all per-game state and builds the first level. It rolls the quests first, then
        /// resets each player from index 0 to PlayerMax − 1 and clears the global flags and hints.
        /// It then generates the surface and level and, with bLoad, runs LoadLevel after that.
        /// Player must already hold PlayerMax entries and rand must exist, as InitGameData
        /// provides.
        /// </summary>
        public void NewGame(bool bLoad)
        {
            this.bDungeonShortCut = false;
            this.Story = "Welcome noble hero";
            this.InitQuests();
            // SpeedFactor is 2 in network games and 1 otherwise.
            this.SpeedFactor = 1;
            if (this.bNetwork)
            {
                this.SpeedFactor = 2;
            }
            this.PlayerTotal = 0;
            if ((this.TEST > 0))
            {
                this.Report("NewGame");
            }
            // Both values are given in units of 16: 31 × 16 = 496 and 121 × 16 = 1936.
            this.pl1x = 31 * 16;
            this.pl1y = 121 * 16;
            int ii;
            for (ii = 0; (ii < this.PlayerMax); ii = (ii + 1))
            {
                // Each entry is read, reset and written back at the end of the loop body.
                ClientGUI1.PlayerTyp tmppl = ((ClientGUI1.PlayerTyp)(this.Player[ii]));
                tmppl.bActivated = false;
                tmppl.Typ = 3;
                tmppl.Rank = 1;
                tmppl.xp = 0;
                tmppl.Live = 3;
                tmppl.Score = 0;
                tmppl.HiScoreRank = -1;
                // In a network game, only the host switches players to Typ 0, and Modus is left
                // untouched. Offline, players keep Typ 3 and Modus goes back to 0.
                if (this.bNetwork)
                {
                    if (this.bHost)
                    {
                        tmppl.Typ = 0;
                    }
                }
                else
                {
                    tmppl.Modus = 0;
                }
                tmppl.Keys = 0;
                tmppl.RedKeys = 0;
                tmppl.GreenKeys = 0;
                tmppl.Scrolls = 0;
                // When TEST is exactly 1, each player starts with one scroll.
                if ((this.TEST == 1))
                {
                    tmppl.Scrolls = 1;
                }
                tmppl.Power = 1;
                tmppl.bFoodHint = true;
                tmppl.bLowHealthHint = true;
                // This check comes before Weapon is cleared. A player who held a weapon gets
                // ReplaceSound called with id 11, 23, 26 or 27 for players 0 to 3, and id 11 for
                // any higher index. Moving it after the reset would skip the call.
                if ((tmppl.Weapon > 0))
                {
                    int wNr = 11;
                    switch (ii)
                    {
                        case 1:
                            wNr = 23;
                            break;
                        case 2:
                            wNr = 26;
                            break;
                        case 3:
                            wNr = 27;
                            break;
                    }
                    ClientGUI1.ReplaceSound(wNr, 0);
                }
                // Everything from here returns to the starting kit: no weapon, shield, armour,
                // rings, torches or amulet, a single shot, one book and ten mana potions.
                tmppl.Weapon = 0;
                tmppl.Multishot = 1;
                tmppl.Shield = 0;
                tmppl.ShieldPower = 0;
                tmppl.bMoved = false;
                tmppl.Books = 1;
                tmppl.ManaPotions = 10;
                tmppl.HealPotions = 0;
                tmppl.EnduPotions = 0;
                tmppl.Armor = 0;
                tmppl.ArmorChest = 0;
                tmppl.ArmorHelm = 0;
                tmppl.ArmorPants = 0;
                tmppl.ArmorGauntlets = 0;
                tmppl.ArmorShoes = 0;
                tmppl.ShieldWeapon = 0;
                tmppl.bRingLeft = false;
                tmppl.bRingRight = false;
                tmppl.Torches = 0;
                tmppl.QuestItem = 0;
                tmppl.Amulet = 0;
                this.Player[ii] = tmppl;
            }
            this.SuperAggro = 0;
            this.Dungeon = 0;
            this.bDSD = false;
            this.bHighScoreReached = false;
            this.bHighScoreCheated = false;
            this.bKeyHint = true;
            this.bTreasureHint = true;
            this.bPotionHint = true;
            this.bShootHint = true;
            this.bDeathMatchHint = true;
            this.DeathMatchCtr = 0;
            this.RowMax = 5;
            // RowMax is set before RandomSurface, and RandomSurface runs before NewLevel. When
            // bLoad is true, LoadLevel runs only after both.
            this.RandomSurface();
            this.NewLevel();
            if ((bLoad == true))
            {
                this.LoadLevel();
            }
            int iDu;
            // This runs after NewLevel and LoadLevel, so entries 0 to 14 are reset whatever those
            // calls left. Entries 3 and 12 always start as done, and DungeonsDone needs at least
            // 15 entries.
            for (iDu = 0; (iDu < 15); iDu = (iDu + 1))
            {
                this.DungeonsDone[iDu] = false;
            }
            this.DungeonsDone[3] = true;
            this.DungeonsDone[12] = true;
        }
        
        /// <summary>
        /// The parameterless form forwards false to the SaveLevel(bool) overload.
        /// </summary>
        public void SaveLevel()
        {
            this.SaveLevel(false);
        }
    }
}
