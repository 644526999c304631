using System.Collections;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using Xunit;

namespace Tribes.Tests
{
    // The shop in the start room of a dungeon level from Dungeon 1 on: placed closed, opened by
    // the first new wave, entered by a hero facing it, worked with the hero's keys.
    [Collection("files")]
    public class ShopTests
    {
        // One pass of the game loop's reader with this scan code held, as the engine hands the
        // keys on, then passes with none until the key may act again.
        static void Keys(ClientGUI1 gui, int code)
        {
            Dictionary<int, int> held = (Dictionary<int, int>)ViewTests.Field(gui, "engHeld");
            held[0] = code;
            ViewTests.Call(gui, "ReadUserInputQuartett");
            held.Clear();
            for (int i = 0; i < gui.MaxTrigger; i++) ViewTests.Call(gui, "ReadUserInputQuartett");
        }

        [Fact]
        public void HeroEntersOpenShopBuysAndLeaves()
        {
            try
            {
                using (ClientGUI1 gui = DungeonTests.NewGame(1))
                {
                    // As Phase 12 goes on to Dungeon 1; the heroes enter level 1 with the shop.
                    gui.Dungeon = 1;
                    gui.NewLevel();
                    DungeonTests.Tick(gui, ClientGUI1.MODE.entering);
                    Assert.Equal(1, gui.Level);
                    int sx = gui.shopx, sy = gui.shopy;

                    // Hero 1 (WASD, fire left Ctrl) left of the shop cell, facing it: closed, it
                    // stays outside.
                    ClientGUI1.PlayerTyp pl = (ClientGUI1.PlayerTyp)gui.Player[1];
                    pl.Modus = (int)ClientGUI1.MODE.playing;
                    pl.x = sx - 1; pl.y = sy; pl.dx = 0; pl.dy = 0; pl.dir = 2; pl.dir2 = -1;
                    pl.Score = 1000; pl.Power = 1;
                    gui.Player[1] = pl;
                    gui.WorkPlayers();
                    Assert.Equal((int)ClientGUI1.MODE.playing, ((ClientGUI1.PlayerTyp)gui.Player[1]).Modus);

                    // A dead monster's new wave with the quotas used up opens the shop.
                    ClientGUI1.MonsterTyp m = (ClientGUI1.MonsterTyp)gui.Monster[0];
                    m.Modus = 2; m.CountDown = 0; m.lvl = 1;
                    gui.Monster[0] = m;
                    gui.WorkMonsters();
                    Assert.Equal(ClientGUI1.TileIndex.ShopTeleport, gui.gameBoard[sx, sy].Ground);
                    gui.WorkPlayers();
                    Assert.Equal((int)ClientGUI1.MODE.in_shop, ((ClientGUI1.PlayerTyp)gui.Player[1]).Modus);
                    Assert.Equal(1, gui.shoppl);
                    for (int t = 0; t < 50; t++) gui.WorkPlayers();

                    // D moves the cursor to row 0, column 1; the frame shows the grid with it there.
                    Keys(gui, 32);
                    Assert.Equal(0, gui.shoprow);
                    Assert.Equal(1, gui.shopcol);
                    ViewTests.Call(gui, "UpdateVisibleTiles");
                    HashSet<Point> grid = new HashSet<Point>();
                    Point cursor = Point.Empty;
                    foreach (object t in (IList)ViewTests.Field(gui, "engFrame"))
                    {
                        Point at = new Point((int)ViewTests.Field(t, "X"), (int)ViewTests.Field(t, "Y"));
                        int i = (int)ViewTests.Field(t, "Index");
                        if (i == (int)ClientGUI1.TileIndex.ShopTeleport - 1) grid.Add(at);
                        if (i == gui.VideoCursor && grid.Contains(at)) cursor = at;
                    }
                    for (int r = 0; r < 7; r++)
                        for (int c = 0; c < 10; c++)
                            Assert.Contains(new Point(cursor.X + (c - 1) * 32, cursor.Y + r * 32), grid);

                    // Fire buys 1 power for 100.
                    Keys(gui, 29);
                    pl = (ClientGUI1.PlayerTyp)gui.Player[1];
                    Assert.Equal(900, pl.Score);
                    Assert.Equal(2, pl.Power);

                    // A weapon already held (row 3, column 0) or a full stock of scrolls (row 4,
                    // column 4) is not sold again: fire there costs nothing.
                    pl.Score = 20000; pl.Weapon = 1;
                    pl.Scrolls = ((ClientGUI1.TPlayerTyp)gui.PT[pl.Typ]).MaxScroll;
                    gui.Player[1] = pl;
                    Keys(gui, 30);
                    for (int k = 0; k < 3; k++) Keys(gui, 31);
                    Keys(gui, 29);
                    Keys(gui, 31);
                    for (int k = 0; k < 4; k++) Keys(gui, 32);
                    Keys(gui, 29);
                    Assert.Equal(20000, ((ClientGUI1.PlayerTyp)gui.Player[1]).Score);
                    for (int k = 0; k < 4; k++) Keys(gui, 17);
                    for (int k = 0; k < 3; k++) Keys(gui, 30);

                    // A back to column 0 and fire: out, left of the shop, facing left.
                    Keys(gui, 30);
                    Keys(gui, 29);
                    pl = (ClientGUI1.PlayerTyp)gui.Player[1];
                    Assert.Equal((int)ClientGUI1.MODE.playing, pl.Modus);
                    Assert.Equal(-1, gui.shoppl);
                    Assert.Equal(new Point(sx - 1, sy), new Point(pl.x, pl.y));
                    Assert.Equal(6, pl.dir);

                    // Saved closed, loaded: LoadLevel finds the shop cell again and opens it.
                    gui.gameBoard[sx, sy].Ground = ClientGUI1.TileIndex.shopRoom_store_or_pub;
                    gui.SaveLevel();
                    gui.shopx = 0; gui.shopy = 0;
                    gui.LoadLevel();
                    Assert.Equal(new Point(sx, sy), new Point(gui.shopx, gui.shopy));
                    Assert.Equal(ClientGUI1.TileIndex.ShopTeleport, gui.gameBoard[sx, sy].Ground);
                }
            }
            finally
            {
                File.Delete("Autosave.dow");
            }
        }
    }
}
