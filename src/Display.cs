using System;
using System.Drawing;
using System.Windows.Forms;

namespace Tribes
{
    /// <summary>
    /// The game's own window. The engine draws each finished frame into a bitmap and hands it
    /// over with ShowFrame; the window paints it on its own thread.
    /// </summary>
    public class Display : Form
    {
        private Bitmap frame;
        private bool fresh;
        private Timer refresh = new Timer();
        private object sync = new object();

        public Display()
        {
            FormBorderStyle = FormBorderStyle.None;
            StartPosition = FormStartPosition.Manual;
            ShowInTaskbar = false;
            BackColor = Color.Black;
            DoubleBuffered = true;
            // Repaints on the window's own thread once a new frame is there.
            refresh.Interval = 15;
            refresh.Tick += delegate { if (fresh) { fresh = false; Invalidate(); } };
            refresh.Start();
        }

        // Called from the video thread: takes over the bitmap, the old one is freed.
        public void ShowFrame(Bitmap bmp)
        {
            lock (sync)
            {
                if (frame != null)
                {
                    frame.Dispose();
                }
                frame = bmp;
                fresh = true;
            }
        }

        protected override void OnFormClosed(FormClosedEventArgs e)
        {
            refresh.Stop();
            base.OnFormClosed(e);
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            lock (sync)
            {
                if (frame != null)
                {
                    e.Graphics.DrawImageUnscaled(frame, 0, 0);
                }
            }
        }
    }
}
