/*
 * Builds a complete multi-level dungeon for the current Dungeon number on the shared gameBoard,
 * then fills it with monsters. A first pass resets levels 1 to 15. It stamps a template layout,
 * items and props into level 1, and stores each level with SetLevel. DigDungeon is then called
 * with a random start chamber, the reset Chamber grid and MaxMetaTileCtr. A second pass reloads
 * each level with GetLevel, dresses walls, solid rock, chamber specials and lava floors, and
 * stores it again. Level 0 then gets roaming monsters, plus stairs and a guardian when Dungeon is
 * above 0, before CheckMobs runs. Many form fields are shared, so the order of the steps matters.
 */
using System;
using System.Net.Sockets;
using System.Windows.Forms;

namespace Tribes
{
    public partial class ClientGUI1 : Form
    {
        /// <summary>
        /// Takes no arguments and returns nothing. It reads Dungeon, DungeonsDone, Dungeons, TEST
        /// and MT, and writes gameBoard, Chamber, RadarHeader, Monster and many flags and counters.
        /// Every random choice goes through RandNext, so two calls with the same Dungeon give
        /// different layouts.
        /// </summary>
        public void RandomDungeon()
        {
            // d selects which layout in Dungeons is copied into level 1. It starts as the
            // dungeon's own number.
            int d = 0;

            d = Dungeon;
            Report("RandomDungeon Init");
            // Dungeons 3, 12 and above 14 keep their own layout. Numbers below 7 draw a layout
            // from the 0..6 group, and the rest draw from the group starting at 7.
            if (Dungeon == 3 || Dungeon == 12 ||  Dungeon > 14)
            {
                d = Dungeon;
            }
            else if (Dungeon < 7)
            {
                // Draws again until it hits an index whose DungeonsDone entry is false. The entry
                // is set before the break, so later calls from this group skip that layout.
                while (!false)
                {
                    int r = RandNext(7);
                    if (DungeonsDone[r] == false)
                    {
                        DungeonsDone[r] = true;
                        d = r;
                        break;
                    }
                }
            }
            else
            {
                while (!false)
                {
                    // Offsets the draw by 7 so this group never picks from the 0..6 group.
                    // Example: RandNext(8) returning 3 picks layout 10.
                    int r = 7 + RandNext(8);
                    if (DungeonsDone[r] == false)
                    {
                        DungeonsDone[r] = true;
                        d = r;
                        break;
                    }
                }
            }

            // Unless Dungeon is nonzero and RandNext(20) returns 0, the pick is replaced by the
            // shared layout 20. Dungeon 0 always ends up with layout 20. Any DungeonsDone mark set
            // above stays set even when the pick is replaced.
            if (Dungeon == 0 || RandNext(20) != 0)
            {
                d = 20;
            }



            // x, y, xx and yy are reused as scratch coordinates by several later loops, including
            // the special-block and stair placement.
            int y,x;
            int a;
            int xx, yy;
            // Builds levels 1 to 15 one at a time on the single gameBoard. Each level must be
            // handed to SetLevel(l) at the end of its iteration, because the next iteration
            // refills the whole board.
            for (int l = 1; l < 16; l++)
            {
                // Resets every cell to solid Block over floor 18466, with a random fog tile 2206 +
                // RandNext(7). The lava pass later looks for floor 18466 to find cells that no
                // other floor has replaced.
                for (int zipy = 0; zipy < MAX_Lab; zipy++)
                {
                    for (int zipx = 0; zipx < MAX_Lab; zipx++)
                    {
                        gameBoard[zipx, zipy].Floor = (TileIndex)18466;
                        gameBoard[zipx, zipy].Ground = TileIndex.Block;
                        gameBoard[zipx, zipy].Middle = TileIndex.None;
                        gameBoard[zipx, zipy].Foreground = TileIndex.None;
                        gameBoard[zipx, zipy].FogOfWor = (TileIndex)(2206 + RandNext(7));
                    }
                }



                // Only level 1 gets the fixed template, the items, the props and the counter
                // reset. Other levels stay solid until DigDungeon and the second pass reach them.
                if (l == 1)
                {
                    // Copies the MAXX_OLD by MAXY_OLD template into the top-left corner, shifting
                    // each stored value up by one. A stored 0 becomes an open cell (None).
                    // Example: a stored 4 becomes ground 5.
                    for (x = 0; x < MAXX_OLD; x++)
                    {
                        for (y = 0; y < MAXY_OLD; y++)
                        {
                            if (Dungeons[d, y, x] > 0)
                            {
                                // Row 7, columns 5 to 9 take their value from the current
                                // Dungeon's own layout rather than from d. This happens only where
                                // the d layout has a nonzero entry. These five cells later feed
                                // RadarHeader.
                                if (y == 7 && x >= 5 && x <= 9)
                                {
                                    gameBoard[x, y].Ground = (TileIndex)(Dungeons[Dungeon, y, x] + 1);
                                }
                                else
                                {
                                    gameBoard[x, y].Ground = (TileIndex)(Dungeons[d, y, x] + 1);
                                }
                            }
                            else
                            {
                                gameBoard[x, y].Ground = TileIndex.None;
                            }
                            // Inside the template area the upper layers and the fog are cleared,
                            // so the area starts empty and uncovered.
                            gameBoard[x, y].Middle = TileIndex.None;
                            gameBoard[x, y].Foreground = TileIndex.None;
                            gameBoard[x, y].FogOfWor = TileIndex.None;
                        }
                    }

                    // ShowWorriors runs for indices 0 to 3 while level 1 holds the template. This
                    // is before the walls below are added.
                    for (a = 0; a < 4; a++)
                    {
                        ShowWorriors(a);
                    }

                    // Walls off rows 8 and 9 at columns 1 to 4 and 10 to 13. These cells flank the
                    // strip that is saved next.
                    for (yy = 8; yy < 10; yy++)
                    {
                        for (x = 1; x < 5; x++)
                        {
                            gameBoard[x, yy].Ground = TileIndex.Block;
                            gameBoard[x + 9, yy].Ground = TileIndex.Block;
                        }
                    }

                    // Saves ground rows 7 to 9, columns 5 to 9 into the 5 by 3 RadarHeader. This
                    // must run before the next loop, which overwrites those cells with Block.
                    // Example: cell (6,8) goes to RadarHeader[1,1].
                    for (y = 7; y < 10; y++)
                    {
                        for (x = 5; x < 10; x++)
                        {
                            RadarHeader[x - 5, y - 7] = (int)gameBoard[x, y].Ground;
                        }
                    }

                    // Seals columns 3 to 11 of rows 7 to 9 only after their ground has been saved
                    // above.
                    for (y = 7; y < 10; y++)
                    {
                        for (x = 3; x < 12; x++)
                        {
                            gameBoard[x, y].Ground = TileIndex.Block;
                        }
                    }

                    // h and v are scratch positions. Every random placement below overwrites them.
                    int h = RandNext(2, 10); int v = RandNext(2, 7);
                    gameBoard[1, 4].Middle = (TileIndex)2130;

                    // Opens cell (15,4). The optional door pair placed further down uses (14,4)
                    // and (15,4).
                    gameBoard[15, 4].Ground = TileIndex.None;

                    // Props are placed only for the shared layout 20 and while Dungeon is below
                    // MAXDUNGEON - 1. Every DropObjects call here passes the same constants c5 to
                    // c10.
                    if (Dungeon < MAXDUNGEON - 1 && d == 20)
                    {
                        // c1 to c4 are drawn once each and passed as the third argument of the
                        // matching drop below. c3 serves both branches of the 1751/1786 choice.
                        int c1 = RandNext(4), c2 = RandNext(4), c3 = RandNext(3), c4 = RandNext(2), c5 = 0, c6 = 0, c7 = 7, c8 = 4, c9 = 5, c10 = 3;
                        if (RandNext(2) == 0)
                        {
                            gameBoard[8, 4].Ground = (TileIndex)18443;
                        } //towards Beginning
                        if (RandNext(2) == 0)
                        {
                            DropObjects(1747, 2, c1, c5, c6, c7, c8, c9, c10);
                        } //VDoor
                        if (RandNext(2) == 0)
                        {
                            DropObjects(1749, 2, c2, c5, c6, c7, c8, c9, c10);
                        } //RedKeyDoor
                        // Exactly one of the two calls runs: DropObjects with 1751 on a 0 roll,
                        // otherwise DropObjectsForeground with 1786.
                        if (RandNext(2) == 0)
                        {
                            DropObjects(1751, 3, c3, c5, c6, c7, c8, c9, c10);
                        }
                        else
                        {
                            DropObjectsForeground(1786, 8, c3, c5, c6, c7, c8, c9, c10);
                        } //GreenKeyDoor
                        if (RandNext(2) == 0)
                        {
                            DropObjects(1754, 1, c4, c5, c6, c7, c8, c9, c10);
                        } //Gral

                        // Fogs = 1 + RandNext(3) rounds, each with its own coin flip, so a round
                        // can place nothing. Each hit writes a closed door into Foreground at v =
                        // RandNext(2,3). Two hits may land on the same cell.
                        int Fogs = 1 + RandNext(3);
                        for (int f = 0; f < Fogs; f++)
                        {
                            if (RandNext(2) == 0)
                            {
                                h = RandNext(3, 10); v = RandNext(2, 3);
                                gameBoard[h, v].Foreground = TileIndex.DoorClosed;
                            }
                        }//Fog

                        // Each decoration id is 18396 + p * 15 + q + 1, so the two values of p are
                        // 15 ids apart and q steps by one. Example: p = 1 and q = 4 give 18396 +
                        // 15 + 4 + 1 = 18416.
                        int Deco = 3 + RandNext(3);
                        for (int f = 0; f < Deco; f++)
                        {
                            int p = RandNext(2);
                            int q = RandNext(9);
                            DropObjects((18396 + p * 15 + q + 1), 1, 1, c5, c6, c7, c8, c9, c10);
                        }
                    } //Dungeon<MAXDungeon

                    // Scales with the dungeon number. DigDungeon receives this value, and the
                    // cavern pass tests it against 15. Example: Dungeon 6 gives 5 + 12 +
                    // RandNext(5).
                    MaxMetaTileCtr = 5 + Dungeon * 2 + RandNext(2 + Dungeon / 2);

                    // Loot rolls happen only for Dungeon below 10, and each roll is independent.
                    // Each hit draws its own spot with h from RandNext(2,10) and v from
                    // RandNext(2,7), so drops can share a cell.
                    if (Dungeon < 10)
                    {
                        // TEST == 1 forces this roll and the others that test it. With TEST on,
                        // every tested drop is placed on each call.
                        if (RandNext(200) == 0 || TEST == 1)
                        {
                            h = RandNext(2, 10); v = RandNext(2, 7);
                            gameBoard[h, v].Foreground = (TileIndex)406;//Torch Dark
                        }

                        if (RandNext(10) == 0 || TEST == 1)
                        {
                            h = RandNext(2, 10); v = RandNext(2, 7);
                            DropTreasure(h, v);
                        }

                        if (RandNext(500) == 0 || TEST == 1)
                        {
                            h = RandNext(2, 10); v = RandNext(2, 7);
                            DropGral(h, v);
                        }

                        if (RandNext(75) == 0 || TEST == 1)
                        {
                            h = RandNext(2, 10); v = RandNext(2, 7);
                            DropAmulet(h, v);
                        }

                        if (RandNext(50) == 0 || TEST == 1)
                        {
                            h = RandNext(2, 10); v = RandNext(2, 7);
                            DropArmor(h, v);
                        }

                        if (RandNext(100) == 0 || TEST == 1)
                        {
                            h = RandNext(2, 10); v = RandNext(2, 7);
                            DropShield(h, v);
                        }

                        if (RandNext(100) == 0 || TEST == 1)
                        {
                            h = RandNext(2, 10); v = RandNext(2, 7);
                            DropBow(h, v);
                        }

                        if (RandNext(100) == 0 || TEST == 1)
                        {
                            h = RandNext(2, 10); v = RandNext(2, 7);
                            DropSword(h, v);
                        }

                        if (RandNext(200) == 0 || TEST == 1)
                        {
                            h = RandNext(2, 10); v = RandNext(2, 7);
                            DropStave(h, v);
                        }

                        if (RandNext(500) == 0 || TEST == 1)
                        {
                            h = RandNext(2, 10); v = RandNext(2, 7);
                            DropRing(h, v);
                        }

                        if (RandNext(200) == 0 || TEST == 1)
                        {
                            h = RandNext(2, 10); v = RandNext(2, 7);
                            DropMultishot(h, v);
                        }

                        if (RandNext(50) == 0 || TEST == 1)
                        {
                            h = RandNext(2, 10); v = RandNext(2, 7);
                            DropFood(h, v);
                        }

                        if (RandNext(100) == 0 || TEST == 1)
                        {
                            h = RandNext(2, 10); v = RandNext(2, 7);
                            DropTorch(h, v);
                        }

                        if (RandNext(200) == 0 || TEST == 1)
                        {
                            h = RandNext(2, 10); v = RandNext(2, 7);
                            DropBook(h, v);
                        }


                        if (RandNext(100) == 0 || TEST == 1)
                        {
                            h = RandNext(2, 10); v = RandNext(2, 7);
                            DropPotion(h, v);
                        }

                        // This roll and the two after it do not test TEST, so they stay random in
                        // test mode. The crossbow writes Middle directly and replaces whatever is
                        // already there.
                        if (RandNext(50) == 0)
                        {
                            //Crossbow
                            h = RandNext(2, 10); v = RandNext(2, 7);
                            gameBoard[h, v].Middle = (TileIndex)579;
                        }

                        if (RandNext(100) == 0)
                        {
                            //FoodClose
                            h = RandNext(2, 10); v = RandNext(2, 7);
                            // Food is placed only on an open cell with an empty Middle. Otherwise
                            // the hit is lost and no second spot is tried.
                            if ((int)gameBoard[h, v].Ground == 0 && (int)gameBoard[h, v].Middle == 0)
                            {
                                gameBoard[h, v].Middle = (TileIndex)594;
                            }
                        }

                        // A hit makes ten separate DropGold calls of 50, each at a fresh spot. The
                        // spots may repeat.
                        if (RandNext(200) == 0)
                        {
                            //GoldClose
                            for (int dr = 0; dr < 10; dr++)
                            {
                                h = RandNext(2, 10); v = RandNext(2, 7);
                                DropGold(50, h, v);
                            }
                        }

                    } //Dungeon<10

                    // On a one-in-four roll, foreground 2626 goes to columns RandNext(3,9), row
                    // RandNext(5,6). A door pair is also set at (14,4) and (15,4), and (15,4) was
                    // opened above.
                    if (RandNext(4) == 0)
                    {
                        h = RandNext(3, 9); v = RandNext(5, 6);
                        gameBoard[h, v].Foreground = (TileIndex)2626;
                        gameBoard[14, 4].Middle = TileIndex.DoorN;
                        gameBoard[15, 4].Middle = TileIndex.DoorDwarenS;
                    }

                    // Logs the dungeon number and the layout index it was built from, for example
                    // RandomDungeon5<-20.
                    Report("RandomDungeon" + Dungeon + "<-" + d);
                    // Both counters restart at zero before DigDungeon and the cavern pass read
                    // MetaTileCtr.
                    MetaTileCtr = 0;
                    MetaKeyCtr = 0;

                    // Monsters from earlier play are dropped here, inside level 1. This happens
                    // before the wall monsters of the second pass and the roaming monsters are
                    // added.
                    Monster.Clear();
                }

                // Stores the freshly built board for level l. It runs for every level, level 1
                // included.
                SetLevel(l);

                // Marks all 8 by 8 chambers of level l as 0 before DigDungeon runs.
                for (int cx = 0; cx < 8; cx++)
                {
                    for (int cy = 0; cy < 8; cy++)
                    {
                        Chamber[cx, cy, l] = 0;
                    }
                }
            }

            // Start chamber handed to DigDungeon, with each coordinate 1 + RandNext(6). The cavern
            // pass also tests tile positions against wcx, wcy and wcz.
            wcx = 1 + RandNext(6);
            wcy = 1 + RandNext(6);
            tcx = 0;
            tcy = 0;

            for (int cx = 0; cx < 8; cx++)
            {
                for (int cy = 0; cy < 8; cy++)
                {
                    // Level 0's chambers are all set to 1. Levels 1 to 15 stay at 0 until
                    // DigDungeon.
                    Chamber[cx, cy, 0] = 1;
                }
            }

            // Chamber (0,0) of level 1 gets 20, and Ways starts at 1, both just before DigDungeon.
            Chamber[0, 0, 1] = 20;
            Ways = 1;

            // Quest state starts empty for the new dungeon: no keys, no key or quest-item holder,
            // and spy, bGral and teleport flags off.
            bGreenKey = false;
            bRedKey = false;
            RedKeyMonster = 0;
            QuestItemMonster = -1;
            bSpy = false;
            bGral = false;
            bTreasureTeleport = false;

            // The time budget grows by 10000 per dungeon number. Example: Dungeon 3 gives 50000.
            DungeonTime = 20000 + Dungeon * 10000;
            bDownStairs = false;
            bUpStairs = false;
            // Uses the chambers, counters and flags reset above. The second pass then decorates
            // the levels as stored after this call.
            DigDungeon(1, wcx, wcy, RandNext(4), MaxMetaTileCtr);

            // Second pass: each level is loaded with GetLevel(l), decorated in place on gameBoard,
            // and stored again by SetLevel(l) at the end.
            for (int l = 1; l < 16; l++)
            {
                GetLevel(l);
                // Forces a Block border on rows 0 and 127 and columns 0 and 127. The nested loops
                // rewrite the same border cells on every inner step.
                for (int zipy = 0; zipy < MAX_Lab; zipy++)
                {
                    for (int zipx = 0; zipx < MAX_Lab; zipx++)
                    {
                        gameBoard[zipx, 0].Ground = TileIndex.Block;
                        gameBoard[zipx, 127].Ground = TileIndex.Block;
                        gameBoard[0, zipy].Ground = TileIndex.Block;
                        gameBoard[127, zipy].Ground = TileIndex.Block;
                    }
                }


                //Cavern
                for (int zipx = 0; zipx < MAX_Lab; zipx++)
                {
                    // Each Block cell counts its eight neighbours that are open (ground 0) or hold
                    // ground 3 to 16. The tests against 0 and 127 keep edge cells from indexing
                    // outside the board.
                    for (int zipy = 0; zipy < MAX_Lab; zipy++)
                    {
                        if (gameBoard[zipx, zipy].Ground == TileIndex.Block)
                        {
                            // zahl is that neighbour count. Cells that finish with 0 stay Block
                            // and are handled by the ground pass below.
                            int zahl = 0;
                            if (zipx > 0)
                            {
                                if ((int)gameBoard[zipx - 1, zipy].Ground == 0)
                                {
                                    zahl++;
                                }
                                else if ((int)gameBoard[zipx - 1, zipy].Ground > 2 && (int)gameBoard[zipx - 1, zipy].Ground < 17)
                                {
                                    zahl++;
                                }
                            }


                            if (zipy > 0)
                            {
                                if ((int)gameBoard[zipx, zipy - 1].Ground == 0)
                                {
                                    zahl++;
                                }
                                else if ((int)gameBoard[zipx, zipy - 1].Ground > 2 && (int)gameBoard[zipx, zipy - 1].Ground < 17)
                                {
                                    zahl++;
                                }
                            }


                            if (zipx < 127)
                            {
                                if ((int)gameBoard[zipx + 1, zipy].Ground == 0)
                                {
                                    zahl++;
                                }
                                else if ((int)gameBoard[zipx + 1, zipy].Ground > 2 && (int)gameBoard[zipx + 1, zipy].Ground < 17)
                                {
                                    zahl++;
                                }
                            }


                            if (zipy < 127)
                            {
                                if ((int)gameBoard[zipx, zipy + 1].Ground == 0)
                                {
                                    zahl++;
                                }
                                else if ((int)gameBoard[zipx, zipy + 1].Ground > 2 && (int)gameBoard[zipx, zipy + 1].Ground < 17)
                                {
                                    zahl++;
                                }
                            }

                            // The four diagonal neighbours are counted the same way as the four
                            // straight ones, so zahl ranges from 0 to 8.
                            if (zipx > 0 && zipy > 0)
                            {
                                if ((int)gameBoard[zipx - 1, zipy - 1].Ground == 0)
                                {
                                    zahl++;
                                }
                                else if ((int)gameBoard[zipx - 1, zipy - 1].Ground > 2 && (int)gameBoard[zipx - 1, zipy - 1].Ground < 17)
                                {
                                    zahl++;
                                }
                            }

                            if (zipy > 0 && zipx < 127)
                            {
                                if ((int)gameBoard[zipx + 1, zipy - 1].Ground == 0)
                                {
                                    zahl++;
                                }
                                else if ((int)gameBoard[zipx + 1, zipy - 1].Ground > 2 && (int)gameBoard[zipx + 1, zipy - 1].Ground < 17)
                                {
                                    zahl++;
                                }
                            }


                            if (zipx > 0 && zipy < 127)
                            {
                                if ((int)gameBoard[zipx - 1, zipy + 1].Ground == 0)
                                {
                                    zahl++;
                                }
                                else if ((int)gameBoard[zipx - 1, zipy + 1].Ground > 2 && (int)gameBoard[zipx - 1, zipy + 1].Ground < 17)
                                {
                                    zahl++;
                                }
                            }

                            if (zipx < 127 && zipy < 127)
                            {
                                if ((int)gameBoard[zipx + 1, zipy + 1].Ground == 0)
                                {
                                    zahl++;
                                }
                                else if ((int)gameBoard[zipx + 1, zipy + 1].Ground > 2 && (int)gameBoard[zipx + 1, zipy + 1].Ground < 17)
                                {
                                    zahl++;
                                }
                            }

                            if (zahl > 0)
                            {
                                // A wall touching exactly one counted neighbour gets an edge tile.
                                // Inside the window from wcx, wcy, spanning MAXX by MAXY on level
                                // wcz, the id is 2285 + RandNext(4) + 1 (RandNext 2 gives 2288).
                                // Elsewhere a coin flip picks the W range after 2175 or the Z
                                // range after 2201.
                                if (zahl == 1)
                                {
                                    if (zipx >= wcx && zipx < wcx + MAXX && zipy >= wcy && zipy < wcy + MAXY && l == wcz)
                                    {
                                        gameBoard[zipx, zipy].Ground = (TileIndex)(2285 + RandNext(4) + 1);
                                    }
                                    else
                                    {
                                        switch (RandNext(2))
                                        {
                                            case 0:
                                                gameBoard[zipx, zipy].Ground = (TileIndex)(2175 + RandNext(4) + 1);//W
                                                break;
                                            case 1:
                                                gameBoard[zipx, zipy].Ground = (TileIndex)(2201 + RandNext(4) + 1);//Z
                                                break;
                                        }
                                    }
                                }
                                else
                                {
                                    if (zipx >= 0 && zipx < MAXX && zipy >= 0 && zipy < MAXY && l == 0 && RandNext(50) < Dungeon + 1 && (zipx + zipy) % 2 == 1)
                                    {
                                        gameBoard[zipx, zipy].Foreground = (TileIndex)(18382 + RandNext(3));
                                    }

                                    // With two or more counted neighbours, a wall inside the
                                    // wcx/wcy/wcz window gets ground 2305 + RandNext(4) + 1. Where
                                    // zipx + zipy is even, it also has a one-in-three chance of
                                    // foreground 2344.
                                    if (zipx >= wcx && zipx < wcx + MAXX && zipy >= wcy && zipy < wcy + MAXY && l == wcz)
                                    {
                                        gameBoard[zipx, zipy].Ground = (TileIndex)(2305 + RandNext(4) + 1);
                                        if (RandNext(3) == 0 && (zipx + zipy) % 2 == 0) { gameBoard[zipx, zipy].Foreground = (TileIndex)2344; }
                                    }
                                    else
                                    {
                                        //Random
                                        switch (RandNext(3))
                                        {
                                            // RandNext(3) == 1 picks the Z range after 2232. The
                                            // other two results fall to the W range after 2129, so
                                            // that range is chosen twice as often.
                                            case 1:
                                                gameBoard[zipx, zipy].Ground = (TileIndex)(2232 + RandNext(4) + 1);//Z
                                                break;
                                            default:
                                                gameBoard[zipx, zipy].Ground = (TileIndex)(2129 + RandNext(7) + 1);//W
                                                break;
                                        }

                                        // Cells where zipx + zipy is even get a one-in-five prop:
                                        // 1794 on a further one-in-fifty roll, else 2344.
                                        if (RandNext(5) == 0 && (zipx + zipy) % 2 == 0)
                                        {
                                            if (RandNext(50) == 0)
                                            {
                                                gameBoard[zipx, zipy].Foreground = (TileIndex)1794;
                                            }
                                            else
                                            {
                                                gameBoard[zipx, zipy].Foreground = (TileIndex)2344;
                                            }
                                        }
                                        // On odd cells, while MaxMetaTileCtr is below 15, a
                                        // one-in-fifty roll gives 1798 + RandNext(3). Otherwise a
                                        // RandNext(20 + MetaTileCtr * 5) roll gives 18382 +
                                        // RandNext(3), which gets rarer as MetaTileCtr grows.
                                        // Example: MetaTileCtr 4 turns it into RandNext(40).
                                        if (MaxMetaTileCtr < 15 && RandNext(50) == 0 && (zipx + zipy) % 2 == 1)
                                        {
                                            gameBoard[zipx, zipy].Foreground = (TileIndex)(1797 + RandNext(3) + 1);
                                        }
                                        else if (RandNext(20 + MetaTileCtr * 5) == 0 && (zipx + zipy) % 2 == 1)
                                        {
                                            gameBoard[zipx, zipy].Foreground = (TileIndex)(18382 + RandNext(3));
                                        }


                                        // A separate one-in-forty roll on odd cells replaces any
                                        // foreground set just above with 387.
                                        if (RandNext(40) == 0 && (zipx + zipy) % 2 == 1) { gameBoard[zipx, zipy].Foreground = (TileIndex)387; }

                                        if (zipx > MAXX || zipy > MAXY || l > 0)
                                        {
                                            // (zipx + zipy) % 8 == 1 limits these spots to every
                                            // eighth diagonal. A hit clears the foreground, then
                                            // Dungeon + MetaTileCtr picks the outcome. Above 40
                                            // gives monster 156, above 30 monster 108, above 20
                                            // monster 107, and above 10 foreground 23. Otherwise
                                            // 26 or 21 is chosen on a coin flip. Example: Dungeon
                                            // 12 with MetaTileCtr 15 gives 27, so monster 107.
                                            if (RandNext(10) == 0 && (zipx + zipy) % 8 == 1)
                                            {
                                                gameBoard[zipx, zipy].Foreground = TileIndex.None;
                                                if (Dungeon + MetaTileCtr > 10)
                                                {
                                                    if (Dungeon + MetaTileCtr > 40)
                                                    {
                                                        // Creates a wall monster at this cell on level l
                                                        // with no movement. Its Power comes from the type's
                                                        // Live, replacing the 1 set just before. Aggro is
                                                        // the type's StartAggro plus Dungeon / 2 plus Level
                                                        // / 2. The cell's ground then becomes 15217.
                                                        MonsterTyp M = new MonsterTyp();
                                                        M.x = zipx; M.y = zipy;
                                                        M.dx = 0; M.dy = 0;
                                                        M.fmode = 0; M.Modus = 0; M.Typ = 156; M.dir = 3;
                                                        M.StealthCtr = 0;
                                                        M.Power = 1;
                                                        TMonsterTyp TL = (TMonsterTyp)(MT[M.Typ]);
                                                        M.Power = TL.Live;
                                                        M.Aggro = TL.StartAggro + Dungeon / 2 + Level / 2;
                                                        M.lvl = l;
                                                        Monster.Add(M);
                                                        gameBoard[zipx, zipy].Ground = (TileIndex)15217;
                                                    } //Object
                                                    else if (Dungeon + MetaTileCtr > 30)
                                                    {
                                                        // Same setup as above, with type 108.
                                                        MonsterTyp M = new MonsterTyp();
                                                        M.x = zipx; M.y = zipy;
                                                        M.dx = 0; M.dy = 0;
                                                        M.fmode = 0; M.Modus = 0; M.Typ = 108; M.dir = 3;
                                                        M.StealthCtr = 0;
                                                        M.Power = 1;
                                                        TMonsterTyp TL = (TMonsterTyp)(MT[M.Typ]);
                                                        M.Power = TL.Live;
                                                        M.Aggro = TL.StartAggro + Dungeon / 2 + Level / 2;
                                                        M.lvl = l;
                                                        Monster.Add(M);
                                                        gameBoard[zipx, zipy].Ground = (TileIndex)15217;
                                                    } //WizWorld
                                                    else if (Dungeon + MetaTileCtr > 20)
                                                    {
                                                        // Same setup again, with type 107. When DETAIL is
                                                        // above 0, each one is logged.
                                                        MonsterTyp M = new MonsterTyp();
                                                        M.x = zipx; M.y = zipy;
                                                        M.dx = 0; M.dy = 0;
                                                        M.fmode = 0; M.Modus = 0; M.Typ = 107; M.dir = 3;
                                                        M.StealthCtr = 0;
                                                        M.Power = 1;
                                                        TMonsterTyp TL = (TMonsterTyp)(MT[M.Typ]);
                                                        M.Power = TL.Live;
                                                        M.Aggro = TL.StartAggro + Dungeon / 2 + Level / 2;
                                                        M.lvl = l;
                                                        Monster.Add(M);
                                                        if (DETAIL > 0)
                                                        {
                                                            Report("WALL EYE EYE EYE EYE");
                                                        }
                                                        gameBoard[zipx, zipy].Ground = (TileIndex)15217;
                                                    } //CloneWorld
                                                    else
                                                    { gameBoard[zipx, zipy].Foreground = (TileIndex)23; }
                                                }
                                                else
                                                {
                                                    // For low totals the cleared spot gets one of two
                                                    // plain foregrounds on a coin flip.
                                                    if (RandNext(2) == 0)
                                                    {
                                                        gameBoard[zipx, zipy].Foreground = (TileIndex)26;
                                                    }
                                                    else
                                                    {
                                                        gameBoard[zipx, zipy].Foreground = (TileIndex)21;
                                                    }
                                                }
                                            } //Skull
                                        } //NormalWorld
                                    } // Z,W
                                } // Z,W
                            } //r>0
                        }
                    }
                }

                //Ground
                for (int zipx = 0; zipx < MAX_Lab; zipx++)
                {
                    // Ground pass: Block cells left by the cavern pass get filler art. r =
                    // RandNext(50) chooses the pattern. On row 0, results 0 to 4 are turned into
                    // 50, which is how case 50 is entered.
                    for (int zipy = 0; zipy < MAX_Lab; zipy++)
                    {
                        if (gameBoard[zipx, zipy].Ground == TileIndex.Block)
                        {
                            int r = RandNext(50);
                            if (r < 5 && zipy == 0) { r = 50; }

                            // Cases 1 to 4 and 10 to 14 call Area with a fixed base id and two
                            // sizes. Case 5 picks its set by the row band zipy / 10. Example: zipy
                            // 37 is band 3 and uses Area(zipx, zipy, 2166, 9, 5). Bands 9 and
                            // above use the default at 2321.
                            switch (r)
                            {
                                case 1:
                                case 10:
                                case 14:
                                    Area(zipx, zipy, 2225, 7, 6);
                                    break;
                                case 2:
                                case 11:
                                    Area(zipx, zipy, 2166, 9, 8);
                                    break;
                                case 3:
                                case 12:
                                    Area(zipx, zipy, 2100, 4, 6);//W4
                                    break;
                                case 4:
                                case 13:
                                    Area(zipx, zipy, 2143, 8, 7);//W6
                                    break;
                                case 5:
                                    switch (zipy / 10)
                                    {
                                        case 0:
                                            Area(zipx, zipy, 2197, 4, 4);
                                            break;
                                        case 1:
                                            Area(zipx, zipy, 2197, 4, 5);
                                            break;//W2
                                        case 2:
                                            Area(zipx, zipy, 2181, 10, 6);
                                            break;//Z2
                                        case 3:
                                            Area(zipx, zipy, 2166, 9, 5);
                                            break;//W5
                                        case 4:
                                            Area(zipx, zipy, 2179, 4, 5);
                                            break;//Z4
                                        case 5:
                                            Area(zipx, zipy, 2250, 4, 5);
                                            break;//W8 2
                                        case 6:
                                            Area(zipx, zipy, 2254, 4, 5);
                                            break;//W8 6
                                        case 7:
                                            Area(zipx, zipy, 2258, 4, 5);
                                            break;//W8 10
                                        case 8:
                                            Area(zipx, zipy, 2276, 4, 5);
                                            break;//W8 11
                                        default:
                                            Area(zipx, zipy, 2321, 7, 7);
                                            break;// Z1
                                    }
                                    break;
                                case 50:
                                    {
                                        // Row-0 override: one of eight ids after 2370, so c = 0
                                        // gives 2371.
                                        int c = RandNext(8); gameBoard[zipx, zipy].Ground = (TileIndex)(2370 + c + 1);
                                    }
                                    break;
                                default:
                                    // t = RandNext(12) is drawn again whenever it equals 2, 3, 8
                                    // or 9 at the matching check, and 3 and 8 are checked twice.
                                    // Those values therefore come up less often. Because the
                                    // checks run in this fixed order, a redraw can still land on a
                                    // value checked earlier. Ground becomes 2105 + t, so t 5 gives
                                    // 2110.
                                    int t = RandNext(12);
                                    if (t == 2) { t = RandNext(12); }
                                    if (t == 3) { t = RandNext(12); }
                                    if (t == 8) { t = RandNext(12); }
                                    if (t == 9) { t = RandNext(12); }
                                    if (t == 3) { t = RandNext(12); }
                                    if (t == 8) { t = RandNext(12); }

                                    gameBoard[zipx, zipy].Ground = (TileIndex)(2104 + t + 1);//Rand
                                    break;
                            }
                        }
                    }
                }

                //Special
                bool DD = false;
                // DD and LL allow at most one 7 by 2 block and one 4 by 3 block of Middle tiles
                // per level. Both are reset for each level.
                bool LL = false;

                for (int xs = 0; xs < 8; xs++)
                {
                    for (int ys = 0; ys < 8; ys++)
                    {
                        // Only chambers accepted by FreeChamber get a roll, and r = 2 places
                        // nothing. The block's top-left is the chamber origin (xs * MAXX, ys *
                        // MAXY) plus a random offset of 1 + RandNext((MAXX - 2) / 2) and 1 +
                        // RandNext((MAXY - 2) / 2).
                        if (FreeChamber(l, xs, ys))
                        {
                            xx = 1 + RandNext((MAXX - 2) / 2); yy = 1 + RandNext((MAXY - 2) / 2);
                            int r = RandNext(3);
                            switch (r)
                            {
                                case 0:
                                    if (DD == false)
                                    {
                                        for (int ix = 0; ix < 7; ix++)
                                        {
                                            for (int jx = 0; jx < 2; jx++)
                                            {
                                                // Ids step by one across and by 15 per row. Example:
                                                // ix 3 and jx 1 give 2674 + 3 + 15 + 1 = 2693.
                                                gameBoard[xx + (xs * MAXX) + ix, yy + (ys * MAXY) + jx].Middle = (TileIndex)(2674 + ix + (jx * 15) + 1);
                                            }
                                        }
                                        DD = true;
                                    }
                                    break;
                                case 1:
                                    if (LL == false)
                                    {
                                        for (int ix = 0; ix < 4; ix++)
                                        {
                                            for (int jx = 0; jx < 3; jx++)
                                            {
                                                // Same layout with base 9251. Example: ix 2 and jx 2
                                                // give 9251 + 2 + 30 + 1 = 9284.
                                                gameBoard[xx + (xs * MAXX) + ix, yy + (ys * MAXY) + jx].Middle = (TileIndex)(9251 + ix + (jx * 15) + 1);
                                            }
                                        }
                                        LL = true;
                                    }
                                    break;
                            }
                        }
                    }
                }

                //Lava
                for (int zipx = 0; zipx < 125; zipx++)
                {
                    // The lava pass stops at 124, so the 2x2 and 3x3 checks below, which reach
                    // zipx + 2 and zipy + 2, stay at index 126 or less.
                    for (int zipy = 0; zipy < 125; zipy++)
                    {
                        if (IsLava(zipx, zipy))
                        {
                            // Independent floor rolls on lava cells. When several hit, the last
                            // write wins, so 18567 at 1 in 256 overrides the earlier picks.
                            if (RandNext(16) == 0)
                                gameBoard[zipx, zipy].Floor = (TileIndex)18623;
                            if (RandNext(16) == 0)
                                gameBoard[zipx, zipy].Floor = (TileIndex)18624;
                            if (RandNext(64) == 0)
                                gameBoard[zipx, zipy].Floor = (TileIndex)18639;
                            // This roll uses MAX_Lab as its range.
                            if (RandNext(MAX_Lab) == 0)
                                gameBoard[zipx, zipy].Floor = (TileIndex)18638;
                            if (RandNext(256) == 0)
                                gameBoard[zipx, zipy].Floor = (TileIndex)18567;
                            // Rare 2x2 decal, placed only if all four cells are lava with empty
                            // ground and Middle. Its ids step by one across and by 15 down.
                            if (RandNext(512) == 0)
                            {
                                bool ok = true;
                                for (int ix = 0; ix < 2; ix++)
                                    for (int jx = 0; jx < 2; jx++)
                                    {
                                        if (!IsLava(zipx + ix, zipy + jx))
                                            ok = false;
                                        if ((int)gameBoard[zipx + ix, zipy + jx].Ground != 0)
                                            ok = false;
                                        if ((int)gameBoard[zipx + ix, zipy + jx].Middle != 0)
                                            ok = false;
                                    }
                                if (ok)
                                {
                                    gameBoard[zipx, zipy].Floor = (TileIndex)18512;
                                    gameBoard[zipx + 1, zipy].Floor = (TileIndex)18511;
                                    gameBoard[zipx, zipy + 1].Floor = (TileIndex)18497;
                                    gameBoard[zipx + 1, zipy + 1].Floor = (TileIndex)18496;
                                }
                            }
                            // A 3x3 decal is tried at 1 in 16 under the same checks. o shifts the
                            // set: 6 on a one-in-three roll, or 3 on a one-in-five roll, which
                            // wins when both hit. Example: ix 2, jx 1 and o 3 give 18450 + 15 + 2
                            // + 3 = 18470.
                            if (RandNext(16) == 0)
                            {
                                bool ok = true;
                                for (int ix = 0; ix < 3; ix++)
                                    for (int jx = 0; jx < 3; jx++)
                                    {
                                        if (!IsLava(zipx + ix, zipy + jx))
                                            ok = false;
                                        if ((int)gameBoard[zipx + ix, zipy + jx].Ground != 0)
                                            ok = false;
                                        if ((int)gameBoard[zipx + ix, zipy + jx].Middle != 0)
                                            ok = false;
                                    }
                                if (ok)
                                {
                                    int o = 0;
                                    if (RandNext(3) == 0)
                                        o = 6;
                                    if (RandNext(5) == 0)
                                        o = 3;
                                    for (int ix = 0; ix < 3; ix++)
                                        for (int jx = 0; jx < 3; jx++)
                                        {
                                            gameBoard[zipx + ix, zipy + jx].Floor = (TileIndex)(18450 + (jx * 15) + ix + o);
                                        }
                                }
                            }
                            // Surface patch of xxx by yyy, each 3 + RandNext(3). The bounds test
                            // keeps the patch below index 127, so xxx 5 needs zipx below 122. Only
                            // lava and open ground are required here; Middle is not tested.
                            int xxx = RandNext(3) + 3;
                            int yyy = RandNext(3) + 3;
                            if (zipx < (127 - xxx) && zipy < (127 - yyy) && RandNext(16) == 0)
                            {
                                bool ok = true;
                                for (int ix = 0; ix < xxx; ix++)
                                    for (int jx = 0; jx < yyy; jx++)
                                    {
                                        if (!IsLava(zipx + ix, zipy + jx))
                                            ok = false;
                                        if ((int)gameBoard[zipx + ix, zipy + jx].Ground != 0)
                                            ok = false;
                                    }
                                if (ok)
                                {

                                    // Four of the nine results give desert. Tech needs Dungeon
                                    // above 9 and lava metal needs it above 1; otherwise those
                                    // results place nothing. Lava metal always uses 3 by 3 instead
                                    // of xxx by yyy.
                                    int r = RandNext(9);
                                    switch (r)
                                    {
                                        case 0:
                                        case 1:
                                        case 2:
                                        case 3:
                                            DesertSurface(zipx, zipy, xxx, yyy, false);
                                            break;
                                        case 4:
                                            if (Dungeon > 9)
                                            {
                                                TechSurface(zipx, zipy, xxx, yyy);
                                            }
                                            break;
                                        case 5:
                                            if (Dungeon > 1)
                                            {
                                                LavaMetalSurface(zipx, zipy, 3, 3);
                                            }
                                            break;
                                        case 6:
                                            StoneSurface(zipx, zipy, xxx, yyy, true);
                                            break;
                                        case 7:
                                            BrokenSurface(zipx, zipy, xxx, yyy, false);
                                            break;
                                        case 8:
                                            IceSurface(zipx, zipy, xxx, yyy, false);
                                            break;
                                    }
                                }
                            }
                        }
                        // Runs for every scanned cell, lava or not. A floor still holding the fill
                        // id 18466 gets two one-in-four rolls, to 18495 or 18510, and the second
                        // overrides the first.
                        if (gameBoard[zipx, zipy].Floor == (TileIndex)18466)
                        {
                            if (RandNext(4) == 0)
                                gameBoard[zipx, zipy].Floor = (TileIndex)18495;
                            if (RandNext(4) == 0)
                                gameBoard[zipx, zipy].Floor = (TileIndex)18510;
                        }
                    }
                }
                // Stores the decorated level back before the next level is loaded.
                SetLevel(l);
            }
            // Level 0 is loaded and Level is set to 0. Level / 2 in the aggro formulas below is
            // therefore 0.
            GetLevel(0);
            Level = 0;
            int lv = 0;
            bool ja;

            // Roaming monsters on level 0 number 32 + Dungeon * 16, so Dungeon 2 gives 64.
            // firstRoam marks where this batch starts in Monster, so the spacing test compares
            // only against this batch and not against the wall monsters.
            MonsterMax = 32 + Dungeon * 16;
            int firstRoam = Monster.Count;
            for (a = 0; a < MonsterMax; a++)
            {
                MonsterTyp M = new MonsterTyp();
                ja = false; lv = 0;
                // Draws x from RandNext(32, 96) and y from RandNext(16, 112) until the spot passes
                // the spacing test. After 998 checked draws, lv reaches 999 and the next spot is
                // accepted unchecked, so the loop always ends.
                while (ja == false)
                {
                    M.x = RandNext(32, 96);
                    M.y = RandNext(16, 112);

                    ja = true;
                    if (++lv < 999)
                    {
                        // A spot is rejected if it shares a 2x2 block with any of the a roaming
                        // monsters placed so far. (40,17) and (41,16) both map to block (20,8).
                        for (int l = 0; l < a; l++)
                        {
                            MonsterTyp XMonster = (MonsterTyp)Monster[firstRoam + l];
                            if (M.x / 2 == XMonster.x / 2 && M.y / 2 == XMonster.y / 2)
                            {
                                ja = false;
                            }
                        }
                    }
                }

                // The type depends on the column, via GetMonsterTyp(2, M.x - 16). Example: x 40
                // passes 24.
                M.Typ = GetMonsterTyp(2, M.x - 16);

                TMonsterTyp TM = (TMonsterTyp)(MT[M.Typ]);

                M.lvl = 0; M.Aggro = TM.StartAggro + Dungeon / 2 + Level / 2;
                // Dungeons below 4 replace the scaled aggro with StartAggro + 4.
                if (Dungeon < 4)
                {
                    M.Aggro = TM.StartAggro + 4;
                }
                M.dx = 0; M.dy = 0; M.fmode = 0;
                // Roamers get Modus 7 and Spawned 2. The wall monsters use Modus 0 and do not set
                // Spawned.
                M.Modus = 7; M.dir = 3; M.StealthCtr = 0;
                M.Power = TM.Live;
                M.Spawned = 2;

                Monster.Add(M);
            }

            // Dungeon 12 adds one fixed monster of type 25 at (7,4) on level 1, with Power 20 and
            // Aggro 2 + 6 + 0 = 8. Its remaining fields keep the values the constructor gives
            // them.
            if (Dungeon == 12)
            {
                MonsterTyp M = new MonsterTyp();
                M.x = 7; M.y = 4; M.Typ = 25; M.Aggro = 2 + Dungeon / 2 + Level / 2; M.Power = 20; M.lvl = 1;
                Monster.Add(M);
            }
            // For Dungeon above 0, stairs, a landmark floor and a guardian are placed on level 0,
            // and then the level is stored.
            if (Dungeon > 0)
            {
                // (22,64) is the starting position handed by ref to GetDungeonStairs. Floor 419
                // goes on the cell it hands back.
                x = 22; y = 64;
                GetDungeonStairs(ref x, ref y);
                gameBoard[x, y].Floor = (TileIndex)419;
                //Landschaft
                if (!GetMountain(Dungeon, ref x, ref y))
                {
                    // Fallback when GetMountain returns false: up to 998 draws around column 28 +
                    // Dungeon * 4 and row 64. The first draw with open ground is accepted; if none
                    // is open, the last draw is used. Example: Dungeon 3 gives x = 40 +
                    // RandNext(4) and y = 53 + RandNext(22).
                    bool ja2 = false; int lv2 = 0;
                    while (ja2 == false && ++lv2 < 999)
                    {
                        x = 28 + RandNext(4) + Dungeon * 4;
                        y = 64 + RandNext(10 + Dungeon * 4) - (5 + Dungeon * 2);
                        if ((int)gameBoard[x, y].Ground == 0) { ja2 = true; }
                    }
                }
                // Marks the guardian's cell with floor 18898, whether it came from GetMountain or
                // from the fallback search.
                gameBoard[x, y].Floor = (TileIndex)18898;

                // Guardian type is GetMonsterTyp(5, Dungeon * 4), or GetMonsterTyp(8, ...) on a
                // one-in-four roll for Dungeons 4 to 14. Dungeons 3, 7, 11 and 19 override both
                // with fixed types.
                int Modus = GetMonsterTyp(5, Dungeon * 4);
                if (RandNext(4) == 0 && Dungeon > 3 && Dungeon < 15)
                {
                    Modus = GetMonsterTyp(8, Dungeon * 4);
                }
                switch (Dungeon)
                {
                    case 3: Modus = 155; break;
                    case 7: Modus = 140; break;
                    case 11: Modus = 143; break;
                    case 19: Modus = 152; break;
                }
                MonsterTyp M = new MonsterTyp();
                TMonsterTyp TM = (TMonsterTyp)(MT[Modus]);
                M.x = x; M.y = y;
                M.lvl = 0; M.Typ = Modus; M.Power = TM.Live;
                // Adds RandNext(3) on top of Dungeon / 2 + Level / 2 + StartAggro. With Level 0,
                // Dungeon 6 gives 3 + StartAggro + RandNext(3). RebirthCtr is copied from the
                // type.
                M.Aggro = Dungeon / 2 + Level / 2 + TM.StartAggro + RandNext(3);
                M.RebirthCtr = TM.RebirthCtr;

                Monster.Add(M);
                // Stores level 0 with the stair and landmark floors written above.
                SetLevel(0);
            }

            // Runs only after every monster for the new dungeon has been added to Monster.
            CheckMobs();
        }
    }
}
