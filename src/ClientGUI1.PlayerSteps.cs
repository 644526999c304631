/*
 * Prepares the cells around a player's start corner and handles the tile effects of a single step,
 * all on the shared gameBoard grid. ShowWorriors clears a short column of cells beside player p's
 * corner, gives them random ground and a bunker tile, then writes four teleporters at fixed cells.
 * FreeWayP takes FreeWay8's passability answer and overrides it for special ground or foreground
 * tiles. DoFootsteps swaps certain floor tiles for a variant chosen by dir and plays a sound
 * picked from the position.
 */
using System;
using System.Windows.Forms;
using System.Runtime.InteropServices;  // für DLLImport
using System.Threading;    // für Thread
using System.Drawing.Drawing2D;
using System.Drawing.Imaging;

namespace Tribes {
    public partial class ClientGUI1 : Form {

        /// <summary>
        /// Also resets ShowWorriorCtr to 400. Players 0 and 1 use row 7 as the base row, players 2
        /// and 3 use row 0. Players 0 and 3 work at column 12 with neighbour column 13. The others
        /// use column 2 with neighbour column 1, which is x2's starting value.
        /// </summary>
        public void ShowWorriors(int p) {
            int x, y, mo;
            ShowWorriorCtr = 400;
            Random R = new Random();
            ClientGUI1.PlayerTyp PP = (ClientGUI1.PlayerTyp)Player[p];
            int x2 = 1;
            int Dir = (int)Math.Floor((double)R.Next(4));
            TPlayerTyp TypP = (TPlayerTyp)PT[PP.Typ];
            if (PP.Typ < 3) mo = PP.Modus;
            int mlive = PP.Live; if (PP.Modus > 0) mlive--;
            if (mlive < 0) mlive = 0;
            x = 2; y = 7;
            if (p < 2) {
                if (p == 0) {
                    x = 12; x2 = 13;
                    gameBoard[x, y - 1].Ground = ClientGUI1.TileIndex.StdBunkerL;
                } else {
                    gameBoard[x, y - 1].Ground = ClientGUI1.TileIndex.StdBunkerR;
                }
                gameBoard[x, y].Middle = ClientGUI1.TileIndex.Empty;
                // R.Next(4)+1 gives 1 to 4, so each cleared cell gets one of ground tiles 2233 to
                // 2236. Each cell is drawn separately from the Random created at the top of the
                // method.
                gameBoard[x, y].Ground = (ClientGUI1.TileIndex)(2232 + R.Next(4) + 1);
                // For the bottom corners the neighbour column is cleared on rows 5, 6 and 7.
                gameBoard[x2, 7].Middle = ClientGUI1.TileIndex.Empty;
                gameBoard[x2, 7].Ground = (ClientGUI1.TileIndex)(2232 + R.Next(4) + 1);
                gameBoard[x2, 6].Middle = ClientGUI1.TileIndex.Empty;
                gameBoard[x2, 6].Ground = (ClientGUI1.TileIndex)(2232 + R.Next(4) + 1);
                gameBoard[x2, 5].Middle = ClientGUI1.TileIndex.Empty;
                gameBoard[x2, 5].Ground = (ClientGUI1.TileIndex)(2232 + R.Next(4) + 1);

            } else {
                y = 0;
                if (p == 3) {
                    x = 12; x2 = 13;
                    gameBoard[x, y + 1].Ground = ClientGUI1.TileIndex.StdBunkerLB;
                } else {
                    x = 2;
                    gameBoard[x, y + 1].Ground = ClientGUI1.TileIndex.StdBunkerR;
                }
                gameBoard[x, y].Middle = ClientGUI1.TileIndex.Empty;
                gameBoard[x, y].Ground = (ClientGUI1.TileIndex)(2232 + R.Next(4) + 1);
                // For the top corners, row 0 of the neighbour column is cleared only when the
                // player's Typ is 3. Rows 1 and 2 are cleared in every case.
                if (PP.Typ == 3) {
                    gameBoard[x2, 0].Middle = ClientGUI1.TileIndex.Empty;
                    gameBoard[x2, 0].Ground = (ClientGUI1.TileIndex)(2232 + R.Next(4) + 1);
                }
                gameBoard[x2, 1].Middle = ClientGUI1.TileIndex.Empty;
                gameBoard[x2, 1].Ground = (ClientGUI1.TileIndex)(2232 + R.Next(4) + 1);
                gameBoard[x2, 2].Middle = ClientGUI1.TileIndex.Empty;
                gameBoard[x2, 2].Ground = (ClientGUI1.TileIndex)(2232 + R.Next(4) + 1);

            }
            // These four cells are the same for every p and are written last, so they keep the
            // teleporter ground whatever was set on them above.
            gameBoard[2, 1].Ground = ClientGUI1.TileIndex.TeleporterI;
            gameBoard[12, 1].Ground = ClientGUI1.TileIndex.TeleporterO;
            gameBoard[2, 6].Ground = ClientGUI1.TileIndex.TeleporterL;
            gameBoard[12, 6].Ground = ClientGUI1.TileIndex.TeleporterR;
        }


