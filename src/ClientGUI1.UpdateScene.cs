/*
 * Builds one frame of a tile-based screen and passes it to a tile renderer. UpdateScene picks a
 * screen number from Nr1 and fills the reusable visibleTiles buffer with a grid of tile indices
 * and pixel positions. It replaces chosen cells according to game state such as phase, players,
 * pause and network flags, then appends score digits, initials and status tiles. It then works out
 * a pixel offset from the available size, clears the renderer with ClearTiles, passes each
 * buffered entry to AddTile and finishes with FlushTiles. UpdateCtr advances once per call and
 * drives every blink and animation cycle, so their speed depends on how often the method is
 * called.
 */
namespace Tribes
{
    using System;
    using System.Windows.Forms;

    public partial class ClientGUI1 : Form
    {
        /// <summary>
        /// Nr1 selects the screen, and 11 is drawn as screen 6 with extra parts. The method reads
        /// many form fields and writes visibleTiles, UpdateCtr, bDoubleSize, DW and DH. Any
        /// exception ends the call early in the catch at the end, so the remaining steps of that
        /// call do not run.
        /// </summary>
        private void UpdateScene(int Nr1)
        {
            // Everything up to the final flush runs inside this try, including the buffer writes
            // and the renderer calls.
            try
            {
                // These are the width and height of one grid cell in pixels. With zoomFactor 1.5 a
                // cell is 48 by 48, and column 3 starts at (int)(3 * 48) = 144.
                float num1 = 32f * this.zoomFactor;
                float num2 = 32f * this.zoomFactor;
                int totalTiles = this.TotalTiles;
                // The buffer is sized by TotalTiles and is replaced only when that count changes,
                // so its entries are reused between calls. Only the first index entries written in
                // this call are drawn, and stale entries beyond that are ignored. TotalTiles has
                // to cover the grid plus every overlay, digit and status entry appended below,
                // because a write past the end throws and ends the call in the catch.
                if ((this.visibleTiles == null) || (totalTiles != this.visibleTiles.Length))
                {
                    // A new array starts with default entries. Every entry that gets drawn is
                    // written first, so nothing needs clearing.
                    this.visibleTiles = new TileInstance[totalTiles];
                }
                // num3 is the screen number used for layout. Nr1 itself is still tested further
                // down for the extra parts of screen 11.
                int num3 = Nr1;
                int index = 0;
                // num7 and num6 bound the grid rows to draw: num7 is the inclusive start and num6
                // the exclusive end. By default every row from 0 up to MAXY_OLD is drawn.
                int num6 = this.MAXY_OLD;
                int num7 = 0;
                // Screen 11 shares screen 6's grid formula and replacements. Nr1 11 adds the
                // replacement of rows 3 and up, plus extra tiles, further down.
                if (Nr1 == 11)
                {
                    num3 = 6;
                }
                // Screen 2 draws rows 0 to 6. In phase 7 it draws only rows 0 to 4, and in dungeon
                // 11 with bInternetHiScore off it draws rows 0 to 9.
                if (num3 == 2)
                {
                    num6 = 7;
                    if (this.Phase == 7)
                    {
                        num6 = 5;
                    }
                    else if ((this.Dungeon == 11) && !this.bInternetHiScore)
                    {
                        num6 = 10;
                    }
                }
                // Without bDSD the start row is 7, so with the end at 7 no grid rows are drawn
                // unless the dungeon is 3, 12 or 19 (0x13). Those dungeons raise the end to 9,
                // which leaves only rows 7 and 8. With bDSD the start stays 0, giving rows 0 to 6,
                // or 0 to 8 in those dungeons.
                if (num3 == 3)
                {
                    num6 = 7;
                    if (!this.bDSD)
                    {
                        num7 = 7;
                    }
                    if (((this.Dungeon == 3) || (this.Dungeon == 12)) || (this.Dungeon == 0x13))
                    {
                        num6 = 9;
                    }
                    // An extra row 9 is appended before the grid, across MAXX columns rather than
                    // MAXX_OLD, using the same index formula as the main grid.
                    if (this.bInternetHiScoreHint)
                    {
                        for (int num12 = 0; num12 < this.MAXX; num12++)
                        {
                            int num13 = 9;
                            int num14 = (int) (num12 * num1);
                            int num15 = (int) (num13 * num2);
                            float z = 0f;
                            // The index is 0x1c2 + column + 15 * row + 150 + 150 * screen, so rows
                            // lie 15 indices apart and screens 150 apart. For example, screen 3,
                            // row 9, column 2 gives 450 + 2 + 135 + 150 + 450 = 1187.
                            int tileIndex = (((0x1c2 + num12) + (num13 * 15)) + 150) + (150 * num3);
                            this.visibleTiles[index].TileIndex = tileIndex;
                            this.visibleTiles[index].X = num14;
                            this.visibleTiles[index].Y = num15;
                            this.visibleTiles[index].Z = z;
                            index++;
                        }
                    }
                }
                // UpdateCtr is incremented once per call before the grid is built, so every blink
                // and animation below sees the new value. All timing here is counted in calls, not
                // in elapsed time.
                this.UpdateCtr++;
                // The main grid loops over columns on the outside and rows on the inside, so
                // entries are stored column by column. Each cell starts with the formula index and
                // may be replaced by the screen-specific checks that follow. When several checks
                // hit the same cell, the last assignment wins.
                for (int i = 0; i < this.MAXX_OLD; i++)
                {
                    for (int num17 = num7; num17 < num6; num17++)
                    {
                        // Positions are truncated to whole pixels after scaling, so with a
                        // fractional zoom, neighbouring cells can differ by one pixel in size.
                        int num18 = (int) (i * num1);
                        int num19 = (int) (num17 * num2);
                        float num20 = 0f;
                        // This is the same formula as the row 9 line above. 0x375, used below for
                        // every plain replacement, is one fixed index.
                        int num21 = (((0x1c2 + i) + (num17 * 15)) + 150) + (150 * num3);
                        // Screen 1, first part: which of rows 0 and 2 get replaced depends on the
                        // game-over flags. Outside game over, row 2 shows a number.
                        if (num3 == 1)
                        {
                            // After a live game over (bGameOver) only row 2 is replaced. With
                            // bLoadedGameOver and no bGameOver, row 0 is replaced as well.
                            if (this.bGameOver || this.bLoadedGameOver)
                            {
                                if (num17 == 2)
                                {
                                    num21 = 0x375;
                                }
                                if (!this.bGameOver && (num17 == 0))
                                {
                                    num21 = 0x375;
                                }
                            }
                            else
                            {
                                // Row 0 is replaced whenever neither game-over flag is set.
                                if (num17 == 0)
                                {
                                    num21 = 0x375;
                                }
                                // Row 2 shows DungeonSaved + 1 using the digit tiles from base
                                // 0x35, the same base the high-score digits use. Below 9 one tile
                                // is enough, because 0x36 + DungeonSaved equals 0x35 +
                                // (DungeonSaved + 1). From 9 on, the tens and units go to columns
                                // 13 and 14. For DungeonSaved 12 that gives 0x35 + 1 and 0x35 + 3,
                                // showing 13.
                                if (this.DungeonSaved < 9)
                                {
                                    if ((num17 == 2) && (i == 13))
                                    {
                                        num21 = 0x36 + this.DungeonSaved;
                                    }
                                }
                                else
                                {
                                    if ((num17 == 2) && (i == 13))
                                    {
                                        num21 = 0x35 + ((this.DungeonSaved + 1) / 10);
                                    }
                                    if ((num17 == 2) && (i == 14))
                                    {
                                        num21 = 0x35 + ((this.DungeonSaved + 1) % 10);
                                    }
                                }
                            }
                        }
                        // On screen 1 outside phases 6 and 15, row 8 (columns 6 to 9) is always
                        // replaced, and row 9 (columns 6 to 9) blinks.
                        if ((num3 == 1) && ((this.Phase != 6) && (this.Phase != 15)))
                        {
                            if ((num17 == 8) && (i == 6))
                            {
                                num21 = 0x375;
                            }
                            if ((num17 == 8) && (i == 7))
                            {
                                num21 = 0x375;
                            }
                            if ((num17 == 8) && (i == 8))
                            {
                                num21 = 0x375;
                            }
                            if ((num17 == 8) && (i == 9))
                            {
                                num21 = 0x375;
                            }
                            // Row 9 is replaced for 30 out of every 80 calls, while UpdateCtr % 80
                            // is 0 to 29. The replacement is 0x375 when JoyStickMax is 0, or the
                            // four consecutive tiles 0x137 to 0x13a otherwise. In the other 50
                            // calls the formula tiles show.
                            if ((this.UpdateCtr % 80) < 30)
                            {
                                if (this.JoyStickMax == 0)
                                {
                                    if ((num17 == 9) && (i == 6))
                                    {
                                        num21 = 0x375;
                                    }
                                    if ((num17 == 9) && (i == 7))
                                    {
                                        num21 = 0x375;
                                    }
                                    if ((num17 == 9) && (i == 8))
                                    {
                                        num21 = 0x375;
                                    }
                                    if ((num17 == 9) && (i == 9))
                                    {
                                        num21 = 0x375;
                                    }
                                }
                                else
                                {
                                    if ((num17 == 9) && (i == 6))
                                    {
                                        num21 = 0x137;
                                    }
                                    if ((num17 == 9) && (i == 7))
                                    {
                                        num21 = 0x138;
                                    }
                                    if ((num17 == 9) && (i == 8))
                                    {
                                        num21 = 0x139;
                                    }
                                    if ((num17 == 9) && (i == 9))
                                    {
                                        num21 = 0x13a;
                                    }
                                }
                            }
                        }
                        else if (num3 == 1)
                        {
                            // This branch is reached on screen 1 only in phase 6 or 15. Rows 9 and
                            // 10 (columns 6 to 9) are replaced for the whole phase, with no
                            // blinking.
                            if ((num17 == 9) && (i == 6))
                            {
                                num21 = 0x375;
                            }
                            if ((num17 == 9) && (i == 7))
                            {
                                num21 = 0x375;
                            }
                            if ((num17 == 9) && (i == 8))
                            {
                                num21 = 0x375;
                            }
                            if ((num17 == 9) && (i == 9))
                            {
                                num21 = 0x375;
                            }
                            if ((num17 == 10) && (i == 6))
                            {
                                num21 = 0x375;
                            }
                            if ((num17 == 10) && (i == 7))
                            {
                                num21 = 0x375;
                            }
                            if ((num17 == 10) && (i == 8))
                            {
                                num21 = 0x375;
                            }
                            if ((num17 == 10) && (i == 9))
                            {
                                num21 = 0x375;
                            }
                        }
                        // Screen 3 in dungeons 3, 12 and 19 shows up to four players, each on a 2
                        // by 2 block in rows 7 and 8. An active player keeps one fight tile in row
                        // 8 and has its other three cells replaced. An inactive player has all
                        // four cells replaced.
                        if (num3 == 3)
                        {
                            if (((this.Dungeon == 3) || (this.Dungeon == 12)) || (this.Dungeon == 0x13))
                            {
                                // Player 0 uses columns 10 and 11, with its fight tile at row 8,
                                // column 11. It counts as inactive when Live is 0 or bMoved is
                                // false. Its PT entry is looked up by Typ before that test, so the
                                // lookup runs even for an inactive player.
                                PlayerTyp typ2 = (PlayerTyp) this.Player[0];
                                TPlayerTyp typ3 = (TPlayerTyp) this.PT[typ2.Typ];
                                if ((typ2.Live == 0) || !typ2.bMoved)
                                {
                                    if ((num17 == 7) && (i == 10))
                                    {
                                        num21 = 0x375;
                                    }
                                    if ((num17 == 8) && (i == 10))
                                    {
                                        num21 = 0x375;
                                    }
                                    if ((num17 == 7) && (i == 11))
                                    {
                                        num21 = 0x375;
                                    }
                                    if ((num17 == 8) && (i == 11))
                                    {
                                        num21 = 0x375;
                                    }
                                }
                                else
                                {
                                    if ((num17 == 7) && (i == 10))
                                    {
                                        num21 = 0x375;
                                    }
                                    if ((num17 == 8) && (i == 10))
                                    {
                                        num21 = 0x375;
                                    }
                                    if ((num17 == 7) && (i == 11))
                                    {
                                        num21 = 0x375;
                                    }
                                    if ((num17 == 8) && (i == 11))
                                    {
                                        // The fight tile is AnimatFight plus 0x4b for players 0
                                        // and 3, and plus 0x2d for players 1 and 2. AnimatFight 4
                                        // gives 0x4f here.
                                        num21 = typ3.AnimatFight + 0x4b;
                                    }
                                }
                                // Player 1 uses columns 3 and 4, with its fight tile at row 8,
                                // column 3. It is also inactive when PlayerMax is 1, so a
                                // one-player game never shows its fight tile.
                                PlayerTyp typ4 = (PlayerTyp) this.Player[1];
                                TPlayerTyp typ5 = (TPlayerTyp) this.PT[typ4.Typ];
                                if (((typ4.Live == 0) || (this.PlayerMax == 1)) || !typ4.bMoved)
                                {
                                    if ((num17 == 7) && (i == 3))
                                    {
                                        num21 = 0x375;
                                    }
                                    if ((num17 == 8) && (i == 3))
                                    {
                                        num21 = 0x375;
                                    }
                                    if ((num17 == 7) && (i == 4))
                                    {
                                        num21 = 0x375;
                                    }
                                    if ((num17 == 8) && (i == 4))
                                    {
                                        num21 = 0x375;
                                    }
                                }
                                else
                                {
                                    if ((num17 == 7) && (i == 3))
                                    {
                                        num21 = 0x375;
                                    }
                                    if ((num17 == 8) && (i == 3))
                                    {
                                        num21 = typ5.AnimatFight + 0x2d;
                                    }
                                    if ((num17 == 7) && (i == 4))
                                    {
                                        num21 = 0x375;
                                    }
                                    if ((num17 == 8) && (i == 4))
                                    {
                                        num21 = 0x375;
                                    }
                                }
                                // With bQuartett, players 2 and 3 get blocks on columns 1–2 and
                                // 12–13, with fight tiles at columns 2 and 12. They are inactive
                                // when PlayerMax is below 3 or below 4 respectively.
                                if (this.bQuartett)
                                {
                                    PlayerTyp typ6 = (PlayerTyp) this.Player[2];
                                    TPlayerTyp typ7 = (TPlayerTyp) this.PT[typ6.Typ];
                                    if (((typ6.Live == 0) || (this.PlayerMax < 3)) || !typ6.bMoved)
                                    {
                                        if ((num17 == 7) && (i == 1))
                                        {
                                            num21 = 0x375;
                                        }
                                        if ((num17 == 8) && (i == 1))
                                        {
                                            num21 = 0x375;
                                        }
                                        if ((num17 == 7) && (i == 2))
                                        {
                                            num21 = 0x375;
                                        }
                                        if ((num17 == 8) && (i == 2))
                                        {
                                            num21 = 0x375;
                                        }
                                    }
                                    else
                                    {
                                        if ((num17 == 7) && (i == 1))
                                        {
                                            num21 = 0x375;
                                        }
                                        if ((num17 == 8) && (i == 1))
                                        {
                                            num21 = 0x375;
                                        }
                                        if ((num17 == 7) && (i == 2))
                                        {
                                            num21 = 0x375;
                                        }
                                        if ((num17 == 8) && (i == 2))
                                        {
                                            num21 = typ7.AnimatFight + 0x2d;
                                        }
                                    }
                                    PlayerTyp typ8 = (PlayerTyp) this.Player[3];
                                    TPlayerTyp typ9 = (TPlayerTyp) this.PT[typ8.Typ];
                                    if (((typ8.Live == 0) || (this.PlayerMax < 4)) || !typ8.bMoved)
                                    {
                                        if ((num17 == 7) && (i == 12))
                                        {
                                            num21 = 0x375;
                                        }
                                        if ((num17 == 8) && (i == 12))
                                        {
                                            num21 = 0x375;
                                        }
                                        if ((num17 == 7) && (i == 13))
                                        {
                                            num21 = 0x375;
                                        }
                                        if ((num17 == 8) && (i == 13))
                                        {
                                            num21 = 0x375;
                                        }
                                    }
                                    else
                                    {
                                        if ((num17 == 7) && (i == 12))
                                        {
                                            num21 = 0x375;
                                        }
                                        if ((num17 == 8) && (i == 12))
                                        {
                                            num21 = typ9.AnimatFight + 0x4b;
                                        }
                                        if ((num17 == 7) && (i == 13))
                                        {
                                            num21 = 0x375;
                                        }
                                        if ((num17 == 8) && (i == 13))
                                        {
                                            num21 = 0x375;
                                        }
                                    }
                                }
                                else
                                {
                                    // Without bQuartett, the blocks for players 2 and 3 are always
                                    // replaced entirely, whatever those players' state.
                                    if ((num17 == 7) && (i == 1))
                                    {
                                        num21 = 0x375;
                                    }
                                    if ((num17 == 8) && (i == 1))
                                    {
                                        num21 = 0x375;
                                    }
                                    if ((num17 == 7) && (i == 2))
                                    {
                                        num21 = 0x375;
                                    }
                                    if ((num17 == 8) && (i == 2))
                                    {
                                        num21 = 0x375;
                                    }
                                    if ((num17 == 7) && (i == 12))
                                    {
                                        num21 = 0x375;
                                    }
                                    if ((num17 == 8) && (i == 12))
                                    {
                                        num21 = 0x375;
                                    }
                                    if ((num17 == 7) && (i == 13))
                                    {
                                        num21 = 0x375;
                                    }
                                    if ((num17 == 8) && (i == 13))
                                    {
                                        num21 = 0x375;
                                    }
                                }
                            }
                        }
                        // On screen 5, row 2 columns 3 and 4 show 0x10b and 0x10c for one call in
                        // every 50 (UpdateCtr % 50 == 0), and only when bDoubleSize is false.
                        // bDoubleSize is recomputed near the end of this method, so the value read
                        // here is the one left by the previous call.
                        if (((num3 == 5) && !this.bDoubleSize) && ((this.UpdateCtr % 50) == 0))
                        {
                            if ((num17 == 2) && (i == 3))
                            {
                                num21 = 0x10b;
                            }
                            if ((num17 == 2) && (i == 4))
                            {
                                num21 = 0x10c;
                            }
                        }
                        if (num3 == 6)
                        {
                            // JoyStickMax from 1 to 4 picks one tile for row 1, column 4. Any
                            // other value leaves the formula tile.
                            switch (this.JoyStickMax)
                            {
                                case 1:
                                    if ((num17 == 1) && (i == 4))
                                    {
                                        num21 = 0x12e;
                                    }
                                    break;

                                case 2:
                                    if ((num17 == 1) && (i == 4))
                                    {
                                        num21 = 0x12f;
                                    }
                                    break;

                                case 3:
                                    if ((num17 == 1) && (i == 4))
                                    {
                                        num21 = 0x1b3;
                                    }
                                    break;

                                case 4:
                                    if ((num17 == 1) && (i == 4))
                                    {
                                        num21 = 0x1b4;
                                    }
                                    break;
                            }
                            // For screen 11, every row from 3 on is replaced first. Only cells
                            // assigned after this point, such as the row 4 animations, still show
                            // in those rows.
                            if ((Nr1 == 11) && (num17 > 2))
                            {
                                num21 = 0x375;
                            }
                            // (UpdateCtr / 10) % 8 steps through 8 consecutive tile indices,
                            // advancing every 10 calls. At UpdateCtr 125 the step is 12 % 8 = 4,
                            // so column 5 shows 0xe2e + 4 = 0xe32.
                            if ((num17 == 4) && (i == 5))
                            {
                                num21 = (0xe2e + ((this.UpdateCtr / 10) % 8));
                            }
                            // Column 9 runs the same 8-step cycle from its own base, 0x13b0.
                            if ((num17 == 4) && (i == 9))
                            {
                                num21 = (0x13b0 + ((this.UpdateCtr / 10) % 8));
                            }
                            // With four players, row 4 also animates at columns 1 and 13, each
                            // from its own base index with the same 8-step cycle.
                            if (this.bQuartett)
                            {
                                if ((num17 == 4) && (i == 1))
                                {
                                    num21 = (0x1536 + ((this.UpdateCtr / 10) % 8));
                                }
                                if ((num17 == 4) && (i == 13))
                                {
                                    num21 = (0x120c + ((this.UpdateCtr / 10) % 8));
                                }
                                // In a network game, each remote player's animated cell in row 4
                                // is replaced: column 9 for player 0, column 5 for player 1,
                                // column 1 for player 2 and column 13 for player 3.
                                if (this.bNetwork)
                                {
                                    for (int num22 = 0; num22 < this.PlayerMax; num22++)
                                    {
                                        PlayerTyp typ10 = (PlayerTyp) this.Player[num22];
                                        if (typ10.bRemote)
                                        {
                                            // The continue statements inside this switch move on
                                            // to the next player. Only case 3 uses break, which
                                            // leads to the column 13 check after the switch. A
                                            // player number outside 0 to 3 changes nothing.
                                            switch (num22)
                                            {
                                                case 1:
                                                    if ((num17 == 4) && (i == 5))
                                                    {
                                                        num21 = 0x375;
                                                    }
                                                    continue;

                                                case 0:
                                                    if ((num17 != 4) || (i != 9))
                                                    {
                                                        continue;
                                                    }
                                                    num21 = 0x375;
                                                    continue;

                                                case 2:
                                                    if ((num17 == 4) && (i == 1))
                                                    {
                                                        num21 = 0x375;
                                                    }
                                                    continue;

                                                case 3:
                                                    break;

                                                default:
                                                    continue;
                                            }
                                            if ((num17 == 4) && (i == 13))
                                            {
                                                num21 = 0x375;
                                            }
                                        }
                                    }
                                    // This part is reached only with both bQuartett and bNetwork.
                                    // colorselectnr places a pair of tiles on either side of one
                                    // animated cell in row 4: value 1 brackets column 5, 0
                                    // brackets column 9, 2 brackets column 1 and 3 brackets column
                                    // 13. These are the columns tied to players 1, 0, 2 and 3
                                    // above, and any other value draws no pair.
                                    switch (this.colorselectnr)
                                    {
                                        case 1:
                                            if ((num17 == 4) && (i == 4))
                                            {
                                                num21 = 0x7d8;
                                            }
                                            if ((num17 == 4) && (i == 6))
                                            {
                                                num21 = 0x7d9;
                                            }
                                            break;

                                        case 0:
                                            if ((num17 == 4) && (i == 8))
                                            {
                                                num21 = 0x7c9;
                                            }
                                            if ((num17 == 4) && (i == 10))
                                            {
                                                num21 = 0x7ca;
                                            }
                                            break;

                                        case 2:
                                            if ((num17 == 4) && (i == 0))
                                            {
                                                num21 = 0x7f6;
                                            }
                                            if ((num17 == 4) && (i == 2))
                                            {
                                                num21 = 0x7f7;
                                            }
                                            break;

                                        case 3:
                                            if ((num17 == 4) && (i == 12))
                                            {
                                                num21 = 0x7e7;
                                            }
                                            if ((num17 == 4) && (i == 14))
                                            {
                                                num21 = 0x7e8;
                                            }
                                            break;
                                    }
                                    // Screen 11 extras: row 7 columns 5 to 8 show 0xa6e to 0xa71
                                    // during the same 30-of-80 window used on screen 1. They are
                                    // assigned after the replacement of rows 3 and up, so they
                                    // override it.
                                    if (Nr1 == 11)
                                    {
                                        if ((this.UpdateCtr % 80) < 30)
                                        {
                                            if ((num17 == 7) && (i == 5))
                                            {
                                                num21 = 0xa6e;
                                            }
                                            if ((num17 == 7) && (i == 6))
                                            {
                                                num21 = 0xa6f;
                                            }
                                            if ((num17 == 7) && (i == 7))
                                            {
                                                num21 = 0xa70;
                                            }
                                            if ((num17 == 7) && (i == 8))
                                            {
                                                num21 = 0xa71;
                                            }
                                        }
                                        // PlayerOnline is added straight to the digit base 0x35,
                                        // so it is drawn as one tile rather than split into tens
                                        // and units.
                                        if ((num17 == 0) && (i == 5))
                                        {
                                            num21 = 0x35 + this.PlayerOnline;
                                        }
                                    }
                                }
                            }
                            else if (((num17 >= 2) && (num17 <= 6)) && ((i <= 2) || (i >= 12)))
                            {
                                // Without bQuartett, rows 2 to 6 are replaced in columns 0 to 2
                                // and in columns 12 and above. These cover the cells that the
                                // four-player animations and selector pairs use in row 4.
                                num21 = 0x375;
                            }
                            // Rows 8 and up, columns 1 to 7, keep their formula tiles only when
                            // bInternetHiScore is on and both bInternetHiScoreLoaded and
                            // bInternetHiScoreLoading are off. In every other case they are
                            // replaced.
                            if ((num17 > 7) && ((!this.bInternetHiScore || this.bInternetHiScoreLoaded) || this.bInternetHiScoreLoading))
                            {
                                if ((i >= 1) && (i <= 7))
                                {
                                    num21 = 0x375;
                                }
                            }
                        }
                        // On screen 7 the four corner cells animate: rows 0 and 9, columns 0 and
                        // 14. (UpdateCtr / 20) % 4 gives 0 to 3, and 3 is mapped to 1, so the
                        // sequence runs 0, 1, 2, 1 with each step held for 20 calls. The left
                        // corners use 0xff + 4 * step + 1 and the right corners use + 3. At
                        // UpdateCtr 65 the step is 3, mapped to 1, which gives 0x104 on the left.
                        if (num3 == 7)
                        {
                            if ((num17 == 0) && (i == 0))
                            {
                                int num23 = (this.UpdateCtr / 20) % 4;
                                if (num23 == 3)
                                {
                                    num23 = 1;
                                }
                                num21 = (0xff + (num23 * 4)) + 1;
                                // While paused, the top-left corner is replaced after its
                                // animation index has been computed. The other three corners keep
                                // animating.
                                if (this.bPause)
                                {
                                    num21 = 0x375;
                                }
                            }
                            if ((num17 == 0) && (i == 14))
                            {
                                int num24 = (this.UpdateCtr / 20) % 4;
                                if (num24 == 3)
                                {
                                    num24 = 1;
                                }
                                num21 = (0xff + (num24 * 4)) + 3;
                            }
                            if ((num17 == 9) && (i == 0))
                            {
                                int num25 = (this.UpdateCtr / 20) % 4;
                                if (num25 == 3)
                                {
                                    num25 = 1;
                                }
                                num21 = (0xff + (num25 * 4)) + 1;
                            }
                            if ((num17 == 9) && (i == 14))
                            {
                                int num26 = (this.UpdateCtr / 20) % 4;
                                if (num26 == 3)
                                {
                                    num26 = 1;
                                }
                                num21 = (0xff + (num26 * 4)) + 3;
                            }
                        }
                        // Each grid cell is stored with its truncated pixel position and Z 0.
                        // Every entry written in this method has Z 0.
                        this.visibleTiles[index].TileIndex = num21;
                        this.visibleTiles[index].X = num18;
                        this.visibleTiles[index].Y = num19;
                        this.visibleTiles[index].Z = num20;
                        index++;
                    }
                }
                // On screen 1, the scores of players 0 and 1 are drawn right-aligned. Player 0's
                // block is shifted 0x133 (307) pixels further right than player 1's.
                if (num3 == 1)
                {
                    for (int num27 = 0; num27 < 2; num27++)
                    {
                        PlayerTyp typ11 = (PlayerTyp) this.Player[num27];
                        // Digit tiles start at 0x2b, where base + d draws digit d. The player
                        // whose number equals plnr uses the set 10 higher, 0x35, which is also the
                        // digit base of the high-score tables.
                        int num28 = 0x2b;
                        if (num27 == this.plnr)
                        {
                            num28 += 10;
                        }
                        // The anchor sits 7 pixels right of column 3 and 13 pixels below row 8,
                        // both scaled by zoom. The digits that follow step left by a fixed 11
                        // pixels, which is not scaled.
                        int num29 = ((int) (3f * num1)) + 7;
                        int num30 = ((int) (8f * num2)) + 13;
                        if (num27 == 0)
                        {
                            num29 += 0x133;
                        }
                        float num31 = 0f;
                        // The rightmost tile is always the base tile, which is digit 0 in this
                        // set, even for a score of 0.
                        this.visibleTiles[index].TileIndex = num28;
                        this.visibleTiles[index].X = num29;
                        this.visibleTiles[index].Y = num30;
                        this.visibleTiles[index].Z = num31;
                        index++;
                        // For a positive score, digits run right to left. Another 0 goes at -11,
                        // then hundreds at -22. Thousands (-33), ten-thousands (-44) and
                        // hundred-thousands (-55) are added only when the score exceeds 999, 9999
                        // (0x270f) or 99999 (0x1869f). The two rightmost places are always zeros,
                        // so a score of 12345 displays as 12300 and 57 as 000. Places above
                        // hundred-thousands are never drawn.
                        if (typ11.Score > 0)
                        {
                            this.visibleTiles[index].TileIndex = num28;
                            this.visibleTiles[index].X = num29 - 11;
                            this.visibleTiles[index].Y = num30;
                            this.visibleTiles[index].Z = num31;
                            index++;
                            this.visibleTiles[index].TileIndex = num28 + ((typ11.Score / 100) % 10);
                            this.visibleTiles[index].X = num29 - 22;
                            this.visibleTiles[index].Y = num30;
                            this.visibleTiles[index].Z = num31;
                            index++;
                            if (typ11.Score > 999)
                            {
                                this.visibleTiles[index].TileIndex = num28 + ((typ11.Score / 0x3e8) % 10);
                                this.visibleTiles[index].X = num29 - 0x21;
                                this.visibleTiles[index].Y = num30;
                                this.visibleTiles[index].Z = num31;
                                index++;
                                if (typ11.Score > 0x270f)
                                {
                                    this.visibleTiles[index].TileIndex = num28 + ((typ11.Score / 0x2710) % 10);
                                    this.visibleTiles[index].X = num29 - 0x2c;
                                    this.visibleTiles[index].Y = num30;
                                    this.visibleTiles[index].Z = num31;
                                    index++;
                                    if (typ11.Score > 0x1869f)
                                    {
                                        this.visibleTiles[index].TileIndex = num28 + ((typ11.Score / 0x186a0) % 10);
                                        this.visibleTiles[index].X = num29 - 0x37;
                                        this.visibleTiles[index].Y = num30;
                                        this.visibleTiles[index].Z = num31;
                                        index++;
                                    }
                                }
                            }
                        }
                    }
                }
                // The screen 1 high-score table draws one line for each of the first RowMax
                // entries. Lines are 22 pixels apart, starting at y 121 (0x79), and scores are
                // right-aligned at x 260 using digit base 0x35.
                if (num3 == 1)
                {
                    for (int num32 = 0; num32 < this.RowMax; num32++)
                    {
                        HiScoreTyp typ12 = (HiScoreTyp) this.HiScore[num32];
                        int num33 = 0x35;
                        // Letter tiles start at 0x13b (315), and each initial is drawn as 0x13b
                        // plus its Char value.
                        int num34 = 0x13b;
                        int num35 = 260;
                        int num36 = 0x79 + (0x16 * num32);
                        float num37 = 0f;
                        this.visibleTiles[index].TileIndex = num33;
                        this.visibleTiles[index].X = num35;
                        this.visibleTiles[index].Y = num36;
                        this.visibleTiles[index].Z = num37;
                        index++;
                        // Table scores follow the same thresholds and trailing zeros as player
                        // scores, so both 4200 and 4250 display as 4200.
                        if (typ12.Score > 0)
                        {
                            this.visibleTiles[index].TileIndex = num33;
                            this.visibleTiles[index].X = num35 - 11;
                            this.visibleTiles[index].Y = num36;
                            this.visibleTiles[index].Z = num37;
                            index++;
                            this.visibleTiles[index].TileIndex = num33 + ((typ12.Score / 100) % 10);
                            this.visibleTiles[index].X = num35 - 22;
                            this.visibleTiles[index].Y = num36;
                            this.visibleTiles[index].Z = num37;
                            index++;
                            if (typ12.Score > 999)
                            {
                                this.visibleTiles[index].TileIndex = num33 + ((typ12.Score / 0x3e8) % 10);
                                this.visibleTiles[index].X = num35 - 0x21;
                                this.visibleTiles[index].Y = num36;
                                this.visibleTiles[index].Z = num37;
                                index++;
                                if (typ12.Score > 0x270f)
                                {
                                    this.visibleTiles[index].TileIndex = num33 + ((typ12.Score / 0x2710) % 10);
                                    this.visibleTiles[index].X = num35 - 0x2c;
                                    this.visibleTiles[index].Y = num36;
                                    this.visibleTiles[index].Z = num37;
                                    index++;
                                    if (typ12.Score > 0x1869f)
                                    {
                                        this.visibleTiles[index].TileIndex = num33 + ((typ12.Score / 0x186a0) % 10);
                                        this.visibleTiles[index].X = num35 - 0x37;
                                        this.visibleTiles[index].Y = num36;
                                        this.visibleTiles[index].Z = num37;
                                        index++;
                                    }
                                }
                            }
                        }
                        // Initials sit at x + 20, + 31 and + 42. A negative Char value leaves that
                        // slot undrawn.
                        if (typ12.Char1 >= 0)
                        {
                            this.visibleTiles[index].TileIndex = num34 + typ12.Char1;
                            this.visibleTiles[index].X = num35 + 20;
                            this.visibleTiles[index].Y = num36;
                            this.visibleTiles[index].Z = num37;
                            index++;
                        }
                        if (typ12.Char2 >= 0)
                        {
                            this.visibleTiles[index].TileIndex = num34 + typ12.Char2;
                            this.visibleTiles[index].X = num35 + 0x1f;
                            this.visibleTiles[index].Y = num36;
                            this.visibleTiles[index].Z = num37;
                            index++;
                        }
                        if (typ12.Char3 >= 0)
                        {
                            this.visibleTiles[index].TileIndex = num34 + typ12.Char3;
                            this.visibleTiles[index].X = num35 + 0x2a;
                            this.visibleTiles[index].Y = num36;
                            this.visibleTiles[index].Z = num37;
                            index++;
                        }
                        // In phase 15, each player whose HiScoreRank is this row and whose
                        // HiScorePos is below 3 adds two tiles. A marker goes at x + 60, and the
                        // letter chosen in HiScoreValue goes at the edit position.
                        if (this.Phase == 15)
                        {
                            for (int num38 = 0; num38 < this.PlayerMax; num38++)
                            {
                                PlayerTyp typ13 = (PlayerTyp) this.Player[num38];
                                if ((typ13.HiScoreRank == num32) && (typ13.HiScorePos < 3))
                                {
                                    int num39 = 0xee;
                                    // The marker tiles are 0xee and 0xef for players 0 and 1, and
                                    // 0x1a2 and 0x1a3 for players 2 and 3.
                                    if (num38 < 2)
                                    {
                                        num39 += num38;
                                    }
                                    else
                                    {
                                        num39 = 0x1a2 + (num38 - 2);
                                    }
                                    this.visibleTiles[index].TileIndex = num39;
                                    this.visibleTiles[index].X = num35 + 60;
                                    this.visibleTiles[index].Y = num36;
                                    this.visibleTiles[index].Z = num37;
                                    index++;
                                    this.visibleTiles[index].TileIndex = num34 + typ13.HiScoreValue;
                                    // The edit position steps 12 pixels per slot, giving offsets
                                    // 20, 32 and 44 for HiScorePos 0, 1 and 2.
                                    this.visibleTiles[index].X = (num35 + 20) + (typ13.HiScorePos * 12);
                                    this.visibleTiles[index].Y = num36;
                                    this.visibleTiles[index].Z = num37;
                                    index++;
                                }
                            }
                        }
                    }
                }
                // Screen 7 shows WorldHiScore in two columns of 12, so at least 24 entries are
                // read. Entries 0 to 11 go on the left at x 140, and entries 12 to 23 on the right
                // at x 377 (0x179). Both columns start at y 35 (0x23) with 22-pixel steps.
                if (num3 == 7)
                {
                    for (int num40 = 0; num40 < 12; num40++)
                    {
                        HiScoreTyp typ14 = (HiScoreTyp) this.WorldHiScore[num40];
                        int num41 = 0x35;
                        int num42 = 0x13b;
                        int num43 = 140;
                        int num44 = 0x23 + (0x16 * num40);
                        float num45 = 0f;
                        this.visibleTiles[index].TileIndex = num41;
                        this.visibleTiles[index].X = num43;
                        this.visibleTiles[index].Y = num44;
                        this.visibleTiles[index].Z = num45;
                        index++;
                        if (typ14.Score > 0)
                        {
                            this.visibleTiles[index].TileIndex = num41;
                            this.visibleTiles[index].X = num43 - 11;
                            this.visibleTiles[index].Y = num44;
                            this.visibleTiles[index].Z = num45;
                            index++;
                            this.visibleTiles[index].TileIndex = num41 + ((typ14.Score / 100) % 10);
                            this.visibleTiles[index].X = num43 - 22;
                            this.visibleTiles[index].Y = num44;
                            this.visibleTiles[index].Z = num45;
                            index++;
                            if (typ14.Score > 999)
                            {
                                this.visibleTiles[index].TileIndex = num41 + ((typ14.Score / 0x3e8) % 10);
                                this.visibleTiles[index].X = num43 - 0x21;
                                this.visibleTiles[index].Y = num44;
                                this.visibleTiles[index].Z = num45;
                                index++;
                                if (typ14.Score > 0x270f)
                                {
                                    this.visibleTiles[index].TileIndex = num41 + ((typ14.Score / 0x2710) % 10);
                                    this.visibleTiles[index].X = num43 - 0x2c;
                                    this.visibleTiles[index].Y = num44;
                                    this.visibleTiles[index].Z = num45;
                                    index++;
                                    if (typ14.Score > 0x1869f)
                                    {
                                        this.visibleTiles[index].TileIndex = num41 + ((typ14.Score / 0x186a0) % 10);
                                        this.visibleTiles[index].X = num43 - 0x37;
                                        this.visibleTiles[index].Y = num44;
                                        this.visibleTiles[index].Z = num45;
                                        index++;
                                        // Only the left column also draws a millions digit, at
                                        // -66, for scores above 999999 (0xf423f). The right column
                                        // stops at hundred-thousands.
                                        if (typ14.Score > 0xf423f)
                                        {
                                            this.visibleTiles[index].TileIndex = num41 + ((typ14.Score / 0xf4240) % 10);
                                            this.visibleTiles[index].X = num43 - 0x42;
                                            this.visibleTiles[index].Y = num44;
                                            this.visibleTiles[index].Z = num45;
                                            index++;
                                        }
                                    }
                                }
                            }
                        }
                        if (typ14.Char1 >= 0)
                        {
                            this.visibleTiles[index].TileIndex = num42 + typ14.Char1;
                            this.visibleTiles[index].X = num43 + 20;
                            this.visibleTiles[index].Y = num44;
                            this.visibleTiles[index].Z = num45;
                            index++;
                        }
                        if (typ14.Char2 >= 0)
                        {
                            this.visibleTiles[index].TileIndex = num42 + typ14.Char2;
                            this.visibleTiles[index].X = num43 + 0x1f;
                            this.visibleTiles[index].Y = num44;
                            this.visibleTiles[index].Z = num45;
                            index++;
                        }
                        if (typ14.Char3 >= 0)
                        {
                            this.visibleTiles[index].TileIndex = num42 + typ14.Char3;
                            this.visibleTiles[index].X = num43 + 0x2a;
                            this.visibleTiles[index].Y = num44;
                            this.visibleTiles[index].Z = num45;
                            index++;
                        }
                        // On the same line, the right-hand column takes entry num40 + 12. It
                        // reuses the digit base, letter base and Z of the left entry.
                        typ14 = (HiScoreTyp) this.WorldHiScore[num40 + 12];
                        num43 = 0x179;
                        num44 = 0x23 + (0x16 * num40);
                        this.visibleTiles[index].TileIndex = num41;
                        this.visibleTiles[index].X = num43;
                        this.visibleTiles[index].Y = num44;
                        this.visibleTiles[index].Z = num45;
                        index++;
                        if (typ14.Score > 0)
                        {
                            this.visibleTiles[index].TileIndex = num41;
                            this.visibleTiles[index].X = num43 - 11;
                            this.visibleTiles[index].Y = num44;
                            this.visibleTiles[index].Z = num45;
                            index++;
                            this.visibleTiles[index].TileIndex = num41 + ((typ14.Score / 100) % 10);
                            this.visibleTiles[index].X = num43 - 22;
                            this.visibleTiles[index].Y = num44;
                            this.visibleTiles[index].Z = num45;
                            index++;
                            if (typ14.Score > 999)
                            {
                                this.visibleTiles[index].TileIndex = num41 + ((typ14.Score / 0x3e8) % 10);
                                this.visibleTiles[index].X = num43 - 0x21;
                                this.visibleTiles[index].Y = num44;
                                this.visibleTiles[index].Z = num45;
                                index++;
                                if (typ14.Score > 0x270f)
                                {
                                    this.visibleTiles[index].TileIndex = num41 + ((typ14.Score / 0x2710) % 10);
                                    this.visibleTiles[index].X = num43 - 0x2c;
                                    this.visibleTiles[index].Y = num44;
                                    this.visibleTiles[index].Z = num45;
                                    index++;
                                    if (typ14.Score > 0x1869f)
                                    {
                                        this.visibleTiles[index].TileIndex = num41 + ((typ14.Score / 0x186a0) % 10);
                                        this.visibleTiles[index].X = num43 - 0x37;
                                        this.visibleTiles[index].Y = num44;
                                        this.visibleTiles[index].Z = num45;
                                        index++;
                                    }
                                }
                            }
                        }
                        if (typ14.Char1 >= 0)
                        {
                            this.visibleTiles[index].TileIndex = num42 + typ14.Char1;
                            this.visibleTiles[index].X = num43 + 20;
                            this.visibleTiles[index].Y = num44;
                            this.visibleTiles[index].Z = num45;
                            index++;
                        }
                        if (typ14.Char2 >= 0)
                        {
                            this.visibleTiles[index].TileIndex = num42 + typ14.Char2;
                            this.visibleTiles[index].X = num43 + 0x1f;
                            this.visibleTiles[index].Y = num44;
                            this.visibleTiles[index].Z = num45;
                            index++;
                        }
                        if (typ14.Char3 >= 0)
                        {
                            this.visibleTiles[index].TileIndex = num42 + typ14.Char3;
                            this.visibleTiles[index].X = num43 + 0x2a;
                            this.visibleTiles[index].Y = num44;
                            this.visibleTiles[index].Z = num45;
                            index++;
                        }
                    }
                }
                // Pause adds tiles 300 and 301 at the top left, spaced a fixed 32 pixels apart
                // regardless of zoom.
                if (this.bPause)
                {
                    this.visibleTiles[index].TileIndex = 300;
                    this.visibleTiles[index].X = 0f;
                    this.visibleTiles[index].Y = 0f;
                    this.visibleTiles[index].Z = 0f;
                    index++;
                    this.visibleTiles[index].TileIndex = 0x12d;
                    this.visibleTiles[index].X = 32f;
                    this.visibleTiles[index].Y = 0f;
                    this.visibleTiles[index].Z = 0f;
                    index++;
                }
                // While bInternetHiScoreLoading is set, four consecutive tiles, 304 to 307, are
                // drawn along the top starting at x 367 (0x16f), 32 pixels apart.
                if (this.bInternetHiScoreLoading)
                {
                    for (int num46 = 0; num46 < 4; num46++)
                    {
                        this.visibleTiles[index].TileIndex = 304 + num46;
                        this.visibleTiles[index].X = 0x16f + (num46 * 0x20);
                        this.visibleTiles[index].Y = 0f;
                        this.visibleTiles[index].Z = 0f;
                        index++;
                    }
                }
                // Deathmatch adds four consecutive tiles, 0x1b5 to 0x1b8, along the top starting
                // at x 172 (0xac), 32 pixels apart.
                if (this.bDeathMatch)
                {
                    int num47 = 0xac;
                    for (int num48 = 0; num48 < 4; num48++)
                    {
                        this.visibleTiles[index].TileIndex = 0x1b5 + num48;
                        this.visibleTiles[index].X = num47 + (num48 * 0x20);
                        this.visibleTiles[index].Y = 0f;
                        this.visibleTiles[index].Z = 0f;
                        index++;
                    }
                }
                // The renderer is driven in this order: ClearTiles, then one AddTile per buffered
                // entry, then FlushTiles. The screen offset is worked out between the first two
                // steps.
                ClearTiles();
                // num49 is the vertical offset and num50 the horizontal one. With bQuartett, the
                // vertical offset starts at 32 and keeps that value only when neither larger-size
                // branch below replaces it.
                int num49 = 0;
                int num50 = 0;
                if (this.bQuartett)
                {
                    num49 = 0x20;
                }
                // bDoubleSize is reset on every call and set again only when 960 by 640 fits.
                // Screen 5 above reads the previous call's value.
                this.bDoubleSize = false;
                // In windowed mode the scene is 480 by 320. When D's Width and Height reach 960
                // and 640, double size is used and each offset is a quarter of the spare space:
                // width 1000 gives (1000 - 960) / 4 = 10. Otherwise, if both strictly exceed 480
                // and 320, the offset is half the spare space: width 600 gives 60. Width 1000 with
                // height 600 fails the first test and takes the half-space branch.
                if (!this.bFull)
                {
                    int num51 = 480;
                    int num52 = 320;
                    if ((this.D.Width >= 960) && (this.D.Height >= 640))
                    {
                        num52 = 640;
                        num51 = 960;
                        this.bDoubleSize = true;
                        num50 = (this.D.Width - num51) / 4;
                        num49 = (this.D.Height - num52) / 4;
                    }
                    else if ((this.D.Width > num51) && (this.D.Height > num52))
                    {
                        num50 = (this.D.Width - num51) / 2;
                        num49 = (this.D.Height - num52) / 2;
                    }
                }
                else
                {
                    // In full screen, the video size is stored in DW and DH and used the same way,
                    // with divisor 2, or 4 when 960 by 640 fits. Both sizes must strictly exceed
                    // 480 by 320 before either applies. A 960 by 640 mode therefore gets double
                    // size with zero offset.
                    int num53 = 480;
                    int num54 = 320;
                    this.DW = GetVideoWidth();
                    this.DH = GetVideoHeight();
                    if ((this.DW > num53) && (this.DH > num54))
                    {
                        int num55 = 2;
                        if ((this.DW >= 960) && (this.DH >= 640))
                        {
                            num55 = 4;
                            num54 = 640;
                            num53 = 960;
                            this.bDoubleSize = true;
                        }
                        num50 = (this.DW - num53) / num55;
                        num49 = (this.DH - num54) / num55;
                    }
                }
                // Float positions are truncated to int before the offset is added. Z is passed as
                // an int as well.
                for (int num56 = 0; num56 < index; num56++)
                {
                    AddTile(((int) this.visibleTiles[num56].X) + num50, ((int) this.visibleTiles[num56].Y) + num49, (int) this.visibleTiles[num56].Z, this.visibleTiles[num56].TileIndex);
                }
                // FlushTiles receives the double-size decision. Its return value is used only in
                // the report logged when DETAIL exceeds 2.
                int num57 = FlushTiles(this.bDoubleSize);
                if (this.DETAIL > 2)
                {
                    this.Report("Flush:" + num57);
                }
            }
            catch (Exception exception1)
            {
                // Exceptions are reported only when DETAIL exceeds 2 and TEST is above 0, tagged
                // with DebugPhase. Otherwise they are dropped, and the call returns after whatever
                // renderer steps had already run.
                if ((this.DETAIL > 2) && (this.TEST > 0))
                {
                    this.Report("Ex  UpdVisTil:" + this.DebugPhase + ":" + exception1.Message);
                }
            }
        }
    }
}
