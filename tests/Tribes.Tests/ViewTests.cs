using System.Collections;
using System.Drawing;
using System.Reflection;
using System.Windows.Forms;
using Xunit;

namespace Tribes.Tests
{
    // The running game's frame as the game loop draws it (UpdateVisibleTiles) and the mouse reader
    // that turns a pointer over it back into a board cell.
    public class ViewTests
    {
        internal static object Call(ClientGUI1 gui, string name)
        {
            return typeof(ClientGUI1).GetMethod(name, BindingFlags.NonPublic | BindingFlags.Instance).Invoke(gui, null);
        }

        internal static object Field(object o, string name)
        {
            return o.GetType().GetField(name, BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance).GetValue(o);
        }

        [Fact]
        public void FrameShowsHeroOnItsCellAndPointerThereNamesThatCell()
        {
            using (ClientGUI1 gui = DungeonTests.NewGame(1))
            {
                // A hero joins (wait) and one tick of play puts it on the board, running.
                ClientGUI1.PlayerTyp pl = (ClientGUI1.PlayerTyp)gui.Player[0];
                pl.bActivated = true;
                pl.Modus = (int)ClientGUI1.MODE.wait;
                gui.Player[0] = pl;
                gui.WorkPlayers();
                pl = (ClientGUI1.PlayerTyp)gui.Player[0];
                Assert.Equal((int)ClientGUI1.MODE.running, pl.Modus);
                ClientGUI1.TPlayerTyp pt = (ClientGUI1.TPlayerTyp)gui.PT[pl.Typ];
                int heroTile = pt.AnimatWalk + pl.Animat % pt.AnimatWalkLenght + pl.dir * 15;

                // A mark on the hero's cell, a tile found nowhere else on the board.
                const int mark = 9999;
                gui.gameBoard[pl.x, pl.y].Middle = (ClientGUI1.TileIndex)(mark + 1);

                // The frame as the engine got it (AddTile / FlushTiles): the hero's tile once, at
                // the mark's place (plus the hero's step offset dx, dy).
                Call(gui, "UpdateVisibleTiles");
                IList frame = (IList)Field(gui, "engFrame");
                int f = (bool)Field(gui, "engDoubled") ? 2 : 1;
                object hero = null, cell = null;
                foreach (object t in frame)
                {
                    int i = (int)Field(t, "Index");
                    if (i == heroTile || i == mark)
                    {
                        Assert.Null(i == heroTile ? hero : cell);
                        if (i == heroTile) hero = t; else cell = t;
                    }
                }
                Assert.NotNull(hero);
                Assert.NotNull(cell);
                int hx = (int)Field(hero, "X") - pl.dx, hy = (int)Field(hero, "Y") - pl.dy;
                Assert.Equal((int)Field(cell, "X"), hx);
                Assert.Equal((int)Field(cell, "Y"), hy);

                // The pointer in the middle of the hero's drawn cell; the next frame sets xoc and
                // yoc, then the mouse reader of the game loop names the hero's cell.
                Cursor.Position = new Point(gui.D.Left + (hx + 16) * f, gui.D.Top + (hy + 16) * f);
                gui.MouseX = Cursor.Position.X;
                gui.MouseY = Cursor.Position.Y;
                Call(gui, "UpdateVisibleTiles");
                gui.bMouse = true;
                Call(gui, "ReadUserInputQuartett");
                Assert.Equal(pl.x, gui.CursorWayX);
                Assert.Equal(pl.y, gui.CursorWayY);
            }
        }
    }
}
