/*
 * Client-side networking for the game form: leaving a session, claiming a player slot, downloading
 * the whole game state from the host, and trading per-round inputs in lockstep. Messages are ASCII
 * strings that start with a short text prefix and carry semicolon-separated numeric fields, sent
 * through Send or Send128. GameLogin sets plnr, which GameJoin and CheckNet then put into their
 * requests; GameJoin ends by sending Start and running one CheckNet round. HostGame sets bHost,
 * which SayBye reads to choose between finishing the local server and sending a goodbye.
 */
using System;
using System.Threading;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using System.Net.Sockets;
using System.Net;
using System.Text;

namespace Tribes
{
	public partial class ClientGUI1 : System.Windows.Forms.Form
	{
		/// <summary>
		/// Clears WorkerAlive first, so a CheckNet loop running on another thread exits at its next
		/// check. A host finishes its server form. A client opens its own TCP connection and sends
		/// "Bye" plus its slot, so slot 2 sends "Bye2". Any network exception is swallowed.
		/// </summary>
		public void SayBye()
		{
			WorkerAlive=false;
			if (bHost) {
				sf.Finish();
			} else {
				try {
					String BufferString = "Bye" + plnr ;
					// Uses a fresh connection to IP and port rather than Send, and closes it right
					// after writing.
					TcpClient TCPClient = new TcpClient(IP, port);
					Byte[] SendBytes=Encoding.ASCII.GetBytes(BufferString);
					NetworkStream ns = TCPClient.GetStream();
					ns.Write(SendBytes,0,SendBytes.Length);
					ns.Close();
					TCPClient.Close();
				} catch (Exception) {
				}
				// Pauses one second after the attempt, whether or not it succeeded.
				System.Threading.Thread.Sleep(1000);
			}
		}

		/// <summary>
		/// Returns true only when the host reply names at least one free slot. An empty IP returns
		/// false without sending anything. The request is "Hello", then the host name, a space and
		/// the version string.
		/// </summary>
		public bool GameLogin()
		{
			bool ok=false;
			if (IP!=String.Empty) {
				String Response = "Yoho, hello Tribes !";
				String Domain=Dns.GetHostName();
				String Version="2.4";
				Response = "Hello"+ Domain +" "+Version;
				// An empty local host name is sent as "HelloNobody" instead.
				if (Domain.Length==0) {
					Response="HelloNobody";
				}
				Report(">"+Response);
				String Req=this.Send(Response);
				if (Req.StartsWith("HelloPlayer")) {
					Report("<" + Req);
					int i=0;
					// Skips the 11 characters of "HelloPlayer", leaving one flag per slot, where 1
					// means already taken by a remote player.
					String S=Req.Substring(11);
					string[] s2=S.Split(';');
					// Needs at least four fields and at least PlayerMax of them. Convert.ToInt32
					// throws on a field that is not numeric.
					if (s2.Length>=4 && s2.Length>=PlayerMax) {
						for (int j=0;j<PlayerMax;j++) {
							PlayerTyp pl=(PlayerTyp)Player[j];
							int use=Convert.ToInt32(s2[j]);
							if (use==1) {
								pl.bRemote=true;
								i++;
							} else {
								pl.bRemote=false;
								// Only the first free slot becomes local. With
								// "HelloPlayer1;0;0;0" and PlayerMax 4, slot 0 is remote, plnr
								// becomes 1 and PlayerOnline ends at 2. Later free slots are
								// marked local but not counted.
								if (!ok) {
									plnr=j;
									i++;
								}
								ok=true;
								if (DETAIL>0) {
									Report("Client:"+plnr);
								}
							}
							Player[j]=pl;
						}
					} else {
						Report("response wrong len");
					}
					// A reply of the wrong length leaves i at 0, so PlayerOnline becomes 0.
					PlayerOnline=i;
				} else {
					// A "SayBye" reply makes this client leave the session.
					if (Req.StartsWith("SayBye")) {
						SayBye();
					}
				}
			}
			return ok;
		}

