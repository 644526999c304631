/*
 * Runs the main window: the start-up form, the timer-driven phase loop, window sizing for the
 * display form D, and local and online high-score tables. Form load fills in addresses, screen
 * size and tooltips and creates D. In auto-start mode it arms timer1 with Phase -1; otherwise the
 * start, join and continue buttons set IP, port and difficulty and arm it the same way. On each
 * tick timer1 dispatches on the shared Phase value: -1 calls StartVideo, which launches the game
 * and video threads and sets Phase 1; Phase 1 sets up sound, input and scores, then parks at Phase
 * 16 and stops the timer. Online scores are fetched on a worker thread through flags that
 * CheckFullScreen polls, and that thread may move Phase to 18. Report and ShowRand let any thread
 * write to the UI.
 */
using System;
using System.Collections;
using System.Configuration;
using System.Data;
using System.Drawing;
using System.IO;
using System.Text;
using System.Windows.Forms;
using System.Net;
using System.Threading;
using System.IO.Ports;
using System.Net.Sockets;
using System.Net.NetworkInformation;
using System.Security.Cryptography; 

namespace Tribes
{
    public partial class ClientGUI1 : Form
    {
        /// <summary>
        /// Runs once at load. D must exist before the cursor assignments at the end, which set
        /// D.Cursor. The network block further down reads the comboBoxIP selection made earlier in
        /// this method.
        /// </summary>
        private void Form1_Load(object sender, EventArgs e)
        {
            // In auto-start mode the report panel is dropped and the picture takes the whole form.
            if (bAutoStart)
            {
                pan_Report.Hide();
                pictureBox1.Dock = DockStyle.Fill;
            }

            cb_Difficulty.SelectedIndex = 0;

            if (bNetwork)
            {
                // The host name is also used as the default player name.
                String strHostName = Dns.GetHostName();
                txt_Name.Text = strHostName;

                IPHostEntry ipEntry = Dns.GetHostEntry(strHostName);
                // Loopback is always the first item, so the list is never empty. It is not
                // selected here, though.
                comboBoxIP.Items.Add("127.0.0.1");
                int nr;
                byte[] bytes;

                foreach (IPAddress addr in ipEntry.AddressList)
                {
                    // Address families are compared by their names. Any address that is not IPv6
                    // gets its family reported.
                    if ((addr.AddressFamily.ToString()) != (System.Net.Sockets.ProtocolFamily.InterNetworkV6.ToString()))
                    {   
                        Report(addr.AddressFamily.ToString());
                    }
                    // Every address is listed, IPv6 included, but only non-IPv6 ones become the
                    // selection, so the last non-IPv6 address in the host entry wins.
                    nr = comboBoxIP.Items.Add(addr.ToString());
                    if ((addr.AddressFamily.ToString()) != (System.Net.Sockets.ProtocolFamily.InterNetworkV6.ToString()))
                    {
                        comboBoxIP.SelectedIndex = nr;
                        strHostName = "";
                        bytes = addr.GetAddressBytes();
                        for (int i = 0; i < bytes.Length; i++)
                        {
                            strHostName = strHostName + " " + bytes[i];
                        }
                        Report(strHostName);
                    }
                }
            }

            // A Program Files path containing "(x86)" is taken as the sign of a 64-bit system.
            if (Environment.GetFolderPath(Environment.SpecialFolder.ProgramFiles).Contains("(x86)"))
            {
                chk_x64.Checked = true;
                Report("64bit system detected");
            }

            int dd;
            int dc; 

            // There are three cases. If bVariableScreen is false the size is fixed at 1024x768.
            // With several monitors the wider working area of screens 0 and 1 is used. Otherwise
            // the primary working area is used.
            if (bVariableScreen == false)
            {
                txt_Width.Text = ("1024");
                txt_Height.Text = ("768");
            }
            else if (Screen.AllScreens.Length > 1)
            {
                 dd = Screen.AllScreens[0].WorkingArea.Width;
                 dc = Screen.AllScreens[0].WorkingArea.Height;

                // Only the first two screens are compared. For example, working widths of 1920 and
                // 2560 give 2560 and that screen's height.
                if (Screen.AllScreens[1].WorkingArea.Width > dd)
                {
                     dd = Screen.AllScreens[1].WorkingArea.Width;
                     dc = Screen.AllScreens[1].WorkingArea.Height;
                }

                txt_Width.Text = ("" + dd);
                txt_Height.Text = ("" + dc);
                button3.Text = ("" + dd+" x "+dc);
                // A detected size of exactly 1024x768 would repeat the fixed-size choice, so
                // button3 is hidden.
                if ((dd == 1024) && (dc == 768))
                {
                    button3.Hide();
                }
            }
            else
            {
                // These texts end with a space. Convert.ToInt32 in StartVideo accepts surrounding
                // whitespace, so they still parse.
                txt_Width.Text = System.Windows.Forms.SystemInformation.WorkingArea.Width + " ";
                txt_Height.Text = System.Windows.Forms.SystemInformation.WorkingArea.Height + " ";
                button3.Text = ("" + System.Windows.Forms.SystemInformation.WorkingArea.Width + " x " + System.Windows.Forms.SystemInformation.WorkingArea.Height);
            }
            // Reset after detection. StartVideo reads the text fields as the fullscreen size only
            // if button3 later sets this back to true.
            bVariableScreen = false;

            if (TEST==0) {  pan_Report.Hide();}
             
            // Create Display-Window
            D = new Display();
            // As an owned form, D stays above this form and follows it when it is minimized.
            D.Owner = this;
            D.Show();
            
            CheckSavedLevel();

            Report("Resize Window or Fullscreen");
            InitGameData();

            Report("Connect gamepads");


            if (bNetwork)
            {
                // In network mode a server form is shown minimized and given this form's IP and
                // port. It is started, then finished and closed after a 500 ms sleep that blocks
                // the UI thread.
                sf = new ServerForm1();
                sf.WindowState = FormWindowState.Minimized;
                sf.Show();

                // With no typed IP, the address selected by the loop above is used.
                if (txt_IP.Text == string.Empty)
                {
                    txt_IP.Text = (string)comboBoxIP.Items[comboBoxIP.SelectedIndex];
                }

                sf.SetIPText(txt_IP.Text);
                sf.txt_migraPort.Text = txt_Port.Text;

                sf.StartServer2();

                System.Threading.Thread.Sleep(500);

                sf.Finish();
                sf.Close();
            }
            
            // In auto-start mode the first tick, one second later, hits Phase -1 and calls
            // StartVideo.
            if (bAutoStart)
            {
                Cursor.Hide();
                Phase = -1;
                timer1.Interval = 1000;
                timer1.Start();
            }
            else
            {
                // Otherwise D stays hidden and borderless until a start button arms the timer.
                D.Hide();
                D.FormBorderStyle = FormBorderStyle.None;
                tip = new ToolTip();

                // The continue tooltip reflects what CheckSavedLevel found. DungeonSaved is
                // zero-based and is shown one-based.
                if (bLoadedGameOver)
                {
                    tip.SetToolTip(button1, "Game Over");
                }
                else
                {
                    if (bNetwork)
                    {

                        tip.SetToolTip(button1, "Continue Hosting in Dungeon " + (DungeonSaved + 1));
                    }
                    else
                    {
                        tip.SetToolTip(button1, "Continue in Dungeon " + (DungeonSaved + 1));
                    }
                }
            }

            ToolTip tip2 = new ToolTip();
            tip2.SetToolTip(button4, "Resize Window now");

            // Cursor files are loaded from paths relative to the working directory, with the
            // hotspot at the top-left corner.
            IconHand1 = CreateCursorNoResize(new Bitmap("Resources/CursorHand1.ico"), 0, 0);
            IconHand2 = CreateCursorNoResize(new Bitmap("Resources/CursorHand2.ico"), 0, 0);
            IconTarget = new Cursor("Resources\\CursorTarget.ico");

            this.Cursor = IconHand1;
            D.Cursor = IconHand1;
        }

