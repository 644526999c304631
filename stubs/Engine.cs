// Stand-in for the game's native video, sound and input engine, which is not part of this
// source. It keeps the calls of the game working: the tiles of each frame are drawn as plain
// coloured 32 x 32 cells into the game window D (there is no art), keys and mouse come from
// the game's own windows, there are no joysticks, and the sounds stay silent.
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Threading;
using System.Windows.Forms;

namespace Tribes
{
    public partial class ClientGUI1 : IMessageFilter
    {
        // ---- Video ----

        private struct EngineTile
        {
            public int X, Y, Index;
        }

        private List<EngineTile> engTiles = new List<EngineTile>();     // frame being built
        private List<EngineTile> engFrame = new List<EngineTile>();     // last flushed frame
        private bool engDoubled;
        private Color engBack = Color.Black;
        private volatile bool engFresh;
        private volatile bool engReady;
        private volatile bool engTilesEnabled;

        // Body of the video thread: draws the last flushed frame into D whenever it or the back
        // colour changed, until the game ends.
        public void Video()
        {
            if (bFull)
            {
                D.BeginInvoke(new MethodInvoker(delegate { D.Bounds = Screen.PrimaryScreen.Bounds; }));
            }
            Dictionary<int, Brush> brushes = new Dictionary<int, Brush>();
            engFresh = true;
            while (WorkerAlive && !D.IsDisposed)
            {
                if (engFresh)
                {
                    engFresh = false;
                    Bitmap bmp = new Bitmap(Math.Max(1, GetVideoWidth()), Math.Max(1, GetVideoHeight()));
                    using (Graphics g = Graphics.FromImage(bmp))
                    {
                        lock (engFrame)
                        {
                            g.Clear(engBack);
                            int f = engDoubled ? 2 : 1;
                            for (int i = 0; engTilesEnabled && i < engFrame.Count; i++)
                            {
                                EngineTile t = engFrame[i];
                                Brush b;
                                if (!brushes.TryGetValue(t.Index, out b))
                                {
                                    // A colour of its own for each tile index.
                                    uint h = (uint)t.Index * 2654435761u;
                                    b = new SolidBrush(Color.FromArgb((int)(h >> 24), (int)(h >> 16) & 255, (int)(h >> 8) & 255));
                                    brushes[t.Index] = b;
                                }
                                g.FillRectangle(b, t.X * f, t.Y * f, 32 * f, 32 * f);
                            }
                        }
                    }
                    D.ShowFrame(bmp);
                    engReady = true;
                }
                Thread.Sleep(10);
            }
        }

        public bool GetReady()
        {
            return engReady;
        }

        // Tiles are drawn only once enabled; before, the frames show the back colour alone.
        public void SettilesEnabled(bool enabled)
        {
            engTilesEnabled = enabled;
            engFresh = true;
        }

        public void ClearTiles()
        {
            engTiles.Clear();
        }

        public void AddTile(float x, float y, float z, int tile)
        {
            EngineTile t;
            t.X = (int)x;
            t.Y = (int)y;
            t.Index = tile;
            engTiles.Add(t);
        }

        // Hands the built frame to the video thread; doubled draws 64 x 64 cells at twice the
        // positions. Returns the number of tiles in the frame.
        public int FlushTiles(bool doubled)
        {
            lock (engFrame)
            {
                engFrame.Clear();
                engFrame.AddRange(engTiles);
                engDoubled = doubled;
            }
            engFresh = true;
            return engTiles.Count;
        }

        public int GetVideoWidth()
        {
            return bFull ? Screen.PrimaryScreen.Bounds.Width : D.ClientSize.Width;
        }

        public int GetVideoHeight()
        {
            return bFull ? Screen.PrimaryScreen.Bounds.Height : D.ClientSize.Height;
        }

        public void SetVideoBackColor(int r, int g, int b)
        {
            engBack = Color.FromArgb(r, g, b);
            engFresh = true;
        }

