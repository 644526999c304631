/*
 * Runs the launcher's buttons: switching network mode, hosting a new or continued game, sweeping
 * the local subnet for a server, toggling mouse control, showing setup and loading a saved game.
 * The new-game, continue and load paths end the same way. They store IP and port, disable panel1,
 * set Phase to -1 and start timer1 at one-second intervals, so later progress comes from the
 * timer's ticks. Turning network mode on fills the IP list, then starts and closes a minimized
 * ServerForm1.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.Net;
using System.Net.Sockets;
using System.IO;

namespace Tribes
{
	public partial class ClientGUI1 : System.Windows.Forms.Form
	{
		private void button_Network_Click(object sender, System.EventArgs e)
		{
			// Each click flips the mode, and the branches below swap the form between the network
			// layout (Host and Join) and the single layout (Start Game).
			bNetwork = !bNetwork;
			if(bNetwork) 
			{
				button1.Hide ();
				this.Text = "Dungeons of Wor II Network";
				button_Network.ForeColor = Color.Red;
				groupBox2.Visible = true;
				this.Cursor = Cursors.WaitCursor;
				if(bNetwork)
				{
					txt_Name.Text = Dns.GetHostName();
					string hostName = txt_Name.Text;
					IPHostEntry myEntry = Dns.GetHostEntry(hostName);
					// Loopback goes in first but is not selected, so the last non-IPv6 host
					// address added ends up as the selection.
					comboBoxIP.Items.Add("127.0.0.1");
					foreach(IPAddress ip in myEntry.AddressList) 
					{
							// IPv6 addresses are skipped by comparing the enum names as strings.
							if(ip.AddressFamily.ToString() != ProtocolFamily.InterNetworkV6.ToString())
							{
								Report(ip.AddressFamily.ToString());
							}
							if(ip.AddressFamily.ToString() != ProtocolFamily.InterNetworkV6.ToString())
							{
								int ipIndex = comboBoxIP.Items.Add(ip.ToString()); 
								comboBoxIP.SelectedIndex = ipIndex;
								string sip = "";
								byte[] bip = ip.GetAddressBytes();
								for(int i = 0; i < bip.Length; i++ )
								{
									sip += " " + bip[i];
								}
								Report(sip);
							}
					}
				}
				sf = new ServerForm1();
				sf.WindowState = FormWindowState.Minimized;
				sf.Show();
				// An empty IP box falls back to the combo's selected address.
				if (txt_IP.Text == string.Empty)
				{
					txt_IP.Text = (string)comboBoxIP.Items[comboBoxIP.SelectedIndex];
				}
				sf.SetIPText(txt_IP.Text);
				sf.txt_migraPort.Text = txt_Port.Text;
				// The server runs for about half a second and is then finished and closed before
				// the layout switches to Host and Join.
				sf.StartServer2();
				System.Threading.Thread.Sleep( 500 );
				sf.Finish();
				sf.Close();
				this.Cursor = IconHand1;
				cmd_Host.Height = 43;
				cmd_Join.Show();
				cmd_Host.Text = "Host Game";
			} 
			else 
			{
				button1.Show ();
				this.Text = "Dungeons of Wor II";
				button_Network.ForeColor = Color.Green;
				groupBox2.Visible = false;
				cmd_Host.Height = 85;
				cmd_Join.Hide();
				cmd_Host.Text = "Start Game";
			}
		}

		private void button7_Click_1(object sender, System.EventArgs e)
		{
			int parsedPort;
			// The port is checked before any state changes, so a bad value only sets the error
			// label.
			if(!int.TryParse(txt_Port.Text, out parsedPort))
			{
				lbl_error.Text = "Invalid port";
				return;
			}
			this.Text = "Dungeons of Wor II Host";
			panel1.Enabled = false;
			// False marks a new game; button11_Click is identical apart from setting this to true.
			bContinueGame = false;
			IP = txt_IP.Text;
			if(bNetwork)
			{
				HostGame();
				SpeedFactor = 2;
			}
			port = Convert.ToInt32(txt_Port.Text);
			Phase = -1;
			timer1.Interval = 1000;
			timer1.Start();
		}

		private void button8_Click(object sender, System.EventArgs e)
		{
			// Scanning for a server turns mouse control off.
			bMouse = false;
			IP = txt_IP.Text;
			port = Convert.ToInt32(txt_Port.Text);

			string ip = IP;
			string[] ipParts = ip.Split(new Char [] {'.'});
			if(ipParts.Length==4)
			{
				string r = "Hello";
				for(int i = 1; i<256; i++ )
				{
					string target = "" + ipParts[0] + "." + ipParts[1] 
						+ "." + ipParts[2] + "." + i + "";

					string q = Send50(target , r );
					if(q.StartsWith("HelloPlayer"))
					{
						lbl_error.Text = "Server at " + target;
					}
				}
			}
		}

		private void button9_Click(object sender, System.EventArgs e)
		{
			bMouse = !bMouse;
			if(bMouse)
			{
				// Red shows mouse control on, green off.
				button9.ForeColor = Color.Red;
			}
			else
			{
				button9.ForeColor = Color.Green;
			}
		}

		private void ClientGUI1_MouseDown(object sender, System.Windows.Forms.MouseEventArgs e)
		{

		}

		private void button10_Click(object sender, System.EventArgs e)
		{
			grp_Setup.Visible = !grp_Setup.Visible;
		}

		private void button11_Click(object sender, System.EventArgs e)
		{
			int parsedPort;
			if(!int.TryParse(txt_Port.Text, out parsedPort))
			{
				lbl_error.Text = "Invalid port";
				return;
			}
			this.Text = "Dungeons of Wor II Host";
			panel1.Enabled = false;
			bContinueGame = true;
			IP = txt_IP.Text;
			if(bNetwork)
			{
				HostGame();
				SpeedFactor = 2;
			}
			port = Convert.ToInt32(txt_Port.Text);
			Phase = -1;
			timer1.Interval = 1000;
			timer1.Start();
		}

		private void button12_Click(object sender, System.EventArgs e)
		{
			// Red marks the dialog as open.
			button12.ForeColor = Color.Red;
			try
			{
				OpenFileDialog fd = new OpenFileDialog();
				fd.Filter = "Dungeons of Wor (*.dow)|*.dow|All files (*.*)|*.*";
				fd.FilterIndex = 1;
				fd.Multiselect = false;
				fd.RestoreDirectory = true;
				if(fd.ShowDialog()==DialogResult.OK)
				{
					FileInfo ff = new FileInfo(fd.FileName);
					CheckSavedLevel(fd.FileName);
					// The game starts only when bLoadedGameOver is false after CheckSavedLevel has
					// looked at the file. The chosen file then becomes AutoSaveName.
					if(!bLoadedGameOver)
					{
						this.Text = "Dungeons of Wor II";
						panel1.Enabled = false;
						AutoSaveName = fd.FileName;
						bContinueGame = true;
						IP = txt_IP.Text;
						port = Convert.ToInt32(txt_Port.Text);
						Phase = -1;
						timer1.Interval = 1000;
						timer1.Start();
					}
				}
			}
			catch(Exception)
			{
			}
			// Reached after success, cancel or any exception, since the catch swallows everything.
			button12.ForeColor = Color.Green;
		}

		private void panel1_Paint(object sender, System.Windows.Forms.PaintEventArgs e)
		{
		}
	}
}