        /// <summary>
        /// Builds a default local table of 10 entries and a world table of 24 empty entries. It
        /// then overwrites up to the first five local entries from HallOfFame.txt. Each line is
        /// decoded by StringEncryption and split on ';' into a score and three character codes. The
        /// default scores are 50000, 40000, 30000, 20000 and 10000 for slots 0 to 4, and 50000 for
        /// slots 5 to 9. A character code of -1 marks an empty slot.
        /// </summary>
        private void LoadHiScore()
        {
             
            string ln = string.Empty;
            string FName = "HallOfFame.txt";
    
            // Default listing 
            HiScore = new ArrayList();

            for (int j = 0; j < 10; j++)
            {
                HiScoreTyp h = new HiScoreTyp();
                if (j < 5)
                {
                    h.Score = 50000 - (j * 10000);
                }
                else
                {
                    h.Score = 50000;
                }
                h.Char1 = -1;
                h.Char2 = -1;
                h.Char3 = -1;
                HiScore.Add(h);
            }

            WorldHiScore = new ArrayList();
            for (int i = 0; i < 24; i++)
            {
                HiScoreTyp h = new HiScoreTyp();
                h.Score = 0;
                h.Char1 = -1;
                h.Char2 = -1;
                h.Char3 = -1;

                WorldHiScore.Add(h);
            }

            try
            {
                StringEncryption Encoder = new StringEncryption();
                string[] pl;
                // If a field fails to parse, control jumps to the catch. Slots already replaced
                // keep their file values and bHighScoreLoaded stays false.
                using (StreamReader r = new StreamReader(FName))
                {
                    int j=0;
                    
                         while ((ln = r.ReadLine()) != null)
                    {
                        string lnx = Encoder.DeCodeString(ln);
                        pl = lnx.Split(';');
                        // eg. 50049739;9;6;1

                                if (pl.Length == 4)
                                {
                                    int xScore = Convert.ToInt32(pl[0]);

                                    // HiScoreEntry takes the score of the first valid line, but
                                    // only if nothing has set it yet.
                                    if (HiScoreEntry == 0)
                                    {
                                        HiScoreEntry = xScore;
                                    }

                                    // Any stored score above 50000 enables the online table.
                                    // CheckFullScreen checks this flag before it starts a fetch.
                                    if (xScore>50000)
                                    {
                                        bInternetHiScore = true;
                                    }

                                    // Valid lines after the fifth still count toward
                                    // bInternetHiScore but change no table slot.
                                    if (j < 5)
                                    {
                                        HiScoreTyp h = (HiScoreTyp)HiScore[j];
                                        h.Score = xScore;
                                        h.Char1 = Convert.ToInt32(pl[1]);
                                        h.Char2 = Convert.ToInt32(pl[2]);
                                        h.Char3 = Convert.ToInt32(pl[3]);

                                        if (TEST > 0)
                                        {
                                            Report("Score" + h.Score + " ");
                                        }
                                        // The changed entry is stored back at index j, and j only
                                        // advances for lines that filled a slot.
                                        HiScore[j] = h; 
                                        j++;
                                    }
                                }
                    }
                    r.Close();
                    bHighScoreLoaded = true;
                }
            }
            catch (System.Exception cc)
            {
                // just leave default
                if (TEST > 0)
                {
                    Report("The HallOfFame file could not be read."); 
                }
                // On any read or parse failure the entry threshold becomes 10000.
                HiScoreEntry = 10000; // We can always enter Hiscore
            }

            if (TEST > 0)
            {
                Report("HiScoreEntry:" + HiScoreEntry+" ");
                // In test mode the threshold is reported and then set to 10.
                HiScoreEntry = 10 ;
            }

            
        }
        