        // The engine's text report is not drawn by this stand-in, so clearing and flushing it
        // leave nothing to do.
        public void ClearReport()
        {
        }

        public void FlushReport(int x)
        {
        }

        // ---- Input ----

        private Dictionary<int, int> engHeld = new Dictionary<int, int>();  // key code in lParam -> scan code
        private HashSet<int> engKeys = new HashSet<int>();
        private int engWheel;
        private int engMouseZ;
        private MouseButtons engButtons;

        // Hooks the keys and the wheel of both game windows. No joysticks: returns 0.
        public int InitializeInputDevices()
        {
            Application.AddMessageFilter(this);
            Deactivate += delegate { lock (engHeld) engHeld.Clear(); };
            D.Deactivate += delegate { lock (engHeld) engHeld.Clear(); };
            return 0;
        }

        public bool PreFilterMessage(ref Message m)
        {
            int l = (int)(long)m.LParam;
            switch (m.Msg)
            {
                case 0x100: // WM_KEYDOWN
                case 0x104: // WM_SYSKEYDOWN
                    int code = EngineScanCode((Keys)(int)(long)m.WParam, (l >> 16) & 0xFF);
                    lock (engHeld) engHeld[(l >> 16) & 0xFF] = code;
                    break;
                case 0x101: // WM_KEYUP
                case 0x105: // WM_SYSKEYUP
                    // Released by the key's code in lParam, not by its Keys value: Mono may report
                    // another Keys value (keypad with NumLock off) and extended bit on release.
                    lock (engHeld) engHeld.Remove((l >> 16) & 0xFF);
                    break;
                case 0x20A: // WM_MOUSEWHEEL
                    Interlocked.Add(ref engWheel, (short)((long)m.WParam >> 16));
                    break;
            }
            return false;
        }

        // DirectInput scan code of a key. Under Mono/X11 bits 16-23 of lParam hold the X keycode,
        // which tells the keypad (0x4F-0x5B, whatever NumLock says), keypad Enter (0x68), right
        // Ctrl (0x69) and right Shift (0x3E) from the keys that share their Keys value.
        private static int EngineScanCode(Keys k, int xkey)
        {
            if (xkey >= 0x4F && xkey <= 0x5B) return xkey - 8;
            if (k == Keys.Return) return xkey == 0x68 ? 156 : 28;
            if (k == Keys.ControlKey || k == Keys.LControlKey || k == Keys.RControlKey)
                return (xkey == 0x69 || k == Keys.RControlKey) ? 157 : 29;
            if (k >= Keys.D1 && k <= Keys.D9) return 2 + (k - Keys.D1);
            if (k >= Keys.F1 && k <= Keys.F10) return 59 + (k - Keys.F1);
            int i = "QWERTYUIOP".IndexOf((char)k);
            if (i >= 0) return 16 + i;
            i = "ASDFGHJKL".IndexOf((char)k);
            if (i >= 0) return 30 + i;
            i = "ZXCVBNM".IndexOf((char)k);
            if (i >= 0) return 44 + i;
            switch (k)
            {
                case Keys.Escape: return 1;
                case Keys.D0: return 11;
                case Keys.Back: return 14;
                case Keys.Tab: return 15;
                case Keys.ShiftKey: return xkey == 0x3E ? 54 : 42;
                case Keys.LShiftKey: return 42;
                case Keys.RShiftKey: return 54;
                case Keys.Menu: return 56;
                case Keys.Space: return 57;
                case Keys.F11: return 87;
                case Keys.F12: return 88;
                case Keys.NumPad7: return 71;
                case Keys.NumPad8: return 72;
                case Keys.NumPad9: return 73;
                case Keys.Subtract: return 74;
                case Keys.NumPad4: return 75;
                case Keys.NumPad5: return 76;
                case Keys.NumPad6: return 77;
                case Keys.Add: return 78;
                case Keys.NumPad1: return 79;
                case Keys.NumPad2: return 80;
                case Keys.NumPad3: return 81;
                case Keys.NumPad0: return 82;
                case Keys.Decimal: return 83;
                case Keys.Home: return 199;
                case Keys.Up: return 200;
                case Keys.PageUp: return 201;
                case Keys.Left: return 203;
                case Keys.Right: return 205;
                case Keys.End: return 207;
                case Keys.Down: return 208;
                case Keys.PageDown: return 209;
                case Keys.Insert: return 210;
                case Keys.Delete: return 211;
            }
            return 0;
        }

