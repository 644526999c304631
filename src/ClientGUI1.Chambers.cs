/*
 * Paints a randomly sized rectangle of new ground tiles onto the 128×128 board and checks
 * coordinates against an 8×8×16 chamber grid. Area changes only Block cells: a first pass follows
 * a row that drifts randomly, and a second pass fills the rest of the rectangle.
 */
namespace Tribes
{
    public partial class ClientGUI1 : System.Windows.Forms.Form
    {
        public void Area(int i, int j, int v, int r, int s)
        {
            // Each side is s/2+1 plus RandNext(s); for example, s=6 gives 4 plus RandNext(6).
            int width = this.RandNext(s) + s / 2 + 1;
            int height = this.RandNext(s) + s / 2 + 1;
            int row = i;
            for (int k = i; k < i + width; k++)
            {
                for (int l = j; l < j + height; l++)
                {
                    // row is never reset to k, so it shifts by RandNext(3)-1 at every cell across
                    // the whole rectangle.
                    row = row + this.RandNext(3) - 1;
                    if (row >= 0 && row < 128 && l < 128 && this.gameBoard[row, l].Ground == ClientGUI1.TileIndex.Block)
                    {
                        // The new tile is v+1 plus RandNext(r), so r sets how many neighbouring
                        // tile values can appear.
                        this.gameBoard[row, l].Ground = (ClientGUI1.TileIndex)((int)(v + this.RandNext(r)) + 1);
                        if (this.RandNext(20) == 0)
                        {
                            // Only cells converted in this drifting pass can receive the Middle
                            // overlay.
                            this.gameBoard[row, l].Middle = (ClientGUI1.TileIndex)383;
                        }
                    }
                }
            }
            // Block cells the drift missed in the rectangle get tile 2105 plus RandNext(12).
            for (int n = i; n < i + width; n++)
            {
                for (int o = j; o < j + height; o++)
                {
                    if (n >= 0 && n < 128 && o < 128 && this.gameBoard[n, o].Ground == ClientGUI1.TileIndex.Block)
                    {
                        this.gameBoard[n, o].Ground = (ClientGUI1.TileIndex)((int)(2104 + this.RandNext(12)) + 1);
                    }
                }
            }
        }

        public bool FreeChamber(int z, int x, int y)
        {
            bool isFree = false;
            // Bounds are tested before indexing, so out-of-range input returns false instead of
            // throwing. The parameters come in z,x,y order, but the array is indexed [x,y,z].
            if (x >= 0 && x <= 7 && y >= 0 && y <= 7 && z >= 0 && z < 16 && this.Chamber[x, y, z] == 0)
            {
                isFree = true;
            }
            return isFree;
        }

        public bool InsideChamber(int z, int x, int y)
        {
            bool isInside = false;
            // These are the same bounds as FreeChamber, without the occupancy check.
            if (x >= 0 && x <= 7 && y >= 0 && y <= 7 && z >= 0 && z < 16)
            {
                isInside = true;
            }
            return isInside;
        }
    }
}