        /// <summary>
        /// Polls immediate input. When CheckKey(60) is true and online scores are enabled but
        /// neither loaded nor loading, it starts LobbyLooker on a new thread. The 250 ms sleep runs
        /// whenever the key is down, so holding it slows the tick and blocks the UI thread.
        /// </summary>
        private void CheckFullScreen()
        {
            ReadImmediateData();

            if (CheckKey(60))
            {
                if (bInternetHiScore == true)
                {
                    if (bInternetHiScoreLoaded == false)
                    {
                        // bInternetHiScoreLoading is set inside LobbyLooker, not here.
                        if (bInternetHiScoreLoading == false)
                        {
                            LobbyThread = new Thread(LobbyLooker);
                            LobbyThread.Name = "Get HiScore Thread";
                            LobbyThread.Start();
                        }
                    }
                }
                Thread.Sleep(250);
            } 
        }

        private void timer1_Tick(object sender, EventArgs e)
        {
            // The window icon is animated only when Phase is above 0, the form has a border, and
            // the game is neither paused nor fullscreen.
            if ((Phase > 0) && (FormBorderStyle != FormBorderStyle.None) && (bPause== false) && (bFull == false))
            {
                IconAniCtr++; 
                // The three icons are loaded on the first counted tick, before any of the swaps
                // below can run.
                if (IconAniCtr == 1)
                {
                    Icon1 = new Icon("Resources\\Peon1.ico");
                    Icon2 = new Icon("Resources\\Peon2.ico");
                    Icon3 = new Icon("Resources\\Peon3.ico");
                }

                // The icons cycle over 160 counted ticks: Icon2 at 0, Icon3 at 40, Icon2 at 80 and
                // Icon1 at 120. The first swap happens at count 40.
                if ((IconAniCtr % 160) == 0)
                {
                    Icon = Icon2;
                }
                if ((IconAniCtr % 160) == 40)
                {
                    Icon = Icon3;
                }
                if ((IconAniCtr % 160) == 80)
                {
                    Icon = Icon2;
                }
                if ((IconAniCtr % 160) == 120)
                {
                    Icon = Icon1;
                }
            }

            try
            {
                // Phase -1 starts the game. Phase 1 initializes. Phases 2 to 5, 17 to 19 and 22
                // redraw lobby screens and read lobby input. Phases 6 to 8, 11 to 13 and 15 pair
                // drawing with CheckFullScreen. Phase 14 closes, and 20 and 21 run the network
                // lobby. Phase 0 and Phase 16 have no case, so ticks in them do nothing.
                switch (Phase)
                {
                    // Muting follows the inverse of checkBox_List. In network mode video starts
                    // only after GameLogin succeeds. If it fails, Phase stays -1 and the
                    // one-second timer retries on the next tick.
                    case -1:
                        SetMute(!checkBox_List.Checked);
                        if (bNetwork) 
                        {
                            if (GameLogin())
                            {
                                bOnline = true;
                                Report("Connected");
                                StartVideo();
                            }
                        }
                        else
                        {
                            StartVideo();
                        } 
                        break;
                    case 1:
                        if (TEST > 0)
                        {
                            Report("Phase 1:");
                        }
                        int xd;
                        // The sound init result is only reported.
                        xd = InitDirectSound();
                        if (TEST > 0)
                        {
                            Report("InitDSound:" + xd);
                        }

                        // JoyStickMax holds the count returned by input initialization.
                        JoyStickMax = InitializeInputDevices();
                        LoadHiScore();

                        SettilesEnabled(true);
                        // The timer is parked at Phase 16 and stopped. A finished online fetch
                        // moves 16 to 18.
                        Phase = 16;

                        if (TEST > 0)
                        {
                            Report("Phase 2: LobbyLoop start");
                        }

                        timer1.Stop();
                        // The form is refreshed only in windowed mode.
                        if (bFull == false)
                        {
                            this.Update();
                            this.Show();
                        } 

                        break;
                    case 2:
                        ReadLobbyInput();
                        break;
                    case 3:
                        // Phases 3 and 17 clear and flush the report before drawing their scene.
                        ClearReport();
                        FlushReport(0); 
                        UpdateScene(1); 
                        ReadLobbyInput();
                        break;
                    case 4:
                        UpdateScoreTable();
                        ReadLobbyInput();
                        break;
                    case 5:
                        UpdateVisibleTiles();
                        ReadLobbyInput();
                        break;
                    case 6:
                        UpdateScene(1);
                        CheckFullScreen();
                        break;
                    case 7:
                        UpdateScene(2);
                        CheckFullScreen();
                        break;
                    case 8:
                        UpdateScene(2);
                        CheckFullScreen();
                        break;
                    case 9:
                    case 10:
                        UpdateVisibleTiles();
                        break;
                    case 11:
                    case 12:
                        UpdateVisibleTiles();
                        CheckFullScreen();
                        break;
                    case 13:
                        UpdateScene(3);
                        CheckFullScreen();
                        break;
                    case 14:
                        // CloseGame runs before the form closes.
                        CloseGame();
                        Close();
                        break;
                    case 15:
                        UpdateScene(1); 
                        CheckFullScreen();
                        break;
                    case 17:
                        ClearReport();
                        FlushReport(0); 
                        UpdateScene(6);
                        ReadLobbyInput();
                        break;
                    case 18:
                        UpdateScene(7);
                        ReadLobbyInput();
                        break;
                    case 19:
                        UpdateScene(10);
                        ReadLobbyInput();
                        break;
                    case 20:
                    case 21:
                        UpdateNetworkState();
                        ReadLobbyNetworkInput();
                        break;
                    case 22:
                        UpdateBeastTable(BeastNr);
                        ReadLobbyInput();
                        break;
             
               }
            }
            catch (System.Exception exc)
            {
                // An exception from any phase is reported only when DETAIL is above 1. The next
                // tick runs the same phase again.
                if (DETAIL > 1)
                {
                    Report("tick:" + exc.Message);
                }
            }
        }

