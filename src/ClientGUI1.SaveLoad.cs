/*
 * Saves the running game to a semicolon-separated text file and restores it, and can read just the
 * saved dungeon number. SaveLevel writes, in a fixed order, a header line, one line per player,
 * the labyrinth layer rows, the monsters, two chamber maps, a saved position and the quests.
 * LoadLevel must read the same blocks in the same order, because each block is found only by
 * counting lines, and the header holds the counts for the player, monster and quest blocks. All
 * three methods work directly on the form's shared game fields and set iDisc to 100. Errors are
 * caught and reported only when TEST is above zero.
 */
using System;

using System.Drawing;

using System.Collections;

using System.ComponentModel;

using System.Windows.Forms;

using System.IO;

using System.Text;


// Dungeons of Wor!







namespace Tribes

{
    /// <summary>
    /// Spezialklasse zum Laden und Speichern
    /// </summary>
    public partial class ClientGUI1 : System.Windows.Forms.Form

    {
        /// <summary>
        /// Writes the whole game state to Autosave.dow, or to a name built from a living player
        /// when bNamed is true. If writing fails, DungeonSaved keeps its old value.
        /// </summary>
        public void SaveLevel(bool bNamed)
        {
            // In network games nothing is written and the file on disk stays as it was.
            if (bNetwork) return;
            //add AutoSave.dow as standard

            iDisc = 100; //Autosave is only individual

            String fn = "Autosave.dow";

            // With bNamed, fn is overwritten for every activated living player, so the last match
            // wins: if players 0 and 2 are alive, player 2's type name and rank are used. If no
            // player matches, the default Autosave.dow remains.
            if (bNamed) //in TestConnect is an individual name forbidden but the dungeon number is replaced
            {
                for (int i = 0; i < PlayerMax; i++)
                    {
                        PlayerTyp _pl = (PlayerTyp) Player[i];
                        if (_pl.bActivated && _pl.Live > 0)
                        {
                            TPlayerTyp _tpl = (TPlayerTyp) PT[_pl.Typ];


                            // Dungeon is zero-based in memory, so Dungeon 2 gives a file name
                            // ending in "_Dungeon_3.dow".
                            fn = (_tpl.Name) + "_Lvl_" + _pl.Rank + "_Dungeon_" +
                                 (Dungeon + 1) + ".dow"; //use Dot from playerType
                        }
                    }
            }


            if (TEST > 0) Report(fn);


            // Any exception from here on is caught below, so a partly written file can be left on
            // disk with no error raised to the caller.
            try
            {
                StreamWriter sw = null;
                // FileMode.Create truncates an existing save of the same name before the new
                // content is written.
                FileStream fs = new FileStream(fn, FileMode.Create, FileAccess.Write);
                sw = new StreamWriter(fs, Encoding.Default);

                String s;

                int nFog = 0;

                // The fog flag is stored as 1 or 0 and read back by LoadLevel as "equals 1".
                if (bDSD) nFog = 1; // booleans are not as good interpretable later


                int iDungeon = Dungeon;

                // A finished game (Phase 9) stores dungeon -1. CheckSavedLevel reads that -1 as a
                // game-over save. The header then holds 15 fields, indices 0 to 14, in the exact
                // order that LoadLevel parses.
                if (Phase == 9) iDungeon = -1;
                //Game Over! No more way back, go to the first Dungeon
                s = iDungeon + ";" + PlayerMax + ";" + Monster.Count + ";" + Burwor + ";" + Garwor +
                    ";" + Tohrwor + ";" + wcx + ";" + wcy + ";" + nFog + ";" + Q.Count + ";" + QuestItemMonster +
                    ";" + RedKeyMonster + ";" + wcz + ";" + Level + ";" + Difficulty + ";";
                //use Level instead Windlevel
                // Hinweis: Dungeon wird auch ein wert geschrieben falls niemand mehr lebt


                sw.WriteLine(s);


                // One line per player slot up to PlayerMax, whether or not the player is active,
                // so that LoadLevel can map line i back to Player[i].
                for (int i = 0; i < PlayerMax; i++)

                    {
                        PlayerTyp pl = (PlayerTyp) Player[i];


                        // Every field is followed by ";", so the 44 values give 45 split parts
                        // with an empty last one. LoadLevel reads the values purely by position,
                        // so adding or moving a field here needs the same change in LoadLevel.
                        s = pl.Live + ";" + pl.Weapon + ";" + pl.Power + ";"
                            + pl.Shield + ";" + pl.Books + ";" + pl.ManaPotions + ";" +
                            pl.Scrolls + ";" + pl.Score + ";" + pl.Mines + ";" + pl.Modus + ";"
                            //END L
                            + pl.dir + ";"
                            + pl.x + ";" + pl.dx + ";" + pl.y + ";" + pl.dy + ";" + pl.wpx + ";"
                            + pl.wpy
                            + ";" // 10 - 16 vom Client gesetzt dazu
                            + pl.Keys + ";" + pl.GreenKeys
                            + ";"
                            // -2 Nicht benutzt, geplant Pfeil, der nun nie gesetzt wurde oder doppelt Bow Item? Multishot geändert an Stelle 6 und Rapidfire bei 5
                            + pl.Multishot + ";" + pl.Armor + ";" + pl.HealPotions + ";" +
                            pl.EnduPotions //16 - 21
                            + ";";
                        s = s + pl.RedKeys + ";" + pl.ObjectAnimat + ";" + pl.ObjectAnimatLength +
                            ";" + pl.ObjectX + ";" + pl.ObjectY + ";" + pl.ObjectCtr + ";" +
                            pl.ObjectTyp + ";"; //22-28

                        s = s + pl.Typ + ";" + pl.ShieldWeapon + ";" + pl.ArmorChest + ";" +
                            pl.ArmorGauntlets + ";" + pl.ArmorHelm + ";"
                            + pl.ArmorPants + ";" + pl.ArmorShoes + ";";

                        // The two ring flags are written as 1 or 0 and restored by comparing with
                        // 1.
                        int iL = 0;
                        if (pl.bRingLeft) iL = 1;
                        int iR = 0;
                        if (pl.bRingRight) iR = 1; //blank bool

                        s = s + iL + ";" + iR + ";" + pl.Torches + ";" + pl.QuestItem + ";" +
                            pl.Amulet + ";" + pl.Rank + ";" + pl.xp + ";"; //29-36

                        if (DETAIL > 1) Report(s);

                        sw.WriteLine(s);
                    }


                //Lab	
                SetLevel(Level);

                // The labyrinth is written as 16 levels times 5 layers (u from -1 to 3) times
                // MAX_Lab rows, each row on its own line. That is 80 * MAX_Lab lines, which
                // LoadLevel consumes with the same three loops.
                for (int l = 0; l < 16; l++)

                    for (int u = -1; u < 4; u++)

                        for (int j = 0; j < MAX_Lab; j++)

                        {
                            s = "";

                            int v = -1;

                            // The loop's increment appends v and ";" after each cell, so a row
                            // holds MAX_Lab values and a trailing separator. With MAX_Lab 3, a row
                            // looks like "a;b;c;" and splits into 4 parts, which is the length
                            // LoadLevel checks for.
                            for (int i = 0; i < MAX_Lab; s = s + v + ";", i++)

                            {
                                v = -1;

                                // u selects the layer. -1 is Floor, 0 Ground, 1 Middle, 2
                                // Foreground and 3 FogOfWor, matching the switch in LoadLevel.
                                switch (u)

                                {
                                    case -1:
                                        v = (int) Lab[l, i, j].Floor;
                                        break;

                                    case 0:
                                        v = (int) Lab[l, i, j].Ground;

                                        break;

                                    case 1:
                                        v = (int) Lab[l, i, j].Middle;
                                        break;

                                    case 2:
                                        v = (int) Lab[l, i, j].Foreground;
                                        break;

                                    case 3:
                                        v = (int) Lab[l, i, j].FogOfWor;
                                        break;
                                }
                            }

                            // The split result is only used for the detail report of the row
                            // length.
                            String[] splitted = s.Split(';');

                            if (DETAIL > 1) Report("l:" + u + " j:" + j + "-" + splitted.Length);

                            sw.WriteLine(s);
                        }


                // The monster count written in the header decides how many of these lines
                // LoadLevel reads back.
                for (int i = 0; i < Monster.Count; i++)

                    {
                        MonsterTyp m = (MonsterTyp) Monster[i];

                        // Fifteen monster fields, each followed by ";". The load side reads them
                        // in this same order.
                        s = m.Typ + ";" + m.Modus + ";" + m.Power + ";" + m.x + ";" + m.dx + ";" +
                            m.y + ";" + m.dy
                            + ";"
                            + m.dir //0-7
                            + ";" + m.CountDown // bOpen Gate
                            + ";" + m.Aggro // bCentered
                            + ";" + m.RebirthCtr + ";" + m.Spawned + ";" + m.MoveCtr + ";" +
                            m.StealthCtr //16
                            + ";" + m.lvl + ";";

                        String[] splitted = s.Split(';');

                        if (DETAIL > 1) Report(splitted.Length + ":" + s);


                        sw.WriteLine(s);
                    }


                //Map


                for (int j = 0; j < 8; j++)

                    {
                        s = "";

                        // Each chamber line holds 16 * 8 = 128 values with k outer and i inner, so
                        // value n on the line belongs to i = n % 8 and k = n / 8. For example, n
                        // 19 is i 3, k 2.
                        for (int k = 0; k < 16; k++)
                            for (int i = 0; i < 8; i++)
                                s = s + Chamber[j, i, k] + ";";

                        sw.WriteLine(s);
                    }


                // Chamber2 uses the same 8 lines of 128 values as Chamber and must follow it
                // directly.
                for (int j = 0; j < 8; j++)

                    {
                        s = "";

                        for (int k = 0; k < 16; k++)
                            for (int i = 0; i < 8; i++)
                                s = s + Chamber2[j, i, k] + ";";

                        sw.WriteLine(s);
                    }


                //Position

                sw.WriteLine("" + pl1x);

                // pl1x and pl1y take one line each, right after the two chamber blocks.
                sw.WriteLine("" + pl1y);


                //Quests

                for (int i = 0; i < Q.Count; i++)

                {
                    Quest qa = (Quest) Q[i];

                    s = "";


                    {
                        int v;

                        // The quest flags are written as 1 or 0, in the order activated, done,
                        // told.
                        if (qa.bActivated) v = 1;

                        else

                            v = 0;

                        s = s + v + ";";

                        if (qa.bDone) v = 1;

                        else

                            v = 0;


                        s = s + v + ";";


                        if (qa.bTold) v = 1;

                        else

                            v = 0;

                        s = s + v + ";";
                    }


                    // Description and Epilog are written as raw text between separators, and
                    // LoadLevel takes them back as single split parts.
                    s = s + qa.CharacteAnimation + ";" + qa.CharacteAnimationLength + ";" +
                        qa.Description + ";" + qa.Dir + ";" + qa.Epilog
                        + ";"
                        + qa.ItemAnimation + ";" + qa.StoryCtr + ";" + qa.Typ + ";" + qa.x + ";" +
                        qa.y + ";"
                        ;

                    sw.WriteLine(s);
                }


                // DungeonSaved is updated only after a flush and close that did not throw.
                sw.Flush();

                sw.Close();

                DungeonSaved = Dungeon;
            }

            catch (Exception excep)

            {
                // On failure the exception is swallowed, and the message appears only in test
                // mode.
                if (TEST > 0) Report("Error saving " + fn + " " + excep.Message);
            }
        }


