/*
 * Polls the keyboard, joystick and mouse once per call and turns the readings into shared form
 * state for a networked game. ReadUserInputNetwork fills one row of the Input1 button grid during
 * play. ReadLobbyNetworkInput and ReadLobbyInputQuartettNetwork drive the two lobby screens, and
 * ReadHiScoreInputNetwork edits the three-letter high-score entry. Each method calls
 * ReadImmediateData before any CheckKey, and reads a joystick only after ReadJoyStick on it.
 * Results leave through fields such as Phase, colorselectnr, Controller and bPause rather than
 * return values. A held key is damped either by Thread.Sleep after a toggle or by the
 * detrigger1..detrigger4 countdowns, and detrigger1 is shared by the lobby and high-score methods.
 */
using System;
using System.Windows.Forms;
using System.Threading;

namespace Tribes
{
    public partial class ClientGUI1 : Form
    {
        /// <summary>
        /// Builds the local player's row Input1[plnr, 0..11] for this frame and handles the global
        /// hotkeys. Slots 0-3 are up, right, down and left, 4-7 are the four fire buttons, and 8-11
        /// take the second stick or the mouse-steered r-object. Every slot is reassigned from keys
        /// and joystick on each call, so the mouse code later can only add presses, never clear
        /// them. An exception is reported only when DETAIL is above zero, and it skips the
        /// remaining steps of that call.
        /// </summary>
        private void ReadUserInputNetwork()
        {
            try
            {
                ReadImmediateData();
                // Key code 60 starts a background thread running LobbyLooker only when internet
                // high scores are enabled and the loaded and loading flags are both clear, so no
                // new thread starts while either flag is set.
                if (CheckKey(60))
                {
                    if ((bInternetHiScore) && (!bInternetHiScoreLoaded) && (!bInternetHiScoreLoading))
                    {
                        LobbyThread = new Thread(new ThreadStart(LobbyLooker));
                        LobbyThread.Name = "Get HiScore Thread";
                        LobbyThread.Start();
                    }
                    // The sleep blocks this polling thread, so a key that is still held is not
                    // read again on the very next call.
                    Thread.Sleep(250);
                }
                if (CheckKey(61))
                {
                    // This is a toggle, so a key held across two calls would flip it straight
                    // back; the one-second sleep below keeps that from happening.
                    bPause = !bPause;
                    Thread.Sleep(1000);
                }
                // Only the host can switch the match to deathmatch, and this path only ever sets
                // the flag, never clears it.
                if ((CheckKey(62)) && (bHost))
                {
                    bDeathMatch = true;
                    Thread.Sleep(1000);
                }
                if (CheckKey(63))
                {
                    bMap = !bMap;
                    Thread.Sleep(250);
                }
                if (CheckKey(64))
                {
                    bRadar = !bRadar;
                    Thread.Sleep(250);
                }
                // t1..t12 stay false when no joystick is present, so the Input1 slots below then
                // follow the keyboard alone.
                bool t1 = false;
                bool t2 = false;
                bool t3 = false;
                bool t4 = false;
                bool t5 = false;
                bool t6 = false;
                bool t7 = false;
                bool t8 = false;
                bool t9 = false;
                bool t10 = false;
                bool t11 = false;
                bool t12 = false;
                int joy = 0;
                // joy picks both the joystick and the KeyPl key row. It is 0 unless DUALTEST is 1,
                // in which case each local player number uses its own devices; the output row is
                // always plnr.
                if (DUALTEST == 1) joy = plnr;
                if (JoyStickMax > 0)
                {
                    t1 = t2 = t3 = t4 = t5 = t6 = t7 = t8 = t9 = t10 = t11 = t12 = false;
                    ReadJoyStick(joy);
                    int x = GetJoyX(joy);
                    int y = GetJoyY(joy);
                    // Deadzone test, with example numbers: if joymin is 100, y = -150 sets t1 (up)
                    // and y = 60 sets nothing. The comparisons are strict, so a value of exactly
                    // ±joymin counts as centred.
                    if (y < -joymin) t1 = true;
                    if (y > joymin) t3 = true;
                    if (x < -joymin) t4 = true;
                    if (x > joymin) t2 = true;
                    // The second stick uses its own deadzone, joymin2, and fills t5..t8 for slots
                    // 8-11: negative y2 goes to 8, negative x2 to 9, positive x2 to 10 and
                    // positive y2 to 11.
                    int x2 = GetJoyX2(joy);
                    int y2 = GetJoyY2(joy);
                    if (y2 < -joymin2) t5 = true;
                    if (y2 > joymin2) t7 = true;
                    if (x2 < -joymin2) t8 = true;
                    if (x2 > joymin2) t6 = true;
                    t9 = GetJoyFire1(joy);
                    t10 = GetJoyFire2(joy);
                    t11 = GetJoyFire3(joy);
                    t12 = GetJoyFire4(joy);
                }
                PlayerTyp pp = ((PlayerTyp)(Player[joy]));
                TPlayerTyp pt = ((TPlayerTyp)(PT[pp.Typ]));
                // A key from the KeyPl row takes precedence; otherwise the joystick flag is used,
                // so either device can press each of the eight buttons.
                Input1[plnr, 0] = (CheckKey(KeyPl[joy, 0])) ? true : t1; //up
                Input1[plnr, 2] = (CheckKey(KeyPl[joy, 2])) ? true : t3; //down
                Input1[plnr, 1] = (CheckKey(KeyPl[joy, 1])) ? true : t2; //right
                Input1[plnr, 3] = (CheckKey(KeyPl[joy, 3])) ? true : t4; //left
                Input1[plnr, 4] = (CheckKey(KeyPl[joy, 4])) ? true : t9; //fire1
                Input1[plnr, 5] = (CheckKey(KeyPl[joy, 5])) ? true : t10;
                Input1[plnr, 6] = (CheckKey(KeyPl[joy, 6])) ? true : t11;
                Input1[plnr, 7] = (CheckKey(KeyPl[joy, 7])) ? true : t12;
                // Slots 8-11 have no keyboard binding; only the second stick sets them here, and
                // the r-object steering further down may add to them.
                Input1[plnr, 8] = t5;
                Input1[plnr, 9] = t8;
                Input1[plnr, 10] = t6;
                Input1[plnr, 11] = t7;
                if (bMouse)
                {
                    ReadImmediateMouseData();
                    // Cursor.Position is in screen coordinates, so DL and D.Top are subtracted
                    // below to get a position relative to the D control.
                    MouseX = System.Windows.Forms.Cursor.Position.X;
                    MouseY = System.Windows.Forms.Cursor.Position.Y;
                    int DL = D.Left;
                    int DT = D.Top;
                    // In fullscreen on adapter 1 the left edge becomes the width of the first
                    // screen's working area, which treats the display as starting where that area
                    // ends.
                    if ((bFull) && (Adapter == 1))
                        DL = Screen.AllScreens[0].WorkingArea.Width;
                    // Converts the pointer into a map tile and a pixel offset inside it, using
                    // 32-pixel tiles and xoc/yoc as offsets, then shifts the row up by two tiles.
                    // Example: with xoc 0 and MouseX - DL = 100, CursorWayX is 3 and CursorWayDX
                    // is 4.
                    CursorWayX = (-xoc + (MouseX - DL)) / 32;
                    CursorWayDX = (-xoc + (MouseX - DL)) % 32;
                    CursorWayY = (-yoc + (MouseY - D.Top)) / 32 - 2;
                    CursorWayDY = (-yoc + (MouseY - D.Top)) % 32;
                    int mx = MouseX - DL;
                    int my = MouseY - D.Top;
                    MouseZ = GetMouseZ();
                    // The wheel cycles the middle-button mode M3Typ through 0, 1 and 2. One
                    // direction adds 1 (0→1→2→0); the other adds 2, which is one step back modulo
                    // 3 (0→2→1→0) without going negative. Nothing changes while detrigger[0] is
                    // non-zero.
                    if ((MouseZ < 0) && (detrigger[0] == 0))
                        M3Typ = (M3Typ + 1) % 3;
                    if ((MouseZ > 0) && (detrigger[0] == 0))
                        M3Typ = (M3Typ + 2) % 3;
                    // DW is measured only while it is zero; in windowed mode DH is taken along
                    // with it.
                    if (DW == 0)
                    {
                        if (bFull)
                            DW = GetVideoWidth();
                        else
                        {
                            DW = this.D.Width;
                            DH = this.D.Height;
                        }
                    }
                    // Buttons act only while the pointer lies inside the DW×DH area. Outside it,
                    // clicks are ignored, but a bMouseWay walk in progress still continues below.
                    if ((mx >= 0) && (my >= 0) && (mx < DW) && (my < DH))
                    {
                        if (GetMouseButton1())
                        {
                            VideoCursor = 408;
                            MouseDownCtr = 25;
                            int j = 0;
                            int k = 0;
                            int x2 = 0;
                            int y = 0;
                            PlayerTyp pp1 = ((PlayerTyp)(Player[plnr]));
                            TPlayerTyp pt1 = ((TPlayerTyp)(PT[pp1.Typ]));
                            // In Choose mode a left click counts as fire button 1.
                            if (pp1.Modus == (int)Modus.Choose)
                            {
                                Input1[plnr, 4] = true;
                            }
                            else if (pp1.Modus == (int)Modus.AutoChooseHalf)
                            {
                                if (bFull)
                                    DW = GetVideoWidth();
                                else
                                {
                                    DW = this.D.Width;
                                    DH = this.D.Height;
                                }
                                // Locates this player's 256×32 button panel: player 0 on the
                                // right, 80 pixels above the bottom; player 1 on the left at the
                                // same height; player 2 on the left, 40 from the top; player 3 on
                                // the right, 40 from the top. Example: DW 800, DH 600 and plnr 0
                                // give j 544 and k 520, so the panel accepts x 545..799 and y
                                // 520..552.
                                j = DW - 256;
                                k = DH - 80;
                                switch (plnr)
                                {
                                    case 1: j = 0; break;
                                    case 2:
                                        j = 0;
                                        k = 40;
                                        break;
                                    case 3: k = 40; break;
                                }
                                x2 = j + 256;
                                y = k + 32;
                                if ((my >= k) && (my <= y) && (mx > j) && (mx < x2))
                                {
                                    // Three 32-pixel buttons sit at offsets 64, MAX_Lab and 192,
                                    // belonging to Typ 0, 1 and 2 in that order. Clicking the
                                    // current Typ's button presses fire. Clicking the button one
                                    // Typ above (modulo 3) presses right, and the one below
                                    // presses left, each with that button's sound. Example: with
                                    // Typ 0, the offset-192 button presses left.
                                    if ((mx >= j + 64) && (mx <= j + 64 + 32))
                                    {
                                        if (pp1.Typ == 0) Input1[plnr, 4] = true;
                                        if (pp1.Typ == 2)
                                        { Input1[plnr, 1] = true; PlayLobbySound(11); }
                                        if (pp1.Typ == 1)
                                        { Input1[plnr, 3] = true; PlayLobbySound(11); }
                                    }
                                    if ((mx >= j + MAX_Lab) && (mx <= j + MAX_Lab + 32))
                                    {
                                        if (pp1.Typ == 1) Input1[plnr, 4] = true;
                                        if (pp1.Typ == 0)
                                        { Input1[plnr, 1] = true; PlayLobbySound(82); }
                                        if (pp1.Typ == 2)
                                        { Input1[plnr, 3] = true; PlayLobbySound(82); }
                                    }
                                    if ((mx >= j + 64 + 128) && (mx <= j + 64 + 128 + 32))
                                    {
                                        if (pp1.Typ == 2) Input1[plnr, 4] = true;
                                        if (pp1.Typ == 1)
                                        { Input1[plnr, 1] = true; PlayLobbySound(42); }
                                        if (pp1.Typ == 0)
                                        { Input1[plnr, 3] = true; PlayLobbySound(42); }
                                    }
                                }
                            }
                            // In MouseControlled mode a left click stores a walk target tile with
                            // a zero pixel offset. bMouseWay is switched on only when that tile
                            // lies in 0..MAX_Lab-1 on both axes.
                            if (pp1.Modus == (int)Modus.MouseControlled)
                            {
                                MouseWayX = (-xoc + (MouseX - DL)) / 32;
                                MouseWayDX = 0;
                                MouseWayY = (-yoc + (MouseY - D.Top)) / 32 - 2;
                                MouseWayDY = 0;
                                if (MouseWayX >= 0 && MouseWayX < MAX_Lab && MouseWayY >= 0 && MouseWayY < MAX_Lab)
                                    bMouseWay = true;
                            }
                        }
                        if (GetMouseButton2())
                        {
                            VideoCursor = 421;
                            MouseDownCtr = 25;
                            PlayerTyp pp1 = ((PlayerTyp)(Player[plnr]));
                            TPlayerTyp pt1 = ((TPlayerTyp)(PT[pp1.Typ]));
                            if (pp1.Modus == (int)Modus.MouseControlled)
                            {
                                MouseAimX = (-xoc + (MouseX - DL)) / 32;
                                MouseAimDX = (-xoc + (MouseX - DL)) % 32;
                                MouseAimY = (-yoc + (MouseY - D.Top)) / 32 - 2;
                                MouseAimDY = (-yoc + (MouseY - D.Top)) % 32;
                                // A right click on a tile inside the map presses fire 1 and
                                // cancels any walk target. When GetDir gives a direction other
                                // than the player's current dir, it also presses the matching
                                // direction slots so the player turns. Diagonals press two slots;
                                // for example, DownLeft sets 2 and 3.
                                if (MouseAimX >= 0 && MouseAimX < MAX_Lab && MouseAimY >= 0 && MouseAimY < MAX_Lab)
                                {
                                    bMouseAim = true;
                                    bMouseWay = false;
                                    Input1[plnr, 4] = true;
                                    int ix = GetDir(pp1.x, pp1.y, MouseAimX, MouseAimY);
                                    if ((ix >= 0) && ix != pp1.dir)
                                    {
                                        switch (ix)
                                        {
                                            case (int)Direct.Up: Input1[plnr, 0] = true; break; // up
                                            case (int)Direct.UpRight: Input1[plnr, 0] = true; Input1[plnr, 1] = true; break; // upright
                                            case (int)Direct.Right: Input1[plnr, 1] = true; break;  // right
                                            case (int)Direct.DownRight: Input1[plnr, 1] = true; Input1[plnr, 2] = true; break; // rightdown
                                            case (int)Direct.Down: Input1[plnr, 2] = true; break; // down
                                            case (int)Direct.DownLeft: Input1[plnr, 2] = true; Input1[plnr, 3] = true; break; // downleft
                                            case (int)Direct.Left: Input1[plnr, 3] = true; break; // left
                                            case (int)Direct.UpLeft: Input1[plnr, 0] = true; Input1[plnr, 3] = true; break; // leftup
                                        }
                                    }
                                }
                            }
                        }
                        if (GetMouseButton3())
                        {
                            VideoCursor = 422;
                            MouseDownCtr = 25;
                            // MouseClickAge is reset on every middle click, before the mode and
                            // range checks.
                            MouseClickAge = 0;
                            PlayerTyp pp1 = ((PlayerTyp)(Player[plnr]));
                            TPlayerTyp pt1 = ((TPlayerTyp)(PT[pp1.Typ]));
                            if (pp1.Modus == (int)Modus.MouseControlled)
                            {
                                MouseAim2X = (-xoc + (MouseX - DL)) / 32;
                                MouseAim2DX = (-xoc + (MouseX - DL)) % 32;
                                MouseAim2Y = (-yoc + (MouseY - D.Top)) / 32 - 2;
                                MouseAim2DY = (-yoc + (MouseY - D.Top)) % 32;
                                if (MouseAim2X >= 0 && MouseAim2X < MAX_Lab && MouseAim2Y >= 0 && MouseAim2Y < MAX_Lab)
                                {
                                    // M3Typ, set by the wheel, picks the action. With 0 it presses
                                    // fire 2, turns toward the target and sets bMouseAim2 so the
                                    // r-object is steered there below. With 1 it presses fire 3
                                    // and turns, without steering. With 2 it presses only fire 4.
                                    switch (M3Typ)
                                    {
                                        case 0:
                                            MouseClickAge = 0;
                                            bMouseAim2 = true;
                                            Input1[plnr, 5] = true;
                                            int ix = GetDir(pp1.x, pp1.y, MouseAim2X, MouseAim2Y);
                                            if ((ix >= 0) && ix != pp1.dir)
                                            {
                                                switch (ix)
                                                {
                                                    case (int)Direct.Up: Input1[plnr, 0] = true; break; // up
                                                    case (int)Direct.UpRight: Input1[plnr, 0] = true; Input1[plnr, 1] = true; break; // upright
                                                    case (int)Direct.Right: Input1[plnr, 1] = true; break;  // right
                                                    case (int)Direct.DownRight: Input1[plnr, 1] = true; Input1[plnr, 2] = true; break; // rightdown
                                                    case (int)Direct.Down: Input1[plnr, 2] = true; break; // down
                                                    case (int)Direct.DownLeft: Input1[plnr, 2] = true; Input1[plnr, 3] = true; break; // downleft
                                                    case (int)Direct.Left: Input1[plnr, 3] = true; break; // left
                                                    case (int)Direct.UpLeft: Input1[plnr, 0] = true; Input1[plnr, 3] = true; break; // leftup
                                                }
                                            }
                                            break;
                                        case 1:
                                            Input1[plnr, 6] = true;
                                            int ix3 = GetDir(pp1.x, pp1.y, MouseAim2X, MouseAim2Y);
                                            if ((ix3 >= 0) && ix3 != pp1.dir)
                                            {
                                                switch (ix3)
                                                {
                                                    case (int)Direct.Up: Input1[plnr, 0] = true; break; // up
                                                    case (int)Direct.UpRight: Input1[plnr, 0] = true; Input1[plnr, 1] = true; break; // upright
                                                    case (int)Direct.Right: Input1[plnr, 1] = true; break;  // right
                                                    case (int)Direct.DownRight: Input1[plnr, 1] = true; Input1[plnr, 2] = true; break; // rightdown
                                                    case (int)Direct.Down: Input1[plnr, 2] = true; break; // down
                                                    case (int)Direct.DownLeft: Input1[plnr, 2] = true; Input1[plnr, 3] = true; break; // downleft
                                                    case (int)Direct.Left: Input1[plnr, 3] = true; break; // left
                                                    case (int)Direct.UpLeft: Input1[plnr, 0] = true; Input1[plnr, 3] = true; break; // leftup
                                                }
                                            }
                                            break;
                                        case 2:
                                            Input1[plnr, 7] = true;
                                            break;
                                    }
                                }
                            }
                        }
                    }
                    // Each call moves the player toward the stored target by pressing one
                    // direction, comparing pixel positions computed as tile*32 + offset. Example:
                    // on the x axis, tile 3 offset 8 against tile 3 offset 0 is an 8-pixel gap, so
                    // a direction is pressed until the positions match. The walk ends when they
                    // match or GetDir returns a negative value. In ResurrectMulti mode nothing is
                    // pressed, but the target is kept.
                    if (bMouseWay)
                    {
                        PlayerTyp pp1 = ((PlayerTyp)(Player[plnr]));
                        if (pp1.Modus != (int)Modus.ResurrectMulti)
                        {
                            TPlayerTyp pt1 = ((TPlayerTyp)(PT[pp1.Typ]));
                            int ix = -1;
                            if ((pp1.x * 32 + pp1.dx == MouseWayX * 32 + MouseWayDX) && (pp1.y * 32 + pp1.dy == MouseWayY * 32 + MouseWayDY))
                                bMouseWay = false;
                            else
                                ix = GetDir(pp1.x * 32 + pp1.dx, pp1.y * 32 + pp1.dy, MouseWayX * 32 + MouseWayDX, MouseWayY * 32 + MouseWayDY);
                            if (ix >= 0)
                            {
                                switch (ix)
                                {
                                    case (int)Direct.Up: Input1[plnr, 0] = true; break; // up
                                    case (int)Direct.UpRight: Input1[plnr, 0] = true; Input1[plnr, 1] = true; break; // upright
                                    case (int)Direct.Right: Input1[plnr, 1] = true; break;  // right
                                    case (int)Direct.DownRight: Input1[plnr, 1] = true; Input1[plnr, 2] = true; break; // rightdown
                                    case (int)Direct.Down: Input1[plnr, 2] = true; break; // down
                                    case (int)Direct.DownLeft: Input1[plnr, 2] = true; Input1[plnr, 3] = true; break; // downleft
                                    case (int)Direct.Left: Input1[plnr, 3] = true; break; // left
                                    case (int)Direct.UpLeft: Input1[plnr, 0] = true; Input1[plnr, 3] = true; break; // leftup
                                }
                            }
                            else
                                bMouseWay = false;
                        }
                    }
                }
                // This runs outside the bMouse block, so a pending r-object target keeps being
                // steered even after bMouse is turned off. While the player is MouseControlled and
                // rmode is non-zero, GetDir4 from (rx, ry) to the target picks slots 8-11: Up to
                // 8, Right to 9, Down to 10, Left to 11, and diagonals press two. Reaching the
                // tile clears bMouseAim2 and leaves ix at -1, so nothing is pressed.
                if (bMouseAim2)
                {
                    PlayerTyp pp1 = ((PlayerTyp)(Player[plnr]));
                    TPlayerTyp pt1 = ((TPlayerTyp)(PT[pp1.Typ]));
                    if ((pp1.Modus == (int)Modus.MouseControlled) && (pp1.rmode != 0))
                    {
                        int ix = -1;
                        if ((pp1.rx == MouseAim2X) && (pp1.ry == MouseAim2Y))
                            bMouseAim2 = false;
                        else
                            ix = GetDir4(pp1.rx, pp1.ry, MouseAim2X, MouseAim2Y);
                        switch (ix)
                        {
                            case (int)Direct.Up: Input1[plnr, 8] = true; break; // up
                            case (int)Direct.UpRight: Input1[plnr, 8] = true; Input1[plnr, 9] = true; break; // upright
                            case (int)Direct.Right: Input1[plnr, 9] = true; break;  // right
                            case (int)Direct.DownRight: Input1[plnr, 9] = true; Input1[plnr, 10] = true; break; // rightdown
                            case (int)Direct.Down: Input1[plnr, 10] = true; break; // down
                            case (int)Direct.DownLeft: Input1[plnr, 10] = true; Input1[plnr, 11] = true; break; // downleft
                            case (int)Direct.Left: Input1[plnr, 11] = true; break; // left
                            case (int)Direct.UpLeft: Input1[plnr, 8] = true; Input1[plnr, 11] = true; break; // leftup
                        }
                    }
                }
                // Key code 1 returns to the initialisation phase, saving the level first only in a
                // non-network game. If key 59 is also down, the later check wins and Phase ends as
                // SoundOptions.
                if (CheckKey(1))
                {
                    if (bNetwork == false)
                        SaveLevel(true);
                    Phase = (int)Phase_.Initialisation;
                }
                if (CheckKey(59))
                {
                    Phase = (int)Phase_.SoundOptions;
                }
            }
            catch (Exception ex)
            {
                if (DETAIL > 0)
                    Report("ReadUserInput:" + ex.Message);
            }
        }