        // Snapshot of the keys held now; CheckKey answers from it.
        public void ReadImmediateData()
        {
            lock (engHeld) engKeys = new HashSet<int>(engHeld.Values);
        }

        public bool CheckKey(int code)
        {
            return engKeys.Contains(code);
        }

        // Snapshot of the mouse buttons and of the wheel movement since the last read.
        public void ReadImmediateMouseData()
        {
            engButtons = Control.MouseButtons;
            engMouseZ = Interlocked.Exchange(ref engWheel, 0);
        }

        public int GetMouseZ()
        {
            return engMouseZ;
        }

        public bool GetMouseButton1()
        {
            return (engButtons & MouseButtons.Left) != 0;
        }

        public bool GetMouseButton2()
        {
            return (engButtons & MouseButtons.Right) != 0;
        }

        public bool GetMouseButton3()
        {
            return (engButtons & MouseButtons.Middle) != 0;
        }

        // No joystick is attached: centred axes, no fire.
        public void ReadJoyStick(int joy)
        {
        }

        public int GetJoyX(int joy) { return 0; }
        public int GetJoyY(int joy) { return 0; }
        public int GetJoyX2(int joy) { return 0; }
        public int GetJoyY2(int joy) { return 0; }
        public bool GetJoyFire1(int joy) { return false; }
        public bool GetJoyFire2(int joy) { return false; }
        public bool GetJoyFire3(int joy) { return false; }
        public bool GetJoyFire4(int joy) { return false; }

        // ---- Sound (silent) ----

        // The list of sounds, indexed by sound number: the variant ReplaceSound set and whether
        // the sound loops.
        private static List<int> engSoundVariant = new List<int>();
        private static List<bool> engSoundLoop = new List<bool>();
        private static bool engMute;

        private static int EngineSound(int nr)
        {
            lock (engSoundVariant)
            {
                while (engSoundVariant.Count <= nr)
                {
                    engSoundVariant.Add(0);
                    engSoundLoop.Add(false);
                }
            }
            return nr;
        }

        // Loads the list with every sound number; 0 means ok.
        public static int InitDirectSound()
        {
            foreach (int nr in Enum.GetValues(typeof(SoundFile)))
            {
                EngineSound(nr);
            }
            return 0;
        }

        public static void SetMute(bool mute)
        {
            engMute = mute;
        }

        public static void PlayLobbySound(int nr)
        {
            EngineSound(nr);
        }

        public static void PlayCSound(int nr, int frequency, int pan, int volume, bool loop)
        {
            engSoundLoop[EngineSound(nr)] = loop;
        }

        public static void ControlCSound(int nr, int frequency, int pan, int volume)
        {
            EngineSound(nr);
        }

        public static void PlayFightSound2(int x, int y, int nr)
        {
            EngineSound(nr);
        }

        // Starts a looping sound; the handle is its number in the list.
        public static int PlayLoopSound(int x, int y, int nr)
        {
            engSoundLoop[EngineSound(nr)] = true;
            return nr;
        }

        public static void StopSound(int nr)
        {
            if (nr < 0) return;
            engSoundLoop[EngineSound(nr)] = false;
        }

        public static void ReplaceSound(int nr, int variant)
        {
            engSoundVariant[EngineSound(nr)] = variant;
        }

        public static int GetSoundlistCount()
        {
            return engSoundVariant.Count;
        }
    }
}