        /// <summary>
        /// Writes a line to the report list from any thread. Off the UI thread it calls itself
        /// again through Invoke and waits, so the checkbox is always read on the UI thread. New
        /// lines go to the top. Nothing is written in fullscreen or when chk_ListIt is unchecked.
        /// Every exception is caught, so callers never see one.
        /// </summary>
        public void Report(string text)
        {
            if (bFull == true)
            {
                return;
            }
            try
            {
                if (lst_Report.InvokeRequired)
                {
                    SetTextCallback rr = new SetTextCallback(Report);
                    this.Invoke(rr, new Object[] { text });
                }
                else if (chk_ListIt.Checked == true)
                {
                    lst_Report.Items.Insert(0, text);
                }
            }
            catch
            {
            }
        }

        /// <summary>
        /// Same pattern as Report, but it replaces the comment box text instead of adding a line.
        /// </summary>
        public void ShowRand(string text)
        {
            if (bFull == true)
            {
                return;
            }
            try
            {
                if (txt_Comment.InvokeRequired)
                {
                    SetTextCallback2 rr = new SetTextCallback2(ShowRand);
                    this.Invoke(rr, new Object[] { text });
                }
                else
                {
                    txt_Comment.Text = (text);
                } 
            }
            catch
            {
            }

        }

