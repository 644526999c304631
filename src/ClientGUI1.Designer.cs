namespace Tribes
{
    partial class ClientGUI1
    {
        private System.ComponentModel.IContainer components = null;

        public ClientGUI1()
        {
            InitializeComponent();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.pan_Report = new System.Windows.Forms.Panel();
            this.lst_Report = new System.Windows.Forms.ListBox();
            this.chk_ListIt = new System.Windows.Forms.CheckBox();
            this.txt_Comment = new System.Windows.Forms.TextBox();
            this.cmd_Next = new System.Windows.Forms.Button();
            this.panel1 = new System.Windows.Forms.Panel();
            this.pictureBox1 = new System.Windows.Forms.PictureBox();
            this.pictureBox2 = new System.Windows.Forms.PictureBox();
            this.grp_Setup = new System.Windows.Forms.GroupBox();
            this.label1 = new System.Windows.Forms.Label();
            this.txt_Name = new System.Windows.Forms.TextBox();
            this.label2 = new System.Windows.Forms.Label();
            this.cb_Difficulty = new System.Windows.Forms.ComboBox();
            this.chk_Fullscreen = new System.Windows.Forms.CheckBox();
            this.lbl_Width = new System.Windows.Forms.Label();
            this.txt_Width = new System.Windows.Forms.TextBox();
            this.lbl_Height = new System.Windows.Forms.Label();
            this.txt_Height = new System.Windows.Forms.TextBox();
            this.button2 = new System.Windows.Forms.Button();
            this.button5 = new System.Windows.Forms.Button();
            this.button6 = new System.Windows.Forms.Button();
            this.button3 = new System.Windows.Forms.Button();
            this.button4 = new System.Windows.Forms.Button();
            this.button9 = new System.Windows.Forms.Button();
            this.chk_x64 = new System.Windows.Forms.CheckBox();
            this.checkBox_List = new System.Windows.Forms.CheckBox();
            this.checkBox1 = new System.Windows.Forms.CheckBox();
            this.groupBox2 = new System.Windows.Forms.GroupBox();
            this.label3 = new System.Windows.Forms.Label();
            this.comboBoxIP = new System.Windows.Forms.ComboBox();
            this.txt_IP = new System.Windows.Forms.TextBox();
            this.label4 = new System.Windows.Forms.Label();
            this.txt_Port = new System.Windows.Forms.TextBox();
            this.button8 = new System.Windows.Forms.Button();
            this.button7 = new System.Windows.Forms.Button();
            this.lbl_error = new System.Windows.Forms.Label();
            this.cmd_Host = new System.Windows.Forms.Button();
            this.cmd_Join = new System.Windows.Forms.Button();
            this.button1 = new System.Windows.Forms.Button();
            this.button11 = new System.Windows.Forms.Button();
            this.button12 = new System.Windows.Forms.Button();
            this.button_Network = new System.Windows.Forms.Button();
            this.button10 = new System.Windows.Forms.Button();
            this.cmd_cancel = new System.Windows.Forms.Button();
            this.timer1 = new System.Windows.Forms.Timer(this.components);
            this.pan_Report.SuspendLayout();
            this.panel1.SuspendLayout();
            this.grp_Setup.SuspendLayout();
            this.groupBox2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox2)).BeginInit();
            this.SuspendLayout();
            // 
            // pan_Report
            // 
            this.pan_Report.Controls.Add(this.lst_Report);
            this.pan_Report.Controls.Add(this.chk_ListIt);
            this.pan_Report.Controls.Add(this.txt_Comment);
            this.pan_Report.Controls.Add(this.cmd_Next);
            this.pan_Report.Dock = System.Windows.Forms.DockStyle.Left;
            this.pan_Report.Location = new System.Drawing.Point(0, 0);
            this.pan_Report.Name = "pan_Report";
            this.pan_Report.Size = new System.Drawing.Size(190, 441);
            this.pan_Report.TabIndex = 0;
            // 
            // lst_Report
            // 
            this.lst_Report.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lst_Report.FormattingEnabled = true;
            this.lst_Report.IntegralHeight = false;
            this.lst_Report.Location = new System.Drawing.Point(0, 17);
            this.lst_Report.Name = "lst_Report";
            this.lst_Report.Size = new System.Drawing.Size(190, 354);
            this.lst_Report.TabIndex = 1;
            // 
            // chk_ListIt
            // 
            this.chk_ListIt.Dock = System.Windows.Forms.DockStyle.Top;
            this.chk_ListIt.Location = new System.Drawing.Point(0, 0);
            this.chk_ListIt.Name = "chk_ListIt";
            this.chk_ListIt.Size = new System.Drawing.Size(190, 17);
            this.chk_ListIt.TabIndex = 2;
            this.chk_ListIt.Text = "List it";
            // 
            // txt_Comment
            // 
            this.txt_Comment.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.txt_Comment.Location = new System.Drawing.Point(0, 371);
            this.txt_Comment.Name = "txt_Comment";
            this.txt_Comment.Size = new System.Drawing.Size(190, 20);
            this.txt_Comment.TabIndex = 3;
            // 
            // cmd_Next
            // 
            this.cmd_Next.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.cmd_Next.Location = new System.Drawing.Point(0, 391);
            this.cmd_Next.Name = "cmd_Next";
            this.cmd_Next.Size = new System.Drawing.Size(190, 50);
            this.cmd_Next.TabIndex = 4;
            this.cmd_Next.Text = "Save Log";
            this.cmd_Next.Click += new System.EventHandler(this.cmd_Next_Click);
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.pictureBox1);
            this.panel1.Controls.Add(this.pictureBox2);
            this.panel1.Controls.Add(this.grp_Setup);
            this.panel1.Controls.Add(this.groupBox2);
            this.panel1.Controls.Add(this.cmd_Host);
            this.panel1.Controls.Add(this.cmd_Join);
            this.panel1.Controls.Add(this.button1);
            this.panel1.Controls.Add(this.button11);
            this.panel1.Controls.Add(this.button12);
            this.panel1.Controls.Add(this.button_Network);
            this.panel1.Controls.Add(this.button10);
            this.panel1.Controls.Add(this.cmd_cancel);
            this.panel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel1.Location = new System.Drawing.Point(190, 0);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(434, 441);
            this.panel1.TabIndex = 5;
            this.panel1.Paint += new System.Windows.Forms.PaintEventHandler(this.panel1_Paint);
            // 
            // pictureBox1
            // 
            this.pictureBox1.Location = new System.Drawing.Point(8, 8);
            this.pictureBox1.Name = "pictureBox1";
            this.pictureBox1.Size = new System.Drawing.Size(210, 60);
            this.pictureBox1.TabIndex = 6;
            this.pictureBox1.Click += new System.EventHandler(this.pictureBox1_Click);
            // 
            // pictureBox2
            // 
            this.pictureBox2.Location = new System.Drawing.Point(224, 8);
            this.pictureBox2.Name = "pictureBox2";
            this.pictureBox2.Size = new System.Drawing.Size(60, 60);
            this.pictureBox2.TabIndex = 7;
            this.pictureBox2.Click += new System.EventHandler(this.pictureBox2_Click);
            // 
            // grp_Setup
            // 
            this.grp_Setup.Controls.Add(this.label1);
            this.grp_Setup.Controls.Add(this.txt_Name);
            this.grp_Setup.Controls.Add(this.label2);
            this.grp_Setup.Controls.Add(this.cb_Difficulty);
            this.grp_Setup.Controls.Add(this.chk_Fullscreen);
            this.grp_Setup.Controls.Add(this.lbl_Width);
            this.grp_Setup.Controls.Add(this.txt_Width);
            this.grp_Setup.Controls.Add(this.lbl_Height);
            this.grp_Setup.Controls.Add(this.txt_Height);
            this.grp_Setup.Controls.Add(this.button2);
            this.grp_Setup.Controls.Add(this.button5);
            this.grp_Setup.Controls.Add(this.button6);
            this.grp_Setup.Controls.Add(this.button3);
            this.grp_Setup.Controls.Add(this.button4);
            this.grp_Setup.Controls.Add(this.button9);
            this.grp_Setup.Controls.Add(this.chk_x64);
            this.grp_Setup.Controls.Add(this.checkBox_List);
            this.grp_Setup.Controls.Add(this.checkBox1);
            this.grp_Setup.Location = new System.Drawing.Point(8, 74);
            this.grp_Setup.Name = "grp_Setup";
            this.grp_Setup.Size = new System.Drawing.Size(294, 190);
            this.grp_Setup.TabIndex = 8;
            this.grp_Setup.Text = "Setup";
            // 
            // label1
            // 
            this.label1.Location = new System.Drawing.Point(8, 22);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(66, 20);
            this.label1.TabIndex = 9;
            this.label1.Text = "Name";
            // 
            // txt_Name
            // 
            this.txt_Name.Location = new System.Drawing.Point(80, 19);
            this.txt_Name.Name = "txt_Name";
            this.txt_Name.Size = new System.Drawing.Size(204, 20);
            this.txt_Name.TabIndex = 10;
            // 
            // label2
            // 
            this.label2.Location = new System.Drawing.Point(8, 50);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(66, 20);
            this.label2.TabIndex = 11;
            this.label2.Text = "Difficulty";
            // 
            // cb_Difficulty
            // 
            this.cb_Difficulty.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cb_Difficulty.FormattingEnabled = true;
            this.cb_Difficulty.Items.AddRange(new object[] {
            "Normal",
            "Hard",
            "Very hard"});
            this.cb_Difficulty.Location = new System.Drawing.Point(80, 47);
            this.cb_Difficulty.Name = "cb_Difficulty";
            this.cb_Difficulty.Size = new System.Drawing.Size(204, 21);
            this.cb_Difficulty.TabIndex = 12;
            // 
            // chk_Fullscreen
            // 
            this.chk_Fullscreen.Location = new System.Drawing.Point(8, 76);
            this.chk_Fullscreen.Name = "chk_Fullscreen";
            this.chk_Fullscreen.Size = new System.Drawing.Size(90, 20);
            this.chk_Fullscreen.TabIndex = 13;
            this.chk_Fullscreen.Text = "Fullscreen";
            this.chk_Fullscreen.CheckedChanged += new System.EventHandler(this.chk_Fullscreen_CheckedChanged);
            // 
            // lbl_Width
            // 
            this.lbl_Width.Location = new System.Drawing.Point(100, 79);
            this.lbl_Width.Name = "lbl_Width";
            this.lbl_Width.Size = new System.Drawing.Size(40, 20);
            this.lbl_Width.TabIndex = 14;
            this.lbl_Width.Text = "Width";
            this.lbl_Width.Visible = false;
            // 
            // txt_Width
            // 
            this.txt_Width.Location = new System.Drawing.Point(140, 76);
            this.txt_Width.Name = "txt_Width";
            this.txt_Width.Size = new System.Drawing.Size(45, 20);
            this.txt_Width.TabIndex = 15;
            this.txt_Width.Text = "1024";
            this.txt_Width.Visible = false;
            // 
            // lbl_Height
            // 
            this.lbl_Height.Location = new System.Drawing.Point(190, 79);
            this.lbl_Height.Name = "lbl_Height";
            this.lbl_Height.Size = new System.Drawing.Size(44, 20);
            this.lbl_Height.TabIndex = 16;
            this.lbl_Height.Text = "Height";
            this.lbl_Height.Visible = false;
            // 
            // txt_Height
            // 
            this.txt_Height.Location = new System.Drawing.Point(239, 76);
            this.txt_Height.Name = "txt_Height";
            this.txt_Height.Size = new System.Drawing.Size(45, 20);
            this.txt_Height.TabIndex = 17;
            this.txt_Height.Text = "768";
            this.txt_Height.Visible = false;
            // 
            // button2
            // 
            this.button2.ForeColor = System.Drawing.Color.Green;
            this.button2.Location = new System.Drawing.Point(8, 104);
            this.button2.Name = "button2";
            this.button2.Size = new System.Drawing.Size(88, 23);
            this.button2.TabIndex = 18;
            this.button2.Text = "1024 x 768";
            this.button2.Click += new System.EventHandler(this.button2_Click);
            // 
            // button5
            // 
            this.button5.ForeColor = System.Drawing.Color.Green;
            this.button5.Location = new System.Drawing.Point(102, 104);
            this.button5.Name = "button5";
            this.button5.Size = new System.Drawing.Size(88, 23);
            this.button5.TabIndex = 19;
            this.button5.Text = "800 x 600";
            this.button5.Click += new System.EventHandler(this.button5_Click);
            // 
            // button6
            // 
            this.button6.ForeColor = System.Drawing.Color.Green;
            this.button6.Location = new System.Drawing.Point(196, 104);
            this.button6.Name = "button6";
            this.button6.Size = new System.Drawing.Size(88, 23);
            this.button6.TabIndex = 20;
            this.button6.Text = "640 x 480";
            this.button6.Click += new System.EventHandler(this.button6_Click);
            // 
            // button3
            // 
            this.button3.ForeColor = System.Drawing.Color.Green;
            this.button3.Location = new System.Drawing.Point(8, 131);
            this.button3.Name = "button3";
            this.button3.Size = new System.Drawing.Size(88, 23);
            this.button3.TabIndex = 21;
            this.button3.Text = "Desktop";
            this.button3.Click += new System.EventHandler(this.button3_Click);
            // 
            // button4
            // 
            this.button4.ForeColor = System.Drawing.Color.Green;
            this.button4.Location = new System.Drawing.Point(102, 131);
            this.button4.Name = "button4";
            this.button4.Size = new System.Drawing.Size(88, 23);
            this.button4.TabIndex = 22;
            this.button4.Text = "Window";
            this.button4.Click += new System.EventHandler(this.button4_Click);
            // 
            // button9
            // 
            this.button9.ForeColor = System.Drawing.Color.Green;
            this.button9.Location = new System.Drawing.Point(196, 131);
            this.button9.Name = "button9";
            this.button9.Size = new System.Drawing.Size(88, 23);
            this.button9.TabIndex = 23;
            this.button9.Text = "Mouse";
            this.button9.Click += new System.EventHandler(this.button9_Click);
            // 
            // chk_x64
            // 
            this.chk_x64.Location = new System.Drawing.Point(8, 162);
            this.chk_x64.Name = "chk_x64";
            this.chk_x64.Size = new System.Drawing.Size(90, 20);
            this.chk_x64.TabIndex = 24;
            this.chk_x64.Text = "64 bit";
            this.chk_x64.CheckedChanged += new System.EventHandler(this.chk_x64_CheckedChanged);
            // 
            // checkBox_List
            // 
            this.checkBox_List.Checked = true;
            this.checkBox_List.CheckState = System.Windows.Forms.CheckState.Checked;
            this.checkBox_List.Location = new System.Drawing.Point(102, 162);
            this.checkBox_List.Name = "checkBox_List";
            this.checkBox_List.Size = new System.Drawing.Size(88, 20);
            this.checkBox_List.TabIndex = 25;
            this.checkBox_List.Text = "Sound";
            this.checkBox_List.CheckedChanged += new System.EventHandler(this.checkBox_List_CheckedChanged);
            // 
            // checkBox1
            // 
            this.checkBox1.Location = new System.Drawing.Point(196, 162);
            this.checkBox1.Name = "checkBox1";
            this.checkBox1.Size = new System.Drawing.Size(88, 20);
            this.checkBox1.TabIndex = 26;
            this.checkBox1.Text = "Network";
            this.checkBox1.CheckedChanged += new System.EventHandler(this.checkBox1_CheckedChanged);
            // 
            // groupBox2
            // 
            this.groupBox2.Controls.Add(this.label3);
            this.groupBox2.Controls.Add(this.comboBoxIP);
            this.groupBox2.Controls.Add(this.txt_IP);
            this.groupBox2.Controls.Add(this.label4);
            this.groupBox2.Controls.Add(this.txt_Port);
            this.groupBox2.Controls.Add(this.button8);
            this.groupBox2.Controls.Add(this.button7);
            this.groupBox2.Controls.Add(this.lbl_error);
            this.groupBox2.Location = new System.Drawing.Point(8, 270);
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.Size = new System.Drawing.Size(294, 110);
            this.groupBox2.TabIndex = 27;
            this.groupBox2.Text = "Network";
            this.groupBox2.Visible = false;
            // 
            // label3
            // 
            this.label3.Location = new System.Drawing.Point(8, 22);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(30, 20);
            this.label3.TabIndex = 28;
            this.label3.Text = "IP";
            // 
            // comboBoxIP
            // 
            this.comboBoxIP.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxIP.FormattingEnabled = true;
            this.comboBoxIP.Location = new System.Drawing.Point(40, 19);
            this.comboBoxIP.Name = "comboBoxIP";
            this.comboBoxIP.Size = new System.Drawing.Size(120, 21);
            this.comboBoxIP.TabIndex = 29;
            this.comboBoxIP.SelectedIndexChanged += new System.EventHandler(this.comboBoxIP_SelectedIndexChanged);
            // 
            // txt_IP
            // 
            this.txt_IP.Location = new System.Drawing.Point(166, 19);
            this.txt_IP.Name = "txt_IP";
            this.txt_IP.Size = new System.Drawing.Size(118, 20);
            this.txt_IP.TabIndex = 30;
            this.txt_IP.Text = "127.0.0.1";
            // 
            // label4
            // 
            this.label4.Location = new System.Drawing.Point(8, 50);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(30, 20);
            this.label4.TabIndex = 31;
            this.label4.Text = "Port";
            // 
            // txt_Port
            // 
            this.txt_Port.Location = new System.Drawing.Point(40, 47);
            this.txt_Port.Name = "txt_Port";
            this.txt_Port.Size = new System.Drawing.Size(60, 20);
            this.txt_Port.TabIndex = 32;
            this.txt_Port.Text = "8000";
            // 
            // button8
            // 
            this.button8.Location = new System.Drawing.Point(106, 46);
            this.button8.Name = "button8";
            this.button8.Size = new System.Drawing.Size(90, 23);
            this.button8.TabIndex = 33;
            this.button8.Text = "Search Server";
            this.button8.Click += new System.EventHandler(this.button8_Click);
            // 
            // button7
            // 
            this.button7.Location = new System.Drawing.Point(202, 46);
            this.button7.Name = "button7";
            this.button7.Size = new System.Drawing.Size(82, 23);
            this.button7.TabIndex = 34;
            this.button7.Text = "Host";
            this.button7.Click += new System.EventHandler(this.button7_Click_1);
            // 
            // lbl_error
            // 
            this.lbl_error.ForeColor = System.Drawing.Color.Red;
            this.lbl_error.Location = new System.Drawing.Point(8, 78);
            this.lbl_error.Name = "lbl_error";
            this.lbl_error.Size = new System.Drawing.Size(276, 23);
            this.lbl_error.TabIndex = 35;
            // 
            // cmd_Host
            // 
            this.cmd_Host.Location = new System.Drawing.Point(308, 8);
            this.cmd_Host.Name = "cmd_Host";
            this.cmd_Host.Size = new System.Drawing.Size(118, 85);
            this.cmd_Host.TabIndex = 36;
            this.cmd_Host.Text = "Start Game";
            this.cmd_Host.Click += new System.EventHandler(this.buttonClean_Click);
            // 
            // cmd_Join
            // 
            this.cmd_Join.Location = new System.Drawing.Point(308, 50);
            this.cmd_Join.Name = "cmd_Join";
            this.cmd_Join.Size = new System.Drawing.Size(118, 43);
            this.cmd_Join.TabIndex = 37;
            this.cmd_Join.Text = "Join Game";
            this.cmd_Join.Visible = false;
            this.cmd_Join.Click += new System.EventHandler(this.button7_Click);
            // 
            // button1
            // 
            this.button1.Location = new System.Drawing.Point(308, 99);
            this.button1.Name = "button1";
            this.button1.Size = new System.Drawing.Size(118, 30);
            this.button1.TabIndex = 38;
            this.button1.Text = "Continue";
            this.button1.Click += new System.EventHandler(this.button1_Click);
            // 
            // button11
            // 
            this.button11.Location = new System.Drawing.Point(308, 135);
            this.button11.Name = "button11";
            this.button11.Size = new System.Drawing.Size(118, 30);
            this.button11.TabIndex = 39;
            this.button11.Text = "Continue Hosting";
            this.button11.Click += new System.EventHandler(this.button11_Click);
            // 
            // button12
            // 
            this.button12.ForeColor = System.Drawing.Color.Green;
            this.button12.Location = new System.Drawing.Point(308, 171);
            this.button12.Name = "button12";
            this.button12.Size = new System.Drawing.Size(118, 30);
            this.button12.TabIndex = 40;
            this.button12.Text = "Load Game";
            this.button12.Click += new System.EventHandler(this.button12_Click);
            // 
            // button_Network
            // 
            this.button_Network.ForeColor = System.Drawing.Color.Green;
            this.button_Network.Location = new System.Drawing.Point(308, 207);
            this.button_Network.Name = "button_Network";
            this.button_Network.Size = new System.Drawing.Size(118, 30);
            this.button_Network.TabIndex = 41;
            this.button_Network.Text = "Network";
            this.button_Network.Click += new System.EventHandler(this.button_Network_Click);
            // 
            // button10
            // 
            this.button10.Location = new System.Drawing.Point(308, 243);
            this.button10.Name = "button10";
            this.button10.Size = new System.Drawing.Size(118, 30);
            this.button10.TabIndex = 42;
            this.button10.Text = "Setup";
            this.button10.Click += new System.EventHandler(this.button10_Click);
            // 
            // cmd_cancel
            // 
            this.cmd_cancel.Location = new System.Drawing.Point(308, 279);
            this.cmd_cancel.Name = "cmd_cancel";
            this.cmd_cancel.Size = new System.Drawing.Size(118, 30);
            this.cmd_cancel.TabIndex = 43;
            this.cmd_cancel.Text = "Cancel";
            this.cmd_cancel.Click += new System.EventHandler(this.cmd_cancel_Click);
            // 
            // timer1
            // 
            this.timer1.Tick += new System.EventHandler(this.timer1_Tick);
            // 
            // ClientGUI1
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(624, 441);
            this.Controls.Add(this.panel1);
            this.Controls.Add(this.pan_Report);
            this.Name = "ClientGUI1";
            this.Text = "Launcher";
            this.Activated += new System.EventHandler(this.ClientGUI1_Activated);
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.ClientGUI1_FormClosed);
            this.Load += new System.EventHandler(this.Form1_Load);
            this.Shown += new System.EventHandler(this.ClientGUI1_Shown);
            this.Move += new System.EventHandler(this.ClientGUI1_Move);
            this.Resize += new System.EventHandler(this.ClientGUI1_Resize);
            this.MouseDown += new System.Windows.Forms.MouseEventHandler(this.ClientGUI1_MouseDown);
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox2)).EndInit();
            this.pan_Report.ResumeLayout(false);
            this.pan_Report.PerformLayout();
            this.panel1.ResumeLayout(false);
            this.grp_Setup.ResumeLayout(false);
            this.grp_Setup.PerformLayout();
            this.groupBox2.ResumeLayout(false);
            this.groupBox2.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.Panel pan_Report;
        private System.Windows.Forms.ListBox lst_Report;
        private System.Windows.Forms.CheckBox chk_ListIt;
        private System.Windows.Forms.TextBox txt_Comment;
        private System.Windows.Forms.Button cmd_Next;
        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.PictureBox pictureBox1;
        private System.Windows.Forms.PictureBox pictureBox2;
        private System.Windows.Forms.GroupBox grp_Setup;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.TextBox txt_Name;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.ComboBox cb_Difficulty;
        private System.Windows.Forms.CheckBox chk_Fullscreen;
        private System.Windows.Forms.Label lbl_Width;
        private System.Windows.Forms.TextBox txt_Width;
        private System.Windows.Forms.Label lbl_Height;
        private System.Windows.Forms.TextBox txt_Height;
        private System.Windows.Forms.Button button2;
        private System.Windows.Forms.Button button5;
        private System.Windows.Forms.Button button6;
        private System.Windows.Forms.Button button3;
        private System.Windows.Forms.Button button4;
        private System.Windows.Forms.Button button9;
        private System.Windows.Forms.CheckBox chk_x64;
        private System.Windows.Forms.CheckBox checkBox_List;
        private System.Windows.Forms.CheckBox checkBox1;
        private System.Windows.Forms.GroupBox groupBox2;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.ComboBox comboBoxIP;
        private System.Windows.Forms.TextBox txt_IP;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.TextBox txt_Port;
        private System.Windows.Forms.Button button8;
        private System.Windows.Forms.Button button7;
        private System.Windows.Forms.Label lbl_error;
        private System.Windows.Forms.Button cmd_Host;
        private System.Windows.Forms.Button cmd_Join;
        private System.Windows.Forms.Button button1;
        private System.Windows.Forms.Button button11;
        private System.Windows.Forms.Button button12;
        private System.Windows.Forms.Button button_Network;
        private System.Windows.Forms.Button button10;
        private System.Windows.Forms.Button cmd_cancel;
        private System.Windows.Forms.Timer timer1;
    }
}
