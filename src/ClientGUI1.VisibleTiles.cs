namespace Tribes
{
    using System;
    using System.Windows.Forms;

    public partial class ClientGUI1 : Form
    {
        /// <summary>
        /// Builds one frame of the running game: the board cells around the leading hero below two
        /// header rows, then heroes, monsters, shots and moving objects at their pixel positions,
        /// the shop while a hero is in it, the header (heroes' figures and the radar block), the
        /// map and radar when switched on, the texts and the mouse pointer. Board cells hold tile
        /// index + 1, so 0 draws nothing. xoc and yoc are set so that the mouse code's (-xoc +
        /// pixel) / 32, rows less 2, is the board cell drawn under the pointer.
        /// </summary>
        private void UpdateVisibleTiles()
        {
            try
            {
                int totalTiles = this.TotalTiles;
                if ((this.visibleTiles == null) || (totalTiles != this.visibleTiles.Length))
                {
                    this.visibleTiles = new TileInstance[totalTiles];
                }
                int index = 0;
                this.UpdateCtr++;

                // The view follows the first hero on the board, looked for from this machine's
                // player on, at the pixel position the game also gives pl1x and pl1y. Without one
                // it stays where the game put it.
                for (int i = 0; i < this.PlayerMax; i++)
                {
                    PlayerTyp typ = (PlayerTyp) this.Player[(this.plnr + i) % this.PlayerMax];
                    if (typ.bActivated && ((typ.Modus == (int) MODE.running) || (typ.Modus == (int) MODE.playing)))
                    {
                        this.pl1x = (typ.x * 32) + typ.dx;
                        this.pl1y = (typ.y * 32) + typ.dy;
                        break;
                    }
                }
                // MAXX_OLD x (MAXY_OLD - 2) whole cells below the header rows, the leading hero's
                // cell in the middle, the view moving on once a hero is half across a cell. Example:
                // pl1x 816 gives left 26 - 7 = 19.
                int left = ((this.pl1x + 16) / 32) - (this.MAXX_OLD / 2);
                int top = ((this.pl1y + 16) / 32) - ((this.MAXY_OLD - 2) / 2);
                int textY = (this.MAXY_OLD - 1) * 32;

                void Tile(int x, int y, int tile)
                {
                    this.visibleTiles[index].TileIndex = tile;
                    this.visibleTiles[index].X = x;
                    this.visibleTiles[index].Y = y;
                    this.visibleTiles[index].Z = 0f;
                    index++;
                }
                // Board pixel to frame pixel; whatever lies wholly outside the board area is left
                // out.
                void Put(int px, int py, int tile)
                {
                    int x = px - (left * 32);
                    int y = (py - (top * 32)) + 64;
                    if ((x > -32) && (x < (this.MAXX_OLD * 32)) && (y > 32) && (y < (this.MAXY_OLD * 32)))
                    {
                        Tile(x, y, tile);
                    }
                }
                // One text line, centred, from the bottom row upward.
                void Line(string s)
                {
                    index = this.VideoTextOut(s, index, (this.MAXX_OLD * 16) - (s.Length * 7), textY);
                    textY -= 32;
                }

                for (int cx = left; cx < (left + this.MAXX_OLD); cx++)
                {
                    for (int cy = top; cy < ((top + this.MAXY_OLD) - 2); cy++)
                    {
                        if ((cx < 0) || (cy < 0) || (cx >= MAX_Lab) || (cy >= MAX_Lab))
                        {
                            continue;
                        }
                        TileLocation loc = this.gameBoard[cx, cy];
                        foreach (TileIndex t in new TileIndex[] { loc.Floor, loc.Ground, loc.Middle, loc.Foreground, loc.FogOfWor })
                        {
                            if (t != TileIndex.None)
                            {
                                Put(cx * 32, cy * 32, ((int) t) - 1);
                            }
                        }
                    }
                }

                int active = 0;
                for (int p = 0; p < this.PlayerMax; p++)
                {
                    PlayerTyp typ2 = (PlayerTyp) this.Player[p];
                    TPlayerTyp typ3 = (TPlayerTyp) this.PT[typ2.Typ];
                    if (!typ2.bActivated)
                    {
                        continue;
                    }
                    active++;
                    if ((typ2.Modus != (int) MODE.running) && (typ2.Modus != (int) MODE.playing) && (typ2.Modus != (int) MODE.fail))
                    {
                        continue;
                    }
                    // Walk frame, or run frame at full speed; the sheathed, idle, magic, fight and
                    // hit animations take over while their counters run, the last one set wins.
                    // Each of the eight directions is a row of 15 tiles.
                    int tile = (typ2.MoveCtr < 64) ? (typ3.AnimatWalk + (typ2.Animat % typ3.AnimatWalkLenght)) : (typ3.AnimatRun + (typ2.Animat % typ3.AnimatRunLenght));
                    if ((typ2.IdleAnimat2 > 0) && (typ3.AnimatIdle2 > 0))
                    {
                        tile = typ2.bMove ? (typ3.AnimatIdle2Walk + (typ2.Animat % typ3.AnimatIdle2WalkLength)) : ((typ3.AnimatIdle2 + typ2.IdleAnimat2) - 1);
                    }
                    if (typ2.IdleAnimat > 0)
                    {
                        tile = (typ3.AnimatIdle + typ2.IdleAnimat) - 1;
                    }
                    if (typ2.MagicAnimat > 0)
                    {
                        tile = (typ3.AnimatIdle + typ2.MagicAnimat) - 1;
                    }
                    if (typ2.FireAnimat > 0)
                    {
                        tile = (typ3.AnimatFight + typ2.FireAnimat) - 1;
                    }
                    if (typ2.HitAnimat > 0)
                    {
                        tile = (typ3.AnimatHit + typ2.HitAnimat) - 1;
                    }
                    Put((typ2.x * 32) + typ2.dx, (typ2.y * 32) + typ2.dy, tile + (typ2.dir * 15));
                    // Both shot sets in flight show the type's shot frames (AnimatTipp) by
                    // direction.
                    if (typ2.fmode > 0)
                    {
                        Put((typ2.fx * 32) + typ2.fdx, (typ2.fy * 32) + typ2.fdy, typ3.AnimatTipp + (typ2.fdir * 15) + (typ2.flen % typ3.AnimatTippLength));
                    }
                    if (typ2.rmode == 1)
                    {
                        Put((typ2.rx * 32) + typ2.rdx, (typ2.ry * 32) + typ2.rdy, typ3.AnimatTipp + (typ2.rdir * 15) + (typ2.rlen % typ3.AnimatTippLength));
                    }
                    // An opening chest (0), a growing fire wall (7) and a pushed cube or switch (1,
                    // 2) are off the board while their animation runs. A push carries the object
                    // one cell along ObjectDir in 16 / SpeedFactor steps.
                    if ((typ2.ObjectCtr > 0) && ((typ2.ObjectTyp <= 2) || (typ2.ObjectTyp == 7)))
                    {
                        int d = ((typ2.ObjectTyp == 1) || (typ2.ObjectTyp == 2)) ? ((typ2.ObjectCtr * 2) * this.SpeedFactor) : 0;
                        Put((typ2.ObjectX * 32) + (this.dirx[typ2.ObjectDir] * d), (typ2.ObjectY * 32) + (this.diry[typ2.ObjectDir] * d), (typ2.ObjectAnimat - 1) + ((typ2.ObjectCtr / 3) % typ2.ObjectAnimatLength));
                    }
                }

                for (int i = 0; i < this.Monster.Count; i++)
                {
                    MonsterTyp typ4 = (MonsterTyp) this.Monster[i];
                    TMonsterTyp typ5 = (TMonsterTyp) this.MT[typ4.Typ];
                    // Not shown: other levels, waiting for the wave (2), gone (4), hidden (7) and
                    // stealthed monsters.
                    if ((typ4.lvl != this.Level) || (typ4.Modus == 2) || (typ4.Modus == 4) || (typ4.Modus == 7) || (typ4.StealthCtr > 0))
                    {
                        continue;
                    }
                    // As in the beast table: w x h tiles from AnimationWalk, a block of h rows per
                    // direction, the frame steps w columns (h rows for wide immobile ones). While
                    // hit, AnimationHit and HittedCtr give the frame.
                    int tile = typ5.AnimationWalk;
                    int len = typ5.AnimationWalkLength;
                    int frame = typ5.bImmobile ? (this.UpdateCtr / 10) : typ4.Animat;
                    if (typ4.HittedCtr > 0)
                    {
                        tile = typ5.AnimationHit;
                        len = typ5.AnimationHitLength;
                        frame = typ4.HittedCtr;
                    }
                    if (!typ5.bBallTrap && !typ5.bNoDir)
                    {
                        tile += (typ4.dir * 15) * typ5.h;
                    }
                    if (len > 1)
                    {
                        tile += (frame % len) * ((typ5.bImmobile && (typ5.w > 1)) ? (typ5.h * 15) : typ5.w);
                    }
                    for (int ix = 0; ix < typ5.w; ix++)
                    {
                        for (int iy = 0; iy < typ5.h; iy++)
                        {
                            Put(((typ4.x + ix) * 32) + typ4.dx, ((typ4.y + iy) * 32) + typ4.dy, tile + ix + (iy * 15));
                        }
                    }
                    if (typ4.fmode > 0)
                    {
                        Put((typ4.fx * 32) + typ4.fdx, (typ4.fy * 32) + typ4.fdy, typ5.AnimationShot + ((typ5.AnimationShotLength > 1) ? (typ4.flen % typ5.AnimationShotLength) : 0));
                    }
                }

                // A hero in the shop (shoppl) has its 7 rows and 10 columns over the board, one
                // tile a cell, the selected cell (shoprow, shopcol) marked with the cursor.
                if (this.shoppl >= 0)
                {
                    for (int r = 0; r < 7; r++)
                    {
                        for (int c = 0; c < 10; c++)
                        {
                            Tile(((this.MAXX_OLD - 10) * 16) + (c * 32), 64 + (r * 32), ((int) TileIndex.ShopTeleport) - 1);
                        }
                    }
                    Tile(((this.MAXX_OLD - 10) * 16) + (this.shopcol * 32), 64 + (this.shoprow * 32), this.VideoCursor);
                }

                // Header: heroes 1 and 0 in the top row, 2 and 3 in the second, the left or right
                // 160 pixels each: lives, power and keys, then the score (this machine's player in
                // the second digit set, as on the score screen). The radar block sits between.
                for (int p = 0; p < this.PlayerMax; p++)
                {
                    PlayerTyp typ6 = (PlayerTyp) this.Player[p];
                    int hx = ((p == 0) || (p == 3)) ? 320 : 0;
                    int hy = (p < 2) ? 0 : 32;
                    // A hero choosing its type (Modus -2) shows the type's name.
                    if (typ6.Modus == -2)
                    {
                        index = this.VideoTextOut(((TPlayerTyp) this.PT[typ6.Typ]).Name, index, hx, hy);
                    }
                    else if (typ6.bActivated)
                    {
                        index = this.VideoTextOut(typ6.Live + " " + typ6.Power + " " + typ6.Keys, index, hx, hy);
                        index = this.VideoScoreOut((p == this.plnr) ? 0x35 : 0x2b, "" + typ6.Score, index, hx + 90, hy);
                    }
                }
                for (int rx = 0; rx < 5; rx++)
                {
                    for (int ry = 0; ry < 2; ry++)
                    {
                        if (this.RadarHeader[rx, ry] > 0)
                        {
                            Tile(160 + (rx * 32), ry * 32, this.RadarHeader[rx, ry] - 1);
                        }
                    }
                }
                // F6: the radar shows the monsters of this level in the radar block, the whole
                // level squeezed into it.
                if (this.bRadar)
                {
                    for (int i = 0; i < this.Monster.Count; i++)
                    {
                        MonsterTyp typ7 = (MonsterTyp) this.Monster[i];
                        if ((typ7.lvl == this.Level) && (typ7.Modus != 2) && (typ7.Modus != 4))
                        {
                            Tile(160 + ((typ7.x * 128) / MAX_Lab), (typ7.y * 32) / MAX_Lab, ((TMonsterTyp) this.MT[typ7.Typ]).AnimationWalk);
                        }
                    }
                }
                // F5: the chambers of this level seen so far, 8 x 8 cells of 32 pixels over the
                // board area (x 112 to 368), tile 1 each, and each active hero's marker where it is.
                if (this.bMap)
                {
                    for (int cx = 0; cx < 8; cx++)
                    {
                        for (int cy = 0; cy < 8; cy++)
                        {
                            if (this.Chamber2[cx, cy, this.Level] != 0)
                            {
                                Tile(112 + (cx * 32), 64 + (cy * 32), 1);
                            }
                        }
                    }
                    for (int p = 0; p < this.PlayerMax; p++)
                    {
                        PlayerTyp typ8 = (PlayerTyp) this.Player[p];
                        if (typ8.bActivated)
                        {
                            Tile(112 + ((typ8.x * 256) / MAX_Lab), 64 + ((typ8.y * 256) / MAX_Lab), (p < 2) ? (0xee + p) : (0x1a2 + (p - 2)));
                        }
                    }
                }

                // Texts. StoryCtr1 is set by the game and counted down only here.
                if (this.StoryCtr1 > 0)
                {
                    this.StoryCtr1--;
                    Line(this.Story);
                }
                if (this.Q.Count > this.Dungeon)
                {
                    Quest quest = (Quest) this.Q[this.Dungeon];
                    if ((quest.StoryCtr > 0) && quest.bDone)
                    {
                        Line(quest.Epilog);
                    }
                    else if ((quest.StoryCtr > 0) && quest.bTold)
                    {
                        Line(quest.Description);
                    }
                }
                // One hint at a time, the first one the game still flags. A hero's own hints show
                // while that hero is short of power.
                string hint = null;
                if (this.bKeyHint)
                {
                    hint = "Keys open the doors";
                }
                else if (this.bPotionHint)
                {
                    hint = "Potions give power";
                }
                else if (this.bShootHint)
                {
                    hint = "Shoot what blocks the way";
                }
                else if (this.bTreasureHint)
                {
                    hint = "Open the treasure chests";
                }
                for (int p = 0; (p < this.PlayerMax) && (hint == null); p++)
                {
                    PlayerTyp typ9 = (PlayerTyp) this.Player[p];
                    if (typ9.bActivated && (typ9.Modus == (int) MODE.playing) && (typ9.Power < ((TPlayerTyp) this.PT[typ9.Typ]).MaxLive))
                    {
                        if (typ9.bLowHealthHint)
                        {
                            hint = "Player " + (p + 1) + " is low on power";
                        }
                        else if (typ9.bFoodHint)
                        {
                            hint = "Player " + (p + 1) + " needs food";
                        }
                    }
                }
                if ((hint == null) && this.bDeathMatchHint && (active > 1))
                {
                    hint = "Shoot a hero for a death match";
                }
                if (hint != null)
                {
                    Line(hint);
                }
                // Both reached texts share HighScoreReachedCtr, which the game runs; the player
                // fields are cleared here once it stops, so only the latest events show.
                if (this.HighScoreReachedCtr > 0)
                {
                    if (this.HighScoreReachedPl >= 0)
                    {
                        Line("Player " + (this.HighScoreReachedPl + 1) + " high score");
                    }
                    if (this.LevelReachedPl >= 0)
                    {
                        Line("Player " + (this.LevelReachedPl + 1) + " level " + ((PlayerTyp) this.Player[this.LevelReachedPl]).Rank);
                    }
                }
                else
                {
                    this.HighScoreReachedPl = -1;
                    this.LevelReachedPl = -1;
                }

                ClearTiles();
                int num1 = 0;
                int num2 = 0;
                if (this.bQuartett)
                {
                    num1 = 0x20;
                }
                this.bDoubleSize = false;
                if (!this.bFull)
                {
                    int num3 = 480;
                    int num4 = 320;
                    if ((this.D.Width >= 960) && (this.D.Height >= 640))
                    {
                        num4 = 640;
                        num3 = 960;
                        this.bDoubleSize = true;
                        num2 = (this.D.Width - num3) / 4;
                        num1 = (this.D.Height - num4) / 4;
                    }
                    else if ((this.D.Width > num3) && (this.D.Height > num4))
                    {
                        num2 = (this.D.Width - num3) / 2;
                        num1 = (this.D.Height - num4) / 2;
                    }
                }
                else
                {
                    int num5 = 480;
                    int num6 = 320;
                    this.DW = GetVideoWidth();
                    this.DH = GetVideoHeight();
                    if ((this.DW > num5) && (this.DH > num6))
                    {
                        int num7 = 2;
                        if ((this.DW >= 960) && (this.DH >= 640))
                        {
                            num7 = 4;
                            num6 = 640;
                            num5 = 960;
                            this.bDoubleSize = true;
                        }
                        num2 = (this.DW - num5) / num7;
                        num1 = (this.DH - num6) / num7;
                    }
                }
                // The pointer in window pixels, measured as the mouse code does. Frame pixels are
                // window pixels / k less the offset, so the board pixel under the pointer is wx / k
                // - num2 + left * 32. xoc and yoc turn wx and wy into it (rows 2 further down);
                // at k 1 they do not depend on the pointer.
                int k = this.bDoubleSize ? 2 : 1;
                int dl = this.D.Left;
                if (this.bFull && (this.Adapter == 1))
                {
                    dl = Screen.AllScreens[0].WorkingArea.Width;
                }
                int wx = this.MouseX - dl;
                int wy = this.MouseY - this.D.Top;
                this.xoc = (wx - (wx / k)) + num2 - (left * 32);
                this.yoc = (wy - (wy / k)) + num1 - (top * 32);
                // While the mouse hero chooses its type, the three types stand where the mouse
                // code looks for them: 48 to 80 pixels above the window's bottom edge, 192, 128
                // and 64 pixels left of its right edge, the chosen one in its fight frame.
                PlayerTyp typ10 = (PlayerTyp) this.Player[0];
                if (this.bMouse && (typ10.Modus == -2))
                {
                    int dw = this.bFull ? this.DW : this.D.Width;
                    int dh = this.bFull ? this.DH : this.D.Height;
                    for (int t = 0; t < 3; t++)
                    {
                        TPlayerTyp typ11 = (TPlayerTyp) this.PT[t];
                        Tile((((dw - 192) + (t * 64)) / k) - num2, ((dh - 80) / k) - num1, ((t == typ10.Typ) ? typ11.AnimatFight : typ11.AnimatWalk) + (4 * 15));
                    }
                }
                if (this.bMouse)
                {
                    Tile((wx / k) - num2, (wy / k) - num1, this.VideoCursor);
                }
                for (int i = 0; i < index; i++)
                {
                    AddTile(((int) this.visibleTiles[i].X) + num2, ((int) this.visibleTiles[i].Y) + num1, (int) this.visibleTiles[i].Z, this.visibleTiles[i].TileIndex);
                }
                int num8 = FlushTiles(this.bDoubleSize);
                if (this.DETAIL > 2)
                {
                    this.Report("Flush:" + num8);
                }
            }
            catch (Exception exception1)
            {
                if ((this.DETAIL > 2) && (this.TEST > 0))
                {
                    this.Report("Ex  UpdVisTil:" + this.DebugPhase + ":" + exception1.Message);
                }
            }
        }
    }
}