        /// <summary>
        /// Posts the user and password from the HiScoreUser and HiScorePass app settings,
        /// form-encoded, and reads back a newline-separated reply. The third line holds
        /// comma-separated entries of the form a;b;c;score, and only the first 24 fill
        /// WorldHiScore. Entries with fewer than four fields are skipped. A non-numeric field
        /// throws to the calling thread method. This runs on a worker thread, so WorldHiScore and
        /// Phase are written off the UI thread.
        /// </summary>
        public void GetInternetHighScores()
        {
            string result = HttpPost("http://hiscores.example/GetGreatHallOfFame2.php", "benutzer=" + ConfigurationManager.AppSettings["HiScoreUser"] + "&pass=" + ConfigurationManager.AppSettings["HiScorePass"]);

            if (result != null)
            {
                string[] st;
                st = result.Split('\n');
                if (st.Length >= 3)
                {
                    string st1 = st[2];
                    if ((st1 != null) && (st1.Length > 0))
                    {
                        string[] st2;
                        st2 = st1.Split(',');
                        if (st2.Length >= 1)
                        {
                            for (int i = 0; i < st2.Length; i++)
                            {
                                 
                                string[] st3;
                                if (i < 24)
                                {
                                    st3 = st2[i].Split(';');

                                    if (st3.Length >= 4)
                                    {
                                        HiScoreTyp h = (HiScoreTyp)WorldHiScore[i];
                                        Report(st2[i]);
                                        h.Score = Convert.ToInt32(st3[3]);

                                        h.Char1 = Convert.ToInt32(st3[0]);

                                        // Character codes arrive one-based, matching what
                                        // LobbyAdder sends. Zero maps to 26 and other values shift
                                        // down by one. For example, "3;0;12;054000" gives codes 2,
                                        // 26 and 11 with score 54000.
                                        if (h.Char1 > 0)
                                        {
                                            h.Char1 = h.Char1 - 1;
                                        }
                                        else
                                        {
                                            h.Char1 = 26;
                                        }
                                        
                                        h.Char2 = Convert.ToInt32(st3[1]);
                                        if (h.Char2 > 0)
                                        {
                                            h.Char2 = h.Char2 - 1;
                                        }
                                        else
                                        {
                                            h.Char2 = 26;
                                        }

                                        h.Char3 = Convert.ToInt32(st3[2]);
                                        if (h.Char3 > 0)
                                        {
                                            h.Char3 = h.Char3 - 1;
                                        }
                                        else
                                        {
                                            h.Char3 = 26;
                                        } 

                                        WorldHiScore[i] = h;
                                         
                                    }
                                }
                            }
                        }
                    }
                    // The table counts as loaded whenever the reply had at least three lines, even
                    // if the third was empty.
                    bInternetHiScoreLoaded = true;
                    PlayLobbySound(25);
                    // Only these lobby phases switch to the world-table screen, Phase 18. Other
                    // phases keep running untouched.
                    if ((Phase == 2) || (Phase == 3) || (Phase == 4) || (Phase == 16) || (Phase == 17))
                    {
                        Phase = 18;
                    }
                }
            }
        }

        /// <summary>
        /// Thread entry for a fetch. The loading flag brackets the call so CheckFullScreen does not
        /// start a second fetch. The flag is cleared on both the normal and the exception path.
        /// </summary>
        public void LobbyLooker()
        {
            try
            {
                Report("-PHP Lobby Thread started.");

                Report("Connecting InterNet..");
                 
                bInternetHiScoreLoading = true;
                GetInternetHighScores();
                bInternetHiScoreLoading = false;
            }
            catch(System.Exception exc)
            {
                 
                bInternetHiScoreLoading = false;
                Report("Exception: "+exc.Message);
            }

            Report("-PHP Lobby Thread ended.");
        }

        /// <summary>
        /// Thread entry that submits each player whose score beats the last world entry, slot 23,
        /// then reloads the table. The codes are sent one-based. The score is left-padded with
        /// zeros to six digits; for example, 4200 becomes "004200", and longer numbers go
        /// unchanged.
        /// </summary>
        public void LobbyAdder()
        {
            try
            {
                Report("-PHP Lobby Thread started.");
                bInternetHiScoreLoading = true;

                for (int i=0;i<PlayerMax;i++)
                {
                    PlayerTyp ppp = (PlayerTyp)Player[i];
                    if (ppp.Score > ((HiScoreTyp)(WorldHiScore[23])).Score)
                    {
                        string st = "" + ppp.Score;
                        while (st.Length<6)
                        {
                            st = "0" + st;
                        }
                        HttpPost("http://hiscores.example/AddGreatHallOfFame2.php", "Leader=" + (ppp.c1 + 1) + "&Tribe=" + (ppp.c2 + 1) + "&Difficulty=" + (ppp.c3 + 1) + "&Fame=" + st);

                    } 
                }
                GetInternetHighScores();
                bInternetHiScoreLoading = false;
            }
            catch (System.Exception exc)
            {

                bInternetHiScoreLoading = false;
                Report("Exception: " + exc.Message);
            }

            Report("-PHP Lobby Thread ended.");
        }

        /// <summary>
        /// Sends parameters as an ASCII body and returns the reply text trimmed. Values are sent as
        /// given, with no encoding added here. A WebException while writing is ignored and the
        /// response is still requested. A WebException while reading returns null, and other
        /// exception types reach the caller.
        /// </summary>
        private string HttpPost (string uri, string parameters)
        {
            WebRequest req = WebRequest.Create(uri);
            req.ContentType = "application/x-www-form-urlencoded";
            req.Method = "POST";
            byte[] bytes = System.Text.Encoding.ASCII.GetBytes(parameters);
            Stream os = null;
            try
            { 
                req.ContentLength = bytes.Length;
                os = req.GetRequestStream();
                os.Write(bytes, 0, bytes.Length);
            }
            catch (WebException ex)
            {
            }
            finally
            {
                if (os != null)
                {
                   os.Close(); 
                }
            
            }

             try
            { 
                using (WebResponse resp = req.GetResponse())
                {
                    // A null response gives null, the same result as a failed request.
                    if (resp == null) return null;

                    using (StreamReader sr = new StreamReader(resp.GetResponseStream()))
                    {
                        return sr.ReadToEnd().Trim();
                    }
                }
            }
            catch (WebException ex)
            {  }
            return null;
        }