        /// <summary>
        /// Lobby screen for the network game, where the local controller chosen earlier (Controller
        /// 0-3) moves colorselectnr around the four player slots and confirms a choice. Each
        /// controller has its own keys and its own detrigger countdown, lowered by one per call and
        /// reset to MaxTrigger after a move. Controllers 0-3 use joysticks 3, 2, 1 and 0, read only
        /// when JoyStickMax exceeds that index. Confirming moves to NetworkLobbyStart1 only when
        /// the selected slot is not a remote player.
        /// </summary>
        private void ReadLobbyNetworkInput()
        {
            ReadImmediateData();
            if (CheckKey(62))
            {
                bDeathMatch = true;
                Thread.Sleep(1000);
            }
            bool t1 = false;
            bool t2 = false;
            bool t3 = false;
            // For Controller 0, all three actions wait until detrigger1 reaches zero, and a
            // confirm does not rearm it; the other controllers check their counter per action.
            if (Controller == 0)
            {
                if (JoyStickMax > 3)
                {
                    ReadJoyStick(3);
                    int x = GetJoyX(3);
                    if (x < -joymin) t2 = true;
                    if (x > joymin) t1 = true;
                    t3 = GetJoyFire1(3);
                }
                if (detrigger1 > 0) detrigger1--;
                if (detrigger1 == 0)
                {
                    // The selection wraps within 0..3: decrementing from 0 gives 3 and
                    // incrementing from 3 gives 0. Stick x above joymin (t1) steps down, and below
                    // -joymin (t2) steps up.
                    if (CheckKey(77) || t1)
                    {
                        detrigger1 = MaxTrigger;
                        colorselectnr--;
                        if (colorselectnr < 0)
                            colorselectnr = 3;
                    }
                    if (CheckKey(75) || t2)
                    {
                        colorselectnr++;
                        if (colorselectnr > 3)
                            colorselectnr = 0;
                        detrigger1 = MaxTrigger;
                    }
                    if (CheckKey(156) || t3)
                    {
                        PlayerTyp pp = ((PlayerTyp)(Player[colorselectnr]));
                        if (pp.bRemote == false)
                            Phase = (int)Phase_.NetworkLobbyStart1;
                    }
                }
            }
            if (Controller == 1)
            {
                t1 = false;
                t2 = false;
                t3 = false;
                if (JoyStickMax > 2)
                {
                    ReadJoyStick(2);
                    int x = GetJoyX(2);
                    if (x < -joymin) t2 = true;
                    if (x > joymin) t1 = true;
                    t3 = GetJoyFire1(2);
                }
                if (detrigger2 > 0) detrigger2--;
                if (CheckKey(29) || t3)
                {
                    if (detrigger2 == 0)
                    {
                        PlayerTyp pp = ((PlayerTyp)(Player[colorselectnr]));
                        if (pp.bRemote == false)
                            Phase = (int)Phase_.NetworkLobbyStart1;
                    }
                }
                if (CheckKey(32) || t1)
                {
                    if (detrigger2 == 0)
                    {
                        detrigger2 = MaxTrigger;
                        colorselectnr--;
                        if (colorselectnr < 0)
                            colorselectnr = 3;
                    }
                }
                if (CheckKey(30) || t2)
                {
                    if (detrigger2 == 0)
                    {
                        colorselectnr++;
                        if (colorselectnr > 3)
                            colorselectnr = 0;
                        detrigger2 = MaxTrigger;
                    }
                }
            }
            if (Controller == 2)
            {
                t2 = false;
                if (JoyStickMax > 1)
                {
                    ReadJoyStick(1);
                    int x = GetJoyX(1);
                    if (x < -joymin) t2 = true;
                    if (x > joymin) t1 = true;
                    t3 = GetJoyFire1(1);
                }
                if (detrigger3 > 0) detrigger3--;
                if (CheckKey(57) || t3)
                {
                    if (detrigger3 == 0)
                    {
                        PlayerTyp pp = ((PlayerTyp)(Player[colorselectnr]));
                        if (pp.bRemote == false)
                            Phase = (int)Phase_.NetworkLobbyStart1;
                    }
                }
                if (CheckKey(38) || t1)
                {
                    if (detrigger3 == 0)
                    {
                        detrigger3 = MaxTrigger;
                        colorselectnr--;
                        if (colorselectnr < 0)
                            colorselectnr = 3;
                    }
                }
                if (CheckKey(36) || t2)
                {
                    if (detrigger3 == 0)
                    {
                        detrigger3 = MaxTrigger;
                        colorselectnr++;
                        if (colorselectnr > 3)
                            colorselectnr = 0;
                    }
                }
            }
            if (Controller == 3)
            {
                t1 = false;
                t2 = false;
                t3 = false;
                if (JoyStickMax > 0)
                {
                    ReadJoyStick(0);
                    int x = GetJoyX(0);
                    if (x < -joymin) t2 = true;
                    if (x > joymin) t1 = true;
                    t3 = GetJoyFire1(0);
                }
                if (detrigger4 > 0) detrigger4--;
                if (CheckKey(157) || t3)
                {
                    if (detrigger4 == 0)
                    {
                        PlayerTyp pp = ((PlayerTyp)(Player[colorselectnr]));
                        if (pp.bRemote == false)
                            Phase = (int)Phase_.NetworkLobbyStart1;
                    }
                }
                if (CheckKey(205) || t1)
                {
                    if (detrigger4 == 0)
                    {
                        detrigger4 = MaxTrigger;
                        colorselectnr--;
                        if (colorselectnr < 0)
                            colorselectnr = 3;
                    }
                }
                if (CheckKey(203) || t2)
                {
                    if (detrigger4 == 0)
                    {
                        detrigger4 = MaxTrigger;
                        colorselectnr++;
                        if (colorselectnr > 3)
                            colorselectnr = 0;
                    }
                }
            }
            // These two keys act whatever the Controller; with both down, Phase ends as
            // SoundOptions.
            if (CheckKey(1))
            {
                Phase = (int)Phase_.Initialisation;
            }
            if (CheckKey(59))
            {
                Phase = (int)Phase_.SoundOptions;
            }
        }
        /// <summary>
        /// Edits the three-letter high-score name of player plnr using the keyboard or joystick 0.
        /// HiScoreValue is the current letter index and wraps within 0..29. Each accepted step or
        /// confirm sets detrigger1 to 5, so held input repeats only once every few calls.
        /// </summary>
        private void ReadHiScoreInputNetwork()
        {
            ReadImmediateData();
            bool t1 = false;
            bool t2 = false;
            bool t3 = false;
            bool t4 = false;
            bool t5 = false;
            bool t6 = false;
            if (JoyStickMax > 0)
            {
                ReadJoyStick(0);
                int x = GetJoyX(0);
                int y = GetJoyY(0);
                if (y < -joymin) t1 = true;
                if (y > joymin) t2 = true;
                if (x < -joymin) t3 = true;
                if (x > joymin) t4 = true;
                t5 = GetJoyFire1(0);
                t6 = GetJoyFire2(0);
            }
            if (detrigger1 > 0) detrigger1--;
            // The first key group, stick right or stick up decrements, wrapping from 0 to 29; the
            // opposite group below increments, wrapping from 29 to 0.
            if (CheckKey(200) || CheckKey(72) || CheckKey(205) || CheckKey(77) || t4 || t1)
            {
                // The cast out of Player yields a copy of the struct, so the change only sticks
                // because pp is stored back after the check.
                PlayerTyp pp = ((PlayerTyp)(Player[plnr]));
                if (detrigger1 == 0)
                {
                    detrigger1 = 5;
                    pp.HiScoreValue--;
                    if (pp.HiScoreValue < 0)
                        pp.HiScoreValue = 29;
                }
                Player[plnr] = pp;
            }
            if (CheckKey(208) || CheckKey(80) || CheckKey(203) || CheckKey(75) || t3 || t2)
            {
                PlayerTyp pp = ((PlayerTyp)(Player[plnr]));
                if (detrigger1 == 0)
                {
                    detrigger1 = 5;
                    pp.HiScoreValue++;
                    if (pp.HiScoreValue > 29)
                        pp.HiScoreValue = 0;
                }
                Player[plnr] = pp;
            }
            // Confirm writes the value into the next of the three letters, both in the player
            // (c1..c3) and in the HiScore row at HiScoreRank. After the first and second letters
            // the value restarts at 0 and HiScorePos advances. After the third, HiScorePos becomes
            // 3 and the value stays, so later confirms still play the sound but store nothing new.
            if (CheckKey(157) || CheckKey(156) || t5 || t6)
            {
                PlayerTyp pp = ((PlayerTyp)(Player[plnr]));
                if (detrigger1 == 0)
                {
                    detrigger1 = 5;
                    PlayLobbySound(2);
                    HiScoreTyp hi = ((HiScoreTyp)(HiScore[pp.HiScoreRank]));
                    switch (pp.HiScorePos)
                    {
                        case 0:
                            pp.c1 = hi.Char1 = pp.HiScoreValue;
                            pp.HiScoreValue = 0;
                            pp.HiScorePos++;
                            break;
                        case 1:
                            pp.c2 = hi.Char2 = pp.HiScoreValue;
                            pp.HiScoreValue = 0;
                            pp.HiScorePos++;
                            break;
                        case 2:
                            pp.c3 = hi.Char3 = pp.HiScoreValue;
                            pp.HiScorePos++;
                            break;
                    }
                    // hi is also a struct copy, so the row only changes once it is written back
                    // into HiScore here.
                    HiScore[pp.HiScoreRank] = hi;
                }
                Player[plnr] = pp;
            }
        }

