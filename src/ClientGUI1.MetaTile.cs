/*
 * Builds one cell of a dungeon level on the shared gameBoard grid. It sizes and carves a room
 * around the cell centre, carves corridors chosen by the room type and may lay a patterned or
 * special surface. It then places stairs, exits and bosses, traps, pillars, doors, scenery, items,
 * monsters, quest objects and keyholes. Each call increments MetaTileCtr, which numbers the room,
 * scales its size and difficulty, and makes the method return at once after MaxMetaTileCtr is
 * passed; the call that reaches the maximum becomes room type 11. Calls share form fields: stair
 * flags are consumed by the next room, MetaKeyCtr is raised by keyholes and spent by yellow doors,
 * questroom is set in room 1 and matched later, and bGreenKey, bRedKey, bSpy and bGral limit
 * one-time placements, while MetaDebug records the phase for the catch report.
 */
namespace Tribes
{
    using System;
    using System.Drawing.Text;
    using System.Windows.Forms;

    public partial class ClientGUI1 : Form
    {
        /// <summary>
        /// mx and my are the board coordinates of the cell's top-left tile, since Chamber is
        /// indexed by mx / MAXX and my / MAXY and every carve adds an offset below MAXX or MAXY to
        /// them. mz is the level passed to GetLevel and SetLevel and stored as each monster's lvl.
        /// nrx is the requested room type. dir picks a side: for type 11 corridors dir 1 opens
        /// left, 2 up, 0 down and 3 right. bYellowDoors allows the key-locked doors that spend
        /// MetaKeyCtr.
        /// </summary>
        public void MetaTile(int mx, int my, int mz, int nrx, int dir, bool bYellowDoors)
        {
            // Monster type used both for the wandering spy and for the thief that a type 4 quest
            // creates, so both read the same MT entry for Live and StartAggro.
            const int spyTyp = 79;
            // Working room type; it starts as nrx but is replaced by 11 on the last allowed call,
            // and every later branch tests this value rather than nrx.
            int roomType;
            // Once true, the optional features below (switch row, shooter traps, wall rows,
            // pillars, scenery) are skipped, so at most one of them normally appears per room;
            // room 1, stairs rooms and several special types set it early.
            bool bFeaturePlaced;
            // When true, floor decoration, treasure, furniture, obstacles, scrolls, food, blocks
            // and the Middle marker tile are not placed; potions, trap bags, gold and weapon drops
            // ignore it.
            bool bNoClutter;
            // Suppresses the whole monster section, including spy, nests and the red key holder
            // choice; set for room 1 and any room that receives stairs.
            bool bNoMonsters;
            int halfX;
            int halfY;
            int depth;
            int roomW;
            int roomH;
            // Set only when the snake variant of the trap row is placed, and later used to spawn
            // the swarm that surrounds that trap.
            bool bSnakeTrap;
            // Marks that a door wall was attempted for this room; it then prevents the optional
            // pillar pairs beside the room edges.
            bool bDoorWall;
            // Scratch coordinates reused by the quest giver, every random item drop and the quest
            // room placement; each use overwrites the previous value.
            int spotX;
            int spotY;
            // Rough side length of the room in tiles, derived from the half sizes, that scales
            // most placement counts below.
            int area;
            // Counts of attempts, not of guaranteed placements: each loop that uses one rolls per
            // attempt and silently skips occupied spots.
            int treasureCount;
            int potionCount;
            int furnitureCount;
            int obstacleCount;
            int blockCount;
            int scrollCount;
            int foodCount;
            int trapBagCount;
            int specialCount;
            // Amounts handed to PopulateTile kinds 5 to 8; scenery choices overwrite them, and
            // without scenery kinds 5 and 6 are used at random per monster group.
            int populate5;
            int populate7;
            int populate8;
            int populate6;
            // These counts stay zero unless a scenery case sets them, and they are only spent when
            // scenery ends up greater than zero.
            int stoneCount;
            int decorCount1;
            int decorCount2;
            int decorCount3;
            int decorCount4;
            int decorCount5;
            int goldCount;
            // Number of single-tile floor decorations dropped later; it falls as MetaTileCtr grows
            // and reaches zero after room 30.
            int floorDecoCount;
            // Scenery case drawn for plain rooms; zero means none, which also changes which
            // objects the first monster group drops.
            int scenery;
            // Living players with a positive score among the first four entries of Player; more of
            // them shrink the denominators of the equipment rolls.
            int activePlayers;
            // Index in Monster of a spy created in this call, or -1; a type 4 quest room in the
            // same call reuses it as the quest monster.
            int spyIndex;

            // Any exception in the body is caught below and reported with the current MetaDebug
            // phase; the board is then left as far as it got, and SetLevel(mz) at the end of the
            // body is skipped.
            try
            {
                // Phase marker reset for this call; MetaDebug2 is only written inside the door
                // sections, so a report can show a value left from an earlier call.
                this.MetaDebug = 0;
                // Opens the work on level mz; it is paired with SetLevel(mz), which runs only when
                // the body completes.
                this.GetLevel(mz);
                // The counter is raised before the limit check, so calls beyond the maximum still
                // advance it but return without touching the board.
                this.MetaTileCtr++;
                if (this.MetaTileCtr > this.MaxMetaTileCtr) { return; }
                // Until the limit test below, the requested type is used unchanged, including
                // values outside the cases of the switch, which then carve nothing extra.
                roomType = nrx;
                // The call that lands exactly on the maximum becomes type 11 and drops any pending
                // stairs, so the final room gets the exit and boss handling instead of stairs.
                if (this.MetaTileCtr == this.MaxMetaTileCtr)
                {
                    roomType = 11;
                    this.bUpStairs = false;
                    this.bDownStairs = false;
                }
                // Records the room kind for the cell as 2 plus the type, so a type 11 room stores
                // 13 and a type 0 room stores 2.
                this.Chamber[mx / MAXX, my / MAXY, mz] = 2 + roomType;
                // The returned value is ignored.
                this.RandNext(4);
                bFeaturePlaced = false;
                bNoClutter = false;
                bNoMonsters = false;
                // Treasure rooms (type 20) are kept free of clutter; their raised counts below
                // only take effect through the loops that ignore bNoClutter.
                if (roomType == 20)
                {
                    bNoClutter = true;
                }
                // Cell centre; rooms, corridors, stairs and exits are all placed relative to it,
                // and roomW and roomH are half sizes around it.
                halfX = MAXX / 2;
                halfY = MAXY / 2;
                // Cell origin kept in fields; the type 11 branch below reads wcx and wcy to place
                // a Foreground tile in the cell's top-right corner.
                this.wcx = mx;
                this.wcy = my;
                this.wcz = mz;
                // Diagnostic line only written when DETAIL is above zero.
                if (DETAIL > 0)
                {
                    this.Report(" " + MaxMetaTileCtr + ":" + MetaTileCtr + " nr:" + roomType + " dir:" + dir + " mx" + mx + " my" + my);
                }
                this.MetaDebug = 1;
                // Difficulty depth combines the dungeon number and the room number, for example
                // Dungeon 3 in room 4 gives 10; it drives the size caps that follow.
                depth = this.Dungeon * 2 + this.MetaTileCtr;
                // Half width starts at 2 plus a random amount, then the caps apply in order;
                // because each cap only lowers the value, the smallest matching cap wins. With
                // depth 7 the first test fails and the under-10 cap of 4 applies, so a draw giving
                // 6 ends at 4.
                roomW = 2 + this.RandNext(halfX - 2);
                if ((depth < 5) && (roomW > 3))
                {
                    roomW = 3;
                }
                if ((depth < 10) && (roomW > 4))
                {
                    roomW = 4;
                }
                if ((depth < 20) && (roomW > 5))
                {
                    roomW = 5;
                }
                if ((depth < 30) && (roomW > 6))
                {
                    roomW = 6;
                }
                // Half height uses its own thresholds; for example depth 10 fails the under-4 test
                // and meets the under-12 cap, so any height above 4 becomes 4.
                roomH = 2 + this.RandNext(halfY - 2);
                if ((depth < 4) && (roomH > 3))
                {
                    roomH = 3;
                }
                if ((depth < 12) && (roomH > 4))
                {
                    roomH = 4;
                }
                if ((depth < 18) && (roomH > 5))
                {
                    roomH = 5;
                }
                if ((depth < 32) && (roomH > 6))
                {
                    roomH = 6;
                }
                // The final room gets at least a 4 by 4 half size so the exit tiles and boss
                // placed at roomW or roomH offsets land in a room of useful size.
                if (roomType == 11)
                {
                    if (roomW < 4)
                    {
                        roomW = 4;
                    }
                    if (roomH < 4)
                    {
                        roomH = 4;
                    }
                }
                // The first room is at least 5 by 5 half size and is kept empty of clutter,
                // optional features and monsters, leaving space for the shop, the start tile and
                // any quest giver.
                if (this.MetaTileCtr == 1)
                {
                    if (roomW < 5)
                    {
                        roomW = 5;
                    }
                    if (roomH < 5)
                    {
                        roomH = 5;
                    }
                    bNoClutter = true;
                    bFeaturePlaced = true;
                    bNoMonsters = true;
                }
                // Types 0 to 11 get the centred room rectangle cleared on all three tile layers;
                // types 12 and above carve their own areas inside the switch.
                if (roomType < 12)
                {
                    // The range halfX - roomW up to halfX + roomW - 1 covers 2 * roomW columns;
                    // with halfX 8 and roomW 3 that is columns 5 to 10 of the cell.
                    for (int rx = halfX - roomW; rx < (halfX + roomW); rx++)
                    {
                        for (int ry = halfY - roomH; ry < (halfY + roomH); ry++)
                        {
                            this.gameBoard[mx + rx, my + ry].Ground = ClientGUI1.TileIndex.None;
                            this.gameBoard[mx + rx, my + ry].Middle = ClientGUI1.TileIndex.None;
                            this.gameBoard[mx + rx, my + ry].Foreground = ClientGUI1.TileIndex.None;
                        }
                    }
                }
                // Phase marker for the floor and surface stage.
                this.MetaDebug = 2;
                // Operator precedence makes this roomType == 11 OR ((a roll of 0 or pending
                // stairs) AND an even room number), so type 11 rooms always get the framed floor
                // and skip the roll. Only when this fails are the else-if surfaces tried, so each
                // room gets at most one surface.
                if (roomType == 11 || ((this.RandNext(8) == 0) || this.bDownStairs || this.bUpStairs) && (this.MetaTileCtr % 2 == 0))
                {
                    // Random insets move the frame's top-left corner inward; the final room uses
                    // an inset of 1 so its frame nearly fills the cell.
                    int insetX = this.RandNext(8);
                    int insetY = this.RandNext(8);
                    if (roomType == 11)
                    {
                        insetX = 1;
                        insetY = 1;
                    }
                    // The frame runs from the inset to the cell's right and bottom edges, because
                    // width and height subtract the inset only once; with insetX 3 it spans mx + 3
                    // to mx + MAXX - 1.
                    int left = mx + insetX;
                    int top = my + insetY;
                    int width = MAXX - insetX;
                    int height = MAXY - insetY;
                    // Fills the interior on the Floor layer, which is separate from Ground, Middle
                    // and Foreground, so the carving done above is untouched.
                    for (int fx = left + 1; fx < ((left + width) - 1); fx++)
                    {
                        for (int fy = top + 1; fy < ((top + height) - 1); fy++)
                        {
                            this.gameBoard[fx, fy].Floor = ClientGUI1.TileIndex.HorizontalFloor_large;
                        }
                    }
                    // Edge loops start one tile in and stop one tile early, so the corner tiles
                    // are left for the four explicit corner assignments that follow.
                    for (int fx = left + 1; fx < ((left + width) - 1); fx++)
                    {
                        this.gameBoard[fx, top].Floor = ClientGUI1.TileIndex.LeftWall_large;
                        this.gameBoard[fx, (top + height) - 1].Floor = ClientGUI1.TileIndex.VerticalWall_large;
                    }
                    for (int fy = top + 1; fy < ((top + height) - 1); fy++)
                    {
                        this.gameBoard[left, fy].Floor = ClientGUI1.TileIndex.UpperWall_large;
                        this.gameBoard[(left + width) - 1, fy].Floor = ClientGUI1.TileIndex.DownWall_large;
                    }
                    // Corner pieces close the frame at its four extreme tiles.
                    this.gameBoard[left, top].Floor = ClientGUI1.TileIndex.downRight_large;
                    this.gameBoard[(left + width) - 1, top].Floor = ClientGUI1.TileIndex.leftDown_large;
                    this.gameBoard[left, (top + height) - 1].Floor = ClientGUI1.TileIndex.rightUp_large;
                    this.gameBoard[(left + width) - 1, (top + height) - 1].Floor = ClientGUI1.TileIndex.upLeft_large;
                    // In the final room a stone and metal surface covers the room interior shrunk
                    // by one tile on each side; with roomW 4 it is 6 tiles wide starting at mx +
                    // halfX - 3.
                    if (roomType == 11)
                    {
                        this.StoneMetallSurface((mx + halfX) - roomW + 1, (my + halfY) - roomH + 1, (roomW * 2) - 2, (roomH * 2) - 2);
                    }
                    else
                    {
                        // Otherwise each plain interior tile is decorated; the checks run in
                        // sequence and a later hit overwrites an earlier one, so a tile hit by
                        // both the invisible and a stone roll ends as stone.
                        for (int fx = left + 1; fx < ((left + width) - 1); fx++)
                        {
                            for (int fy = top + 1; fy < ((top + height) - 1); fy++)
                            {
                                // The plain-floor test is made once per tile on entry; tiles
                                // already turned into part of a stamp are no longer plain and are
                                // skipped when the loop reaches them.
                                if (this.gameBoard[fx, fy].Floor == ClientGUI1.TileIndex.HorizontalFloor_large)
                                {
                                    // Two 1-in-0x40 rolls for invisible and hidden floor; the
                                    // second wins if both succeed.
                                    if (this.RandNext(0x40) == 0)
                                    {
                                        this.gameBoard[fx, fy].Floor = ClientGUI1.TileIndex.InvisibleFloor_large;
                                    }
                                    if (this.RandNext(0x40) == 0)
                                    {
                                        this.gameBoard[fx, fy].Floor = ClientGUI1.TileIndex.HiddenFloor_large;
                                    }
                                    if (this.RandNext(0x20) == 0)
                                    {
                                        this.gameBoard[fx, fy].Floor = ClientGUI1.TileIndex.stoneMediumUpLeft;
                                    }
                                    if (this.RandNext(0x20) == 0)
                                    {
                                        this.gameBoard[fx, fy].Floor = ClientGUI1.TileIndex.stoneMediumUpRight;
                                    }
                                    // Labyrinth floor uses MAX_Lab as its denominator, the same
                                    // constant that gates the 2 by 2 stamp below.
                                    if (this.RandNext(ClientGUI1.MAX_Lab) == 0)
                                    {
                                        this.gameBoard[fx, fy].Floor = ClientGUI1.TileIndex.DungenLabyrinth;
                                    }
                                    // Relies on the enum ordering: any Middle value from
                                    // stoneMedSloppyDownLeft through stoneMedSloppyFullDownRight
                                    // turns the Floor under it into deadbody_middle.
                                    if ((this.gameBoard[fx, fy].Middle >= ClientGUI1.TileIndex.stoneMedSloppyDownLeft) && (this.gameBoard[fx, fy].Middle <= ClientGUI1.TileIndex.stoneMedSloppyFullDownRight))
                                    {
                                        this.gameBoard[fx, fy].Floor = ClientGUI1.TileIndex.deadbody_middle;
                                    }
                                    // The bounds keep the 2 by 2 stamp inside the room's right and
                                    // bottom extent measured from the cell centre, not from the
                                    // frame.
                                    if ((fx < mx + halfX + roomW - 2) && (fy < my + halfY + roomH - 2) && (this.RandNext(ClientGUI1.MAX_Lab) == 0))
                                    {
                                        // All four tiles must still be plain floor and have empty
                                        // Ground, so stamps never overlap each other or the frame
                                        // edges, which hold other tile values.
                                        bool bFree = true;
                                        for (int ox = 0; ox < 2; ox++)
                                        {
                                            for (int oy = 0; oy < 2; oy++)
                                            {
                                                if (this.gameBoard[fx + ox, fy + oy].Floor != ClientGUI1.TileIndex.HorizontalFloor_large)
                                                {
                                                    bFree = false;
                                                }
                                                if (((int)this.gameBoard[fx + ox, fy + oy].Ground) != 0)
                                                {
                                                    bFree = false;
                                                }
                                            }
                                        }
                                        if (bFree)
                                        {
                                            for (int ox = 0; ox < 2; ox++)
                                            {
                                                for (int oy = 0; oy < 2; oy++)
                                                {
                                                    // Tiles are addressed as rows of 15: for ox 0 and oy
                                                    // 0 the value is 18450 + 11 * 15 + 13 = 18628, its
                                                    // right neighbour 18629, and the lower row 18643 and
                                                    // 18644.
                                                    this.gameBoard[fx + ox, fy + oy].Floor = (ClientGUI1.TileIndex)(18450 + ((oy + 11) * 15) + ox + 13);
                                                }
                                            }
                                        }
                                    }
                                    // A 3 by 3 stamp needs one more tile of margin, hence the -3
                                    // bounds, and a 1-in-0x20 roll.
                                    if ((fx < mx + halfX + roomW - 3) && (fy < my + halfY + roomH - 3) && (this.RandNext(0x20) == 0))
                                    {
                                        bool bFree = true;
                                        for (int ox = 0; ox < 3; ox++)
                                        {
                                            for (int oy = 0; oy < 3; oy++)
                                            {
                                                if (this.gameBoard[fx + ox, fy + oy].Floor != ClientGUI1.TileIndex.HorizontalFloor_large)
                                                {
                                                    bFree = false;
                                                }
                                                if (((int)this.gameBoard[fx + ox, fy + oy].Ground) != 0)
                                                {
                                                    bFree = false;
                                                }
                                            }
                                        }
                                        if (bFree)
                                        {
                                            // The draw times 3 picks one of several 3-column
                                            // blocks in the same rows; a draw of 2 gives motif 6.
                                            int motif = this.RandNext(5) * 3;
                                            for (int ox = 0; ox < 3; ox++)
                                            {
                                                for (int oy = 0; oy < 3; oy++)
                                                {
                                                    // With motif 6, ox 2 and oy 1 the value is 18450 +
                                                    // 14 * 15 + 2 + 6 = 18668.
                                                    this.gameBoard[fx + ox, fy + oy].Floor = (ClientGUI1.TileIndex)(18450 + ((oy + 13) * 15) + ox + motif);
                                                }
                                            }
                                        }
                                    }
                                }
                                // Two independent 1-in-4 rolls on snow floor tiles; if both
                                // succeed the second ice motif replaces the first.
                                if (this.gameBoard[fx, fy].Floor == ClientGUI1.TileIndex.floor_in_Snow_Level)
                                {
                                    if (this.RandNext(4) == 0)
                                    {
                                        this.gameBoard[fx, fy].Floor = ClientGUI1.TileIndex.floor_in_Snow_Level__ice_motif;
                                    }
                                    if (this.RandNext(4) == 0)
                                    {
                                        this.gameBoard[fx, fy].Floor = ClientGUI1.TileIndex.floor_in_Snow_Level__ice_motif_2;
                                    }
                                }
                            }
                        }
                    }
                }
                else if ((this.RandNext(12) == 0) && (this.MetaTileCtr % 2 == 0))
                {
                    // Ice surface on even rooms after a 1-in-12 roll; unlike the frame it is
                    // centred, since the inset is removed from both sides of the size.
                    int insetX = this.RandNext(7);
                    int insetY = this.RandNext(7);
                    // With insetX 2 the surface starts two tiles in and is MAXX - 4 wide, leaving
                    // two tiles free on each side.
                    this.IceSurface(mx + insetX, my + insetY, MAXX - (insetX * 2), MAXY - (insetY * 2), false);
                }
                else if ((this.RandNext(0x10) == 0) && (this.MetaTileCtr % 2 == 1))
                {
                    // Broken surface is tried only on odd rooms; the roll is made before the
                    // parity test, so it is drawn even when the parity fails.
                    int insetX = this.RandNext(6);
                    int insetY = this.RandNext(6);
                    this.BrokenSurface(mx + insetX, my + insetY, MAXX - (insetX * 2), MAXY - (insetY * 2), false);
                }
                else if ((this.RandNext(8) == 0) && (this.MetaTileCtr % 2 == 1))
                {
                    // Desert surface is another odd-room option reached only when the broken
                    // surface roll failed.
                    int insetX = this.RandNext(5);
                    int insetY = this.RandNext(5);
                    this.DesertSurface(mx + insetX, my + insetY, MAXX - (insetX * 2), MAXY - (insetY * 2), false);
                }
                else if ((this.RandNext(8) == 0) && (this.MetaTileCtr % 2 == 1) && (this.MetaTileCtr > 2))
                {
                    // Lava is a fixed 3 by 3 patch centred on the cell, on odd rooms after room 2.
                    this.LavaMetalSurface((mx + halfX) - 1, (my + halfY) - 1, 3, 3);
                }
                else if ((this.RandNext(2) == 0) || this.bDownStairs || this.bUpStairs)
                {
                    if ((this.MetaTileCtr % 2 == 0) && (this.MetaTileCtr > 4))
                    {
                        int insetX = this.RandNext(4);
                        int insetY = this.RandNext(4);
                        // Tech surface with the same centred inset scheme as the ice surface.
                        this.TechSurface(mx + insetX, my + insetY, MAXX - (insetX * 2), MAXY - (insetY * 2));
                    }
                }
                // Carves corridors and special areas by type. A corridor value is a half
                // thickness: a horizontal corridor covers rows halfY - corridor to halfY +
                // corridor - 1 and is clamped below roomH, a vertical one covers columns around
                // halfX and is clamped below roomW. The random part is always drawn with halfY - 2
                // as its bound, even for vertical corridors.
                switch (roomType)
                {
                    // Type 0 opens to the left and right edges of the cell.
                    case 0:
                    {
                        // Example: halfY 8 and a draw of 5 give 7; with roomH 4 the clamp makes it
                        // 3, so the corridor covers rows 5 to 10 of the cell.
                        int corridor = 2 + this.RandNext(halfY - 2);
                        if (corridor >= roomH)
                        {
                            corridor = roomH - 1;
                        }
                        // The cell whose origin is (MAXX, 0) gets a fixed half thickness of 4, set
                        // after the clamp, so it can be wider than roomH - 1 would allow.
                        if ((mx == MAXX) && (my == 0))
                        {
                            corridor = 4;
                        }
                        // Left half of the cell, from column 0 to halfX - 1.
                        for (int cx = 0; cx < halfX; cx++)
                        {
                            for (int cy = halfY - corridor; cy < (halfY + corridor); cy++)
                            {
                                this.gameBoard[mx + cx, my + cy].Ground = ClientGUI1.TileIndex.None;
                                this.gameBoard[mx + cx, my + cy].Middle = ClientGUI1.TileIndex.None;
                                this.gameBoard[mx + cx, my + cy].Foreground = ClientGUI1.TileIndex.None;
                            }
                        }
                        // A fresh draw for the right half, so the two corridor halves can differ
                        // in thickness.
                        corridor = 2 + this.RandNext(halfY - 2);
                        if (corridor >= roomH)
                        {
                            corridor = roomH - 1;
                        }
                        // Right half, from column halfX to the cell's last column.
                        for (int cx = halfX; cx < MAXX; cx++)
                        {
                            for (int cy = halfY - corridor; cy < (halfY + corridor); cy++)
                            {
                                this.gameBoard[mx + cx, my + cy].Ground = ClientGUI1.TileIndex.None;
                                this.gameBoard[mx + cx, my + cy].Middle = ClientGUI1.TileIndex.None;
                                this.gameBoard[mx + cx, my + cy].Foreground = ClientGUI1.TileIndex.None;
                            }
                        }
                        break;
                    }
                    // Type 1 opens left and down; the downward corridor is clamped by roomW
                    // because it spans columns.
                    case 1:
                    {
                        int corridor = 2 + this.RandNext(halfY - 2);
                        if (corridor >= roomH)
                        {
                            corridor = roomH - 1;
                        }
                        if ((mx == MAXX) && (my == 0))
                        {
                            corridor = 4;
                        }
                        for (int cx = 0; cx < halfX; cx++)
                        {
                            for (int cy = halfY - corridor; cy < (halfY + corridor); cy++)
                            {
                                this.gameBoard[mx + cx, my + cy].Ground = ClientGUI1.TileIndex.None;
                                this.gameBoard[mx + cx, my + cy].Middle = ClientGUI1.TileIndex.None;
                                this.gameBoard[mx + cx, my + cy].Foreground = ClientGUI1.TileIndex.None;
                            }
                        }
                        // The vertical part runs from the centre row to the bottom edge of the
                        // cell.
                        corridor = 2 + this.RandNext(halfY - 2);
                        if (corridor >= roomW)
                        {
                            corridor = roomW - 1;
                        }
                        for (int cx = halfX - corridor; cx < (halfX + corridor); cx++)
                        {
                            for (int cy = halfY; cy < MAXY; cy++)
                            {
                                this.gameBoard[mx + cx, my + cy].Ground = ClientGUI1.TileIndex.None;
                                this.gameBoard[mx + cx, my + cy].Middle = ClientGUI1.TileIndex.None;
                                this.gameBoard[mx + cx, my + cy].Foreground = ClientGUI1.TileIndex.None;
                            }
                        }
                        break;
                    }
                    // Type 2 opens left and up; the upper corridor runs from row 0 to halfY - 1.
                    case 2:
                    {
                        int corridor = 2 + this.RandNext(halfY - 2);
                        if (corridor >= roomH)
                        {
                            corridor = roomH - 1;
                        }
                        for (int cx = 0; cx < halfX; cx++)
                        {
                            for (int cy = halfY - corridor; cy < (halfY + corridor); cy++)
                            {
                                this.gameBoard[mx + cx, my + cy].Ground = ClientGUI1.TileIndex.None;
                                this.gameBoard[mx + cx, my + cy].Middle = ClientGUI1.TileIndex.None;
                                this.gameBoard[mx + cx, my + cy].Foreground = ClientGUI1.TileIndex.None;
                            }
                        }
                        corridor = 2 + this.RandNext(halfY - 2);
                        if (corridor >= roomW)
                        {
                            corridor = roomW - 1;
                        }
                        for (int cx = halfX - corridor; cx < (halfX + corridor); cx++)
                        {
                            for (int cy = 0; cy < halfY; cy++)
                            {
                                this.gameBoard[mx + cx, my + cy].Ground = ClientGUI1.TileIndex.None;
                                this.gameBoard[mx + cx, my + cy].Middle = ClientGUI1.TileIndex.None;
                                this.gameBoard[mx + cx, my + cy].Foreground = ClientGUI1.TileIndex.None;
                            }
                        }
                        break;
                    }
                    // Type 3 opens left, down and right, drawing three independent thicknesses.
                    case 3:
                    {
                        int corridor = 2 + this.RandNext(halfY - 2);
                        if (corridor >= roomH)
                        {
                            corridor = roomH - 1;
                        }
                        if ((mx == MAXX) && (my == 0))
                        {
                            corridor = 4;
                        }
                        for (int cx = 0; cx < halfX; cx++)
                        {
                            for (int cy = halfY - corridor; cy < (halfY + corridor); cy++)
                            {
                                this.gameBoard[mx + cx, my + cy].Ground = ClientGUI1.TileIndex.None;
                                this.gameBoard[mx + cx, my + cy].Middle = ClientGUI1.TileIndex.None;
                                this.gameBoard[mx + cx, my + cy].Foreground = ClientGUI1.TileIndex.None;
                            }
                        }
                        corridor = 2 + this.RandNext(halfY - 2);
                        if (corridor >= roomW)
                        {
                            corridor = roomW - 1;
                        }
                        for (int cx = halfX - corridor; cx < (halfX + corridor); cx++)
                        {
                            for (int cy = halfY; cy < MAXY; cy++)
                            {
                                this.gameBoard[mx + cx, my + cy].Ground = ClientGUI1.TileIndex.None;
                                this.gameBoard[mx + cx, my + cy].Middle = ClientGUI1.TileIndex.None;
                                this.gameBoard[mx + cx, my + cy].Foreground = ClientGUI1.TileIndex.None;
                            }
                        }
                        corridor = 2 + this.RandNext(halfY - 2);
                        if (corridor >= roomH)
                        {
                            corridor = roomH - 1;
                        }
                        for (int cx = halfX; cx < MAXX; cx++)
                        {
                            for (int cy = halfY - corridor; cy < (halfY + corridor); cy++)
                            {
                                this.gameBoard[mx + cx, my + cy].Ground = ClientGUI1.TileIndex.None;
                                this.gameBoard[mx + cx, my + cy].Middle = ClientGUI1.TileIndex.None;
                                this.gameBoard[mx + cx, my + cy].Foreground = ClientGUI1.TileIndex.None;
                            }
                        }
                        break;
                    }
                    // Type 4 opens left, up and right.
                    case 4:
                    {
                        int corridor = 2 + this.RandNext(halfY - 2);
                        if (corridor >= roomH)
                        {
                            corridor = roomH - 1;
                        }
                        for (int cx = 0; cx < halfX; cx++)
                        {
                            for (int cy = halfY - corridor; cy < (halfY + corridor); cy++)
                            {
                                this.gameBoard[mx + cx, my + cy].Ground = ClientGUI1.TileIndex.None;
                                this.gameBoard[mx + cx, my + cy].Middle = ClientGUI1.TileIndex.None;
                                this.gameBoard[mx + cx, my + cy].Foreground = ClientGUI1.TileIndex.None;
                            }
                        }
                        corridor = 2 + this.RandNext(halfY - 2);
                        if (corridor >= roomW)
                        {
                            corridor = roomW - 1;
                        }
                        for (int cx = halfX - corridor; cx < (halfX + corridor); cx++)
                        {
                            for (int cy = 0; cy < halfY; cy++)
                            {
                                this.gameBoard[mx + cx, my + cy].Ground = ClientGUI1.TileIndex.None;
                                this.gameBoard[mx + cx, my + cy].Middle = ClientGUI1.TileIndex.None;
                                this.gameBoard[mx + cx, my + cy].Foreground = ClientGUI1.TileIndex.None;
                            }
                        }
                        corridor = 2 + this.RandNext(halfY - 2);
                        if (corridor >= roomH)
                        {
                            corridor = roomH - 1;
                        }
                        for (int cx = halfX; cx < MAXX; cx++)
                        {
                            for (int cy = halfY - corridor; cy < (halfY + corridor); cy++)
                            {
                                this.gameBoard[mx + cx, my + cy].Ground = ClientGUI1.TileIndex.None;
                                this.gameBoard[mx + cx, my + cy].Middle = ClientGUI1.TileIndex.None;
                                this.gameBoard[mx + cx, my + cy].Foreground = ClientGUI1.TileIndex.None;
                            }
                        }
                        break;
                    }
                    // Type 5 opens left, up and down; the up and down parts use separate draws,
                    // both clamped by roomW.
                    case 5:
                    {
                        int corridor = 2 + this.RandNext(halfY - 2);
                        if (corridor >= roomH)
                        {
                            corridor = roomH - 1;
                        }
                        for (int cx = 0; cx < halfX; cx++)
                        {
                            for (int cy = halfY - corridor; cy < (halfY + corridor); cy++)
                            {
                                this.gameBoard[mx + cx, my + cy].Ground = ClientGUI1.TileIndex.None;
                                this.gameBoard[mx + cx, my + cy].Middle = ClientGUI1.TileIndex.None;
                                this.gameBoard[mx + cx, my + cy].Foreground = ClientGUI1.TileIndex.None;
                            }
                        }
                        corridor = 2 + this.RandNext(halfY - 2);
                        if (corridor >= roomW)
                        {
                            corridor = roomW - 1;
                        }
                        for (int cx = halfX - corridor; cx < (halfX + corridor); cx++)
                        {
                            for (int cy = 0; cy < halfY; cy++)
                            {
                                this.gameBoard[mx + cx, my + cy].Ground = ClientGUI1.TileIndex.None;
                                this.gameBoard[mx + cx, my + cy].Middle = ClientGUI1.TileIndex.None;
                                this.gameBoard[mx + cx, my + cy].Foreground = ClientGUI1.TileIndex.None;
                            }
                        }
                        corridor = 2 + this.RandNext(halfY - 2);
                        if (corridor >= roomW)
                        {
                            corridor = roomW - 1;
                        }
                        for (int cx = halfX - corridor; cx < (halfX + corridor); cx++)
                        {
                            for (int cy = halfY; cy < MAXY; cy++)
                            {
                                this.gameBoard[mx + cx, my + cy].Ground = ClientGUI1.TileIndex.None;
                                this.gameBoard[mx + cx, my + cy].Middle = ClientGUI1.TileIndex.None;
                                this.gameBoard[mx + cx, my + cy].Foreground = ClientGUI1.TileIndex.None;
                            }
                        }
                        break;
                    }
                    // Type 6 opens on all four sides.
                    case 6:
                    {
                        int corridor = 2 + this.RandNext(halfY - 2);
                        if (corridor >= roomH)
                        {
                            corridor = roomH - 1;
                        }
                        for (int cx = 0; cx < halfX; cx++)
                        {
                            for (int cy = halfY - corridor; cy < (halfY + corridor); cy++)
                            {
                                this.gameBoard[mx + cx, my + cy].Ground = ClientGUI1.TileIndex.None;
                                this.gameBoard[mx + cx, my + cy].Middle = ClientGUI1.TileIndex.None;
                                this.gameBoard[mx + cx, my + cy].Foreground = ClientGUI1.TileIndex.None;
                            }
                        }
                        corridor = 2 + this.RandNext(halfY - 2);
                        if (corridor >= roomW)
                        {
                            corridor = roomW - 1;
                        }
                        for (int cx = halfX - corridor; cx < (halfX + corridor); cx++)
                        {
                            for (int cy = 0; cy < halfY; cy++)
                            {
                                this.gameBoard[mx + cx, my + cy].Ground = ClientGUI1.TileIndex.None;
                                this.gameBoard[mx + cx, my + cy].Middle = ClientGUI1.TileIndex.None;
                                this.gameBoard[mx + cx, my + cy].Foreground = ClientGUI1.TileIndex.None;
                            }
                        }
                        corridor = 2 + this.RandNext(halfY - 2);
                        if (corridor >= roomW)
                        {
                            corridor = roomW - 1;
                        }
                        for (int cx = halfX - corridor; cx < (halfX + corridor); cx++)
                        {
                            for (int cy = halfY; cy < MAXY; cy++)
                            {
                                this.gameBoard[mx + cx, my + cy].Ground = ClientGUI1.TileIndex.None;
                                this.gameBoard[mx + cx, my + cy].Middle = ClientGUI1.TileIndex.None;
                                this.gameBoard[mx + cx, my + cy].Foreground = ClientGUI1.TileIndex.None;
                            }
                        }
                        corridor = 2 + this.RandNext(halfY - 2);
                        if (corridor >= roomH)
                        {
                            corridor = roomH - 1;
                        }
                        for (int cx = halfX; cx < MAXX; cx++)
                        {
                            for (int cy = halfY - corridor; cy < (halfY + corridor); cy++)
                            {
                                this.gameBoard[mx + cx, my + cy].Ground = ClientGUI1.TileIndex.None;
                                this.gameBoard[mx + cx, my + cy].Middle = ClientGUI1.TileIndex.None;
                                this.gameBoard[mx + cx, my + cy].Foreground = ClientGUI1.TileIndex.None;
                            }
                        }
                        break;
                    }
                    // Type 7 is a vertical passage, open up and down only; it is also the only
                    // type that can receive the side shooter traps later.
                    case 7:
                    {
                        int corridor = 2 + this.RandNext(halfY - 2);
                        if (corridor >= roomW)
                        {
                            corridor = roomW - 1;
                        }
                        for (int cx = halfX - corridor; cx < (halfX + corridor); cx++)
                        {
                            for (int cy = 0; cy < halfY; cy++)
                            {
                                this.gameBoard[mx + cx, my + cy].Ground = ClientGUI1.TileIndex.None;
                                this.gameBoard[mx + cx, my + cy].Middle = ClientGUI1.TileIndex.None;
                                this.gameBoard[mx + cx, my + cy].Foreground = ClientGUI1.TileIndex.None;
                            }
                        }
                        corridor = 2 + this.RandNext(halfY - 2);
                        if (corridor >= roomW)
                        {
                            corridor = roomW - 1;
                        }
                        for (int cx = halfX - corridor; cx < (halfX + corridor); cx++)
                        {
                            for (int cy = halfY; cy < MAXY; cy++)
                            {
                                this.gameBoard[mx + cx, my + cy].Ground = ClientGUI1.TileIndex.None;
                                this.gameBoard[mx + cx, my + cy].Middle = ClientGUI1.TileIndex.None;
                                this.gameBoard[mx + cx, my + cy].Foreground = ClientGUI1.TileIndex.None;
                            }
                        }
                        break;
                    }
                    // Type 8 opens up and right.
                    case 8:
                    {
                        int corridor = 2 + this.RandNext(halfY - 2);
                        if (corridor >= roomW)
                        {
                            corridor = roomW - 1;
                        }
                        for (int cx = halfX - corridor; cx < (halfX + corridor); cx++)
                        {
                            for (int cy = 0; cy < halfY; cy++)
                            {
                                this.gameBoard[mx + cx, my + cy].Ground = ClientGUI1.TileIndex.None;
                                this.gameBoard[mx + cx, my + cy].Middle = ClientGUI1.TileIndex.None;
                                this.gameBoard[mx + cx, my + cy].Foreground = ClientGUI1.TileIndex.None;
                            }
                        }
                        corridor = 2 + this.RandNext(halfY - 2);
                        if (corridor >= roomH)
                        {
                            corridor = roomH - 1;
                        }
                        for (int cx = halfX; cx < MAXX; cx++)
                        {
                            for (int cy = halfY - corridor; cy < (halfY + corridor); cy++)
                            {
                                this.gameBoard[mx + cx, my + cy].Ground = ClientGUI1.TileIndex.None;
                                this.gameBoard[mx + cx, my + cy].Middle = ClientGUI1.TileIndex.None;
                                this.gameBoard[mx + cx, my + cy].Foreground = ClientGUI1.TileIndex.None;
                            }
                        }
                        break;
                    }
                    // Type 9 opens up, right and down.
                    case 9:
                    {
                        int corridor = 2 + this.RandNext(halfY - 2);
                        if (corridor >= roomW)
                        {
                            corridor = roomW - 1;
                        }
                        for (int cx = halfX - corridor; cx < (halfX + corridor); cx++)
                        {
                            for (int cy = 0; cy < halfY; cy++)
                            {
                                this.gameBoard[mx + cx, my + cy].Ground = ClientGUI1.TileIndex.None;
                                this.gameBoard[mx + cx, my + cy].Middle = ClientGUI1.TileIndex.None;
                                this.gameBoard[mx + cx, my + cy].Foreground = ClientGUI1.TileIndex.None;
                            }
                        }
                        corridor = 2 + this.RandNext(halfY - 2);
                        if (corridor >= roomH)
                        {
                            corridor = roomH - 1;
                        }
                        for (int cx = halfX; cx < MAXX; cx++)
                        {
                            for (int cy = halfY - corridor; cy < (halfY + corridor); cy++)
                            {
                                this.gameBoard[mx + cx, my + cy].Ground = ClientGUI1.TileIndex.None;
                                this.gameBoard[mx + cx, my + cy].Middle = ClientGUI1.TileIndex.None;
                                this.gameBoard[mx + cx, my + cy].Foreground = ClientGUI1.TileIndex.None;
                            }
                        }
                        corridor = 2 + this.RandNext(halfY - 2);
                        if (corridor >= roomW)
                        {
                            corridor = roomW - 1;
                        }
                        for (int cx = halfX - corridor; cx < (halfX + corridor); cx++)
                        {
                            for (int cy = halfY; cy < MAXY; cy++)
                            {
                                this.gameBoard[mx + cx, my + cy].Ground = ClientGUI1.TileIndex.None;
                                this.gameBoard[mx + cx, my + cy].Middle = ClientGUI1.TileIndex.None;
                                this.gameBoard[mx + cx, my + cy].Foreground = ClientGUI1.TileIndex.None;
                            }
                        }
                        break;
                    }
                    // Type 10 opens right and down.
                    case 10:
                    {
                        int corridor = 2 + this.RandNext(halfY - 2);
                        if (corridor >= roomH)
                        {
                            corridor = roomH - 1;
                        }
                        for (int cx = halfX; cx < MAXX; cx++)
                        {
                            for (int cy = halfY - corridor; cy < (halfY + corridor); cy++)
                            {
                                this.gameBoard[mx + cx, my + cy].Ground = ClientGUI1.TileIndex.None;
                                this.gameBoard[mx + cx, my + cy].Middle = ClientGUI1.TileIndex.None;
                                this.gameBoard[mx + cx, my + cy].Foreground = ClientGUI1.TileIndex.None;
                            }
                        }
                        corridor = 2 + this.RandNext(halfY - 2);
                        if (corridor >= roomW)
                        {
                            corridor = roomW - 1;
                        }
                        for (int cx = halfX - corridor; cx < (halfX + corridor); cx++)
                        {
                            for (int cy = halfY; cy < MAXY; cy++)
                            {
                                this.gameBoard[mx + cx, my + cy].Ground = ClientGUI1.TileIndex.None;
                                this.gameBoard[mx + cx, my + cy].Middle = ClientGUI1.TileIndex.None;
                                this.gameBoard[mx + cx, my + cy].Foreground = ClientGUI1.TileIndex.None;
                            }
                        }
                        break;
                    }
                    // Type 11, the final room, opens only toward dir; all four thickness draws
                    // happen regardless of dir, so the random sequence consumed does not depend on
                    // the direction.
                    case 11:
                    {
                        int corridor = 2 + this.RandNext(halfY - 2);
                        if (corridor >= roomH)
                        {
                            corridor = roomH - 1;
                        }
                        // dir 1 carves the left half, matching the left-side door columns used for
                        // dir 1 further down.
                        if (dir == 1)
                        {
                            for (int cx = 0; cx < halfX; cx++)
                            {
                                for (int cy = halfY - corridor; cy < (halfY + corridor); cy++)
                                {
                                    this.gameBoard[mx + cx, my + cy].Ground = ClientGUI1.TileIndex.None;
                                    this.gameBoard[mx + cx, my + cy].Middle = ClientGUI1.TileIndex.None;
                                    this.gameBoard[mx + cx, my + cy].Foreground = ClientGUI1.TileIndex.None;
                                }
                            }
                        }
                        corridor = 2 + this.RandNext(halfY - 2);
                        if (corridor >= roomW)
                        {
                            corridor = roomW - 1;
                        }
                        // dir 2 carves the upper half.
                        if (dir == 2)
                        {
                            for (int cx = halfX - corridor; cx < (halfX + corridor); cx++)
                            {
                                for (int cy = 0; cy < halfY; cy++)
                                {
                                    this.gameBoard[mx + cx, my + cy].Ground = ClientGUI1.TileIndex.None;
                                    this.gameBoard[mx + cx, my + cy].Middle = ClientGUI1.TileIndex.None;
                                    this.gameBoard[mx + cx, my + cy].Foreground = ClientGUI1.TileIndex.None;
                                }
                            }
                        }
                        corridor = 2 + this.RandNext(halfY - 2);
                        if (corridor >= roomW)
                        {
                            corridor = roomW - 1;
                        }
                        // dir 0 carves the lower half.
                        if (dir == 0)
                        {
                            for (int cx = halfX - corridor; cx < (halfX + corridor); cx++)
                            {
                                for (int cy = halfY; cy < MAXY; cy++)
                                {
                                    this.gameBoard[mx + cx, my + cy].Ground = ClientGUI1.TileIndex.None;
                                    this.gameBoard[mx + cx, my + cy].Middle = ClientGUI1.TileIndex.None;
                                    this.gameBoard[mx + cx, my + cy].Foreground = ClientGUI1.TileIndex.None;
                                }
                            }
                        }
                        corridor = 2 + this.RandNext(halfY - 2);
                        if (corridor >= roomH)
                        {
                            corridor = roomH - 1;
                        }
                        // dir 3 carves the right half.
                        if (dir == 3)
                        {
                            for (int cx = halfX; cx < MAXX; cx++)
                            {
                                for (int cy = halfY - corridor; cy < (halfY + corridor); cy++)
                                {
                                    this.gameBoard[mx + cx, my + cy].Ground = ClientGUI1.TileIndex.None;
                                    this.gameBoard[mx + cx, my + cy].Middle = ClientGUI1.TileIndex.None;
                                    this.gameBoard[mx + cx, my + cy].Foreground = ClientGUI1.TileIndex.None;
                                }
                            }
                        }
                        // Diagnostic only when DETAIL is above zero.
                        if (DETAIL > 0)
                        {
                            this.Report("BossRoom");
                        }
                        break;
                    }
                    // Type 12 is a small hall: a left corridor plus a large open area with a
                    // two-tile margin at the left, top and bottom.
                    case 12:
                    {
                        // The half sizes are fixed to 6 here; no central rectangle was carved for
                        // this type, but the 6 still bounds the corridor clamp and the later
                        // feature positions and counts.
                        roomW = 6;
                        roomH = 6;
                        int corridor = 2 + this.RandNext(halfY - 2);
                        if (corridor >= roomH)
                        {
                            corridor = roomH - 1;
                        }
                        if ((mx == MAXX) && (my == 0))
                        {
                            corridor = 4;
                        }
                        for (int cx = 0; cx < halfX; cx++)
                        {
                            for (int cy = halfY - corridor; cy < (halfY + corridor); cy++)
                            {
                                this.gameBoard[mx + cx, my + cy].Ground = ClientGUI1.TileIndex.None;
                                this.gameBoard[mx + cx, my + cy].Middle = ClientGUI1.TileIndex.None;
                                this.gameBoard[mx + cx, my + cy].Foreground = ClientGUI1.TileIndex.None;
                            }
                        }
                        // The open area reaches the right edge of the cell, from column 2, and
                        // leaves two rows free at the top and bottom.
                        for (int cx = 2; cx < MAXX; cx++)
                        {
                            for (int cy = 2; cy < (MAXY - 2); cy++)
                            {
                                this.gameBoard[mx + cx, my + cy].Ground = ClientGUI1.TileIndex.None;
                                this.gameBoard[mx + cx, my + cy].Middle = ClientGUI1.TileIndex.None;
                                this.gameBoard[mx + cx, my + cy].Foreground = ClientGUI1.TileIndex.None;
                            }
                        }
                        // Because the last allowed call is forced to type 11, only the
                        // second-to-last room reaches this test with a true result and opens a
                        // right corridor.
                        if (this.MetaTileCtr + 1 >= this.MaxMetaTileCtr)
                        {
                            corridor = 2 + this.RandNext(halfY - 2);
                            if (corridor >= roomH)
                            {
                                corridor = roomH - 1;
                            }
                            for (int cx = halfX; cx < MAXX; cx++)
                            {
                                for (int cy = halfY - corridor; cy < (halfY + corridor); cy++)
                                {
                                    this.gameBoard[mx + cx, my + cy].Ground = ClientGUI1.TileIndex.None;
                                    this.gameBoard[mx + cx, my + cy].Middle = ClientGUI1.TileIndex.None;
                                    this.gameBoard[mx + cx, my + cy].Foreground = ClientGUI1.TileIndex.None;
                                }
                            }
                        }
                        if (DETAIL > 0)
                        {
                            this.Report("Small Hall 1");
                        }
                        break;
                    }
                    // Type 13 opens downward and leaves the right two columns and the top and
                    // bottom two rows closed, while reaching the cell's left edge.
                    case 13:
                    {
                        roomW = 6;
                        roomH = 6;
                        int corridor = 2 + this.RandNext(halfY - 2);
                        if (corridor >= roomH)
                        {
                            corridor = roomH - 1;
                        }
                        for (int cx = halfX - corridor; cx < (halfX + corridor); cx++)
                        {
                            for (int cy = halfY; cy < MAXY; cy++)
                            {
                                this.gameBoard[mx + cx, my + cy].Ground = ClientGUI1.TileIndex.None;
                                this.gameBoard[mx + cx, my + cy].Middle = ClientGUI1.TileIndex.None;
                                this.gameBoard[mx + cx, my + cy].Foreground = ClientGUI1.TileIndex.None;
                            }
                        }
                        // The area spans columns 0 to MAXX - 3 and rows 2 to MAXY - 3.
                        for (int cx = 0; cx < (MAXX - 2); cx++)
                        {
                            for (int cy = 2; cy < (MAXY - 2); cy++)
                            {
                                this.gameBoard[mx + cx, my + cy].Ground = ClientGUI1.TileIndex.None;
                                this.gameBoard[mx + cx, my + cy].Middle = ClientGUI1.TileIndex.None;
                                this.gameBoard[mx + cx, my + cy].Foreground = ClientGUI1.TileIndex.None;
                            }
                        }
                        if (DETAIL > 0)
                        {
                            this.Report("Small Hall 2");
                        }
                        // On a roll of 0 a HaloBall goes to the centre and a TribeEye to the same
                        // spot one cell to the left.
                        if (this.RandNext(2) == 0)
                        {
                            if (DETAIL > 0)
                            {
                                this.Report("Small Hall 2 Teleport");
                            }
                            this.gameBoard[mx + halfX, my + halfY].Middle = ClientGUI1.TileIndex.HaloBall;
                            // Subtracting MAXX addresses the neighbouring cell to the left; this
                            // index is only valid when mx is at least MAXX, otherwise the array
                            // access throws and the catch reports it.
                            this.gameBoard[(mx + halfX) - MAXX, my + halfY].Middle = ClientGUI1.TileIndex.TribeEye;
                        }
                        break;
                    }
                    // Type 14 is a left corridor plus an area from column 2 and row 2 to the right
                    // and bottom edges of the cell.
                    case 14:
                    {
                        roomW = 6;
                        roomH = 6;
                        int corridor = 2 + this.RandNext(halfY - 2);
                        if (corridor >= roomH)
                        {
                            corridor = roomH - 1;
                        }
                        if ((mx == MAXX) && (my == 0))
                        {
                            corridor = 4;
                        }
                        for (int cx = 0; cx < halfX; cx++)
                        {
                            for (int cy = halfY - corridor; cy < (halfY + corridor); cy++)
                            {
                                this.gameBoard[mx + cx, my + cy].Ground = ClientGUI1.TileIndex.None;
                                this.gameBoard[mx + cx, my + cy].Middle = ClientGUI1.TileIndex.None;
                                this.gameBoard[mx + cx, my + cy].Foreground = ClientGUI1.TileIndex.None;
                            }
                        }
                        for (int cx = 2; cx < MAXX; cx++)
                        {
                            for (int cy = 2; cy < MAXY; cy++)
                            {
                                this.gameBoard[mx + cx, my + cy].Ground = ClientGUI1.TileIndex.None;
                                this.gameBoard[mx + cx, my + cy].Middle = ClientGUI1.TileIndex.None;
                                this.gameBoard[mx + cx, my + cy].Foreground = ClientGUI1.TileIndex.None;
                            }
                        }
                        if (DETAIL > 0)
                        {
                            this.Report("Great Hall 1");
                        }
                        break;
                    }
                    // Type 15 carves only an area from column 0 to MAXX - 3 and from row 2 to the
                    // bottom edge, with the same chance of a HaloBall and TribeEye pair.
                    case 15:
                    {
                        roomW = 6;
                        roomH = 6;
                        for (int cx = 0; cx < (MAXX - 2); cx++)
                        {
                            for (int cy = 2; cy < MAXY; cy++)
                            {
                                this.gameBoard[mx + cx, my + cy].Ground = ClientGUI1.TileIndex.None;
                                this.gameBoard[mx + cx, my + cy].Middle = ClientGUI1.TileIndex.None;
                                this.gameBoard[mx + cx, my + cy].Foreground = ClientGUI1.TileIndex.None;
                            }
                        }
                        if (DETAIL > 0)
                        {
                            this.Report("Great Hall 2");
                        }
                        if (this.RandNext(2) == 0)
                        {
                            if (DETAIL > 0)
                            {
                                this.Report("Great Hall 2 Teleport");
                            }
                            this.gameBoard[mx + halfX, my + halfY].Middle = ClientGUI1.TileIndex.HaloBall;
                            this.gameBoard[(mx + halfX) - MAXX, my + halfY].Middle = ClientGUI1.TileIndex.TribeEye;
                        }
                        break;
                    }
                    // Type 16 is a left corridor plus an area open to the top edge, columns 2 to
                    // MAXX - 3 and rows 0 to MAXY - 3, and a right corridor when it is the
                    // second-to-last room.
                    case 16:
                    {
                        roomW = 6;
                        roomH = 6;
                        int corridor = 2 + this.RandNext(halfY - 2);
                        if (corridor >= roomH)
                        {
                            corridor = roomH - 1;
                        }
                        if ((mx == MAXX) && (my == 0))
                        {
                            corridor = 4;
                        }
                        for (int cx = 0; cx < halfX; cx++)
                        {
                            for (int cy = halfY - corridor; cy < (halfY + corridor); cy++)
                            {
                                this.gameBoard[mx + cx, my + cy].Ground = ClientGUI1.TileIndex.None;
                                this.gameBoard[mx + cx, my + cy].Middle = ClientGUI1.TileIndex.None;
                                this.gameBoard[mx + cx, my + cy].Foreground = ClientGUI1.TileIndex.None;
                            }
                        }
                        for (int cx = 2; cx < (MAXX - 2); cx++)
                        {
                            for (int cy = 0; cy < (MAXY - 2); cy++)
                            {
                                this.gameBoard[mx + cx, my + cy].Ground = ClientGUI1.TileIndex.None;
                                this.gameBoard[mx + cx, my + cy].Middle = ClientGUI1.TileIndex.None;
                                this.gameBoard[mx + cx, my + cy].Foreground = ClientGUI1.TileIndex.None;
                            }
                        }
                        if (this.MetaTileCtr + 1 >= this.MaxMetaTileCtr)
                        {
                            corridor = 2 + this.RandNext(halfY - 2);
                            if (corridor >= roomH)
                            {
                                corridor = roomH - 1;
                            }
                            for (int cx = halfX; cx < MAXX; cx++)
                            {
                                for (int cy = halfY - corridor; cy < (halfY + corridor); cy++)
                                {
                                    this.gameBoard[mx + cx, my + cy].Ground = ClientGUI1.TileIndex.None;
                                    this.gameBoard[mx + cx, my + cy].Middle = ClientGUI1.TileIndex.None;
                                    this.gameBoard[mx + cx, my + cy].Foreground = ClientGUI1.TileIndex.None;
                                }
                            }
                        }
                        if (DETAIL > 0)
                        {
                            this.Report("Great Hall 3");
                        }
                        break;
                    }
                    // Type 17 carves columns 0 to MAXX - 3 and rows 0 to MAXY - 3, open to the
                    // left and top edges, and may place a guard beyond dungeon 15.
                    case 17:
                    {
                        roomW = 6;
                        roomH = 6;
                        for (int cx = 0; cx < (MAXX - 2); cx++)
                        {
                            for (int cy = 0; cy < (MAXY - 2); cy++)
                            {
                                this.gameBoard[mx + cx, my + cy].Ground = ClientGUI1.TileIndex.None;
                                this.gameBoard[mx + cx, my + cy].Middle = ClientGUI1.TileIndex.None;
                                this.gameBoard[mx + cx, my + cy].Foreground = ClientGUI1.TileIndex.None;
                            }
                        }
                        if (DETAIL > 0)
                        {
                            this.Report("Great Hall 4");
                        }
                        if ((this.Dungeon > 15) && (this.RandNext(2) == 0))
                        {
                            MonsterTyp guard = new MonsterTyp();
                            guard.x = (mx + halfX) - 3;
                            guard.y = (my + halfY) - 2;
                            guard.dx = 0;
                            guard.dy = 0;
                            guard.fmode = 0;
                            guard.Modus = 0;
                            // Typ must be set before the MT lookup below, which supplies the Live
                            // and StartAggro values for this kind.
                            guard.Typ = 0x98;
                            guard.dir = 4;
                            guard.StealthCtr = 0;
                            // MT is indexed by the monster type number; every monster created in
                            // this method looks up its Live and StartAggro here.
                            TMonsterTyp guardType = (TMonsterTyp)this.MT[guard.Typ];
                            guard.Power = guardType.Live;
                            // Aggression grows with dungeon and level: StartAggro 5 in dungeon 16
                            // on level 3 gives 5 + 8 + 1 = 14.
                            guard.Aggro = guardType.StartAggro + (this.Dungeon / 2) + (mz / 2);
                            guard.lvl = mz;
                            this.Monster.Add(guard);
                        }
                        break;
                    }
                    // Type 18 carves nothing beyond any surface laid above; it is reported
                    // regardless of DETAIL.
                    case 18:
                    {
                        this.Report("Second Start");
                        break;
                    }
                    // Type 19 carves two narrow vertical stubs at the top and bottom of the cell
                    // and one or two side strips, and marks the feature as placed so no optional
                    // feature is added.
                    case 19:
                    {
                        this.Report("Secret Way");
                        bFeaturePlaced = true;
                        // A half width of 2 gives stubs four columns wide, halfX - 2 to halfX + 1,
                        // and six rows deep.
                        int passage = 2;
                        for (int cx = halfX - passage; cx < (halfX + passage); cx++)
                        {
                            for (int cy = 0; cy < 6; cy++)
                            {
                                this.gameBoard[mx + cx, my + cy].Ground = ClientGUI1.TileIndex.None;
                                this.gameBoard[mx + cx, my + cy].Middle = ClientGUI1.TileIndex.None;
                                this.gameBoard[mx + cx, my + cy].Foreground = ClientGUI1.TileIndex.None;
                            }
                        }
                        for (int cx = halfX - passage; cx < (halfX + passage); cx++)
                        {
                            for (int cy = MAXY - 6; cy < MAXY; cy++)
                            {
                                this.gameBoard[mx + cx, my + cy].Ground = ClientGUI1.TileIndex.None;
                                this.gameBoard[mx + cx, my + cy].Middle = ClientGUI1.TileIndex.None;
                                this.gameBoard[mx + cx, my + cy].Foreground = ClientGUI1.TileIndex.None;
                            }
                        }
                        // The draw picks the left strip (columns 2 to 5), the right strip (MAXX -
                        // 6 to MAXX - 3), or both.
                        switch (this.RandNext(3))
                        {
                            case 0:
                            {
                                for (int cx = 2; cx < 6; cx++)
                                {
                                    for (int cy = 2; cy < (MAXY - 2); cy++)
                                    {
                                        this.gameBoard[mx + cx, my + cy].Ground = ClientGUI1.TileIndex.None;
                                        this.gameBoard[mx + cx, my + cy].Middle = ClientGUI1.TileIndex.None;
                                        this.gameBoard[mx + cx, my + cy].Foreground = ClientGUI1.TileIndex.None;
                                    }
                                }
                                break;
                            }
                            case 1:
                            {
                                for (int cx = MAXX - 6; cx < (MAXX - 2); cx++)
                                {
                                    for (int cy = 2; cy < (MAXY - 2); cy++)
                                    {
                                        this.gameBoard[mx + cx, my + cy].Ground = ClientGUI1.TileIndex.None;
                                        this.gameBoard[mx + cx, my + cy].Middle = ClientGUI1.TileIndex.None;
                                        this.gameBoard[mx + cx, my + cy].Foreground = ClientGUI1.TileIndex.None;
                                    }
                                }
                                break;
                            }
                            case 2:
                            {
                                for (int cx = 2; cx < 6; cx++)
                                {
                                    for (int cy = 2; cy < (MAXY - 2); cy++)
                                    {
                                        this.gameBoard[mx + cx, my + cy].Ground = ClientGUI1.TileIndex.None;
                                        this.gameBoard[mx + cx, my + cy].Middle = ClientGUI1.TileIndex.None;
                                        this.gameBoard[mx + cx, my + cy].Foreground = ClientGUI1.TileIndex.None;
                                    }
                                }
                                for (int cx = MAXX - 6; cx < (MAXX - 2); cx++)
                                {
                                    for (int cy = 2; cy < (MAXY - 2); cy++)
                                    {
                                        this.gameBoard[mx + cx, my + cy].Ground = ClientGUI1.TileIndex.None;
                                        this.gameBoard[mx + cx, my + cy].Middle = ClientGUI1.TileIndex.None;
                                        this.gameBoard[mx + cx, my + cy].Foreground = ClientGUI1.TileIndex.None;
                                    }
                                }
                                break;
                            }
                        }
                        break;
                    }
                    // Type 20 carves an 8 by 8 room around the centre and places a HaloBall and
                    // TribeEye pair; it never gets monsters because the monster section excludes
                    // type 20.
                    case 20:
                    {
                        this.Report("Treasure Room");
                        bFeaturePlaced = true;
                        // A half size of 4 covers halfX - 4 to halfX + 3 in both directions.
                        int treasureHalf = 4;
                        for (int cx = halfX - treasureHalf; cx < (halfX + treasureHalf); cx++)
                        {
                            for (int cy = halfY - treasureHalf; cy < (halfY + treasureHalf); cy++)
                            {
                                this.gameBoard[mx + cx, my + cy].Ground = ClientGUI1.TileIndex.None;
                                this.gameBoard[mx + cx, my + cy].Middle = ClientGUI1.TileIndex.None;
                                this.gameBoard[mx + cx, my + cy].Foreground = ClientGUI1.TileIndex.None;
                            }
                        }
                        // Remembers this cell's origin in tcx and tcy for use outside this method.
                        this.tcx = mx;
                        this.tcy = my;
                        // Unlike types 13 and 15, the pair is placed unconditionally, again
                        // addressing the cell one MAXX to the left.
                        this.gameBoard[mx + halfX, my + halfY].Middle = ClientGUI1.TileIndex.HaloBall;
                        this.gameBoard[(mx + halfX) - MAXX, my + halfY].Middle = ClientGUI1.TileIndex.TribeEye;
                        // Ground is cleared under both markers, including the tile in the left
                        // neighbour, so neither sits on a blocking tile.
                        this.gameBoard[mx + halfX, my + halfY].Ground = ClientGUI1.TileIndex.None;
                        this.gameBoard[(mx + halfX) - MAXX, my + halfY].Ground = ClientGUI1.TileIndex.None;
                        break;
                    }
                    // Type 21 carves a full 12 by 12 room with corridors left and right, then
                    // rebuilds part of it with Block tiles; it suppresses clutter and optional
                    // features.
                    case 21:
                    {
                        this.Report("Bridge");
                        bFeaturePlaced = true;
                        bNoClutter = true;
                        roomW = 6;
                        roomH = 6;
                        // With roomW and roomH fixed at 6 this clears halfX - 6 to halfX + 5 and
                        // the same rows.
                        for (int cx = halfX - roomW; cx < (halfX + roomW); cx++)
                        {
                            for (int cy = halfY - roomH; cy < (halfY + roomH); cy++)
                            {
                                this.gameBoard[mx + cx, my + cy].Ground = ClientGUI1.TileIndex.None;
                                this.gameBoard[mx + cx, my + cy].Middle = ClientGUI1.TileIndex.None;
                                this.gameBoard[mx + cx, my + cy].Foreground = ClientGUI1.TileIndex.None;
                            }
                        }
                        int corridor = 2 + this.RandNext(halfY - 2);
                        if (corridor >= roomH)
                        {
                            corridor = roomH - 1;
                        }
                        if ((mx == MAXX) && (my == 0))
                        {
                            corridor = 4;
                        }
                        for (int cx = 0; cx < halfX; cx++)
                        {
                            for (int cy = halfY - corridor; cy < (halfY + corridor); cy++)
                            {
                                this.gameBoard[mx + cx, my + cy].Ground = ClientGUI1.TileIndex.None;
                                this.gameBoard[mx + cx, my + cy].Middle = ClientGUI1.TileIndex.None;
                                this.gameBoard[mx + cx, my + cy].Foreground = ClientGUI1.TileIndex.None;
                            }
                        }
                        corridor = 2 + this.RandNext(halfY - 2);
                        if (corridor >= roomH)
                        {
                            corridor = roomH - 1;
                        }
                        for (int cx = halfX; cx < MAXX; cx++)
                        {
                            for (int cy = halfY - corridor; cy < (halfY + corridor); cy++)
                            {
                                this.gameBoard[mx + cx, my + cy].Ground = ClientGUI1.TileIndex.None;
                                this.gameBoard[mx + cx, my + cy].Middle = ClientGUI1.TileIndex.None;
                                this.gameBoard[mx + cx, my + cy].Foreground = ClientGUI1.TileIndex.None;
                            }
                        }
                        // On a roll of 0 a 4 by 4 Block sits at the centre, with a further 4 by 4
                        // Block above or below it, or none when the second draw is 2.
                        if (this.RandNext(2) == 0)
                        {
                            for (int cx = halfX - 2; cx < (halfX + 2); cx++)
                            {
                                for (int cy = halfY - 2; cy < (halfY + 2); cy++)
                                {
                                    this.gameBoard[mx + cx, my + cy].Ground = ClientGUI1.TileIndex.Block;
                                }
                            }
                            // Case 0 extends upward over rows halfY - 6 to halfY - 3, case 1
                            // downward over rows halfY + 2 to halfY + 5.
                            switch (this.RandNext(3))
                            {
                                case 0:
                                {
                                    for (int cx = halfX - 2; cx < (halfX + 2); cx++)
                                    {
                                        for (int cy = halfY - 6; cy < (halfY - 2); cy++)
                                        {
                                            this.gameBoard[mx + cx, my + cy].Ground = ClientGUI1.TileIndex.Block;
                                        }
                                    }
                                    break;
                                }
                                case 1:
                                {
                                    for (int cx = halfX - 2; cx < (halfX + 2); cx++)
                                    {
                                        for (int cy = halfY + 2; cy < (halfY + 6); cy++)
                                        {
                                            this.gameBoard[mx + cx, my + cy].Ground = ClientGUI1.TileIndex.Block;
                                        }
                                    }
                                    break;
                                }
                            }
                        }
                        else
                        {
                            // Otherwise two 2-column Block walls are set, staggered: the left one
                            // spans rows halfY - 6 to halfY + 3, the right one rows halfY - 4 to
                            // halfY + 5.
                            for (int cx = halfX - 4; cx < (halfX - 2); cx++)
                            {
                                for (int cy = halfY - 6; cy < (halfY + 4); cy++)
                                {
                                    this.gameBoard[mx + cx, my + cy].Ground = ClientGUI1.TileIndex.Block;
                                }
                            }
                            for (int cx = halfX + 2; cx < (halfX + 4); cx++)
                            {
                                for (int cy = halfY - 4; cy < (halfY + 6); cy++)
                                {
                                    this.gameBoard[mx + cx, my + cy].Ground = ClientGUI1.TileIndex.Block;
                                }
                            }
                        }
                        break;
                    }
                }
                // Pending stairs are consumed by the first room that sees the flag and that room
                // is then kept free of clutter, features and monsters.
                if (this.bDownStairs)
                {
                    this.bDownStairs = false;
                    bNoClutter = true;
                    bFeaturePlaced = true;
                    bNoMonsters = true;
                    // Down stairs go one tile below the centre, so a room holding both kinds of
                    // stairs has them on adjacent tiles.
                    this.gameBoard[mx + halfX, (my + halfY) + 1].Ground = ClientGUI1.TileIndex.StairsDown;
                }
                // Up stairs go on the centre tile.
                if (this.bUpStairs)
                {
                    this.bUpStairs = false;
                    bNoClutter = true;
                    bFeaturePlaced = true;
                    bNoMonsters = true;
                    // Even rooms get plain up stairs and odd rooms the snow variant.
                    if ((this.MetaTileCtr % 2) == 0)
                    {
                        this.gameBoard[mx + halfX, my + halfY].Ground = ClientGUI1.TileIndex.StairsUp;
                    }
                    else
                    {
                        this.gameBoard[mx + halfX, my + halfY].Ground = ClientGUI1.TileIndex.StairsUp_in_Snow_Level;
                    }
                }
                // Exit, decoration and boss handling for the final room, which also blocks every
                // optional feature.
                if (roomType == 11)
                {
                    bFeaturePlaced = true;
                    // Enum arithmetic picks one of eight tiles after Falling_Rock_space_after by
                    // dungeon number; dungeon 10 adds 10 % 8 + 1 = 3.
                    this.gameBoard[this.wcx + (MAXX - 1), this.wcy].Foreground = ClientGUI1.TileIndex.Falling_Rock_space_after + ((this.Dungeon % 8) + 1);
                    // The last dungeon gets no exit tile, guards or boss.
                    if (this.Dungeon < (MAXDUNGEON - 1))
                    {
                        // Exit tile number is 2349 + exitNr + 1 with exitNr capped at 7; dungeon 9
                        // gives exitNr 4 and tile 2354, dungeon 20 gives tile 2357.
                        int exitNr = this.Dungeon / 2;
                        if (exitNr > 7)
                        {
                            exitNr = 7;
                        }
                        // The exit side differs from the corridor side: dir 0 puts it above the
                        // room, 1 to the right, 2 below and 3 to the left, each one tile outside
                        // the carved rectangle.
                        switch (dir)
                        {
                            case 0:
                            {
                                // One row above the room's top row, on the centre column.
                                this.gameBoard[mx + halfX, (my + halfY) - roomH - 1].Ground = (ClientGUI1.TileIndex)(2349 + exitNr + 1);
                                // A marker tile two columns to the right of the exit when
                                // bHighScoreLoaded is set in dungeon 0.
                                if (this.bHighScoreLoaded && (this.Dungeon == 0))
                                {
                                    this.gameBoard[(mx + halfX) + 2, (my + halfY) - roomH - 1].Ground = ClientGUI1.TileIndex.floor_in_Spider_Level_light_right_up;
                                }
                                // Beyond dungeon 15 a roll of 0 from RandNext(3) adds a guard of
                                // type 0x98 near the centre, built like the type 17 guard.
                                if ((this.Dungeon > 15) && (this.RandNext(3) == 0))
                                {
                                    MonsterTyp guard = new MonsterTyp();
                                    guard.x = (mx + halfX) - 3;
                                    guard.y = (my + halfY) - 2;
                                    guard.dx = 0;
                                    guard.dy = 0;
                                    guard.fmode = 0;
                                    guard.Modus = 0;
                                    guard.Typ = 0x98;
                                    guard.dir = 4;
                                    guard.StealthCtr = 0;
                                    TMonsterTyp guardType = (TMonsterTyp)this.MT[guard.Typ];
                                    guard.Power = guardType.Live;
                                    guard.Aggro = guardType.StartAggro + (this.Dungeon / 2) + (mz / 2);
                                    guard.lvl = mz;
                                    this.Monster.Add(guard);
                                }
                                break;
                            }
                            case 1:
                            {
                                // For dir 1 the exit sits at column halfX + roomW, just right of
                                // the carved columns that end at halfX + roomW - 1.
                                this.gameBoard[(mx + halfX) + roomW, my + halfY].Ground = (ClientGUI1.TileIndex)(2349 + exitNr + 1);
                                if (this.bHighScoreLoaded && (this.Dungeon == 0))
                                {
                                    this.gameBoard[(mx + halfX) + roomW, (my + halfY) + 2].Ground = ClientGUI1.TileIndex.floor_in_Spider_Level_light_right_up;
                                }
                                // For dir 1 a guard of type 140 appears from dungeon 6, placed
                                // just inside the exit.
                                if ((this.Dungeon > 5) && (this.RandNext(3) == 0))
                                {
                                    MonsterTyp guard = new MonsterTyp();
                                    guard.x = (mx + halfX) + roomW - 1;
                                    guard.y = my + halfY;
                                    guard.dx = 0;
                                    guard.dy = 0;
                                    guard.fmode = 0;
                                    guard.Modus = 0;
                                    guard.Typ = 140;
                                    guard.dir = 3;
                                    guard.StealthCtr = 0;
                                    TMonsterTyp guardType = (TMonsterTyp)this.MT[guard.Typ];
                                    guard.Power = guardType.Live;
                                    guard.Aggro = guardType.StartAggro + (this.Dungeon / 2) + (mz / 2);
                                    guard.lvl = mz;
                                    this.Monster.Add(guard);
                                }
                                break;
                            }
                            case 2:
                            {
                                // For dir 2 the exit is at row halfY + roomH, just below the
                                // carved rows.
                                this.gameBoard[mx + halfX, (my + halfY) + roomH].Ground = (ClientGUI1.TileIndex)(2349 + exitNr + 1);
                                if (this.bHighScoreLoaded && (this.Dungeon == 0))
                                {
                                    this.gameBoard[(mx + halfX) + 2, (my + halfY) + roomH].Ground = ClientGUI1.TileIndex.floor_in_Spider_Level_light_right_up;
                                }
                                // Beyond dungeon 10 a roll of 0 from RandNext(2) adds a type 0x8f
                                // guard just inside the exit.
                                if ((this.Dungeon > 10) && (this.RandNext(2) == 0))
                                {
                                    MonsterTyp guard = new MonsterTyp();
                                    guard.x = mx + halfX;
                                    guard.y = (my + halfY) + roomH - 1;
                                    guard.dx = 0;
                                    guard.dy = 0;
                                    guard.fmode = 0;
                                    guard.Modus = 0;
                                    guard.Typ = 0x8f;
                                    guard.dir = 0;
                                    guard.StealthCtr = 0;
                                    TMonsterTyp guardType = (TMonsterTyp)this.MT[guard.Typ];
                                    guard.Power = guardType.Live;
                                    guard.Aggro = guardType.StartAggro + (this.Dungeon / 2) + (mz / 2);
                                    guard.lvl = mz;
                                    this.Monster.Add(guard);
                                }
                                break;
                            }
                            case 3:
                            {
                                // For dir 3 the exit is at column halfX - roomW - 1, just left of
                                // the carved area.
                                this.gameBoard[(mx + halfX) - roomW - 1, my + halfY].Ground = (ClientGUI1.TileIndex)(2349 + exitNr + 1);
                                if (this.bHighScoreLoaded && (this.Dungeon == 0))
                                {
                                    this.gameBoard[((mx + halfX) - roomW) - 1, (my + halfY) + 2].Ground = ClientGUI1.TileIndex.floor_in_Spider_Level_light_right_up;
                                }
                                // A boss is added for every dir 3 exit, one tile inside the exit
                                // on the centre row.
                                MonsterTyp boss = new MonsterTyp();
                                boss.x = (mx + halfX) - roomW;
                                boss.y = my + halfY;
                                boss.dx = 0;
                                boss.dy = 0;
                                boss.fmode = 0;
                                boss.Modus = 0;
                                // Boss type rises with the dungeon: 0x6d in dungeon 0, reaching
                                // the cap 0x7c in dungeon 15 and staying there.
                                boss.Typ = 0x6d + this.Dungeon;
                                if (boss.Typ > 0x7c)
                                {
                                    boss.Typ = 0x7c;
                                }
                                boss.dir = 3;
                                boss.StealthCtr = 0;
                                // This placeholder is replaced two lines later by the MT Live
                                // value.
                                boss.Power = 1;
                                TMonsterTyp bossType = (TMonsterTyp)this.MT[boss.Typ];
                                boss.Power = bossType.Live;
                                boss.Aggro = bossType.StartAggro + (this.Dungeon / 2) + (mz / 2);
                                boss.lvl = mz;
                                this.Monster.Add(boss);
                                break;
                            }
                        }
                    }
                }
                // Phase marker for the optional features.
                this.MetaDebug = 3;
                // Room 1 already has the feature flag set, so none of these features appear before
                // room 2.
                if (!bFeaturePlaced && (this.MetaTileCtr > 1))
                {
                    // Types 0 and 12 may get two switches on the room's bottom row, two tiles left
                    // and right of the centre column.
                    if (((roomType == 0) || (roomType == 12)) && (this.RandNext(3) == 0))
                    {
                        bFeaturePlaced = true;
                        this.DropSwitch(0, (mx + halfX) - 2, (my + halfY) + roomH - 1);
                        this.DropSwitch(1, (mx + halfX) + 2, (my + halfY) + roomH - 1);
                        // Starting on the bottom row at the centre column, it fills upward with
                        // random ceiling tiles while Ground is empty, so the column stops at the
                        // first occupied tile; if the third tile up is occupied, two tiles are
                        // written.
                        for (int step = 0; ((int)this.gameBoard[mx + halfX, ((my + halfY) + roomH) - 1 - step].Ground) == 0; step++)
                        {
                            this.gameBoard[mx + halfX, ((my + halfY) + roomH) - 1 - step].Ground = ClientGUI1.TileIndex.ceiling_close + this.RandNext(5);
                        }
                    }
                }
                // Shooter traps along the top of types 0 and 12 from dungeon 2, when no switch was
                // placed.
                if ((this.MetaTileCtr > 1) && !bFeaturePlaced)
                {
                    if ((roomType == 0) || (roomType == 12))
                    {
                        if ((roomW > 2) && (roomH > 3) && (this.RandNext(2) == 0) && (this.Dungeon > 1))
                        {
                            bFeaturePlaced = true;
                            bNoClutter = true;
                            // roomW slots spaced two columns apart cover the room's full width of
                            // 2 * roomW columns, each slot rolling separately.
                            for (int slot = 0; slot < roomW; slot++)
                            {
                                if (this.RandNext(3) == 0)
                                {
                                    // Slot 2 lies four columns right of the room's left edge, on
                                    // the room's top row.
                                    int trapX = (mx + halfX) - roomW + (slot * 2);
                                    int trapY = (my + halfY) - roomH;
                                    // Moves down past any Block tiles, for example those from a
                                    // bridge or a pillar wall, to the first non-Block tile.
                                    while (this.gameBoard[trapX, trapY].Ground == ClientGUI1.TileIndex.Block)
                                    {
                                        trapY++;
                                    }
                                    int shooterTile = 1949;
                                    // A column already starting with the shooter tile 1949 is left
                                    // alone.
                                    if (((int)this.gameBoard[trapX, trapY].Ground) != shooterTile)
                                    {
                                        // Steps back onto the last tile above the first non-Block
                                        // tile, which is the row above the room when no Block was
                                        // passed.
                                        trapY--;
                                        // The post-increment writes the shooter at trapY and then
                                        // moves back down to the first non-Block tile.
                                        this.gameBoard[trapX, trapY++].Ground = (ClientGUI1.TileIndex)shooterTile;
                                        // Walks down through empty Ground to the first occupied
                                        // tile below, typically the far wall, which becomes the
                                        // receiving tile 1950.
                                        while (((int)this.gameBoard[trapX, trapY].Ground) == 0)
                                        {
                                            trapY++;
                                        }
                                        this.gameBoard[trapX, trapY].Ground = (ClientGUI1.TileIndex)(shooterTile + 1);
                                        // The shot is a monster of type 0x1b one tile above the
                                        // receiver, in Modus 10 with a random CountDown, created
                                        // only when a shooter was written.
                                        MonsterTyp shot = new MonsterTyp();
                                        shot.x = trapX;
                                        shot.y = trapY - 1;
                                        shot.Typ = 0x1b;
                                        shot.Power = 1;
                                        shot.Aggro = 0x20;
                                        shot.Modus = 10;
                                        shot.CountDown = this.RandNext(150);
                                        // Direction is either 0 or 4.
                                        shot.dir = this.RandNext(2) * 4;
                                        shot.lvl = mz;
                                        this.Monster.Add(shot);
                                    }
                                }
                            }
                        }
                    }
                }
                // The vertical type 7 passage may instead get shooters on its left side from
                // dungeon 3, using the same walk turned sideways.
                if (!bFeaturePlaced && (roomType == 7) && (roomW > 3) && (roomH > 2) && (this.RandNext(2) == 0) && (this.Dungeon > 2))
                {
                    bFeaturePlaced = true;
                    bNoClutter = true;
                    for (int slot = 0; slot < roomH; slot++)
                    {
                        if (this.RandNext(3) == 0)
                        {
                            // Each slot starts on the room's left column, two rows apart, and
                            // moves right past Block tiles.
                            int trapX = (mx + halfX) - roomW;
                            int trapY = ((my + halfY) - roomH) + (slot * 2);
                            while (this.gameBoard[trapX, trapY].Ground == ClientGUI1.TileIndex.Block)
                            {
                                trapX++;
                            }
                            int shooterTile = 1947;
                            if (((int)this.gameBoard[trapX, trapY].Ground) != shooterTile)
                            {
                                trapX--;
                                // Same post-increment pattern: write tile 1947 one column left,
                                // then return to continue scanning right to the receiver 1948.
                                this.gameBoard[trapX++, trapY].Ground = (ClientGUI1.TileIndex)shooterTile;
                                while (((int)this.gameBoard[trapX, trapY].Ground) == 0)
                                {
                                    trapX++;
                                }
                                this.gameBoard[trapX, trapY].Ground = (ClientGUI1.TileIndex)(shooterTile + 1);
                                MonsterTyp shot = new MonsterTyp();
                                // The shot sits one tile left of the receiver and points in
                                // direction 2 or 6.
                                shot.x = trapX - 1;
                                shot.y = trapY;
                                shot.Typ = 0x1b;
                                shot.Power = 1;
                                shot.Aggro = 0x20;
                                shot.Modus = 10;
                                shot.CountDown = this.RandNext(150);
                                shot.dir = (this.RandNext(2) * 4) + 2;
                                shot.lvl = mz;
                                this.Monster.Add(shot);
                            }
                        }
                    }
                }
                // Rooms 6, 11, 16 and so on place a single tile below the centre of the room's top
                // edge when nothing else was placed; room 1 also matches the modulus but already
                // has its feature flag set.
                if (((this.MetaTileCtr % 5) == 1) && !bFeaturePlaced && (roomW > 2) && (roomH > 2))
                {
                    bFeaturePlaced = true;
                    // Tile 2361 needs dungeon 10 or more and a roll of 0 from RandNext(MAXDUNGEON
                    // - Dungeon), whose bound shrinks as the last dungeon approaches; otherwise
                    // tile 2359.
                    if ((this.Dungeon > 9) && (this.RandNext(MAXDUNGEON - this.Dungeon) == 0))
                    {
                        this.gameBoard[mx + halfX, (my + halfY) - roomH + 1].Ground = (ClientGUI1.TileIndex)2361;
                    }
                    else
                    {
                        this.gameBoard[mx + halfX, (my + halfY) - roomH + 1].Ground = (ClientGUI1.TileIndex)2359;
                    }
                }
                // Trap row feature for the types listed, for rooms narrower than a half width of
                // 6.
                bSnakeTrap = false;
                if (!bFeaturePlaced && (this.MetaTileCtr > 1))
                {
                    if ((roomType == 0) || (roomType == 1) || (roomType == 3) || (roomType == 10) || (roomType == 12) || (roomType == 14))
                    {
                        if ((this.RandNext(2) == 0) && (roomW < 6))
                        {
                            bFeaturePlaced = true;
                            // A wall row one row above the room, from one column left of it to one
                            // column right of it, 2 * roomW + 2 tiles with random tile numbers
                            // from 2233 upward.
                            for (int wx = -roomW - 1; wx < (roomW + 1); wx++)
                            {
                                this.gameBoard[(mx + halfX) + wx, (my + halfY) - roomH - 1].Ground = (ClientGUI1.TileIndex)(2232 + this.RandNext(4) + 1);
                            }
                            // From dungeon 4 the snake variant uses RandNext(11 - Dungeon / 2);
                            // dungeon 8 draws from 7, so the chance rises with depth.
                            if ((this.Dungeon > 3) && (this.RandNext(11 - (this.Dungeon / 2)) == 0))
                            {
                                bSnakeTrap = true;
                                this.gameBoard[(mx + halfX) - 1, (my + halfY) - roomH - 1].Ground = ClientGUI1.TileIndex.trap_left_with_talkible_snake;
                                this.gameBoard[mx + halfX, (my + halfY) - roomH - 1].Ground = ClientGUI1.TileIndex.trap_middle_with_talkible_snake;
                                this.gameBoard[(mx + halfX) + 1, (my + halfY) - roomH - 1].Ground = ClientGUI1.TileIndex.trap_right_with_talkible_snake;
                                if (DETAIL > 0)
                                {
                                    this.Report("Sewer Snakes II");
                                }
                            }
                            else
                            {
                                // The three trap tiles overwrite the wall row at the centre column
                                // and its two neighbours.
                                this.gameBoard[(mx + halfX) - 1, (my + halfY) - roomH - 1].Ground = ClientGUI1.TileIndex.trap_left;
                                this.gameBoard[mx + halfX, (my + halfY) - roomH - 1].Ground = ClientGUI1.TileIndex.trap_middle;
                                this.gameBoard[(mx + halfX) + 1, (my + halfY) - roomH - 1].Ground = ClientGUI1.TileIndex.trap_right;
                            }
                            // With trapRows fixed at 1 only the room's top row becomes trapdoor
                            // tiles, across its full width.
                            int trapRows = 1;
                            for (int wx = -roomW; wx < roomW; wx++)
                            {
                                for (int wy = 0; wy < trapRows; wy++)
                                {
                                    this.gameBoard[(mx + halfX) + wx, ((my + halfY) - roomH) + wy].Ground = ClientGUI1.TileIndex.trappdoor_close_passable_forAgrippa;
                                }
                            }
                            if (trapRows > 0)
                            {
                                // The centre of that row gets the closed trap variant instead of a
                                // plain trapdoor.
                                this.gameBoard[mx + halfX, my + halfY - roomH].Ground = ClientGUI1.TileIndex.trap_close_with_steppable_monsters;
                            }
                        }
                    }
                }
                // Defaults for the door-wall flag and for a spot one tile above the centre, used
                // by the quest giver when no quest is active.
                bDoorWall = false;
                spotX = mx + halfX;
                spotY = my + halfY - 1;
                // Set-up that only the first room does: shop position, start tile and quest giver.
                if (this.MetaTileCtr == 1)
                {
                    // The shop goes on the room's bottom-right inner tile; its coordinates are
                    // stored even in dungeon 0, where the shop tile itself is not drawn.
                    this.shopx = mx + halfX + roomW - 1;
                    this.shopy = my + halfY + roomH - 1;
                    if (this.Dungeon > 0)
                    {
                        this.gameBoard[this.shopx, this.shopy].Ground = ClientGUI1.TileIndex.shopRoom_store_or_pub;
                    }
                    // Fixed tile one above the centre of the first room.
                    this.gameBoard[mx + halfX, my + halfY - 1].Ground = (ClientGUI1.TileIndex)18900;
                    // Reset to 0 so a later room matches only if a quest sets a room number;
                    // MetaTileCtr is at least 1 after the increment, so 0 never matches.
                    this.questroom = 0;
                    // Quests are indexed by dungeon number; a list shorter than that leaves
                    // questroom at 0.
                    if (this.Q.Count > this.Dungeon)
                    {
                        Quest quest = (Quest)this.Q[this.Dungeon];
                        if (quest.bActivated)
                        {
                            // The quest giver is offset by RandNext(-4, 4) horizontally and
                            // RandNext(-4, -2) vertically from the centre.
                            spotX = mx + halfX + this.RandNext(-4, 4);
                            spotY = my + halfY + this.RandNext(-4, -2);
                            // In dungeon 1 the giver sits three rows below the centre instead.
                            if (this.Dungeon == 1)
                            {
                                spotY = my + halfY + 3;
                            }
                            // The giver's Middle tile is its animation number plus one, and its
                            // Foreground is cleared so nothing covers it.
                            this.gameBoard[spotX, spotY].Middle = (ClientGUI1.TileIndex)(quest.CharacteAnimation + 1);
                            this.gameBoard[spotX, spotY].Foreground = ClientGUI1.TileIndex.None;
                            quest.x = spotX;
                            quest.y = spotY;
                            // Resets the quest's progress flags each time the level is generated.
                            quest.bDone = false;
                            quest.bTold = false;
                            // Each quest type chooses which later room holds its object; the
                            // pullbacks below keep the room number at or below MaxMetaTileCtr - 2,
                            // away from the last rooms.
                            switch (quest.Typ)
                            {
                                case 1:
                                {
                                    // Type 1 quests start at room 2; an ItemAnimation of 348 also
                                    // places tile 352 beside the giver.
                                    this.questroom = 2 + this.RandNext(this.MaxMetaTileCtr - 3);
                                    if (quest.ItemAnimation == 348)
                                    {
                                        this.gameBoard[spotX + 1, spotY].Middle = (ClientGUI1.TileIndex)352;
                                    }
                                    break;
                                }
                                case 2:
                                {
                                    // Types 2 and 3 start at room 3; a result above MaxMetaTileCtr
                                    // - 2 is pulled back by one, so with a maximum of 20 a result
                                    // of 19 becomes 18.
                                    this.questroom = 3 + this.RandNext(this.MaxMetaTileCtr - 4);
                                    if (this.questroom > this.MaxMetaTileCtr - 2)
                                    {
                                        this.questroom--;
                                    }
                                    break;
                                }
                                case 3:
                                {
                                    this.questroom = 3 + this.RandNext(this.MaxMetaTileCtr - 4);
                                    if (this.questroom > this.MaxMetaTileCtr - 2)
                                    {
                                        this.questroom--;
                                    }
                                    // Type 3 also puts tile 380 beside the giver.
                                    this.gameBoard[spotX + 1, spotY].Middle = (ClientGUI1.TileIndex)380;
                                    break;
                                }
                                case 7:
                                {
                                    this.questroom = 2 + this.RandNext(this.MaxMetaTileCtr - 3);
                                    break;
                                }
                                default:
                                {
                                    // Other quest types start at room 4 with the same pullback.
                                    this.questroom = 4 + this.RandNext(this.MaxMetaTileCtr - 5);
                                    if (this.questroom > this.MaxMetaTileCtr - 2)
                                    {
                                        this.questroom--;
                                    }
                                    break;
                                }
                            }
                            // In test mode the quest object is placed in room 1 itself, because
                            // the quest room check later in this same call compares against the
                            // current room number.
                            if (this.TEST == 1)
                            {
                                this.questroom = 1;
                            }
                        }
                        // Writes the quest back into Q; if Quest is a value type the changes above
                        // live only in the local copy until this assignment.
                        this.Q[this.Dungeon] = quest;
                    }
                }
                this.MetaDebug = 4;
                // Pillar structure inside larger rooms when no other feature was placed; smaller
                // rooms may instead get scattered pillar tiles without setting the feature flag.
                if (!bFeaturePlaced)
                {
                    if ((roomW > 3) && (roomH > 3))
                    {
                        // The branch is entered only on a roll of 0; a failed roll in a large room
                        // does not fall through to the small-room scatter below.
                        if (this.RandNext(2) == 0)
                        {
                            bFeaturePlaced = true;
                            // The inner rectangle is half the room: roomW 5 gives innerW 2, so
                            // pillars stand at columns halfX - 2 and halfX + 1.
                            int innerW = roomW / 2;
                            int innerH = roomH / 2;
                            // The draw times 4 selects among pillar sets spaced four tiles apart;
                            // a draw of 2 gives 2281 + 8 + 1 = 2290.
                            int pillarTile = 2281 + this.RandNext(3) * 4 + 1;
                            // Four pillars at the corners of the inner rectangle, all with the
                            // same tile.
                            this.gameBoard[mx + halfX - innerW, my + halfY + innerH - 1].Ground = (ClientGUI1.TileIndex)pillarTile;
                            this.gameBoard[mx + halfX - innerW, my + halfY - innerH].Ground = (ClientGUI1.TileIndex)pillarTile;
                            this.gameBoard[mx + halfX + innerW - 1, my + halfY + innerH - 1].Ground = (ClientGUI1.TileIndex)pillarTile;
                            this.gameBoard[mx + halfX + innerW - 1, my + halfY - innerH].Ground = (ClientGUI1.TileIndex)pillarTile;
                            // Counts walls rather than doors; four walls mean the enclosure is
                            // sealed and its inside is filled below.
                            int closedSides = 0;
                            // For each side a draw of 0 builds a wall of pillarTile + 20 plus a
                            // random offset, 1 places doors on the Middle layer, and 2 leaves the
                            // side open.
                            switch (this.RandNext(3))
                            {
                                case 0:
                                {
                                    // The range -innerW + 1 to innerW - 2 stays between the corner
                                    // pillars; with innerW 2 it covers offsets -1 and 0.
                                    for (int wx = -innerW + 1; wx < innerW - 1; wx++)
                                    {
                                        this.gameBoard[mx + halfX + wx, my + halfY - innerH].Ground = (ClientGUI1.TileIndex)(pillarTile + 20 + this.RandNext(4));
                                    }
                                    closedSides++;
                                    break;
                                }
                                case 1:
                                {
                                    for (int wx = -innerW + 1; wx < innerW - 1; wx++)
                                    {
                                        // Top and bottom sides use DoorGreyS, while the left and
                                        // right sides below use DoorGreyN.
                                        this.gameBoard[mx + halfX + wx, my + halfY - innerH].Middle = ClientGUI1.TileIndex.DoorGreyS;
                                    }
                                    break;
                                }
                            }
                            // Bottom side, on the inner rectangle's last row halfY + innerH - 1.
                            switch (this.RandNext(3))
                            {
                                case 0:
                                {
                                    for (int wx = -innerW + 1; wx < innerW - 1; wx++)
                                    {
                                        this.gameBoard[mx + halfX + wx, my + halfY + innerH - 1].Ground = (ClientGUI1.TileIndex)(pillarTile + 20 + this.RandNext(4));
                                    }
                                    closedSides++;
                                    break;
                                }
                                case 1:
                                {
                                    for (int wx = -innerW + 1; wx < innerW - 1; wx++)
                                    {
                                        this.gameBoard[mx + halfX + wx, my + halfY + innerH - 1].Middle = ClientGUI1.TileIndex.DoorGreyS;
                                    }
                                    break;
                                }
                            }
                            // Left side, on column halfX - innerW.
                            switch (this.RandNext(3))
                            {
                                case 0:
                                {
                                    for (int wy = -innerH + 1; wy < innerH - 1; wy++)
                                    {
                                        this.gameBoard[mx + halfX - innerW, my + halfY + wy].Ground = (ClientGUI1.TileIndex)(pillarTile + 20 + this.RandNext(4));
                                    }
                                    closedSides++;
                                    break;
                                }
                                case 1:
                                {
                                    for (int wy = -innerH + 1; wy < innerH - 1; wy++)
                                    {
                                        this.gameBoard[mx + halfX - innerW, my + halfY + wy].Middle = ClientGUI1.TileIndex.DoorGreyN;
                                    }
                                    break;
                                }
                            }
                            switch (this.RandNext(3))
                            {
                                case 0:
                                {
                                    for (int wy = -innerH + 1; wy < innerH - 1; wy++)
                                    {
                                        this.gameBoard[mx + halfX + innerW - 1, my + halfY + wy].Ground = (ClientGUI1.TileIndex)(pillarTile + 20 + this.RandNext(4));
                                    }
                                    closedSides++;
                                    break;
                                }
                                case 1:
                                {
                                    for (int wy = -innerH + 1; wy < innerH - 1; wy++)
                                    {
                                        this.gameBoard[mx + halfX + innerW - 1, my + halfY + wy].Middle = ClientGUI1.TileIndex.DoorGreyN;
                                    }
                                    break;
                                }
                            }
                            // A fully walled enclosure is filled with Block so no sealed empty
                            // space is left inside it.
                            if (closedSides == 4)
                            {
                                for (int wx = -innerW + 1; wx < innerW - 1; wx++)
                                {
                                    for (int wy = -innerH + 1; wy < innerH - 1; wy++)
                                    {
                                        this.gameBoard[mx + halfX + wx, my + halfY + wy].Ground = ClientGUI1.TileIndex.Block;
                                    }
                                }
                            }
                        }
                    }
                    else if ((roomW > 2) && (roomH > 2))
                    {
                        // Small rooms get up to four pillars in the 2 by 2 tiles at and right of,
                        // and below, the centre, each on its own roll.
                        int pillarTile = 2281 + this.RandNext(3) * 4 + 1;
                        for (int wx = 0; wx < 2; wx++)
                        {
                            for (int wy = 0; wy < 2; wy++)
                            {
                                if (this.RandNext(4) == 0)
                                {
                                    this.gameBoard[mx + halfX + wx, my + halfY + wy].Ground = (ClientGUI1.TileIndex)pillarTile;
                                }
                            }
                        }
                    }
                }
                // Phase marker for the placement counts.
                this.MetaDebug = 5;
                // Integer square root of the full room area: roomW 4 and roomH 3 give sqrt(48),
                // about 6.93, so area 6.
                area = (int)Math.Sqrt((double)(roomW * 2 * roomH * 2));
                // Counts grow slowly with room number; room 16 gives 3 treasure attempts and 6
                // furniture attempts.
                treasureCount = 1 + this.MetaTileCtr / 8;
                potionCount = 1 + this.MetaTileCtr / 8;
                furnitureCount = 2 + this.MetaTileCtr / 4;
                // Precedence makes this 3 + ((MetaTileCtr / 2) % area); room 15 with area 6 gives
                // 3 + 7 % 6 = 4.
                obstacleCount = 3 + this.MetaTileCtr / 2 % area;
                blockCount = 1 + this.MetaTileCtr / 4 % area;
                scrollCount = 1;
                foodCount = 1;
                trapBagCount = 1;
                specialCount = 1;
                populate5 = 0;
                populate7 = 0;
                populate8 = 0;
                // Room 15 with area 6 gives 1 + 15 % 3 = 1.
                populate6 = 1 + this.MetaTileCtr % (area / 2);
                stoneCount = 0;
                decorCount1 = 0;
                decorCount2 = 0;
                decorCount3 = 0;
                decorCount4 = 0;
                decorCount5 = 0;
                goldCount = 0;
                // Floor decorations thin out with room number: the divisor rises from 2 to 3 to 4
                // after rooms 10 and 20, and the count becomes zero after room 30.
                floorDecoCount = 3 + this.MetaTileCtr / 2 % area;
                if (this.MetaTileCtr > 10)
                {
                    floorDecoCount = 2 + this.MetaTileCtr / 3 % area;
                }
                if (this.MetaTileCtr > 20)
                {
                    floorDecoCount = 1 + this.MetaTileCtr / 4 % area;
                }
                if (this.MetaTileCtr > 30)
                {
                    floorDecoCount = 0;
                }
                // Treasure rooms get large counts; with bNoClutter set for them only the gold and
                // potion loops use these values.
                if (roomType == 20)
                {
                    treasureCount = (1 + area) * 2;
                    furnitureCount = (1 + area) * 2;
                    goldCount = (1 + area) * 5;
                    potionCount = 10;
                }
                // Scenery stays 0 for feature rooms and the final room.
                scenery = 0;
                if (!bFeaturePlaced && (roomType != 11))
                {
                    // Only draws 1 to 15 have cases; every other draw falls to the default, which
                    // resets scenery to 0.
                    scenery = this.RandNext(28);
                    if (DETAIL > 0)
                    {
                        this.Report("Scenery:" + scenery);
                    }
                    // Each case trades obstacles and floor decoration for themed counts; dir 1 and
                    // dir 3 steer some monster kinds, so the same scenery populates differently by
                    // direction.
                    switch (scenery)
                    {
                        // Cases 1 to 3 fill the room with stones and remove obstacles and floor
                        // decoration; case 1 adds kind 8 monsters only when dir is 1.
                        case 1:
                        {
                            stoneCount = area * 2;
                            if (dir == 1)
                            {
                                populate8 = area / 2;
                            }
                            obstacleCount = 0;
                            floorDecoCount = 0;
                            break;
                        }
                        // Case 2 halves the stones and sends area / 2 monsters to kind 8 for dir 1
                        // or to kind 6 otherwise, plus some treasure.
                        case 2:
                        {
                            stoneCount = area;
                            obstacleCount = 0;
                            if (dir == 1)
                            {
                                populate8 = area / 2;
                            }
                            else
                            {
                                populate6 = area / 2;
                            }
                            treasureCount = area / 4;
                            floorDecoCount = 0;
                            break;
                        }
                        case 3:
                        {
                            stoneCount = area * 2;
                            obstacleCount = 0;
                            populate5 = area / 2;
                            if (dir == 1)
                            {
                                populate8 = area / 4;
                            }
                            else
                            {
                                treasureCount = area / 4;
                            }
                            floorDecoCount = 0;
                            break;
                        }
                        // Cases 4 and 5 raise obstacles; for dir 3 they set a single kind 7
                        // monster instead of the kind 6 or kind 5 amounts.
                        case 4:
                        {
                            obstacleCount = area * 2;
                            if (dir == 3)
                            {
                                populate7 = 1;
                            }
                            else
                            {
                                populate6 = area / 4;
                            }
                            furnitureCount = area / 2;
                            floorDecoCount = 0;
                            break;
                        }
                        case 5:
                        {
                            obstacleCount = area;
                            if (dir == 3)
                            {
                                populate7 = 1;
                            }
                            else
                            {
                                populate5 = area / 4;
                            }
                            treasureCount = area / 4;
                            floorDecoCount = 0;
                            break;
                        }
                        // Case 6 favours treasure and gold: area 6 gives 3 treasure attempts and 7
                        // gold attempts, with no obstacles.
                        case 6:
                        {
                            obstacleCount = 0;
                            treasureCount = area / 2;
                            decorCount2 = area / 4;
                            populate6 = area / 4;
                            goldCount = 1 + area;
                            floorDecoCount = 2;
                            break;
                        }
                        case 7:
                        {
                            obstacleCount = 0;
                            furnitureCount = area / 2;
                            populate5 = area / 4;
                            break;
                        }
                        // Cases 8 to 11 mix decorations with kind 5 or kind 6 monsters; case 10
                        // also turns area / 3 into potion attempts.
                        case 8:
                        {
                            obstacleCount = 0;
                            populate6 = area / 2;
                            decorCount3 = area / 4;
                            goldCount = (1 + area) / 4;
                            floorDecoCount = 0;
                            break;
                        }
                        case 9:
                        {
                            obstacleCount = 0;
                            populate5 = area / 2;
                            floorDecoCount = 0;
                            break;
                        }
                        case 10:
                        {
                            obstacleCount = 0;
                            decorCount2 = area / 2;
                            potionCount = area / 3;
                            populate6 = area / 4;
                            floorDecoCount = 4;
                            break;
                        }
                        case 11:
                        {
                            obstacleCount = 0;
                            decorCount4 = area / 2;
                            furnitureCount = area / 4;
                            populate5 = area / 4;
                            floorDecoCount = 0;
                            break;
                        }
                        // Case 12 keeps obstacles and adds decorations, furniture and area / 4
                        // trap bag attempts.
                        case 12:
                        {
                            decorCount1 = area / 2;
                            furnitureCount = area / 4;
                            populate5 = area / 4;
                            trapBagCount = area / 4;
                            floorDecoCount = 1;
                            break;
                        }
                        case 13:
                        {
                            furnitureCount = area / 4;
                            foodCount = area / 2;
                            decorCount5 = area / 4;
                            if (dir == 1)
                            {
                                populate8 = area / 4;
                            }
                            break;
                        }
                        case 14:
                        {
                            furnitureCount = area / 4;
                            blockCount = area / 2;
                            floorDecoCount = 0;
                            break;
                        }
                        case 15:
                        {
                            decorCount2 = area / 4;
                            blockCount = area / 2;
                            obstacleCount = 0;
                            goldCount = (1 + area) / 2;
                            floorDecoCount = 0;
                            break;
                        }
                        // Draws without a case, including 0, leave scenery at 0 and may set a
                        // quarter of the area as blocks.
                        default:
                        {
                            scenery = 0;
                            if (this.RandNext(4) == 0)
                            {
                                blockCount = area / 4;
                            }
                            break;
                        }
                    }
                    // Scenery objects are dropped only for a real scenery case; counts left at 0
                    // produce no objects.
                    if (scenery > 0)
                    {
                        // Stones use eight variants, nine from dungeon 10.
                        int stoneVariants = 8;
                        if (this.Dungeon > 9)
                        {
                            stoneVariants = 9;
                        }
                        this.DropObjects(1756, stoneVariants, stoneCount, mx, my, halfX, halfY, roomW, roomH);
                        this.DropObjects(1741, 6, decorCount1, mx, my, halfX, halfY, roomW, roomH);
                        this.DropObjects(1747, 2, decorCount2, mx, my, halfX, halfY, roomW, roomH);
                        this.DropObjects(1749, 2, decorCount3, mx, my, halfX, halfY, roomW, roomH);
                        // The fourth decoration set goes through DropObjects with base 1751, or
                        // through DropObjectsForeground with base 1786 and eight variants.
                        if (this.RandNext(2) == 0)
                        {
                            this.DropObjects(1751, 3, decorCount4, mx, my, halfX, halfY, roomW, roomH);
                        }
                        else
                        {
                            this.DropObjectsForeground(1786, 8, decorCount4, mx, my, halfX, halfY, roomW, roomH);
                        }
                        this.DropObjects(1754, 1, decorCount5, mx, my, halfX, halfY, roomW, roomH);
                    }
                }
                // Each floor decoration is one random tile from two rows of nine in a 15-wide
                // sheet.
                if (!bNoClutter)
                {
                    for (int n = 0; n < floorDecoCount; n++)
                    {
                        int decoRow = this.RandNext(2);
                        int decoCol = this.RandNext(9);
                        // Row 1 and column 4 give 18396 + 15 + 4 + 1 = 18416.
                        this.DropObjects(18396 + decoRow * 15 + decoCol + 1, 1, 1, mx, my, halfX, halfY, roomW, roomH);
                    }
                }
                // A keyhole may be dropped while no red key exists, in dungeons 3 to 17, for rooms
                // strictly between a quarter and three quarters of the maximum; a maximum of 20
                // allows rooms 6 to 14.
                if (!this.bRedKey && (this.Dungeon > 2) && (this.Dungeon < 18) && (this.MetaTileCtr > this.MaxMetaTileCtr / 4) && (this.MetaTileCtr < this.MaxMetaTileCtr * 3 / 4) && (this.RandNext(4) == 0))
                {
                    this.DropKeyhole(mx, my, halfX, halfY, roomW, roomH);
                }
                // Phase marker for walls and doors.
                this.MetaDebug = 6;
                // Door walls close part of the strip between the room and the cell edge for plain
                // types after room 1; bDoorWall is set even when the strip is too narrow for any
                // wall.
                if ((roomType < 11) && (this.MetaTileCtr > 1) && (this.RandNext(2) == 0))
                {
                    bDoorWall = true;
                    // dir 1 walls in the left strip, on the top half of the cell only.
                    if (dir == 1)
                    {
                        this.MetaDebug2 = 4;
                        // The free strip is halfX - roomW wide; it is halved and then doubled as
                        // the wall width, so halfX 8 and roomW 3 give wallWidth 2 and a 4-column
                        // wall.
                        int wallWidth = (MAXX / 2 - roomW) / 2;
                        int wallSlot = 0;
                        if (wallWidth > 0)
                        {
                            // wallSlot is fixed at 0, so the wall starts at the cell's left edge.
                            int wallX = mx + wallSlot * 2;
                            for (int wy = 0; wy < MAXY / 2; wy++)
                            {
                                for (int wx = 0; wx < wallWidth * 2; wx++)
                                {
                                    // Only empty Ground becomes Block, so existing tiles such as
                                    // stairs or trap tiles survive.
                                    if (((int)this.gameBoard[wallX + wx, my + wy].Ground) == 0)
                                    {
                                        this.gameBoard[wallX + wx, my + wy].Ground = ClientGUI1.TileIndex.Block;
                                    }
                                }
                            }
                        }
                    }
                    // dir 3 mirrors dir 1 against the right edge of the cell.
                    if (dir == 3)
                    {
                        this.MetaDebug2 = 5;
                        int wallWidth = (MAXX / 2 - roomW) / 2;
                        int wallSlot = 0;
                        if (wallWidth > 0)
                        {
                            // The wall's first column is mx + MAXX - wallWidth * 2, so it ends on
                            // the cell's last column.
                            int wallX = mx + MAXX - wallWidth * 2 - wallSlot * 2;
                            for (int wy = 0; wy < MAXY / 2; wy++)
                            {
                                for (int wx = 0; wx < wallWidth * 2; wx++)
                                {
                                    if (((int)this.gameBoard[wallX + wx, my + wy].Ground) == 0)
                                    {
                                        this.gameBoard[wallX + wx, my + wy].Ground = ClientGUI1.TileIndex.Block;
                                    }
                                }
                            }
                        }
                    }
                    // dir 2 fills a band of rows starting at the cell's top row, wallHeight * 2
                    // rows deep, over columns 0 to MAXY / 2 - 1.
                    if (dir == 2)
                    {
                        this.MetaDebug2 = 6;
                        int wallHeight = (MAXY / 2 - roomH) / 2;
                        int wallY = my;
                        if (wallHeight > 0)
                        {
                            // The column bound is MAXY / 2, the same bound the dir 0 branch below
                            // uses, and both branches fill the same band.
                            for (int wx = 0; wx < MAXY / 2; wx++)
                            {
                                for (int wy = 0; wy < wallHeight * 2; wy++)
                                {
                                    if (((int)this.gameBoard[mx + wx, wallY + wy].Ground) == 0)
                                    {
                                        this.gameBoard[mx + wx, wallY + wy].Ground = ClientGUI1.TileIndex.Block;
                                    }
                                }
                            }
                        }
                    }
                    if (dir == 0)
                    {
                        this.MetaDebug2 = 7;
                        int wallHeight = (MAXY / 2 - roomH) / 2;
                        int wallY = my;
                        if (wallHeight > 0)
                        {
                            for (int wx = 0; wx < MAXY / 2; wx++)
                            {
                                for (int wy = 0; wy < wallHeight * 2; wy++)
                                {
                                    if (((int)this.gameBoard[mx + wx, wallY + wy].Ground) == 0)
                                    {
                                        this.gameBoard[mx + wx, wallY + wy].Ground = ClientGUI1.TileIndex.Block;
                                    }
                                }
                            }
                        }
                    }
                }
                // Plain rooms without a feature or door wall may get pairs of tiles 17 and 19 just
                // outside the room's left and right edges, on its top and bottom rows.
                if ((roomType < 18) && !bFeaturePlaced && !bDoorWall && (this.MetaTileCtr > 1))
                {
                    if (this.RandNext(4) == 0)
                    {
                        // Each pair has its own 1-in-4 roll, so a room can get none, one or both.
                        this.gameBoard[mx + halfX - roomW - 1, my + halfY - roomH].Ground = (ClientGUI1.TileIndex)17;
                        this.gameBoard[mx + halfX + roomW, my + halfY - roomH].Ground = (ClientGUI1.TileIndex)19;
                    }
                    if (this.RandNext(4) == 0)
                    {
                        this.gameBoard[mx + halfX - roomW - 1, my + halfY + roomH - 1].Ground = (ClientGUI1.TileIndex)17;
                        this.gameBoard[mx + halfX + roomW, my + halfY + roomH - 1].Ground = (ClientGUI1.TileIndex)19;
                    }
                }
                // Yellow doors spend keyholes counted in MetaKeyCtr; each door slot consumes one
                // and placement stops once the counter reaches 0.
                if ((this.MetaKeyCtr > 0) && bYellowDoors)
                {
                    int doorStart = 0;
                    // When the green key exists the final room skips the first two slots, which
                    // leaves space for the green door placed later at the last slot.
                    if ((roomType == 11) && this.bGreenKey)
                    {
                        doorStart = 2;
                        if (DETAIL > 0)
                        {
                            this.Report("Startdoor+2!!!");
                        }
                    }
                    // dir 1 places door pairs in columns from the cell's left edge, two columns
                    // per slot.
                    if (dir == 1)
                    {
                        this.MetaDebug2 = 0;
                        // Same strip arithmetic as the wall: halfX 8 and roomW 3 give 2 slots at
                        // mx and mx + 2.
                        int doorCount = (MAXX / 2 - roomW) / 2;
                        for (int door = doorStart; door < doorCount; door++)
                        {
                            // The counter is rechecked per slot, so with one key left only the
                            // first slot gets a door.
                            if (this.MetaKeyCtr > 0)
                            {
                                int doorX = mx + door * 2;
                                for (int wy = 0; wy < MAXY; wy++)
                                {
                                    // Both checks test the Ground of column doorX; rows where it
                                    // is Block get neither door tile.
                                    if (this.gameBoard[doorX, my + wy].Ground != ClientGUI1.TileIndex.Block)
                                    {
                                        this.gameBoard[doorX, my + wy].Middle = ClientGUI1.TileIndex.DoorN;
                                    }
                                    // The second door tile goes one column to the right of doorX.
                                    if (this.gameBoard[doorX, my + wy].Ground != ClientGUI1.TileIndex.Block)
                                    {
                                        this.gameBoard[doorX + 1, my + wy].Middle = ClientGUI1.TileIndex.DoorDwarenS;
                                    }
                                }
                                this.MetaKeyCtr--;
                            }
                        }
                    }
                    // dir 3 counts slots inward from the cell's last column.
                    if (dir == 3)
                    {
                        this.MetaDebug2 = 1;
                        int doorCount = (MAXX / 2 - roomW) / 2;
                        for (int door = doorStart; door < doorCount; door++)
                        {
                            if (this.MetaKeyCtr > 0)
                            {
                                // For slot 0 doorX is the cell's last column, so the second door
                                // tile at doorX + 1 lands in the first column of the next cell.
                                int doorX = mx + MAXX - 1 - door * 2;
                                for (int wy = 0; wy < MAXY; wy++)
                                {
                                    if (this.gameBoard[doorX, my + wy].Ground != ClientGUI1.TileIndex.Block)
                                    {
                                        this.gameBoard[doorX, my + wy].Middle = ClientGUI1.TileIndex.DoorN;
                                    }
                                    if (this.gameBoard[doorX, my + wy].Ground != ClientGUI1.TileIndex.Block)
                                    {
                                        this.gameBoard[doorX + 1, my + wy].Middle = ClientGUI1.TileIndex.DoorDwarenS;
                                    }
                                }
                                this.MetaKeyCtr--;
                            }
                        }
                    }
                    // dir 2 and dir 0 use drawbridge tiles on rows my and my + 1, over columns 0
                    // to MAXY - 1 of the cell.
                    if (dir == 2)
                    {
                        this.MetaDebug2 = 2;
                        int doorCount = (MAXY / 2 - roomH) / 2;
                        // doorY does not change between slots, so each slot writes the same two
                        // rows while still consuming one key.
                        int doorY = my;
                        for (int door = doorStart; door < doorCount; door++)
                        {
                            if (this.MetaKeyCtr > 0)
                            {
                                for (int wx = 0; wx < MAXY; wx++)
                                {
                                    if (this.gameBoard[mx + wx, doorY].Ground != ClientGUI1.TileIndex.Block)
                                    {
                                        this.gameBoard[mx + wx, doorY].Middle = ClientGUI1.TileIndex.DrawbridgeE;
                                    }
                                    if (this.gameBoard[mx + wx, doorY + 1].Ground != ClientGUI1.TileIndex.Block)
                                    {
                                        this.gameBoard[mx + wx, doorY + 1].Middle = ClientGUI1.TileIndex.DrawbridgeW;
                                    }
                                }
                                this.MetaKeyCtr--;
                            }
                        }
                    }
                    if (dir == 0)
                    {
                        this.MetaDebug2 = 3;
                        int doorCount = (MAXY / 2 - roomH) / 2;
                        int doorY = my;
                        for (int door = doorStart; door < doorCount; door++)
                        {
                            if (this.MetaKeyCtr > 0)
                            {
                                for (int wx = 0; wx < MAXY; wx++)
                                {
                                    if (this.gameBoard[mx + wx, doorY].Ground != ClientGUI1.TileIndex.Block)
                                    {
                                        this.gameBoard[mx + wx, doorY].Middle = ClientGUI1.TileIndex.DrawbridgeE;
                                    }
                                    if (this.gameBoard[mx + wx, doorY + 1].Ground != ClientGUI1.TileIndex.Block)
                                    {
                                        this.gameBoard[mx + wx, doorY + 1].Middle = ClientGUI1.TileIndex.DrawbridgeW;
                                    }
                                }
                                this.MetaKeyCtr--;
                            }
                        }
                    }
                }
                else if ((roomType != 11) && (this.MetaTileCtr > 1) && (this.RandNext(2) == 0))
                {
                    // Without yellow doors a plain room may get a single grey door line at the
                    // cell edge facing dir, if the strip leaves a positive slot count.
                    if (dir == 1)
                    {
                        this.MetaDebug2 = 4;
                        int doorCount = (MAXX / 2 - roomW) / 2;
                        int doorSlot = 0;
                        if (doorCount > 0)
                        {
                            int doorX = mx + doorSlot * 2;
                            for (int wy = 0; wy < MAXY; wy++)
                            {
                                if (this.gameBoard[doorX, my + wy].Ground != ClientGUI1.TileIndex.Block)
                                {
                                    this.gameBoard[doorX, my + wy].Middle = ClientGUI1.TileIndex.DoorGreyN;
                                }
                            }
                        }
                    }
                    // dir 3 puts the grey door column on the cell's last column.
                    if (dir == 3)
                    {
                        this.MetaDebug2 = 5;
                        int doorCount = (MAXX / 2 - roomW) / 2;
                        int doorSlot = 0;
                        if (doorCount > 0)
                        {
                            int doorX = mx + MAXX - 1 - doorSlot * 2;
                            for (int wy = 0; wy < MAXY; wy++)
                            {
                                if (this.gameBoard[doorX, my + wy].Ground != ClientGUI1.TileIndex.Block)
                                {
                                    this.gameBoard[doorX, my + wy].Middle = ClientGUI1.TileIndex.DoorGreyN;
                                }
                            }
                        }
                    }
                    // dir 2 and dir 0 both place DoorGreyS along the cell's top row.
                    if (dir == 2)
                    {
                        this.MetaDebug2 = 6;
                        int doorCount = (MAXY / 2 - roomH) / 2;
                        int doorY = my;
                        if (doorCount > 0)
                        {
                            for (int wx = 0; wx < MAXY; wx++)
                            {
                                if (this.gameBoard[mx + wx, doorY].Ground != ClientGUI1.TileIndex.Block)
                                {
                                    this.gameBoard[mx + wx, doorY].Middle = ClientGUI1.TileIndex.DoorGreyS;
                                }
                            }
                        }
                    }
                    if (dir == 0)
                    {
                        this.MetaDebug2 = 7;
                        int doorCount = (MAXY / 2 - roomH) / 2;
                        int doorY = my;
                        if (doorCount > 0)
                        {
                            for (int wx = 0; wx < MAXY; wx++)
                            {
                                if (this.gameBoard[mx + wx, doorY].Ground != ClientGUI1.TileIndex.Block)
                                {
                                    this.gameBoard[mx + wx, doorY].Middle = ClientGUI1.TileIndex.DoorGreyS;
                                }
                            }
                        }
                    }
                }
                this.MetaDebug = 7;
                // Initial random spot; every drop loop below draws its own spot, so this value is
                // replaced before any use.
                spotX = mx + this.RandNext(1, MAXX - 1);
                spotY = my + this.RandNext(1, MAXY - 1);
                // Each treasure attempt needs a roll of 0 and a spot with empty Ground and
                // Foreground; an occupied spot is skipped, not retried.
                if (!bNoClutter)
                {
                    for (int n = 0; n < treasureCount; n++)
                    {
                        if (this.RandNext(2) == 0)
                        {
                            spotX = mx + this.RandNext(1, MAXX - 1);
                            spotY = my + this.RandNext(1, MAXY - 1);
                            if ((((int)this.gameBoard[spotX, spotY].Ground) == 0) && (((int)this.gameBoard[spotX, spotY].Foreground) == 0))
                            {
                                this.DropTreasure(spotX, spotY);
                            }
                        }
                    }
                }
                // Potions are not gated by bNoClutter, so treasure rooms, stairs rooms and room 1
                // can still receive them.
                for (int n = 0; n < potionCount; n++)
                {
                    if (this.RandNext(4) == 0)
                    {
                        spotX = mx + this.RandNext(1, MAXX - 1);
                        spotY = my + this.RandNext(1, MAXY - 1);
                        if ((((int)this.gameBoard[spotX, spotY].Ground) == 0) && (((int)this.gameBoard[spotX, spotY].Foreground) == 0))
                        {
                            this.DropPotion(spotX, spotY);
                        }
                    }
                }
                // Furniture attempts pick one piece by a cascade of coin flips, falling through to
                // a single tile 1906 when all flips fail.
                if (!bNoClutter)
                {
                    for (int n = 0; n < furnitureCount; n++)
                    {
                        if (this.RandNext(2) == 0)
                        {
                            spotX = mx + this.RandNext(1, MAXX - 1);
                            spotY = my + this.RandNext(1, MAXY - 1);
                            if ((((int)this.gameBoard[spotX, spotY].Ground) == 0) && (((int)this.gameBoard[spotX, spotY].Foreground) == 0))
                            {
                                // Order of the cascade: closed door, tile 1906, a two-tile piece,
                                // a 2 by 2 piece, and finally 1906 again.
                                if (this.RandNext(2) == 0)
                                {
                                    this.gameBoard[spotX, spotY].Foreground = ClientGUI1.TileIndex.DoorClosed;
                                }
                                else if (this.RandNext(2) == 0)
                                {
                                    this.gameBoard[spotX, spotY].Foreground = (ClientGUI1.TileIndex)1906;
                                }
                                else if (this.RandNext(2) == 0)
                                {
                                    // The two-tile piece needs the right neighbour free too; if it
                                    // is not, nothing is placed for this attempt.
                                    if ((((int)this.gameBoard[spotX + 1, spotY].Ground) == 0) && (((int)this.gameBoard[spotX + 1, spotY].Foreground) == 0))
                                    {
                                        this.gameBoard[spotX, spotY].Foreground = (ClientGUI1.TileIndex)1907;
                                        this.gameBoard[spotX + 1, spotY].Foreground = (ClientGUI1.TileIndex)1908;
                                    }
                                }
                                else if (this.RandNext(2) == 0)
                                {
                                    // The 2 by 2 piece needs all four tiles free on Ground and
                                    // Foreground, otherwise a closed door is placed on the first
                                    // tile instead.
                                    bool bFree = true;
                                    for (int ox = 0; ox < 2; ox++)
                                    {
                                        for (int oy = 0; oy < 2; oy++)
                                        {
                                            if (((int)this.gameBoard[spotX + ox, spotY + oy].Ground) != 0)
                                            {
                                                bFree = false;
                                            }
                                            if (((int)this.gameBoard[spotX + ox, spotY + oy].Foreground) != 0)
                                            {
                                                bFree = false;
                                            }
                                        }
                                    }
                                    if (bFree)
                                    {
                                        for (int ox = 0; ox < 2; ox++)
                                        {
                                            for (int oy = 0; oy < 2; oy++)
                                            {
                                                // Tiles follow the 15-wide sheet: 1909 and 1910 on
                                                // the upper row, 1924 and 1925 on the lower row.
                                                this.gameBoard[spotX + ox, spotY + oy].Foreground = (ClientGUI1.TileIndex)(1909 + ox + oy * 15);
                                            }
                                        }
                                    }
                                    else
                                    {
                                        this.gameBoard[spotX, spotY].Foreground = ClientGUI1.TileIndex.DoorClosed;
                                    }
                                }
                                else
                                {
                                    this.gameBoard[spotX, spotY].Foreground = (ClientGUI1.TileIndex)1906;
                                }
                            }
                        }
                    }
                }
                // Obstacles appear only in plain rooms without a feature, not in the final room,
                // and only when RandNext(3) is not 0.
                if (!bNoClutter && !bFeaturePlaced && (this.RandNext(3) != 0) && (roomType != 11))
                {
                    for (int n = 0; n < obstacleCount; n++)
                    {
                        if (this.RandNext(2) != 0)
                        {
                            spotX = mx + this.RandNext(1, MAXX - 1);
                            spotY = my + this.RandNext(1, MAXY - 1);
                            if ((((int)this.gameBoard[spotX, spotY].Ground) == 0) && (((int)this.gameBoard[spotX, spotY].Foreground) == 0))
                            {
                                // Tile choice depends on depth: above 20 a roll of 0 gives a
                                // cracked wall, otherwise above 10 a roll of 0 gives raised pikes,
                                // else lowered pikes; at depth 25 both rolls are tried before
                                // falling back.
                                if ((this.Dungeon * 2 + this.MetaTileCtr > 20) && (this.RandNext(3) == 0))
                                {
                                    this.gameBoard[spotX, spotY].Foreground = ClientGUI1.TileIndex.WallCracked;
                                }
                                else if ((this.Dungeon * 2 + this.MetaTileCtr > 10) && (this.RandNext(3) == 0))
                                {
                                    this.gameBoard[spotX, spotY].Foreground = ClientGUI1.TileIndex.PikesUp;
                                }
                                else
                                {
                                    this.gameBoard[spotX, spotY].Foreground = ClientGUI1.TileIndex.PikesDown;
                                }
                            }
                        }
                    }
                }
                // Scrolls use a 1-in-25 roll per attempt, with one attempt unless scenery changes
                // the count.
                if (!bNoClutter)
                {
                    for (int n = 0; n < scrollCount; n++)
                    {
                        if (this.RandNext(25) == 0)
                        {
                            spotX = mx + this.RandNext(1, MAXX - 1);
                            spotY = my + this.RandNext(1, MAXY - 1);
                            if ((((int)this.gameBoard[spotX, spotY].Ground) == 0) && (((int)this.gameBoard[spotX, spotY].Foreground) == 0))
                            {
                                this.DropScroll(spotX, spotY);
                            }
                        }
                    }
                }
                // Food uses a 1-in-10 roll; scenery case 13 raises the attempts to area / 2.
                if (!bNoClutter)
                {
                    for (int n = 0; n < foodCount; n++)
                    {
                        if (this.RandNext(10) == 0)
                        {
                            spotX = mx + this.RandNext(1, MAXX - 1);
                            spotY = my + this.RandNext(1, MAXY - 1);
                            if ((((int)this.gameBoard[spotX, spotY].Ground) == 0) && (((int)this.gameBoard[spotX, spotY].Foreground) == 0))
                            {
                                this.DropFood(spotX, spotY);
                            }
                        }
                    }
                }
                // Trap bags ignore bNoClutter and require empty Ground and Middle, not Foreground.
                for (int n = 0; n < trapBagCount; n++)
                {
                    if (this.RandNext(4) == 0)
                    {
                        spotX = mx + this.RandNext(1, MAXX - 1);
                        spotY = my + this.RandNext(1, MAXY - 1);
                        // Because Foreground is not checked, a trap bag can share a tile with
                        // furniture or an obstacle.
                        if ((((int)this.gameBoard[spotX, spotY].Ground) == 0) && (((int)this.gameBoard[spotX, spotY].Middle) == 0))
                        {
                            this.DropTrapBag(spotX, spotY);
                        }
                    }
                }
                // Tile 580 goes to the Middle layer on a 1-in-50 roll.
                for (int n = 0; n < specialCount; n++)
                {
                    if (this.RandNext(50) == 0)
                    {
                        spotX = mx + this.RandNext(1, MAXX - 1);
                        spotY = my + this.RandNext(1, MAXY - 1);
                        if ((((int)this.gameBoard[spotX, spotY].Ground) == 0) && (((int)this.gameBoard[spotX, spotY].Middle) == 0))
                        {
                            this.gameBoard[spotX, spotY].Middle = (ClientGUI1.TileIndex)580;
                        }
                    }
                }
                // One DropGral attempt per room on a 1-in-60 roll, independent of clutter and
                // features.
                if (this.RandNext(60) == 0)
                {
                    spotX = mx + this.RandNext(1, MAXX - 1);
                    spotY = my + this.RandNext(1, MAXY - 1);
                    if ((((int)this.gameBoard[spotX, spotY].Ground) == 0) && (((int)this.gameBoard[spotX, spotY].Middle) == 0))
                    {
                        this.DropGral(spotX, spotY);
                    }
                }
                // Gold attempts each roll a coin; the amount is a multiple of 5.
                for (int n = 0; n < goldCount; n++)
                {
                    if (this.RandNext(2) == 0)
                    {
                        spotX = mx + this.RandNext(1, MAXX - 1);
                        spotY = my + this.RandNext(1, MAXY - 1);
                        if ((((int)this.gameBoard[spotX, spotY].Ground) == 0) && (((int)this.gameBoard[spotX, spotY].Foreground) == 0))
                        {
                            // The bound grows with dungeon and room: dungeon 3 in room 8 gives
                            // RandNext(58) * 5.
                            this.DropGold(this.RandNext((2 + this.Dungeon) * 10 + this.MetaTileCtr) * 5, spotX, spotY);
                        }
                    }
                }
                // Equipment drops start from dungeon 1; dungeon 0 gets none of them and no blocks
                // from DropBlocks.
                if (this.Dungeon > 0)
                {
                    activePlayers = 0;
                    // Reads entries 0 to 3 of Player, so Player must hold at least four entries.
                    for (int n = 0; n < 4; n++)
                    {
                        PlayerTyp player = (PlayerTyp)this.Player[n];
                        if ((player.Score > 0) && (player.Live > 0))
                        {
                            activePlayers++;
                        }
                    }
                    // Each extra active player lowers the bound: with 2 active players bows roll
                    // RandNext(10), so the chance rises as more players live.
                    if (this.RandNext(12 - activePlayers) == 0)
                    {
                        spotX = mx + this.RandNext(1, MAXX - 1);
                        spotY = my + this.RandNext(1, MAXY - 1);
                        if ((((int)this.gameBoard[spotX, spotY].Ground) == 0) && (((int)this.gameBoard[spotX, spotY].Foreground) == 0))
                        {
                            this.DropBow(spotX, spotY);
                        }
                    }
                    if (this.RandNext(12 - activePlayers) == 0)
                    {
                        spotX = mx + this.RandNext(1, MAXX - 1);
                        spotY = my + this.RandNext(1, MAXY - 1);
                        if ((((int)this.gameBoard[spotX, spotY].Ground) == 0) && (((int)this.gameBoard[spotX, spotY].Foreground) == 0))
                        {
                            this.DropSword(spotX, spotY);
                        }
                    }
                    if (this.RandNext(12 - activePlayers) == 0)
                    {
                        spotX = mx + this.RandNext(1, MAXX - 1);
                        spotY = my + this.RandNext(1, MAXY - 1);
                        if ((((int)this.gameBoard[spotX, spotY].Ground) == 0) && (((int)this.gameBoard[spotX, spotY].Foreground) == 0))
                        {
                            this.DropStave(spotX, spotY);
                        }
                    }
                    if (this.RandNext(15 - activePlayers) == 0)
                    {
                        spotX = mx + this.RandNext(1, MAXX - 1);
                        spotY = my + this.RandNext(1, MAXY - 1);
                        if ((((int)this.gameBoard[spotX, spotY].Ground) == 0) && (((int)this.gameBoard[spotX, spotY].Foreground) == 0))
                        {
                            this.DropMultishot(spotX, spotY);
                        }
                    }
                    if (this.RandNext(15 - activePlayers) == 0)
                    {
                        spotX = mx + this.RandNext(1, MAXX - 1);
                        spotY = my + this.RandNext(1, MAXY - 1);
                        if ((((int)this.gameBoard[spotX, spotY].Ground) == 0) && (((int)this.gameBoard[spotX, spotY].Foreground) == 0))
                        {
                            this.DropShield(spotX, spotY);
                        }
                    }
                    if (this.RandNext(15 - activePlayers) == 0)
                    {
                        spotX = mx + this.RandNext(1, MAXX - 1);
                        spotY = my + this.RandNext(1, MAXY - 1);
                        if ((((int)this.gameBoard[spotX, spotY].Ground) == 0) && (((int)this.gameBoard[spotX, spotY].Foreground) == 0))
                        {
                            this.DropAmulet(spotX, spotY);
                        }
                    }
                    // Rings use 50 minus twice the active players, the rarest of these drops.
                    if (this.RandNext(50 - activePlayers * 2) == 0)
                    {
                        spotX = mx + this.RandNext(1, MAXX - 1);
                        spotY = my + this.RandNext(1, MAXY - 1);
                        if ((((int)this.gameBoard[spotX, spotY].Ground) == 0) && (((int)this.gameBoard[spotX, spotY].Foreground) == 0))
                        {
                            this.DropRing(spotX, spotY);
                        }
                    }
                    if (this.RandNext(12 - activePlayers) == 0)
                    {
                        spotX = mx + this.RandNext(1, MAXX - 1);
                        spotY = my + this.RandNext(1, MAXY - 1);
                        if ((((int)this.gameBoard[spotX, spotY].Ground) == 0) && (((int)this.gameBoard[spotX, spotY].Foreground) == 0))
                        {
                            this.DropArmor(spotX, spotY);
                        }
                    }
                    // Books and torches use 30 minus twice the active players.
                    if (this.RandNext(30 - activePlayers * 2) == 0)
                    {
                        spotX = mx + this.RandNext(1, MAXX - 1);
                        spotY = my + this.RandNext(1, MAXY - 1);
                        if ((((int)this.gameBoard[spotX, spotY].Ground) == 0) && (((int)this.gameBoard[spotX, spotY].Foreground) == 0))
                        {
                            this.DropBook(spotX, spotY);
                        }
                    }
                    if (this.RandNext(30 - activePlayers * 2) == 0)
                    {
                        spotX = mx + this.RandNext(1, MAXX - 1);
                        spotY = my + this.RandNext(1, MAXY - 1);
                        if ((((int)this.gameBoard[spotX, spotY].Ground) == 0) && (((int)this.gameBoard[spotX, spotY].Foreground) == 0))
                        {
                            this.DropTorch(spotX, spotY);
                        }
                    }
                    // DropBlocks gets the room geometry and the block count set above and by the
                    // scenery choice.
                    if (!bNoClutter)
                    {
                        this.DropBlocks(blockCount, mx, my, halfX, halfY, roomW, roomH);
                    }
                }
                // A Middle tile 430 is placed on the first free spot found, except in the final
                // room and types 13 to 16.
                if (!bNoClutter && (roomType != 11) && (roomType != 13) && (roomType != 14) && (roomType != 15) && (roomType != 16))
                {
                    bool bPlaced = false;
                    int attempts = 0;
                    // The pre-increment allows 98 attempts; if all hit occupied tiles the tile is
                    // not placed.
                    while (!bPlaced && (++attempts < 99))
                    {
                        spotX = mx + this.RandNext(1, MAXX - 1);
                        spotY = my + this.RandNext(1, MAXY - 1);
                        if ((((int)this.gameBoard[spotX, spotY].Middle) == 0) && (((int)this.gameBoard[spotX, spotY].Ground) == 0))
                        {
                            this.gameBoard[spotX, spotY].Middle = (ClientGUI1.TileIndex)430;
                            bPlaced = true;
                        }
                    }
                    // The green key tile 270 goes into the room numbered MaxMetaTileCtr - Ways * 2
                    // from dungeon 2, with a single spot attempt; if that spot is occupied no
                    // later call matches this room number, so no green key is placed for the
                    // level.
                    if ((this.MetaTileCtr == this.MaxMetaTileCtr - this.Ways * 2) && (this.Dungeon > 1) && !this.bGreenKey)
                    {
                        spotX = mx + this.RandNext(1, MAXX - 1);
                        spotY = my + this.RandNext(1, MAXY - 1);
                        if ((((int)this.gameBoard[spotX, spotY].Middle) == 0) && (((int)this.gameBoard[spotX, spotY].Ground) == 0))
                        {
                            this.gameBoard[spotX, spotY].Middle = (ClientGUI1.TileIndex)270;
                            this.bGreenKey = true;
                            this.Report("Green Key at " + this.MetaTileCtr);
                        }
                    }
                }
                // The final room with a green key gets its green door line at the last door slot,
                // on the Middle layer, after the yellow doors, so it overwrites any yellow door
                // tile there.
                if ((roomType == 11) && this.bGreenKey)
                {
                    if (dir == 1)
                    {
                        // With doorCount 2 the last slot is 1, column mx + 2 for dir 1; a count of
                        // 0 or less places nothing.
                        int doorCount = (MAXX / 2 - roomW) / 2;
                        int lastDoor = doorCount - 1;
                        if (doorCount > 0)
                        {
                            int doorX = mx + lastDoor * 2;
                            for (int wy = 0; wy < MAXY; wy++)
                            {
                                if (this.gameBoard[doorX, my + wy].Ground != ClientGUI1.TileIndex.Block)
                                {
                                    this.gameBoard[doorX, my + wy].Middle = (ClientGUI1.TileIndex)599;
                                }
                            }
                        }
                    }
                    if (dir == 3)
                    {
                        int doorCount = (MAXX / 2 - roomW) / 2;
                        int lastDoor = doorCount - 1;
                        if (doorCount > 0)
                        {
                            int doorX = mx + MAXX - 1 - lastDoor * 2;
                            for (int wy = 0; wy < MAXY; wy++)
                            {
                                if (this.gameBoard[doorX, my + wy].Ground != ClientGUI1.TileIndex.Block)
                                {
                                    this.gameBoard[doorX, my + wy].Middle = (ClientGUI1.TileIndex)599;
                                }
                            }
                        }
                    }
                    // dir 2 and dir 0 use tile 598 along the cell's top row.
                    if (dir == 2)
                    {
                        int doorCount = (MAXY / 2 - roomH) / 2;
                        int doorY = my;
                        if (doorCount > 0)
                        {
                            for (int wx = 0; wx < MAXY; wx++)
                            {
                                if (this.gameBoard[mx + wx, doorY].Ground != ClientGUI1.TileIndex.Block)
                                {
                                    this.gameBoard[mx + wx, doorY].Middle = (ClientGUI1.TileIndex)598;
                                }
                            }
                        }
                    }
                    if (dir == 0)
                    {
                        int doorCount = (MAXY / 2 - roomH) / 2;
                        int doorY = my;
                        if (doorCount > 0)
                        {
                            for (int wx = 0; wx < MAXY; wx++)
                            {
                                if (this.gameBoard[mx + wx, doorY].Ground != ClientGUI1.TileIndex.Block)
                                {
                                    this.gameBoard[mx + wx, doorY].Middle = (ClientGUI1.TileIndex)598;
                                }
                            }
                        }
                    }
                }
                // Stays -1 unless this call creates the spy.
                spyIndex = -1;
                // The monster section is skipped for treasure rooms and for rooms flagged
                // monster-free.
                if ((roomType != 20) && !bNoMonsters)
                {
                    // Stores the room half size in fields before any PopulateTile call.
                    this.rdxm = roomW;
                    this.rdym = roomH;
                    // In dungeon 19 the final room gets monster 37 at roomW / 2 and roomH / 2 from
                    // the cell origin, not from the centre.
                    if ((this.Dungeon == 19) && (roomType == 11))
                    {
                        this.DropMonster(37, mx + (roomW / 2), my + (roomH / 2), mz);
                    }
                    // Level and count scale with dungeon and room: dungeon 4, room 6 gives level
                    // 14 + RandNext(3) and count 5 + RandNext(8).
                    int monsterLevel = (this.Dungeon * 2) + this.MetaTileCtr + this.RandNext(1 + (this.Dungeon / 2));
                    int monsterCount = 1 + this.Dungeon + this.RandNext(2 + this.MetaTileCtr);
                    // Scenery monster amounts are placed once, with this first level, before the
                    // groups.
                    if (scenery > 0)
                    {
                        this.PopulateTile(5, populate5, mx, my, mz, monsterLevel);
                        this.PopulateTile(6, populate6, mx, my, mz, monsterLevel);
                        this.PopulateTile(7, populate7, mx, my, mz, monsterLevel);
                        this.PopulateTile(8, populate8, mx, my, mz, monsterLevel);
                    }
                    // Monsters come in groups of six with the remainder in the last group: 13
                    // gives groups of 6, 6 and 1, while 12 gives 6, 6 and 0.
                    int groupCount = 1 + (monsterCount / 6);
                    bool bChampion = false;
                    for (int group = 0; group < groupCount; group++)
                    {
                        // Each group redraws its level and caps it at 99.
                        monsterLevel = (this.Dungeon * 2) + this.MetaTileCtr + this.RandNext(1 + (this.Dungeon / 2));
                        if (monsterLevel > 99)
                        {
                            monsterLevel = 99;
                        }
                        int groupSize = 6;
                        if (group == (groupCount - 1))
                        {
                            groupSize = monsterCount % 6;
                        }
                        // Kinds 0 and 1 share a branch; the final room's first group is always
                        // kind 3.
                        int groupKind = this.RandNext(4);
                        if ((roomType == 11) && (group == 0))
                        {
                            groupKind = 3;
                        }
                        // Object count for the first group: roomW 4 and roomH 3 give sqrt(12),
                        // about 3.46, so 3 / 2 = 1.
                        int objectAmount = ((int)Math.Sqrt((double)(roomW * roomH))) / 2;
                        switch (groupKind)
                        {
                            // Only the first group of a room without scenery and with clutter
                            // allowed drops the group's companion objects.
                            case 0:
                            case 1:
                            {
                                if ((group == 0) && (scenery == 0) && !bNoClutter)
                                {
                                    this.DropObjects(1756, 8, objectAmount * 2, mx, my, halfX, halfY, roomW, roomH);
                                }
                                this.PopulateTile(1, groupSize, mx, my, mz, monsterLevel);
                                // A champion is tried only in the last group; the room's bChampion
                                // flag lets at most one succeed per room.
                                if ((group == (groupCount - 1)) && !bChampion && (monsterCount > 3) && (this.RandNext(11 - (this.Dungeon / 2)) == 0))
                                {
                                    if (this.Dungeon > 1)
                                    {
                                        // The champion is 20 levels stronger, but below dungeon 2
                                        // the flag is set without creating it.
                                        this.PopulateTile(1, 1, mx, my, mz, monsterLevel + 20);
                                    }
                                    bChampion = true;
                                }
                                break;
                            }
                            // Kind 2 places twice the group size, with its champion needing more
                            // than four monsters in the room.
                            case 2:
                            {
                                if ((group == 0) && (scenery == 0) && !bNoClutter)
                                {
                                    this.DropObjects(1741, 8, objectAmount, mx, my, halfX, halfY, roomW, roomH);
                                }
                                // A group size of 6 becomes 12 kind 2 monsters.
                                this.PopulateTile(2, 2 * groupSize, mx, my, mz, monsterLevel);
                                if ((group == (groupCount - 1)) && !bChampion && (monsterCount > 4) && (this.RandNext(11 - (this.Dungeon / 2)) == 0))
                                {
                                    if (this.Dungeon > 2)
                                    {
                                        this.PopulateTile(2, 1, mx, my, mz, monsterLevel + 20);
                                    }
                                    bChampion = true;
                                }
                                break;
                            }
                            // Kind 3 may add a single kind 4 monster and, once per level from
                            // dungeon 5, a 1755 object guarded by bGral.
                            case 3:
                            {
                                if ((group == 0) && (scenery == 0) && !bNoClutter)
                                {
                                    this.DropObjects(1747, 8, objectAmount, mx, my, halfX, halfY, roomW, roomH);
                                }
                                this.PopulateTile(3, groupSize, mx, my, mz, monsterLevel);
                                if (this.RandNext(4) == 0)
                                {
                                    this.PopulateTile(4, 1, mx, my, mz, monsterLevel);
                                    // bGral is set before the drop, so even a drop that places
                                    // nothing uses up the chance for the level.
                                    if ((this.Dungeon > 4) && (this.RandNext(8) == 0) && !this.bGral)
                                    {
                                        this.bGral = true;
                                        this.DropObjects(1755, 1, 1, mx, my, halfX, halfY, roomW, roomH);
                                    }
                                }
                                if ((group == (groupCount - 1)) && !bChampion && (monsterCount > 2) && (this.RandNext(11 - (this.Dungeon / 2)) == 0))
                                {
                                    if (this.Dungeon > 1)
                                    {
                                        this.PopulateTile(3, 1, mx, my, mz, monsterLevel + 20);
                                    }
                                    bChampion = true;
                                }
                                break;
                            }
                        }
                        // Without scenery each group adds kind 5, kind 6, both, or neither from
                        // the populate amounts.
                        if (scenery == 0)
                        {
                            switch (this.RandNext(4))
                            {
                                case 0:
                                {
                                    this.PopulateTile(5, populate5, mx, my, mz, monsterLevel);
                                    break;
                                }
                                case 1:
                                {
                                    this.PopulateTile(6, populate6, mx, my, mz, monsterLevel);
                                    break;
                                }
                                case 2:
                                {
                                    this.PopulateTile(5, populate5, mx, my, mz, monsterLevel);
                                    this.PopulateTile(6, populate6, mx, my, mz, monsterLevel);
                                    break;
                                }
                            }
                        }
                    }
                    // One spy per level, from dungeon 2 and only in the second half of the rooms,
                    // on a coin flip.
                    if (!this.bSpy && (this.Dungeon > 1) && (this.MetaTileCtr > (this.MaxMetaTileCtr / 2)) && (this.RandNext(2) == 0))
                    {
                        // The spot is random inside the room rectangle, from halfX - roomW up to
                        // the bound given to RandNext.
                        int spyX = (mx + halfX) - roomW + this.RandNext(2 * roomW);
                        int spyY = (my + halfY) - roomH + this.RandNext(2 * roomH);
                        // All three layers must be empty; a single occupied draw means no spy from
                        // this room.
                        if ((((int)this.gameBoard[spyX, spyY].Ground) == 0) && (((int)this.gameBoard[spyX, spyY].Foreground) == 0) && (((int)this.gameBoard[spyX, spyY].Middle) == 0))
                        {
                            this.bSpy = true;
                            MonsterTyp spy = new MonsterTyp();
                            TMonsterTyp spyType = (TMonsterTyp)this.MT[spyTyp];
                            spy.x = spyX;
                            spy.y = spyY;
                            spy.Typ = spyTyp;
                            spy.Power = spyType.Live + (this.Dungeon / 2);
                            spy.Aggro = (spyType.StartAggro + (this.Dungeon / 2)) + (mz / 2);
                            spy.Modus = 7;
                            if (DETAIL > 0)
                            {
                                this.Report("Spy at " + this.MetaTileCtr);
                            }
                            spy.lvl = mz;
                            // Add returns the new entry's index in Monster, kept so a type 4 quest
                            // in this call can reuse the spy.
                            spyIndex = this.Monster.Add(spy);
                        }
                    }
                    // Picks the red key carrier from all monsters created so far; 0 doubles as not
                    // chosen, so picking index 0 leaves the condition true and a later room picks
                    // again.
                    if (this.bRedKey && (this.RedKeyMonster == 0))
                    {
                        bool bFound = false;
                        int attempts = 0;
                        // Up to 9998 random tries for a monster that is mobile, not a ball trap
                        // and not hidden.
                        while (!bFound && (++attempts < 9999))
                        {
                            int candidate = this.RandNext(this.Monster.Count);
                            MonsterTyp monster = (MonsterTyp)this.Monster[candidate];
                            TMonsterTyp monsterType = (TMonsterTyp)this.MT[monster.Typ];
                            if (!monsterType.bImmobile && !monsterType.bBallTrap && (monsterType.HiddenRange == 0))
                            {
                                bFound = true;
                                this.RedKeyMonster = candidate;
                                if (DETAIL > 0)
                                {
                                    this.Report("Redkeymonster " + candidate);
                                }
                            }
                        }
                    }
                    // From dungeon 5 nests appear with RandNext(12 - Dungeon / 2) == 0, so they
                    // become more frequent with depth.
                    if ((this.Dungeon > 4) && (this.RandNext(12 - (this.Dungeon / 2)) == 0))
                    {
                        // Dungeon 9 gives 1 + RandNext(2) nests.
                        int nestCount = 1 + this.RandNext(this.Dungeon / 4);
                        for (int nest = 0; nest < nestCount; nest++)
                        {
                            int nestX = (mx + halfX) - roomW + this.RandNext(2 * roomW);
                            int nestY = (my + halfY) - roomH + this.RandNext(2 * roomH);
                            int nestDir = this.RandNext(4);
                            // Walks from a random room spot in one of the directions 0 to 3 of
                            // dirx and diry until it reaches a tile with non-empty Ground.
                            while (((int)this.gameBoard[nestX, nestY].Ground) == 0)
                            {
                                nestX += this.dirx[nestDir];
                                nestY += this.diry[nestDir];
                            }
                            // Only a Block tile becomes a nest; any other stopping tile, such as a
                            // wall piece, yields no nest.
                            if (this.gameBoard[nestX, nestY].Ground == ClientGUI1.TileIndex.Block)
                            {
                                this.gameBoard[nestX, nestY].Middle = ClientGUI1.TileIndex.EmptySock;
                                // Tries all eight neighbours given by dirx and diry indices 0 to
                                // 7, so those arrays need at least eight entries.
                                for (int around = 0; around < 8; around++)
                                {
                                    int swarmTyp = 0x51;
                                    MonsterTyp swarm = new MonsterTyp();
                                    TMonsterTyp swarmType = (TMonsterTyp)this.MT[swarmTyp];
                                    bool bFree = true;
                                    int swarmX = nestX + this.dirx[around];
                                    int swarmY = nestY + this.diry[around];
                                    // A neighbour with Ground set is usable only if it is a
                                    // trapdoor with empty Ground below it, in which case the
                                    // monster moves one row down onto that tile.
                                    if (((int)this.gameBoard[swarmX, swarmY].Ground) > 0)
                                    {
                                        if (this.gameBoard[swarmX, swarmY].Ground == ClientGUI1.TileIndex.trappdoor_close_passable_forAgrippa)
                                        {
                                            if (((int)this.gameBoard[swarmX, swarmY + 1].Ground) == 0)
                                            {
                                                swarmY++;
                                            }
                                            else
                                            {
                                                bFree = false;
                                            }
                                        }
                                        else
                                        {
                                            bFree = false;
                                        }
                                    }
                                    if (((int)this.gameBoard[swarmX, swarmY].Foreground) > 0)
                                    {
                                        bFree = false;
                                    }
                                    if (((int)this.gameBoard[swarmX, swarmY].Middle) > 0)
                                    {
                                        bFree = false;
                                    }
                                    // Rejects a spot already holding any monster in the list,
                                    // including ones from earlier rooms; the scan grows with the
                                    // list.
                                    for (int other = 0; other < this.Monster.Count; other++)
                                    {
                                        MonsterTyp otherMonster = (MonsterTyp)this.Monster[other];
                                        if ((swarmX == otherMonster.x) && (swarmY == otherMonster.y))
                                        {
                                            bFree = false;
                                        }
                                    }
                                    if (bFree)
                                    {
                                        swarm.x = swarmX;
                                        swarm.y = swarmY;
                                        swarm.Typ = swarmTyp;
                                        swarm.Power = swarmType.Live;
                                        swarm.Aggro = (this.Dungeon / 2) + (mz / 2) + swarmType.StartAggro;
                                        // Copies the type's RebirthCtr; apart from the snake trap
                                        // below, only these swarm monsters take it in this method.
                                        swarm.RebirthCtr = swarmType.RebirthCtr;
                                        swarm.Modus = 7;
                                        swarm.lvl = mz;
                                        this.Monster.Add(swarm);
                                    }
                                }
                            }
                        }
                    }
                    // The snake trap row spawns the same swarm around the second row of the room,
                    // directly below the centre trap tile.
                    if (bSnakeTrap)
                    {
                        for (int around = 0; around < 8; around++)
                        {
                            int swarmTyp = 0x51;
                            MonsterTyp swarm = new MonsterTyp();
                            TMonsterTyp swarmType = (TMonsterTyp)this.MT[swarmTyp];
                            bool bFree = true;
                            int swarmX = (mx + halfX) + this.dirx[around];
                            // Neighbours above reach into the trapdoor row, where the trapdoor
                            // rule shifts them back down when the tile below is empty.
                            int swarmY = (((my + halfY) - roomH) + 1) + this.diry[around];
                            if (((int)this.gameBoard[swarmX, swarmY].Ground) > 0)
                            {
                                if (this.gameBoard[swarmX, swarmY].Ground == ClientGUI1.TileIndex.trappdoor_close_passable_forAgrippa)
                                {
                                    if (((int)this.gameBoard[swarmX, swarmY + 1].Ground) == 0)
                                    {
                                        swarmY++;
                                    }
                                    else
                                    {
                                        bFree = false;
                                    }
                                }
                                else
                                {
                                    bFree = false;
                                }
                            }
                            if (((int)this.gameBoard[swarmX, swarmY].Foreground) > 0)
                            {
                                bFree = false;
                            }
                            if (((int)this.gameBoard[swarmX, swarmY].Middle) > 0)
                            {
                                bFree = false;
                            }
                            for (int other = 0; other < this.Monster.Count; other++)
                            {
                                MonsterTyp otherMonster = (MonsterTyp)this.Monster[other];
                                if ((swarmX == otherMonster.x) && (swarmY == otherMonster.y))
                                {
                                    bFree = false;
                                }
                            }
                            if (bFree)
                            {
                                swarm.x = swarmX;
                                swarm.y = swarmY;
                                swarm.Typ = swarmTyp;
                                swarm.Power = swarmType.Live;
                                swarm.Aggro = (this.Dungeon / 2) + (mz / 2) + swarmType.StartAggro;
                                swarm.RebirthCtr = swarmType.RebirthCtr;
                                swarm.Modus = 7;
                                swarm.lvl = mz;
                                this.Monster.Add(swarm);
                            }
                        }
                    }
                }
                // Quest objects go into the room chosen in room 1; questroom 0 matches no room.
                if (this.MetaTileCtr == this.questroom)
                {
                    bool bPlaced = false;
                    int attempts = 0;
                    // Up to 9999 tries for a tile with all three layers empty inside the room
                    // rectangle.
                    while (!bPlaced && (attempts < 9999))
                    {
                        attempts++;
                        // Uses the two-argument RandNext with the room's extent around the centre.
                        spotX = mx + this.RandNext(halfX - roomW, halfX + roomW);
                        spotY = my + this.RandNext(halfY - roomH, halfY + roomH);
                        if ((((int)this.gameBoard[spotX, spotY].Ground) == 0) && (((int)this.gameBoard[spotX, spotY].Middle) == 0) && (((int)this.gameBoard[spotX, spotY].Foreground) == 0))
                        {
                            bPlaced = true;
                            // bPlaced is already set, so if Q has no entry for this dungeon the
                            // loop ends without placing anything.
                            if (this.Q.Count > this.Dungeon)
                            {
                                Quest roomQuest = (Quest)this.Q[this.Dungeon];
                                // Type 1 places the quest item tile, its animation number plus
                                // one, on the Middle layer.
                                if (roomQuest.Typ == 1)
                                {
                                    this.gameBoard[spotX, spotY].Middle = (ClientGUI1.TileIndex)(roomQuest.ItemAnimation + 1);
                                }
                                else if (roomQuest.Typ == 2)
                                {
                                    // Type 2 gives the quest item to an existing mobile, visible
                                    // monster other than the red key carrier, chosen from the
                                    // whole list.
                                    bool bFound = false;
                                    int tries = 0;
                                    while (!bFound && (++tries < 9999))
                                    {
                                        int candidate = this.RandNext(this.Monster.Count);
                                        MonsterTyp monster = (MonsterTyp)this.Monster[candidate];
                                        TMonsterTyp monsterType = (TMonsterTyp)this.MT[monster.Typ];
                                        // Same filter as the red key carrier, plus excluding that
                                        // carrier so one monster does not hold both.
                                        if (!monsterType.bImmobile && !monsterType.bBallTrap && (monsterType.HiddenRange == 0) && (candidate != this.RedKeyMonster))
                                        {
                                            bFound = true;
                                            this.QuestItemMonster = candidate;
                                            if (DETAIL > 0)
                                            {
                                                this.Report("QuestItemMonster " + candidate + " at " + this.MetaTileCtr);
                                            }
                                        }
                                    }
                                }
                                else if (roomQuest.Typ == 3)
                                {
                                    // Type 3 creates a monster of type 0x6a at the spot and
                                    // records its index as the quest monster.
                                    MonsterTyp smith = new MonsterTyp();
                                    TMonsterTyp smithType = (TMonsterTyp)this.MT[0x6a];
                                    smith.x = spotX;
                                    smith.y = spotY;
                                    smith.Typ = 0x6a;
                                    smith.Power = smithType.Live;
                                    smith.Aggro = smithType.StartAggro + (this.Dungeon / 2) + (mz / 2);
                                    smith.Modus = 0;
                                    smith.lvl = mz;
                                    this.QuestItemMonster = this.Monster.Add(smith);
                                    if (DETAIL > 0)
                                    {
                                        this.Report("Smith " + this.QuestItemMonster + " at " + this.MetaTileCtr);
                                    }
                                }
                                else if (roomQuest.Typ == 4)
                                {
                                    // Type 4 reuses a spy created in this same call; otherwise it
                                    // creates a thief of the spy type and sets bSpy, so no second
                                    // spy appears later in the level.
                                    if (spyIndex >= 0)
                                    {
                                        this.QuestItemMonster = spyIndex;
                                    }
                                    else
                                    {
                                        MonsterTyp thief = new MonsterTyp();
                                        TMonsterTyp thiefType = (TMonsterTyp)this.MT[spyTyp];
                                        thief.x = spotX;
                                        thief.y = spotY;
                                        thief.Typ = spyTyp;
                                        thief.Power = thiefType.Live + (this.Dungeon / 2);
                                        thief.Aggro = (thiefType.StartAggro + (this.Dungeon / 2)) + (mz / 2);
                                        thief.Modus = 7;
                                        thief.lvl = mz;
                                        this.QuestItemMonster = this.Monster.Add(thief);
                                        this.bSpy = true;
                                        if (DETAIL > 0)
                                        {
                                            this.Report("Quest Thief at" + this.QuestItemMonster + " at " + this.MetaTileCtr);
                                        }
                                    }
                                }
                                else if (roomQuest.Typ >= 5)
                                {
                                    // Types from 5 choose a monster type from this table; type 5
                                    // and types above 20 keep the default 130.
                                    int questMobTyp = 130;
                                    int questMobCount = 1;
                                    switch (roomQuest.Typ)
                                    {
                                        case 6:
                                        {
                                            questMobTyp = 0x83;
                                            break;
                                        }
                                        case 7:
                                        {
                                            questMobTyp = 0x86;
                                            break;
                                        }
                                        case 8:
                                        {
                                            questMobTyp = 0x87;
                                            break;
                                        }
                                        case 9:
                                        {
                                            questMobTyp = 0x88;
                                            break;
                                        }
                                        case 10:
                                        {
                                            questMobTyp = 0x89;
                                            break;
                                        }
                                        case 11:
                                        {
                                            questMobTyp = 140;
                                            break;
                                        }
                                        case 12:
                                        {
                                            questMobTyp = 0x8f;
                                            break;
                                        }
                                        case 13:
                                        {
                                            questMobTyp = 0x2c;
                                            break;
                                        }
                                        case 14:
                                        {
                                            questMobTyp = 0x7c;
                                            break;
                                        }
                                        case 15:
                                        {
                                            questMobTyp = 0x52;
                                            break;
                                        }
                                        case 0x10:
                                        {
                                            questMobTyp = 0x90;
                                            break;
                                        }
                                        // Types 0x11, 0x12, 0x13 and 20 create several monsters of
                                        // the same kind: 4, 3, 2 and 5.
                                        case 0x11:
                                        {
                                            questMobTyp = 0x91;
                                            questMobCount = 4;
                                            break;
                                        }
                                        case 0x12:
                                        {
                                            questMobTyp = 0x93;
                                            questMobCount = 3;
                                            break;
                                        }
                                        case 0x13:
                                        {
                                            questMobTyp = 0x18;
                                            questMobCount = 2;
                                            break;
                                        }
                                        case 20:
                                        {
                                            questMobTyp = 0x92;
                                            questMobCount = 5;
                                            break;
                                        }
                                    }
                                    MonsterTyp questMob = new MonsterTyp();
                                    TMonsterTyp questMobType = (TMonsterTyp)this.MT[questMobTyp];
                                    questMob.x = spotX;
                                    questMob.y = spotY;
                                    questMob.Typ = questMobTyp;
                                    questMob.Power = questMobType.Live;
                                    questMob.Aggro = questMobType.StartAggro + (this.Dungeon / 2) + (mz / 2);
                                    questMob.Modus = 0;
                                    questMob.lvl = mz;
                                    // The index of the first copy is recorded as the quest
                                    // monster.
                                    this.QuestItemMonster = this.Monster.Add(questMob);
                                    // The same questMob value is added again for each extra count;
                                    // if MonsterTyp is a class every extra entry is the same
                                    // object, and if a struct each is an identical copy on the
                                    // same tile.
                                    for (int extra = 1; extra < questMobCount; extra++)
                                    {
                                        this.Monster.Add(questMob);
                                    }
                                    if (DETAIL > 0)
                                    {
                                        this.Report("Questmob:" + questMobTyp + " nr:" + this.QuestItemMonster + " at " + this.MetaTileCtr);
                                    }
                                }
                            }
                        }
                    }
                }
                this.MetaDebug = 8;
                // Keyholes are added while fewer than three are pending, never in the final room.
                if ((this.MetaKeyCtr < 3) && (roomType != 11))
                {
                    // Up to two keyhole attempts, placed in the inner half of the room around the
                    // centre.
                    int keyCount = this.RandNext(3);
                    for (int key = 0; key < keyCount; key++)
                    {
                        int keyRangeX = roomW / 2;
                        int keyRangeY = roomH / 2;
                        spotX = mx + this.RandNext(halfX - keyRangeX, halfX + keyRangeX);
                        spotY = my + this.RandNext(halfY - keyRangeY, halfY + keyRangeY);
                        if ((((int)this.gameBoard[spotX, spotY].Ground) == 0) && (((int)this.gameBoard[spotX, spotY].Middle) == 0) && (((int)this.gameBoard[spotX, spotY].Foreground) == 0))
                        {
                            // A new keyhole adds one key; later upgrades to two and three points
                            // add one more each while the count stays below 3.
                            this.gameBoard[spotX, spotY].Foreground = ClientGUI1.TileIndex.KeyHole_with_One_Point;
                            this.MetaKeyCtr++;
                            // The outer loop does not recheck the count, so starting at 2 two
                            // placed keyholes raise it to 4.
                            if ((this.MetaKeyCtr < 3) && (this.RandNext(3) == 0))
                            {
                                this.gameBoard[spotX, spotY].Foreground = ClientGUI1.TileIndex.KeyHole_with_Two_Points;
                                this.MetaKeyCtr++;
                                if ((this.MetaKeyCtr < 3) && (this.RandNext(3) == 0))
                                {
                                    this.gameBoard[spotX, spotY].Foreground = ClientGUI1.TileIndex.KeyHole_with_Three_Points;
                                    this.MetaKeyCtr++;
                                }
                            }
                        }
                    }
                }
                this.MetaDebug = 9;
                // Phase marker 9 means the body finished; SetLevel(mz) closes the GetLevel(mz)
                // call made at the start.
                this.SetLevel(mz);
            }
            catch (Exception exception1)
            {
                // The report shows the phase, the door sub-phase and the exception message; the
                // exception is not rethrown, so callers continue with the next cell.
                this.Report("Meta" + this.MetaDebug + " " + this.MetaDebug2 + ":" + exception1.Message);
            }
        }
    }
}