        /// <summary>
        /// Posts 24 entries with all codes zero and scores from 50000 rising by 2500. Slot 23 gets
        /// 107500. It is only called from pictureBox1 in test mode.
        /// </summary>
        private void FillWorldHiScore()
        {
            for (int i=0;i<24;i++)
            {
                string st="" + (50000+2500*i);
                while (st.Length<6)
                {
                    st="0"+st;
                }
                HttpPost("http://hiscores.example/AddGreatHallOfFame2.php", "Leader=0&Tribe=0&Difficulty=0&Fame=" + st);
            }
        }

        private void ClientGUI1_FormClosed(object sender, FormClosedEventArgs e)
        { 
        }

        /// <summary>
        /// Keeps D placed over this form and does nothing in fullscreen. In double size, D is
        /// centred below a 20-pixel strip, or set 245 pixels in from the left in test mode. For
        /// example, a form height of 768 and a D height of 600 give Top + 20 + 74. Otherwise D sits
        /// 30 pixels down and 200 or 8 pixels in, depending on DETAIL.
        /// </summary>
        private void CheckSize()
        {
            if (D != null)
            {
                if (bFull == true)
                {
                    return;
                }

                 Point pp;
                 if (bDoubleSize == true)
                 {
                     pp = new Point();
                     pp.Y = this.Top + 20 + (this.Height - 20 - D.Height) / 2;
                     if (TEST > 0)
                     {
                         pp.X = this.Left +245;
                     }
                     else
                     {
                         pp.X = this.Left + (this.Width - D.Width) / 2;
                     }
                     D.Location = pp;
                     return;
                 }
                pp = new Point();
                pp.Y = this.Top + 30;
                if (DETAIL > 0)
                {
                    pp.X = this.Left + 200;
                }
                else
                {
                    pp.X = this.Left+8; 
                }
                
                D.Location = pp;


                // D is resized only while the worker threads are not running. For example, a form
                // width of 1024 gives D a width of 814 with DETAIL above 0, or 1000 without it.
                if (WorkerAlive == false)
                {
                     
                    if (DETAIL > 0)
                    {
                        D.Width = this.Width - 210;
                    }
                    else
                    {
                        D.Width = this.Width - 24 ;
                    }
                    D.Height = this.Height - 44;
                }
            }
        }

        /// <summary>
        /// Keeps D aligned whenever the form moves.
        /// </summary>
        private void ClientGUI1_Move(object sender, EventArgs e)
        {
            CheckSize();
        }

        /// <summary>
        /// Keeps D aligned when the form is first shown.
        /// </summary>
        private void ClientGUI1_Shown(object sender, EventArgs e)
        {
            CheckSize();
        }

        /// <summary>
        /// Starts play. It shows the windows, starts the Game thread and waits a second, fixes the
        /// fullscreen size, starts the Video thread and waits again. It then loops on GetReady with
        /// no timeout, blocking the calling UI thread. Finally it sets Phase 1 with a 5 ms tick, so
        /// the next tick runs initialization.
        /// </summary>
        public void StartVideo()
        {
            
            bFull = chk_Fullscreen.Checked;

            if (bFull == false)
            {
                this.Show();
                this.Update(); 
                D.Owner = this; 
                if (bMouse == false)
                {
                    // Without mouse play, the form shows the "no" cursor during start-up.
                    this.Cursor = Cursors.No;
                }
             
                D.FormBorderStyle = FormBorderStyle.None;
                CheckSize();
                D.Show();
                D.BringToFront();

                // The settings panel is locked once the game window is up.
                panel1.Enabled = false;
                D.Update(); 
            }
            else
            {
                  // Fullscreen maximizes this form and keeps D on top instead of placing D by
                  // CheckSize.
                  WindowState = FormWindowState.Maximized;
                  this.Update();
                  this.Show();
                  D.TopMost = true;
            }
            if (bMouse == true)
            {
                Cursor.Hide();
            }
            
            // The display handle is stored as an int in both fields before the threads start.
            tmph = (int)D.Handle;
            tmph2 = (int)D.Handle;

            WorkerAlive = true;
            GameThread = new Thread(Game);
            GameThread.Name = "WOR Game Thread";
            GameThread.Start();
            Thread.Sleep(1000);

            // The custom size is read from the text fields only for fullscreen with a variable
            // screen. Otherwise dxx and dxy keep what the size buttons set. This must happen
            // before the Video thread starts.
            if ((bFull == true)&&(bVariableScreen == true))
            {
                dxx = Convert.ToInt32(txt_Width.Text);
                dxy = Convert.ToInt32(txt_Height.Text);
            }

            VideoThread = new Thread(Video);
            VideoThread.Name = "WOR Video Thread";
            VideoThread.Start();

            Thread.Sleep(1000);

             
            while (GetReady() == false)
            {
                Thread.Sleep(100);
            }
                    
            Phase = 1;
            timer1.Interval = 5;

            if (bFull == false)
            {
                 // While running, the form gets a fixed border so it cannot be resized. The Resize
                 // handler enforces the same rule while WorkerAlive is true.
                 FormBorderStyle = FormBorderStyle.Fixed3D;
                 D.Left = this.Left + 10;
            }

            D.Cursor = IconHand1;
            this.Cursor = IconHand1;
            D.Show();
            D.Update(); 
        }