        /// <summary>
        /// Start screen of the four-player network mode, where the input used to start also fixes
        /// which local controller plays. A left mouse click, or key or fire on joystick 3, sets
        /// Controller and colorselectnr to 0; the other three key/joystick pairs set them to 1, 2
        /// or 3. Each start also sets PlayerMax to 4, clears the report and moves Phase to
        /// QuartettNetworkLobbyStart. The checks run in controller order, so if several start in
        /// one call, the highest index wins.
        /// </summary>
        private void ReadLobbyInputQuartettNetwork()
        {

            if (bMouse)
            {
                ReadImmediateMouseData();
                if (GetMouseButton1())
                {
                    bPause = false;
                    Phase = (int)Phase_.QuartettNetworkLobbyStart;
                    PlayLobbySound(7);
                    PlayerMax = 4;
                    colorselectnr = Controller = 0;
                    ClearReport();
                    FlushReport(0);
                    // The chosen controller's countdown gets three times MaxTrigger.
                    // ReadLobbyNetworkInput waits on that same counter before acting, so the
                    // starting press is not at once taken as a confirm there.
                    detrigger1 = MaxTrigger * 3;
                }
            }
            ReadImmediateData();
            bool t1 = false;
            bool t2 = false;
            if (JoyStickMax > 3)
            {
                ReadJoyStick(3);
                t1 = GetJoyFire1(3);
                t2 = GetJoyFire2(3);
            }
            if (CheckKey(156) || t1 || t2)
            {
                bPause = false;
                Phase = (int)Phase_.QuartettNetworkLobbyStart;
                PlayLobbySound(7);
                PlayerMax = 4;
                colorselectnr = Controller = 0;
                ClearReport();
                FlushReport(0);
                detrigger1 = MaxTrigger * 3;
            }
            t1 = false; t2 = false;
            if (JoyStickMax > 2)
            {
                ReadJoyStick(2);
                t1 = GetJoyFire1(2);
                t2 = GetJoyFire2(2);
            }
            if (CheckKey(29) || t1 || t2)
            {
                bPause = false;
                Phase = (int)Phase_.QuartettNetworkLobbyStart;
                PlayLobbySound(7);
                PlayerMax = 4;
                ClearReport();
                FlushReport(0);
                colorselectnr = Controller = 1;
                detrigger2 = MaxTrigger * 3;
            }
            t1 = false; t2 = false;
            if (JoyStickMax > 1)
            {
                ReadJoyStick(1);
                t1 = GetJoyFire1(1);
                t2 = GetJoyFire2(1);
            }
            if (CheckKey(57) || t1 || t2)
            {
                bPause = false;
                Phase = (int)Phase_.QuartettNetworkLobbyStart;
                PlayLobbySound(7);
                PlayerMax = 4;
                ClearReport();
                FlushReport(0);
                colorselectnr = Controller = 2;
                detrigger3 = MaxTrigger * 3;
            }
            t1 = false; t2 = false;
            if (JoyStickMax > 0)
            {
                ReadJoyStick(0);
                t1 = GetJoyFire1(0);
                t2 = GetJoyFire2(0);
            }
            if (CheckKey(157) || t1 || t2)
            {
                bPause = false;
                Phase = (int)Phase_.QuartettNetworkLobbyStart;
                PlayLobbySound(7);
                PlayerMax = 4;
                ClearReport();
                FlushReport(0);
                colorselectnr = Controller = 3;
                detrigger4 = MaxTrigger * 3;
            }
            // Key code 1 here ends the program: CloseGame runs first, then the form closes.
            if (CheckKey(1))
            {
                CloseGame();
                Close();
            }
            if (CheckKey(59))
            {
                Phase = (int)Phase_.SoundOptions;
            }
            if (CheckKey(60))
            {
                if ((bInternetHiScore) && (!bInternetHiScoreLoaded) && (!bInternetHiScoreLoading))
                {
                    LobbyThread = new Thread(new ThreadStart(LobbyLooker));
                    LobbyThread.Name = "Get HiScore Thread";
                    LobbyThread.Start();
                }
                Thread.Sleep(250);
            }
            if (CheckKey(61))
            {
                bPause = !bPause;
                Thread.Sleep(1000);
            }
            // Unlike during play, this toggles deathmatch both ways and needs no host check.
            if (CheckKey(62))
            {
                bDeathMatch = !bDeathMatch;
                Thread.Sleep(1000);
            }
            // Key code 63 continues a four-player game by loading the level, but only when neither
            // bGameOver nor bLoadedGameOver is set.
            if (CheckKey(63))
            {
                if (!bGameOver && !bLoadedGameOver)
                {
                    bPause = false;
                    Phase = (int)Phase_.LoadAndPlay;
                    bLoadLevel = true;
                    PlayerMax = 4;
                    if (DETAIL > 2)
                        Report("Continue 4 Player Game");
                    ClearReport();
                    FlushReport(0);
                }
            }
        }
    }
}