		/// <summary>
		/// Sends "Init"+plnr. After an "Ok" reply it parses a 19-field header, then fetches
		/// players, board rows, monsters and quests one request each. It returns false only on a
		/// bad header or a failed Start. Any single missing or short reply is skipped, and the old
		/// values stay in place.
		/// </summary>
		public bool GameJoin()
		{
			bool ok=false;
			int Qs=0;
			Report("GameJoin..");
			String Req;
			String Res = "Init"+plnr;
			Report(">"+Res);
			Req=this.Send(Res);
			if (Req.StartsWith("Ok")) {
				Report("<" + Req);
				ok=true;
				//Header:
				String PakMes=Req.Substring(2);
				String[] toks=PakMes.Split(';');
				if (toks.Length<19) {
					Report("Header wrong len");
					return false;
				}
				int PlayerMaxNew=Convert.ToInt32(toks[ 1]);
				// The new player count is bounded by the first dimension of Input3, which CheckNet
				// indexes by player. Nothing is assigned before this check passes, so a rejected
				// header leaves Dungeon and PlayerMax unchanged.
				if (PlayerMaxNew<0 || PlayerMaxNew>Input3.GetLength(0)) {
					Report("Header wrong players");
					return false;
				}
				Dungeon=Convert.ToInt32(toks[ 0]); 
				PlayerMax=PlayerMaxNew;
				int Monstermax=Convert.ToInt32(toks[ 2]);
				Burwor=Convert.ToInt32(toks[ 3]);
				Garwor=Convert.ToInt32(toks[ 4]);
				Tohrwor=Convert.ToInt32(toks[ 5]);
				wcx=Convert.ToInt32(toks[ 6]);
				wcy=Convert.ToInt32(toks[ 7]);
				int temp=Convert.ToInt32(toks[ 8]);
				bDSD=temp==1;
				Seed=Convert.ToInt32(toks[ 9]);
				// The host's random counter is only logged. The generator is reseeded after Start.
				int randctrtemp=Convert.ToInt32(toks[ 10]);
				if (DETAIL>0) {
					Report("RandCtr:"+randctrtemp);
				}
				Round=Convert.ToInt32(toks[ 11]);
				MondCtr=Convert.ToInt32(toks[ 12]);
				Qs=Convert.ToInt32(toks[ 13]);
				QuestItemMonster=Convert.ToInt32(toks[ 14]);
				RedKeyMonster=Convert.ToInt32(toks[ 15]);
				wcz=Convert.ToInt32(toks[ 16]);
				Level=Convert.ToInt32(toks[ 17]);
				Difficulty=Convert.ToInt32(toks[ 18]);
				//Player
				Report("Header:"+PakMes);
				for (int i=0;i<PlayerMax;i++) {
					if (ok) {
						Res = "Pl"+i;
						if (DETAIL>1) {
							Report(">"+Res);
						}
						Req=this.Send(Res);
						if (Req.StartsWith("Pl")) {
							if (DETAIL>1) {
								Report("<" +Req);
							}
							PakMes=Req.Substring(2);
							String[] s2=PakMes.Split(';');
							// A player reply must carry 72 fields, read strictly in order. A
							// shorter reply leaves that player unchanged.
							if (s2.Length>=72) {
								PlayerTyp pl=(PlayerTyp)Player[i];
								int j=0;
								pl.Live=Convert.ToInt32(s2[ j++]);
								pl.Weapon=Convert.ToInt32(s2[ j++]);
								// Each slot has its own weapon sound index: 1 uses 23, 2 uses 26,
								// 3 uses 27, and any other slot uses 11.
								if (pl.Weapon>0) {
									int rplayersnd;
									// Set Correct Player weaponsnd
									if (i==1) { 
										rplayersnd=23;
									} else if (i==2) { 
										rplayersnd=26;
									} else if (i==3) { 
										rplayersnd=27;
									} else {
										rplayersnd=11;
									}
									ReplaceSound(rplayersnd,pl.Weapon);	
								}
								pl.Power=Convert.ToInt32(s2[ j++]);
								pl.Shield=Convert.ToInt32(s2[ j++]);
								pl.Books=Convert.ToInt32(s2[ j++]);
								pl.ManaPotions=Convert.ToInt32(s2[ j++]);
								pl.Scrolls=Convert.ToInt32(s2[ j++]);
								pl.Score=Convert.ToInt32(s2[ j++]);
								pl.Mines=Convert.ToInt32(s2[ j++]);
								pl.Modus=Convert.ToInt32(s2[ j++]);
								pl.dir=Convert.ToInt32(s2[ j++]);
								pl.x=Convert.ToInt32(s2[ j++]);
								pl.dx=Convert.ToInt32(s2[ j++]);
								pl.y=Convert.ToInt32(s2[ j++]);
								pl.dy=Convert.ToInt32(s2[ j++]);
								pl.wpx=Convert.ToInt32(s2[ j++]);
								pl.wpy=Convert.ToInt32(s2[ j++]);
								pl.Keys=Convert.ToInt32(s2[ j++]);
								pl.GreenKeys=Convert.ToInt32(s2[ j++]);
								pl.dir2=Convert.ToInt32(s2[ j++]);
								pl.OldDir=Convert.ToInt32(s2[ j++]);
								pl.CountDown=Convert.ToInt32(s2[ j++]);
								int tempMove=Convert.ToInt32(s2[ j++]);
								pl.bMove=tempMove==1;
								pl.FireCtr=Convert.ToInt32(s2[ j++]);
								pl.fx=Convert.ToInt32(s2[ j++]);
								pl.fy=Convert.ToInt32(s2[ j++]);
								pl.fdx=Convert.ToInt32(s2[ j++]);
								pl.fdy=Convert.ToInt32(s2[ j++]);
								pl.fdir=Convert.ToInt32(s2[ j++]);
								pl.fmode=Convert.ToInt32(s2[ j++]);
								pl.flen=Convert.ToInt32(s2[ j++]);
								pl.BooksCtr=Convert.ToInt32(s2[ j++]);
								pl.rx=Convert.ToInt32(s2[ j++]);
								pl.ry=Convert.ToInt32(s2[ j++]);
								pl.rdx=Convert.ToInt32(s2[ j++]);
								pl.rdy=Convert.ToInt32(s2[ j++]);
								pl.rdir=Convert.ToInt32(s2[ j++]);
								pl.rmode=Convert.ToInt32(s2[ j++]);
								pl.rlen=Convert.ToInt32(s2[ j++]);
								pl.ShotReload=Convert.ToInt32(s2[ j++]);
								pl.PvsPImunCtr=Convert.ToInt32(s2[ j++]);
								pl.ShieldPower=Convert.ToInt32(s2[ j++]);
								pl.ShieldCtr=Convert.ToInt32(s2[ j++]);
								int temp2=Convert.ToInt32(s2[ j++]);
								pl.bActivated=temp2==1;
								pl.Multishot=Convert.ToInt32(s2[ j++]);
								pl.Armor=Convert.ToInt32(s2[ j++]);
								pl.HealPotions=Convert.ToInt32(s2[ j++]);
								pl.EnduPotions=Convert.ToInt32(s2[ j++]);
								pl.RedKeys=Convert.ToInt32(s2[ j++]);
								pl.ObjectAnimat=Convert.ToInt32(s2[ j++]);
								pl.ObjectAnimatLength=Convert.ToInt32(s2[ j++]);
								pl.ObjectX=Convert.ToInt32(s2[ j++]);
								pl.ObjectY=Convert.ToInt32(s2[ j++]);
								pl.ObjectCtr=Convert.ToInt32(s2[ j++]);
								pl.ObjectTyp=Convert.ToInt32(s2[ j++]);
								pl.ObjectDir=Convert.ToInt32(s2[ j++]);
								pl.Typ=Convert.ToInt32(s2[ j++]);
								pl.ShieldWeapon=Convert.ToInt32(s2[ j++]);
								pl.ArmorChest=Convert.ToInt32(s2[ j++]);
								pl.ArmorGauntlets=Convert.ToInt32(s2[ j++]);
								pl.ArmorHelm=Convert.ToInt32(s2[ j++]);
								pl.ArmorPants=Convert.ToInt32(s2[ j++]);
								pl.ArmorShoes=Convert.ToInt32(s2[ j++]);
								int temp3=Convert.ToInt32(s2[ j++]);
								pl.bRingLeft=temp3==1;
								int temp4=Convert.ToInt32(s2[ j++]);
								pl.bRingRight=temp4==1;
								pl.Torches=Convert.ToInt32(s2[ j++]);
								pl.QuestItem=Convert.ToInt32(s2[ j++]);
								pl.Amulet=Convert.ToInt32(s2[ j++]);
								pl.MoveCtr=Convert.ToInt32(s2[ j++]);
								pl.MoveCtr2=Convert.ToInt32(s2[ j++]);
								pl.Rank=Convert.ToInt32(s2[ j++]);
								pl.xp=Convert.ToInt32(s2[ j++]);
								// Pixel position is tile*32 plus offset, so x=3 and dx=8 give 104.
								// Every qualifying player overwrites pl1x and pl1y, so the last
								// one in the loop wins.
								if (pl.Modus!=5 && (pl.Modus>=0 || Dungeon>0)) {
									pl1x=pl.x*32+pl.dx;
									pl1y=pl.y*32+pl.dy;
								}
								Player[i]=pl;
								ShowWorriors(i);
							}
						}
					}
				}
				//gameBoard;
				for (int l=0;l<16;l++) {
					// Layer b runs from -1 to 3, mapping to Floor, Ground, Middle, Foreground and
					// FogOfWor. "Gb2;0;5;" requests level 2, Ground, row 5.
					for (int b=-1;b<4;b++) {
						for (int h=0;h<MAX_Lab;h++) {
							Res = "Gb"+l+";"+b+";"+h+";";
							if (DETAIL>1) {
								Report(">"+Res);
							}
							Req=this.Send(Res);
							if (Req.StartsWith("Gb")) {
								if (DETAIL>1) {
									Report("<" +Req);
								}
								PakMes=Req.Substring(2);
								String[] s2=PakMes.Split(';');
								// Requires exactly 129 fields and reads the first MAX_Lab of them
								// as columns.
								if (s2.Length==129) {
									for (int v=0;v<MAX_Lab;v++) {
										int w=Convert.ToInt32(s2[ v]);
										if (b==-1) {
											gameBoard[v,h].Floor=(TileIndex)w;
										} else if (b==0) {
											gameBoard[v,h].Ground=(TileIndex)w;
											// A shop door open to either side records the shop
											// position and is stored as the left-open tile.
											if (gameBoard[v,h].Ground==TileIndex.shopdooropen_right ||gameBoard[v,h].Ground==TileIndex.shopdooropen_left) {
												shopx=v;
												shopy=h;
												gameBoard[v,h].Ground=TileIndex.shopdooropen_left;
											}
										} else if (b==1) {
											gameBoard[v,h].Middle=(TileIndex)w;
										} else if (b==2) {
											gameBoard[v,h].Foreground=(TileIndex)w;
										} else if (b==3) {
											gameBoard[v,h].FogOfWor=(TileIndex)w;
										}
									}
								} else {
									Report("Wrong Lab Size"+s2.Length+"-"+MAX_Lab);
								}
							}
						}
					}
					// gameBoard is rewritten for every level, so SetLevel(l) runs only after all
					// five layers of level l are filled in. GetLevel then uses the header's
					// current level.
					SetLevel(l);
				}
				GetLevel(Level);
				for (int p=0;p<PlayerMax;p++) {
					PlayerTyp pl=(PlayerTyp)Player[p];
					// Players in Modus 8 are put into Modus 3, one tile left of the shop door,
					// facing dir 6, and shoppl is cleared. This relies on shopx and shopy taken
					// from the board above.
					if (pl.Modus==8) {
						pl.Modus=3;
						shoppl=-1;
						pl.bMove=false;
						pl.dx=0;
						pl.dy=0;
						pl.x=shopx-1;
						pl.y=shopy;
						pl.dir=6;
						pl.dir2=-1;
					}
				}
				//Monster
				Monster.Clear();
				// Monstermax comes from header field 2. Skipped replies make the list shorter,
				// which shifts the positions of the monsters that follow.
				for (int i=0;i<Monstermax;i++) {
					Res = "Mo"+i;
					if (DETAIL>1) {
						Report(">"+Res);
					}
					Req=this.Send(Res);
					if (Req.StartsWith("Mo")) {
						PakMes=Req.Substring(2);
						String[] s2=PakMes.Split(';');
						if (DETAIL>1) {
							Report(i+"."+ s2.Length+"-"+PakMes);
						}
						if (s2.Length<25) {
							Report("Missing Mob:"+i);
							continue;
						}
						MonsterTyp m=new MonsterTyp();
						int j=0;
						m.Typ=Convert.ToInt32(s2[ j++]);
						m.Modus=Convert.ToInt32(s2[ j++]);
						m.Power=Convert.ToInt32(s2[ j++]);
						m.x=Convert.ToInt32(s2[ j++]);
						m.dx=Convert.ToInt32(s2[ j++]);
						m.y=Convert.ToInt32(s2[ j++]);
						m.dy=Convert.ToInt32(s2[ j++]);
						m.dir=Convert.ToInt32(s2[ j++]);
						m.CountDown=Convert.ToInt32(s2[ j++]);
						m.Aggro=Convert.ToInt32(s2[ j++]);
						m.RebirthCtr=Convert.ToInt32(s2[ j++]);
						m.OldDir=Convert.ToInt32(s2[ j++]);
						m.StealthCtr=Convert.ToInt32(s2[ j++]);
						m.FireCtr=Convert.ToInt32(s2[ j++]);
						m.fx=Convert.ToInt32(s2[ j++]);
						m.fy=Convert.ToInt32(s2[ j++]);
						m.fdx=Convert.ToInt32(s2[ j++]);
						m.fdy=Convert.ToInt32(s2[ j++]);
						m.fdir=Convert.ToInt32(s2[ j++]);
						m.fmode=Convert.ToInt32(s2[ j++]);
						// Field 20 also goes into RebirthCtr, replacing the value read from field
						// 10.
						m.RebirthCtr=Convert.ToInt32(s2[ j++]);
						m.Spawned=Convert.ToInt32(s2[ j++]);
						m.flen=Convert.ToInt32(s2[ j++]);
						m.MoveCtr=Convert.ToInt32(s2[ j++]);
						m.lvl=Convert.ToInt32(s2[ j++]);
						Monster.Add(m);
					} else {
						Report("Missing Mob:"+i);
					}
				}
				//Quest
				Q.Clear();
				// Qs comes from header field 13. Description and Epilog are taken as raw text
				// between semicolons.
				for (int i=0;i<Qs;i++) {
					Res = "Qu"+i;
					if (DETAIL>1) {
						Report(">"+Res);
					}
					Req=this.Send(Res);
					if (Req.StartsWith("Qu")) {
						PakMes=Req.Substring(2);
						String[] s2=PakMes.Split(';');
						if (DETAIL>1) {
							Report(i+"."+ s2.Length+"-"+PakMes);
						}
						if (s2.Length<13) {
							Report("Missing Quest:"+i);
							continue;
						}
						Quest qu=new Quest();
						int j=0;
						qu.bActivated=Convert.ToInt32(s2[ j++])==1;
						qu.bDone=Convert.ToInt32(s2[ j++])==1;
						qu.bTold=Convert.ToInt32(s2[ j++])==1;
						qu.CharacteAnimation=Convert.ToInt32(s2[ j++]);
						qu.CharacteAnimationLength=Convert.ToInt32(s2[ j++]);
						qu.Description=s2[ j++];
						qu.Dir=Convert.ToInt32(s2[ j++]);
						qu.Epilog=s2[ j++];
						qu.ItemAnimation=Convert.ToInt32(s2[ j++]);
						qu.StoryCtr=Convert.ToInt32(s2[ j++]);
						qu.Typ=Convert.ToInt32(s2[ j++]);
						qu.x=Convert.ToInt32(s2[ j++]);
						qu.y=Convert.ToInt32(s2[ j++]);
						Q.Add(qu);
					} else {
						Report("Missing Quest:"+i);
					}
				}
				//Start
				Res = "Start";
				Report(">"+Res);
				Req=this.Send(Res);
				Report("<" + Req);
				// On "Ok", one CheckNet round runs first. The generator is then reseeded with
				// Round%100, so round 1234 gives seed 34. This replaces any seed CheckNet
				// received.
				if (Req.StartsWith("Ok")) {
					ok=true;
					PlayLobbySound(28);
					CheckNet();
					Seed=Round%100;
					rand=new System.Random(Seed);
					randctr=0;
					Report("StartNewSeed"+Seed);
					Thread.Sleep(50);
					MonsterStrongerCtr=200;
				} else {
					ok=false;
				}
			}
			return ok;
		}