        /// <summary>
        /// Starts a new game and rejects a non-numeric port first. In network mode it hosts and
        /// uses a speed factor of 2. Difficulty is the combo index plus one, and the timer is armed
        /// at Phase -1.
        /// </summary>
        private void buttonClean_Click(object sender, EventArgs e)
        {
            int parsedPort;
            if (!int.TryParse(txt_Port.Text, out parsedPort))
            {
                lbl_error.Text = "Invalid port";
                return;
            }
            panel1.Enabled = false;
            bContinueGame = false;
            IP = txt_IP.Text;

            if (bNetwork)
            { 
                this.Text = "Dungeons of Wor II Host";
                HostGame();
                SpeedFactor = 2;
            }
            
            Difficulty = cb_Difficulty.SelectedIndex + 1;
            port =  Convert.ToInt32(txt_Port.Text);
            Phase = -1;
            timer1.Interval = 1000;
            timer1.Start();
        }

        /// <summary>
        /// Joins a server by sending "Hello" and acting on the reply's prefix. "HelloPlayer" starts
        /// the same way as a host. "Wait" means the server is still starting, and anything else
        /// counts as no server.
        /// </summary>
        private void button7_Click(object sender, EventArgs e)
        {
            IP = txt_IP.Text;
            port = Convert.ToInt32(txt_Port.Text);
            string req = "Hello";
            string rt = Send(req);

            if (rt.StartsWith("HelloPlayer"))
            {
                this.Text = "Dungeons of Wor II Client"; 
                panel1.Enabled = false;
                Phase = -1;
                timer1.Interval = 1000;
                timer1.Start();
            }
            else if (rt.StartsWith("Wait"))
            {
                lbl_error.Text = ("Server is starting: tzy again later");
            }
            else
            {
                lbl_error.Text = ("No server found at " + IP);
            }
        }

        /// <summary>
        /// The border is sizable only while the worker threads are not running. Every resize
        /// realigns D.
        /// </summary>
        private void ClientGUI1_Resize(object sender, EventArgs e)
        { 
            if (WorkerAlive == true)
            {
                FormBorderStyle = FormBorderStyle.Fixed3D;
            }
            else
            {
                FormBorderStyle = FormBorderStyle.Sizable;
            }
            
            ShowIcon = true;
            CheckSize();

            Report("Resized"+this.Width+"x"+this.Height);
        }

        private void ClientGUI1_Activated(object sender, EventArgs e)
        {
        }

        private void comboBoxIP_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Picking an address copies it into the IP field used by the start buttons.
            txt_IP.Text = comboBoxIP.Text;
        }

        private void cmd_cancel_Click(object sender, EventArgs e)
        {
            // D is closed before this form.
            D.Close();
            Close();
        }

        private void cmd_Next_Click(object sender, EventArgs e)
        {
            LogIt();
        }

        /// <summary>
        /// Writes a log named after plnr and overwrites any earlier one. It holds the round, each
        /// monster's position, direction, power and aggro, then the report lines in list order,
        /// newest first. Any failure is reported instead of thrown.
        /// </summary>
        public void LogIt()
        {
            try
            {
                string FName = "DOWLogfile"+plnr+".txt";
                FileStream ostrm;

                StreamWriter writer = null;
                ostrm = new FileStream(FName, FileMode.Create, FileAccess.Write);

                writer = new StreamWriter(ostrm, System.Text.Encoding.Default);
                writer.WriteLine("Round:" + Round);
                int i;
                
                for (i=0;i<Monster.Count;i++)
                {
                    MonsterTyp mm = (MonsterTyp)Monster[i];
                    writer.WriteLine("M:" + i + " Typ:" + mm.Typ + " x:" + mm.x + " y:" + mm.y + " dx:" + mm.dx + " dy:" + mm.dy + " dir:" + mm.dir + " Power:" + mm.Power + " Aggro:" + mm.Aggro);
                }

                for (i=0;i<lst_Report.Items.Count;i++)
                {
                    writer.WriteLine(lst_Report.Items[i]);
                }

                writer.Flush();
                writer.Close();
                Report("Logfile saved");
            }
            catch (System.Exception b)
            {
                Report("Error saving Log"+b.Message);
            }
        }

        private void checkBox_List_CheckedChanged(object sender, EventArgs e)
        {
        }
 
        /// <summary>
        /// Flips bNetwork rather than reading the checkbox, so the flag and the box stay matched
        /// only if they start matched. Join is available only in network mode.
        /// </summary>
        private void checkBox1_CheckedChanged(object sender, EventArgs e)
        {
            bNetwork = !bNetwork;
            cmd_Join.Enabled = bNetwork;
        }