        /// <summary>
        /// If x or y is outside 0 to MAX_Lab-1, the special-tile checks are skipped and FreeWay8's
        /// value is returned unchanged.
        /// </summary>
        public int FreeWayP(int x, int y, int dir, bool bGates) {
            int ghost = FreeWay8(x, y, dir, bGates);
            if (x < MAX_Lab && y < MAX_Lab) {
                if (x >= 0 && y >= 0) {
                    // Because of the minus one, the test matches Ground values 15152 to 15300. For
                    // example, Ground 15200 gives GIndex 15199, and the result becomes 4.
                    int GIndex = (int)(gameBoard[x, y].Ground - 1);
                    if (GIndex > 15150 && GIndex < 15300) ghost = 4;
                    // Any foreground from ForgroundLiane2_1 to ForgroundLiane2_8, inclusive, also
                    // forces 4.
                    if ((int)gameBoard[x, y].Foreground >= (int)ClientGUI1.TileIndex.ForgroundLiane2_1 && (int)gameBoard[x, y].Foreground <= (int)ClientGUI1.TileIndex.ForgroundLiane2_8) ghost = 4;
                }
            }
            return ghost;
        }


        /// <summary>
        /// Indexes gameBoard without a bounds check, so x and y must lie on the board. The term
        /// (x+y)%3 adds 0 to 2 to one of three sound bases. For x=3 and y=5 it gives 2, so a plain
        /// floor plays sound 98.
        /// </summary>
        public void DoFootsteps(int x, int y, int dir) {
            if (gameBoard[x, y].Floor == (ClientGUI1.TileIndex)18466 | gameBoard[x, y].Floor == (ClientGUI1.TileIndex)18495 | gameBoard[x, y].Floor == (ClientGUI1.TileIndex)18510 | ((int)gameBoard[x, y].Floor >= (int)ClientGUI1.TileIndex.__61_06_03 & (int)gameBoard[x, y].Floor <= (int)ClientGUI1.TileIndex.__61_06_0B)) {
                // A matched floor becomes the tile dir positions after __61_06_03, with sound base
                // 102.
                gameBoard[x, y].Floor = (ClientGUI1.TileIndex)((int)ClientGUI1.TileIndex.__61_06_03 + dir);
                PlayFightSound(x, y, 102 + (x + y) % 3);
            } else if (gameBoard[x, y].Floor == (ClientGUI1.TileIndex)18973 | ((int)gameBoard[x, y].Floor >= (int)ClientGUI1.TileIndex.FloorType1_1 & (int)gameBoard[x, y].Floor <= 19103)) {
                // The second floor group is replaced relative to FloorType1_1 in the same way,
                // with sound base 99.
                gameBoard[x, y].Floor = (ClientGUI1.TileIndex)((int)ClientGUI1.TileIndex.FloorType1_1 + dir);
                PlayFightSound(x, y, 99 + (x + y) % 3);
            } else
                PlayFightSound(x, y, 96 + (x + y) % 3);
        }
    }
}