		/// <summary>
		/// Blocks until the host returns every player's inputs for the current round. It also exits
		/// when WorkerAlive is cleared. bCheckNet is true for the length of the loop.
		/// </summary>
		public void CheckNet()
		{
			DateTime dt1=System.DateTime.Now;
			bool fertig=false;
			int iswait=0;
			// The local 12 inputs are copied once, so every retry resends the same snapshot even
			// if Input1 changes.
			for (int j=0;j<12;j++) {
				Input2[plnr,j]=Input1[plnr,j];
			}
			bCheckNet=true;
			while (WorkerAlive && !fertig) {
				if (DETAIL>2) {
					if (bHost) {
						ShowRand("server:"+sf.Round+"="+Round+"."+randctr+":"+randakt);
					} else {
						ShowRand(Round+"."+randctr+":"+randakt);
					}
				}
				// For player 1 in round 7, the message is "Ro1;7;", then twelve 0/1 flags, then
				// randctr.
				String Response = "Ro"+plnr+";"+Round+";";
				for (int i=0;i<12;i++) {
					if (Input2[plnr,i]) {
						Response += "1;";
					} else {
						Response += "0;";
					}
				}
				Response += randctr+";";
				String Req="";
				Req = this.Send128(Response);
				// A seed reply does not end the loop. The next try reports randctr 0.
				if (Req.StartsWith("Se")) {
					String Seedstr=Req.Substring(2);
					Seed=Convert.ToInt32(Seedstr);
					rand=new System.Random(Seed);
					randctr=0;
					Report("NewSeed"+Seed);
				}
				if (Req.StartsWith("Ok")) {
					String RoundPak=Req.Substring(2);
					String[] Roll=RoundPak.Split(';');
					if (Roll.Length>=48) {
						fertig=true;
						// Always fills four players of 12 flags each, whatever PlayerMax is.
						// Player 2, flag 5 reads Roll[29].
						for (int p=0;p<4;p++) {
							for (int q=0;q<12;q++) {
								Input3[p,q]=(Roll[p*12+q]=="1");
							}
						}
						InterpreteUserInputNetwork();
					} else {
						System.Threading.Thread.Sleep(200);
					}
				} else {
					if (Req.StartsWith("Wait")) {
						iswait++;
						if (iswait<20) {
							// The first 19 "Wait" replies back off 6, 10, 14 and so on up to 78
							// ms. Later ones wait 100 ms.
							System.Threading.Thread.Sleep(2+iswait*4);
						} else {
							System.Threading.Thread.Sleep(100);
						}
					} else {
						System.Threading.Thread.Sleep(200);
					}
				}
			}
			bCheckNet=false;
			DateTime dt2=System.DateTime.Now;
			// Only the millisecond parts are compared, with a 1000 wrap. A start at .990 and an
			// end at .005 give 15, so the call sleeps 10 more ms to last at least 25.
			int k=dt2.Millisecond-dt1.Millisecond;
			if (k<0) {
				k=k+1000;
			}
			if (k<25) {
				System.Threading.Thread.Sleep(25-k);
			}
		}

		/// <summary>
		/// Creates and shows the server form, minimized when TEST is 0. If the IP box is empty it
		/// takes the combo box's selected entry. It hands over the port box and starts the server
		/// only when bServerStarted is false. Setting bHost makes SayBye finish the server instead
		/// of sending a goodbye.
		/// </summary>
		public void HostGame()
		{
			sf=new ServerForm1();
			if (TEST==0) {
				sf.WindowState = FormWindowState.Minimized;
			}
			sf.Show();
			if (txt_IP.Text==String.Empty) {
				txt_IP.Text = (string)comboBoxIP.Items[comboBoxIP.SelectedIndex];
			}
			sf.SetIPText(txt_IP.Text);
			sf.txt_migraPort = txt_Port;
			if (!bServerStarted) {
				sf.Owner = this;
				sf.StartServer();
				if (TEST>0) {
					Report("TCP Server started");
				}
				// Waits 200 ms after starting the server before returning.
				System.Threading.Thread.Sleep(200);
			}
			bHost=true;
		}
	}
}