        private void chk_x64_CheckedChanged(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// In test mode a click seeds the online table.
        /// </summary>
        private void pictureBox1_Click(object sender, EventArgs e)
        {
            if (TEST > 0)
            {
                FillWorldHiScore();
            }
        }

        private void chk_Fullscreen_CheckedChanged(object sender, EventArgs e)
        {
            // The size fields are shown only when fullscreen is chosen.
            txt_Height.Visible = chk_Fullscreen.Checked ;
            txt_Width.Visible = chk_Fullscreen.Checked;
            lbl_Height.Visible = chk_Fullscreen.Checked;
            lbl_Width.Visible = chk_Fullscreen.Checked;
        }

        /// <summary>
        /// Continues from the autosave, using the same timer start as a new game.
        /// </summary>
        private void button1_Click(object sender, EventArgs e)
        {
            panel1.Enabled = false;
            bContinueGame = true;
            AutoSaveName = "Autosave.dow";
            IP = txt_IP.Text;
            port =  Convert.ToInt32(txt_Port.Text);
            Phase = -1;
            timer1.Interval = 1000;
            timer1.Start();
        }

        /// <summary>
        /// The size buttons share one rule. In windowed mode they resize the form. Otherwise they
        /// pick the fullscreen size in dxx and dxy and mark the chosen button red and the rest
        /// green.
        /// </summary>
        private void button2_Click(object sender, EventArgs e)
        {
            if (bWindows == true)
            {
                this.Width = 1024;
                this.Height = 768;
            }
            else
            {
                chk_Fullscreen.Checked = true;
                bVariableScreen = false;
                button2.ForeColor = Color.Red;
                button3.ForeColor = Color.Green;
                button4.ForeColor = Color.Green;
                button5.ForeColor = Color.Green;
                button6.ForeColor = Color.Green;
                dxx = 1024;
                dxy = 768;
            }
        }

        /// <summary>
        /// Windowed mode takes the typed size. Fullscreen mode sets bVariableScreen so that
        /// StartVideo reads the size from the text fields.
        /// </summary>
        private void button3_Click(object sender, EventArgs e)
        {
            if (bWindows == true)
            {
                this.Width = Convert.ToInt32(txt_Width.Text); 
                this.Height = Convert.ToInt32(txt_Height.Text); 
            }
            else
            {
                chk_Fullscreen.Checked = true;
                bVariableScreen = true;
                button2.ForeColor = Color.Green;
                button3.ForeColor = Color.Red;
                button4.ForeColor = Color.Green;
                button5.ForeColor = Color.Green;
                button6.ForeColor = Color.Green;
            }
        }

        /// <summary>
        /// Toggles windowed mode. Leaving it shrinks the form to 630x370 and selects 800x600
        /// fullscreen. Entering it sets 640x480, realigns D, turns fullscreen off and marks both
        /// button4 and button5 red.
        /// </summary>
        private void button4_Click(object sender, EventArgs e)
        {
            if (bWindows == true)
            {
                bWindows = false;
                this.Width = 630;
                this.Height = 370;
                chk_Fullscreen.Checked = true;
                bVariableScreen = false;

                button2.ForeColor = Color.Green;
                button3.ForeColor = Color.Green;
                button4.ForeColor = Color.Green;
                button5.ForeColor = Color.Red;
                button6.ForeColor = Color.Green;
                dxx = 800;
                dxy = 600;
            }
            else
            {
                bWindows = true;
                this.Width = 640;
                this.Height = 480;
                CheckSize();
                chk_Fullscreen.Checked = false;
                bVariableScreen = false;

                button2.ForeColor = Color.Green;
                button3.ForeColor = Color.Green;
                button4.ForeColor = Color.Red;
                button5.ForeColor = Color.Red;
                button6.ForeColor = Color.Green;
            }
        }

        private void button5_Click(object sender, EventArgs e)
        {
            if (bWindows == true)
            {
                this.Width = 800;
                this.Height = 600;
            }
            else
            {
                chk_Fullscreen.Checked = true;
                bVariableScreen = false;

                button2.ForeColor = Color.Green;
                button3.ForeColor = Color.Green;
                button4.ForeColor = Color.Green;
                button5.ForeColor = Color.Red;
                button6.ForeColor = Color.Green;
                dxx = 800;
                dxy = 600;
            }
        }

        private void button6_Click(object sender, EventArgs e)
        {
            if (bWindows == true)
            {
                this.Width = 640;
                this.Height = 480;
                
            }
            else
            {
                chk_Fullscreen.Checked = true;
                bVariableScreen = false;

                button2.ForeColor = Color.Green;
                button3.ForeColor = Color.Green;
                button4.ForeColor = Color.Green;
                button5.ForeColor = Color.Green;
                button6.ForeColor = Color.Red;
                dxx = 640;
                dxy = 480;
            }

        }

        private void pictureBox2_Click(object sender, EventArgs e)
        {

        }

    }
}
