/*
 * Turns strings into entries in the form's shared visibleTiles array, one glyph per character,
 * placed left to right from a starting screen position. Each method begins writing at slot ti1 and
 * returns the next free slot, so callers can chain calls by passing that result as the next ti1.
 * The text methods map characters onto a block of glyphs starting at tile 1650, and the score
 * method onto a block starting at a caller-supplied tile.
 */
using System;
using System.Drawing.Drawing2D;
using System.Windows.Forms;
using Tribes;
namespace Tribes
{
    public partial class ClientGUI1 : System.Windows.Forms.Form
    {

        /// <summary>
        /// Advances 14 pixels per character. For "HI" from slot 5 at x=100 it fills slots 5 and 6
        /// at x=100 and x=114, and returns 7.
        /// </summary>
        public int VideoTextOut(string txt, int ti1, int plx, int ply)
        {
            int newtilecount = ti1;
            for (int i = 0; i < txt.Length; ++i)
            {
                // Any character not matched below keeps 44, so spaces and unlisted symbols all get
                // tile 1694.
                int baseindex = 44;

                // Upper-casing lets lowercase letters share the capital glyphs.
                var buff = txt.ToUpper()[i];
                if (buff >= (int)'A' && buff <= (int)'Z')
                    baseindex = buff - 65;
                if (buff >= (int)'0' && buff <= (int)'9')
                    baseindex = 30 + buff - 48;
                if (buff == '.')
                    baseindex = 26;
                if (buff == ',')
                    baseindex = 27;
                if (buff == '!')
                    baseindex = 28;
                if (buff == '?')
                    baseindex = 29;
                if (buff == ';')
                    baseindex = 40;
                if (buff == ':')
                    baseindex = 41;
                if (buff == '-')
                    baseindex = 43;
                if (buff == '+')
                    baseindex = 42;

                visibleTiles[newtilecount].TileIndex = 1650 + baseindex;
                visibleTiles[newtilecount].X = plx;
                visibleTiles[newtilecount].Y = ply;
                visibleTiles[newtilecount].Z = 0f;
                newtilecount++;
                plx += 14;
            }
            return newtilecount;
        }

        public int VideoTextOut2(string txt, int ti1, int plx, int ply)
        {
            // Writes two slots per character, so the returned count is ti1 plus twice the string
            // length.
            int newtilecount = ti1;
            for (int i = 0; i < txt.Length; ++i)
            {
                // Tile 1 goes at the same position as the glyph and is written first, one slot
                // ahead of it.
                visibleTiles[newtilecount].TileIndex = 1;
                visibleTiles[newtilecount].X = plx;
                visibleTiles[newtilecount].Y = ply;
                visibleTiles[newtilecount].Z = 0f;
                newtilecount++;

                int baseindex = 44;

                var buff = txt.ToUpper()[i];
                if (buff >= (int)'A' && buff <= (int)'Z')
                    baseindex = buff - 65;
                if (buff >= (int)'0' && buff <= (int)'9')
                    baseindex = 30 + buff - 48;
                if (buff == '.')
                    baseindex = 26;
                if (buff == ',')
                    baseindex = 27;
                if (buff == '!')
                    baseindex = 28;
                if (buff == '?')
                    baseindex = 29;
                if (buff == ';')
                    baseindex = 40;
                if (buff == ':')
                    baseindex = 41;
                if (buff == '-')
                    baseindex = 43;
                if (buff == '+')
                    baseindex = 42;

                visibleTiles[newtilecount].TileIndex = 1650 + baseindex;
                visibleTiles[newtilecount].X = plx;
                visibleTiles[newtilecount].Y = ply;
                visibleTiles[newtilecount].Z = 0f;
                newtilecount++;
                plx += 14;
            }
            return newtilecount;
        }

        public int VideoScoreOut(int ScoreBase, string txt, int ti1, int plx, int ply)
        {
            int newtilecount = ti1;
            for (int i = 0; i < txt.Length; ++i)
            {
                // Non-digit characters keep the bare ScoreBase tile and still use a slot and an
                // 11-pixel step.
                int baseindex = ScoreBase;

                var buff = txt.ToUpper()[i];
                if (buff >= (int)'0' && buff <= (int)'9')
                    baseindex += buff - 48;

                visibleTiles[newtilecount].TileIndex = baseindex;
                visibleTiles[newtilecount].X = plx;
                visibleTiles[newtilecount].Y = ply;
                visibleTiles[newtilecount].Z = 0f;
                newtilecount++;
                plx += 11;
            }
            return newtilecount;
        }
    }
}