        public void LoadLevel()
        {
            // Loads from AutoSaveName. The file name SaveLevel writes by default is the literal
            // Autosave.dow.
            LoadLevel(AutoSaveName);
        }

        /// <summary>
        /// Restores the game state from fn by reading the blocks in the order SaveLevel wrote them.
        /// A parse error aborts the rest of the load, but fields already assigned keep their new
        /// values.
        /// </summary>
        public void LoadLevel(String fn)

        {
            if (TEST > 0) Report("Load Level");

            String fn1 = fn;


            //Diskontinuitätszähler
            iDisc = 100;

            try
            {
                // The reader uses Encoding.Default, the same encoding SaveLevel uses, so that
                // quest text comes back as it was written.
                using (StreamReader sr = new StreamReader(fn1, Encoding.Default))

                {
                    int ml = 0;

                    int nq = 0;

                    String line;

                    // If the file is empty, the header and player blocks are skipped, and the
                    // later blocks also find no lines.
                    if ((line = sr.ReadLine()) != null)

                    {
                        String[] splitted = line.Split(';');


                        // A game-over save stores -1 here, so Dungeon can be set to -1 by this
                        // load.
                        Dungeon = Convert.ToInt32(splitted[0]);

                        // PlayerMax is replaced by the saved value and then limits the player loop
                        // and the later shop-mode loop.
                        PlayerMax = Convert.ToInt32(splitted[1]);

                        // ml is the monster count and nq the quest count. They size the monster
                        // and quest blocks read further down.
                        ml = Convert.ToInt32(splitted[2]);

                        Burwor = Convert.ToInt32(splitted[3]);

                        Garwor = Convert.ToInt32(splitted[4]);

                        Tohrwor = Convert.ToInt32(splitted[5]);

                        wcx = Convert.ToInt32(splitted[6]);

                        wcy = Convert.ToInt32(splitted[7]);

                        // Only the value 1 turns bDSD on. Any other number turns it off.
                        int iDSD = Convert.ToInt32(splitted[8]);

                        bDSD = iDSD == 1; // bei 0 das cast from int? muss weg!

                        nq = Convert.ToInt32(splitted[9]);

                        // 10 = 0, QuestItem und Redkey seit Funkti8.cs vertauscht (nächste Daten)

                        QuestItemMonster = Convert.ToInt32(splitted[10]);

                        RedKeyMonster = Convert.ToInt32(splitted[11]);

                        wcz = Convert.ToInt32(splitted[12]);

                        Level = Convert.ToInt32(splitted[13]);

                        Difficulty = Convert.ToInt32(splitted[14]);


                        if (DETAIL > 1) Report("Header:" + line);


                        // qs counts the player lines that were actually applied.
                        int qs = 0;

                        for (int i = 0; i < PlayerMax; i++)

                        {
                            PlayerTyp pl = (PlayerTyp) Player[i];

                            // Each loop pass reads one line even when that line is then skipped,
                            // so the following blocks stay aligned with the file.
                            if ((line = sr.ReadLine()) != null)

                            {
                                String[] s10 = line.Split(';');

                                // A line with fewer than 9 parts leaves that player unchanged.
                                if (s10.Length < 9) continue; // noch nicht gesichert
                                if (qs >= PlayerMax) continue; // Überlauf bei 5 und Mehrspieler

                                if (TEST > 0) Report(("" + (qs + 1)) + "." + line);

                                // sn walks through the fields in the same order SaveLevel wrote
                                // them. 44 values are read, so a line of 9 or more parts but fewer
                                // than 44 values throws, and the outer catch stops the load.
                                int sn = 0;


                                pl.Live = Convert.ToInt32(s10[sn++]);

                                pl.Weapon = Convert.ToInt32(s10[sn++]);

                                pl.Power = Convert.ToInt32(s10[sn++]);

                                pl.Shield = Convert.ToInt32(s10[sn++]);

                                pl.Books = Convert.ToInt32(s10[sn++]);

                                pl.ManaPotions = Convert.ToInt32(s10[sn++]);

                                pl.Scrolls = Convert.ToInt32(s10[sn++]);

                                pl.Score = Convert.ToInt32(s10[sn++]);

                                pl.Mines = Convert.ToInt32(s10[sn++]);

                                pl.Modus = Convert.ToInt32(s10[sn++]);


                                pl.dir = Convert.ToInt32(s10[sn++]);

                                // dir2 is not saved and is reset to -1 on every load.
                                pl.dir2 = -1;


                                pl.x = Convert.ToInt32(s10[sn++]);

                                pl.dx = Convert.ToInt32(s10[sn++]);

                                pl.y = Convert.ToInt32(s10[sn++]);

                                pl.dy = Convert.ToInt32(s10[sn++]);

                                pl.wpx = Convert.ToInt32(s10[sn++]);

                                pl.wpy = Convert.ToInt32(s10[sn++]);

                                pl.Keys = Convert.ToInt32(s10[sn++]);

                                pl.GreenKeys = Convert.ToInt32(s10[sn++]);

                                pl.Multishot = Convert.ToInt32(s10[sn++]);

                                pl.Armor = Convert.ToInt32(s10[sn++]);

                                pl.HealPotions = Convert.ToInt32(s10[sn++]);

                                pl.EnduPotions = Convert.ToInt32(s10[sn++]);

                                pl.RedKeys = Convert.ToInt32(s10[sn++]);


                                pl.ObjectAnimat = Convert.ToInt32(s10[sn++]);

                                pl.ObjectAnimatLength = Convert.ToInt32(s10[sn++]);

                                pl.ObjectX = Convert.ToInt32(s10[sn++]);

                                pl.ObjectY = Convert.ToInt32(s10[sn++]);

                                pl.ObjectCtr = Convert.ToInt32(s10[sn++]);

                                pl.ObjectTyp = Convert.ToInt32(s10[sn++]);


                                pl.Typ = Convert.ToInt32(s10[sn++]);


                                pl.ShieldWeapon = Convert.ToInt32(s10[sn++]);

                                pl.ArmorChest = Convert.ToInt32(s10[sn++]);

                                pl.ArmorGauntlets = Convert.ToInt32(s10[sn++]);
                                pl.ArmorHelm = Convert.ToInt32(s10[sn++]);

                                pl.ArmorPants = Convert.ToInt32(s10[sn++]);

                                pl.ArmorShoes = Convert.ToInt32(s10[sn++]);

                                pl.bRingLeft = Convert.ToInt32(s10[sn++]) == 1;
                                pl.bRingRight = Convert.ToInt32(s10[sn++]) == 1;

                                pl.Torches = Convert.ToInt32(s10[sn++]);

                                pl.QuestItem = Convert.ToInt32(s10[sn++]);

                                pl.Amulet = Convert.ToInt32(s10[sn++]);

                                pl.Rank = Convert.ToInt32(s10[sn++]);

                                pl.xp = Convert.ToInt32(s10[sn++]);


                                // Players in Modus 0 or 5 stay as they are. Every other mode
                                // activates the player and sets pl1x/pl1y from the tile position.
                                // These may be overwritten again by the saved position lines
                                // further down.
                                if (pl.Modus != 0 && pl.Modus != 5)

                                {
                                    // Tile coordinates are scaled by 32 and the offset is added: x
                                    // 3 with dx 10 gives pl1x 106.
                                    pl1x = pl.x * 32 + pl.dx;

                                    pl1y = pl.y * 32 + pl.dy;

                                    pl.bActivated = true;
                                }


                                // For a type-0 player holding a weapon, the sound slot depends on
                                // the player index. Index 0 uses 11, indexes 1, 2 and 3 use 23, 26
                                // and 27, and any higher index keeps 11.
                                if (pl.Weapon > 0 && pl.Typ == 0)

                                {
                                    var wnr = 11;
                                    switch (i)
                                    {
                                        case 1:
                                            wnr = 23;
                                            break;
                                        case 2:
                                            wnr = 26;
                                            break;
                                        case 3:
                                            wnr = 27;
                                            break;
                                    }

                                    ReplaceSound(wnr, pl.Weapon);
                                }


                                // The changed local player is stored back into the list before it
                                // is shown.
                                Player[i] = pl;

                                ShowWorriors(i);

                                qs++;
                            }
                        }
                    }


                    //Lab
                    {
                        //A für Labyrinth
                        for (int l = 0; l < 16; l++)
                            for (int u = -1; u < 4; u++)
                                for (int j = 0; j < MAX_Lab; j++)
                                    if ((line = sr.ReadLine()) != null)
                                    {
                                        // Each row line has to split into MAX_Lab + 1 parts,
                                        // MAX_Lab values and the empty part after the last ";".
                                        // Rows of any other length are reported and left
                                        // unchanged, but their line is still consumed.
                                        String[] s = line.Split(';');

                                        if (s.Length == MAX_Lab + 1)
                                        {
                                            for (int i = 0;
                                                 i < MAX_Lab;
                                                 i++)
                                            {
                                                int v = Convert.ToInt32(s[i]);

                                                switch (u)
                                                {
                                                    case -1:
                                                        Lab[l, i, j].Floor = (TileIndex) v;

                                                        break;

                                                    case 0:
                                                        Lab[l, i, j].Ground = (TileIndex) v;

                                                        // A shop tile, facing either way, is recorded in
                                                        // shopx/shopy and reset to ShopFloorUp. When several
                                                        // shop tiles exist, the last one scanned over all 16
                                                        // levels wins.
                                                        if (Lab[l, i, j].Ground ==
                                                            TileIndex.ShopFloorDown
                                                            || Lab[l, i, j].Ground ==
                                                            TileIndex.ShopFloorUp)

                                                        {
                                                            shopx = i;

                                                            shopy = j;

                                                            Lab[l, i, j].Ground =
                                                                TileIndex
                                                                    .ShopFloorUp; //start faced to the camera
                                                        }


                                                        break;

                                                    case 1:
                                                        Lab[l, i, j].Middle = (TileIndex) v;

                                                        break;

                                                    case 2:
                                                        Lab[l, i, j].Foreground =
                                                            (TileIndex)
                                                            v;

                                                        break;

                                                    case 3:
                                                        Lab[l, i, j].FogOfWor = (TileIndex) v;

                                                        break;
                                                }
                                            }
                                        }

                                        else

                                            Report("Wrong Lab Size"
                                                   + s.Length
                                                   +
                                                   "-"
                                                   + MAX_Lab);
                                    }
                    }


                    // shop is initial activated!

                    // a capital should be always inactivated?

                    for (int i = 0; i < PlayerMax; i++)

                    {
                        // Players saved in Modus 8 are placed next to the shop tile found above.
                        // If no shop tile was loaded, the shopx/shopy values from before this load
                        // are used.
                        PlayerTyp p = (PlayerTyp) Player[i];

                        // only inital set with DXLevel / loaded own level permanent

                        if (p.Modus == 8)

                        {
                            p.Modus = 3; //walk activated / deac at load

                            shoppl = -1; //set

                            p.bMove = false;

                            p.dx = 0;

                            p.dy = 0;

                            // The player starts one tile left of the shop: a shop at (10, 4) puts
                            // the player at (9, 4), with no offset and not moving.
                            p.x = shopx - 1;

                            p.y = shopy;

                            p.dir = 6; //goto end of shop

                            p.dir2 = -1;

                            Player[i] = p;
                        }
                    }


                    // GetLevel is called only after all labyrinth layers have been read, mirroring
                    // the SetLevel call that SaveLevel makes before writing them.
                    GetLevel(Level);


                    // The monster list is cleared and rebuilt from exactly ml lines. A missing
                    // line is reported and no monster is added for it.
                    Monster.Clear();

                    for (int i = 0; i < ml; i++)

                        if ((line = sr.ReadLine()) != null)

                        {
                            String[] strings = line.Split(';');

                            if (DETAIL > 1) Report(i + "." + strings.Length + "-" + line);


                            // The fifteen fields are read in the order SaveLevel wrote them.
                            MonsterTyp m = new MonsterTyp();

                            int n = 0;


                            m.Typ = Convert.ToInt32(strings[n++]);

                            m.Modus = Convert.ToInt32(strings[n++]);

                            m.Power = Convert.ToInt32(strings[n++]); // evtl. wichtig für Modus 8/9!

                            m.x = Convert.ToInt32(strings[n++]);

                            m.dx = Convert.ToInt32(strings[n++]);

                            m.y = Convert.ToInt32(strings[n++]);

                            m.dy = Convert.ToInt32(strings[n++]);


                            m.dir = Convert.ToInt32(strings[n++]);


                            m.CountDown = Convert.ToInt32(strings[n++]);


                            m.Aggro = Convert.ToInt32(strings[n++]);

                            m.RebirthCtr = Convert.ToInt32(strings[n++]);

                            m.Spawned = Convert.ToInt32(strings[n++]);

                            m.MoveCtr = Convert.ToInt32(strings[n++]);

                            m.StealthCtr = Convert.ToInt32(strings[n++]);

                            m.lvl = Convert.ToInt32(strings[n++]);

                            Monster.Add(m);
                        }

                        else

                            Report("Missing Mob:" + i);


                    //Map
                    for (int j = 0; j < 8; j++)

                        if ((line = sr.ReadLine()) != null)

                        {
                            // Each map line must hold at least 128 values. A shorter line throws
                            // and ends the load through the catch below.
                            String[] strings = line.Split(';');

                            if (DETAIL > 1) Report("Map" + j + "." + strings.Length + "-" + line);


                            // n runs with i inner and k outer, matching the save order, so value n
                            // goes to Chamber[j, n % 8, n / 8].
                            int n = 0;

                            for (int k = 0; k < 16; k++)

                            {
                                for (int i = 0; i < 8; i++)
                                    Chamber[j, i, k] = Convert.ToInt32(strings[n++]);
                            }
                        }


                    for (int j = 0; j < 8; j++)

                        if ((line = sr.ReadLine()) != null)

                        {
                            String[] strings = line.Split(';');

                            if (DETAIL > 1) Report("Map2" + j + "." + strings.Length + "-" + line);


                            int n = 0;

                            for (int k = 0; k < 16; k++)

                            {
                                for (int i = 0; i < 8; i++)
                                    Chamber2[j, i, k] = Convert.ToInt32(strings[n++]);
                            }
                        }


                    // The saved position lines replace any pl1x/pl1y that the player block
                    // derived.
                    if ((line = sr.ReadLine()) != null)
                        pl1x = Convert.ToInt32(line);

                    if ((line = sr.ReadLine()) != null)
                        pl1y = Convert.ToInt32(line);


                    // The quest list is replaced, not merged, so quests from before the load are
                    // dropped even when nq is 0.
                    Q = new ArrayList();

                    for (int i = 0; i < nq; i++)

                        if ((line = sr.ReadLine()) != null)

                        {
                            Quest q = new Quest();

                            string[] strings = line.Split(';');


                            int n = 0;

                            int bl = 0;


                            if (DETAIL > 1) Report("Quest" + i + "." + strings.Length + "-" + line);

                            // The three flags are read in the same order they were saved, each as
                            // "equals 1".
                            bl = Convert.ToInt32(strings[n++]);

                            q.bActivated = bl == 1; // Reihenfolge wichtig

                            bl = Convert.ToInt32(strings[n++]);

                            q.bDone = bl == 1;

                            bl = Convert.ToInt32(strings[n++]);

                            q.bTold = bl == 1;

                            q.CharacteAnimation = Convert.ToInt32(strings[n++]);

                            q.CharacteAnimationLength = Convert.ToInt32(strings[n++]);

                            // Description and Epilog are taken as raw split parts, with no number
                            // conversion.
                            q.Description = strings[n++];

                            q.Dir = Convert.ToInt32(strings[n++]);

                            q.Epilog = strings[n++];

                            q.ItemAnimation = Convert.ToInt32(strings[n++]);

                            q.StoryCtr = Convert.ToInt32(strings[n++]);

                            q.Typ = Convert.ToInt32(strings[n++]);

                            q.x = Convert.ToInt32(strings[n++]);

                            q.y = Convert.ToInt32(strings[n++]);

                            Q.Add(q);
                        }


                    // Four player slots are shown here regardless of PlayerMax.
                    for (int i = 0; i < 4; i++)

                        ShowWorriors(i);


                    sr.Close();
                }
            }

            catch (Exception e)

            {
                // Any read or parse error ends the load. It is reported only in test mode.
                if (TEST > 0) Report("The Autosave file could not be read." + e.Message);
            }
        }


