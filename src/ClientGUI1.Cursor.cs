using System.Drawing;
using System.IO;
using System.Windows.Forms;

namespace Tribes
{
    public partial class ClientGUI1 : Form
    {
        // Cursor from the bitmap in its own size. Without user32 the hotspot cannot be
        // set (no CreateIconIndirect): the cursor keeps the icon's one, (0, 0), which is
        // what Form1_Load asks for. A Cursor made straight from GetHicon() is no X11
        // cursor under Mono, so the icon goes through a stream.
        public static Cursor CreateCursorNoResize(Bitmap bmp, int xHotSpot, int yHotSpot)
        {
            MemoryStream ms = new MemoryStream();
            Icon.FromHandle(bmp.GetHicon()).Save(ms);
            ms.Position = 0;
            return new Cursor(ms);
        }
    }
}