        /// <summary>
        /// Checks the default Autosave.dow by reading only its header.
        /// </summary>
        public void CheckSavedLevel()
        {
            CheckSavedLevel("Autosave.dow");
        }

        /// <summary>
        /// Reads only the first header field of fn into DungeonSaved and flags a game-over save.
        /// Nothing else in the game state is changed.
        /// </summary>
        public void CheckSavedLevel(String fn)

        {
            //Diskontinuitätszähler
            iDisc = 100;

            String fn1 = fn;


            try
            {
                // The encoding is not given here, which is enough because only the leading number
                // is parsed.
                using (StreamReader sr = new StreamReader(fn1))

                {
                    String line;

                    if ((line = sr.ReadLine()) != null)

                    {
                        String[] splitted = line.Split(';');

                        // Field 0 is the dungeon index that SaveLevel wrote: Dungeon, or -1 after
                        // game over.
                        DungeonSaved = Convert.ToInt32(splitted[0]);


                        // Only -1 sets the flag. Any other value leaves bLoadedGameOver as it was.
                        if (DungeonSaved == -1) bLoadedGameOver = true;

                        if (TEST > 0)
                            Report("Check Saved Level:" + DungeonSaved);
                    }

                    sr.Close();
                }
            }

            catch (Exception)

            {
                // A missing or unreadable file is handled the same way as a game-over save.
                bLoadedGameOver = true;

                if (TEST > 0) Report("The Autosave file could not be read.");
            }
        }
    }

    // Ende class ClientGUI1
}
