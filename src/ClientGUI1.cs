/*
 * Turns one pass of mouse, keyboard and joystick input into changes to the four player records,
 * the shop cursor and a few global toggles. Mouse input is read first, for player 0 only: it sets
 * route, aim and secondary-aim targets plus flags such as nextAim, nextAim2, nextMine, nextMagic
 * and nextWay. Then a loop over the players reads each one's keys and joystick and dispatches by
 * pl.Modus: joining, character choice, shopping (Modus 8) or play (Modus 3). After the loop,
 * player 0 is steered along any pending mouse route, and finally the save and phase keys are
 * checked. The per-player detrigger countdowns gate repeated actions across passes.
 */
using System;
using System.Windows.Forms;
using System.Threading;
namespace Tribes {
	public partial class ClientGUI1 : Form {
		/// <summary>
		/// Each player is read as pl from Player[i] or Player[0], changed, and written back before
		/// the next read, so every branch works on one record per step. An exception anywhere ends
		/// the rest of the pass.
		/// </summary>
		private void ReadUserInputQuartett() {
			try {
				// These one-pass flags carry mouse clicks into the per-player loop, where they
				// count only for index plnr. nextMove and the other move flags are declared
				// separately, inside the loop.
				bool nextAim=false,nextAim2=false,nextMagic=false,nextMine=false,nextWay=false;
				// x0 is the screen x of the drawing area. In full screen on adapter 1 it is
				// instead the working-area width of the first screen, and all mouse-to-tile maths
				// below is taken relative to it.
				int x0=D.Left;
				if(bFull&&Adapter==1) {
					x0=Screen.AllScreens[0].WorkingArea.Width;
				}
				if(bMouse) {
					ReadImmediateMouseData();
					MouseX=Cursor.Position.X;
					MouseY=Cursor.Position.Y;
					// Mouse pixels map to a board tile of 32 pixels plus an offset inside that
					// tile. For example, with xoc=0 and MouseX-x0=100, the tile is 3 and the
					// offset 4. With yoc=0 and MouseY-D.Top=100, the row is 100/32-2=1, because
					// two rows are taken off at the top.
					CursorWayX=(-xoc+(MouseX-x0))/32;
					CursorWayDX=(-xoc+(MouseX-x0))%32;
					CursorWayY=(-yoc+(MouseY-D.Top))/32-2;
					CursorWayDY=(-yoc+(MouseY-D.Top))%32;
					MouseZ=GetMouseZ();
					// Turning the wheel one way adds 1 modulo 3 (0→1→2→0). The other way adds 2,
					// which steps back (0→2). detrigger[0] is set to 4/SpeedFactor using integer
					// division, so with SpeedFactor 2 the wheel stays ignored for 2 decrements.
					if(MouseZ<0) {
						if(detrigger[0]==0) {
							M3Typ=(M3Typ+1)%3;
							detrigger[0]=4/SpeedFactor;
						}
					}
					if(MouseZ>0) {
						if(detrigger[0]==0) {
							M3Typ=(M3Typ+2)%3;
							detrigger[0]=4/SpeedFactor;
						}
					}
					// The left button joins player 0 in Modus 0, picks a character in Modus -2,
					// sets a walking route in Modus 3 and raises nextWay in the shop. All of this
					// happens only while detrigger[0] is 0, except the shop flag.
					if(GetMouseButton1()) {
						VideoCursor=408;
						MouseDownCtr=25;
						PlayerTyp pl=(PlayerTyp)Player[0];
						TPlayerTyp pt=(TPlayerTyp)PT[pl.Typ];
						// In Modus 0, a Typ below 3 joins directly as Modus 1. Any other Typ sends
						// the player to character choice (Modus -2) with Typ reset to 0, and the
						// doubled delay keeps the same click from also confirming a character.
						if(pl.Modus==0) {
							if(detrigger[0]==0) {
								if(pl.Typ<3) {
									pl.Modus=1;
									pl.bActivated=true;
									pl.IdleCtr2=1000;
									pl.IdleAnimat2=1;
								} else {
									detrigger[0]=MaxTrigger*2;
									pl.Modus=-2;
									pl.Typ=0;
									PlayLobbySound(7);
								}
							}
						} else if(pl.Modus==-2) {
							if(detrigger[0]==0) {
								detrigger[0]=MaxTrigger*2;
								detrigger[0]=MaxTrigger;
								int clickX=MouseX-x0;
								int clickY=MouseY-D.Top;
								if(bFull) {
									DW=GetVideoWidth();
								} else {
									DW=D.Width;DH=D.Height;
								}
								// The character icons sit in a 32-pixel strip from DH-80 to DH-48
								// within the rightmost 256 pixels. In full screen only DW is
								// refreshed here and DH keeps its last value.
								if(clickY>=DH-80 && clickY<=DH-48 &&clickX>DW-256) {
									// All three icon tests follow one rule: clicking a character
									// other than the current Typ selects it and plays its sound,
									// and clicking the current one again confirms it and joins the
									// player as Modus 1.
									if(clickX>=DW-192 && clickX<=DW-192+32) {
										if(pl.Typ!=0) {
											pl.Typ=0;
											PlayLobbySound(11);
										} else {
											pl.Modus=1;
											pl.bActivated=true;
											pl.IdleCtr2=1000;
											pl.IdleAnimat2=1;
											ShowWorriors(0);
										}
									}
									if(clickX>=DW-MAX_Lab && clickX<=DW-MAX_Lab+32) {
										if(pl.Typ!=1) {
											pl.Typ=1;
											PlayLobbySound(82);
										} else {
											pl.Modus=1;
											pl.bActivated=true;
											pl.IdleCtr2=1000;
											pl.IdleAnimat2=1;
											ShowWorriors(0);
										}
									}
									if(clickX>=DW-64 && clickX<=DW-64+32) {
										if(pl.Typ!=2) {
											pl.Typ=2;
											PlayLobbySound(42);
										} else {
											pl.Modus=1;
											pl.bActivated=true;
											pl.IdleCtr2=1000;
											pl.IdleAnimat2=1;
											ShowWorriors(0);
										}
									}
								}
							}
						}
						// The route target is the tile under the cursor with zero offsets. It is
						// kept only if it lies in 0..MAX_Lab-1 on both axes, and it is then
						// followed after the player loop.
						if(pl.Modus==3) {
							if(detrigger[0]==0) {
								detrigger[0]=MaxTrigger/2;
								MouseWayX=(-xoc+(MouseX-x0))/32;
								MouseWayDX=0;
								MouseWayY=(-yoc+(MouseY-D.Top))/32-2;
								MouseWayDY=0;
								if(MouseWayX>=0 && MouseWayX<MAX_Lab&&MouseWayY>=0 && MouseWayY<MAX_Lab) {
									bMouseWay=true;
								}
							}
						}
						if(pl.Modus==8) {
							nextWay=true;
						}
						Player[0]=pl;
					}
					// A right click aims the primary shot at the cursor. It is accepted only when
					// no route is active or the player sits exactly on a tile (dx and dy both 0),
					// and it cancels any route.
					if(GetMouseButton2()) {
						VideoCursor=421;
						MouseDownCtr=25;
						PlayerTyp pl=(PlayerTyp)Player[0];
						TPlayerTyp pt=(TPlayerTyp)PT[pl.Typ];
						if(pl.Modus==3) {
							if(detrigger[0]==0) {
								detrigger[0]=MaxTrigger;
								MouseAimX=(-xoc+(MouseX-x0))/32;
								MouseAimDX=(-xoc+(MouseX-x0))%32;
								MouseAimY=(-yoc+(MouseY-D.Top))/32-2;
								MouseAimDY=(-yoc+(MouseY-D.Top))%32;
								if(MouseAimX>=0 && MouseAimX<MAX_Lab&&MouseAimY>=0 && MouseAimY<MAX_Lab) {
									if(!bMouseWay || (pl.dx==0 && pl.dy==0)) {
										bMouseAim=true;
										nextAim=true;
										bMouseWay=false;
									}
								}
							}
						}
						Player[0]=pl;
					}
					// The middle button acts by the wheel-selected M3Typ: 0 aims the secondary
					// shot, 1 drops a mine and 2 casts magic. Only case 0 sets the delay here. The
					// mine and magic paths set their own delays in the loop.
					if(GetMouseButton3()) {
						VideoCursor=422;
						MouseDownCtr=25;
						PlayerTyp pl=(PlayerTyp)Player[0];
						TPlayerTyp pt=(TPlayerTyp)PT[pl.Typ];
						if(pl.Modus==3) {
							if(detrigger[0]==0) {
								MouseAim2X=(-xoc+(MouseX-x0))/32;
								MouseAim2DX=(-xoc+(MouseX-x0))%32;
								MouseAim2Y=(-yoc+(MouseY-D.Top))/32-2;
								MouseAim2DY=(-yoc+(MouseY-D.Top))%32;
								if(MouseAim2X>=0 && MouseAim2X<MAX_Lab&&MouseAim2Y>=0 && MouseAim2Y<MAX_Lab) {
									switch (M3Typ) {
										case 0 : {
											bMouseAim2=true;
											nextAim2=true;
											detrigger[0]=MaxTrigger;
											MouseClickAge=0;
											break;
										}
										case 1 : {
											nextMine=true;
											break;
										}
										case 2 : {
											nextMagic=true;
											break;
										}
									}
								}
							}
						}
						Player[0]=pl;
					}
				}
				// ReadImmediateData is called before any CheckKey test. The Thread.Sleep calls
				// after each toggle below block this thread for 250 or 1000 ms, so a held key does
				// not flip the setting again on the next pass.
				ReadImmediateData();
				// The high-score lookup runs LobbyLooker on its own thread. It starts only when
				// online high scores are enabled and are neither loaded nor already loading, so
				// repeated presses do not start a second thread.
				if(CheckKey(60)) {
					if(bInternetHiScore&&!bInternetHiScoreLoaded&&!bInternetHiScoreLoading) {
						LobbyThread=new System.Threading.Thread(new ThreadStart(LobbyLooker));
						LobbyThread.Name="Get HiScore Thread";
						LobbyThread.Start();
					}
					System.Threading.Thread.Sleep(250);
				}
				if(CheckKey(61)) {
					bPause=! bPause;System.Threading.Thread.Sleep(1000);
				}
				// bDeathMatch can only be switched on, and only outside network play.
				if(bNetwork==false) {
					if(CheckKey(62)) {
						bDeathMatch=true;System.Threading.Thread.Sleep(1000);
						PlayLobbySound(1);
					}
				}
				if(CheckKey(63)) {
					bMap=! bMap;System.Threading.Thread.Sleep(250);
				}
				if(CheckKey(64)) {
					bRadar=! bRadar;System.Threading.Thread.Sleep(250);
				}
				bool bJoyMoveUp=false,bJoyMoveRight=false,bJoyMoveDown=false,bJoyMoveLeft=false,
					bJoyFireUp=false,bJoyFireRight=false,bJoyFireDown=false,bJoyFireLeft=false,
					bJoyFire1=false,bJoyFire2=false,bJoyFire3=false,bJoyFire4=false;
				// Player i reads joystick 3-i, and only when JoyStickMax>3-i. Because 3-i falls as
				// i rises, players without a stick come first and see the flags still false from
				// their declaration. For example, with JoyStickMax=1 only player 3 reads stick 0.
				for(int i=0;i<4;i++) {
					if(JoyStickMax>3-i) {
						bJoyMoveUp=false;bJoyMoveRight=false;bJoyMoveDown=false;bJoyMoveLeft=false;
						bJoyFireUp=false;bJoyFireRight=false;bJoyFireDown=false;bJoyFireLeft=false;
						bJoyFire1=false;bJoyFire2=false;bJoyFire3=false;bJoyFire4=false;
						ReadJoyStick(3-i);
						int jpx=GetJoyX(3-i);
						int jpy=GetJoyY(3-i);
						// Stick values within ±joymin count as centred. Beyond it they set a move
						// direction, and the second axis pair sets a fire direction against
						// joymin2.
						if(jpy<-joymin) {
							bJoyMoveUp=true;
						}
						if(jpy>joymin) {
							bJoyMoveDown=true;
						}
						if(jpx<-joymin) {
							bJoyMoveLeft=true;
						}
						if(jpx>joymin) {
							bJoyMoveRight=true;
						}
						int jpx2=GetJoyX2(3-i);
						int jpy2=GetJoyY2(3-i);
						if(jpy2<-joymin2) {
							bJoyFireUp=true;
						}
						if(jpy2>joymin2) {
							bJoyFireDown=true;
						}
						if(jpx2<-joymin2) {
							bJoyFireLeft=true;
						}
						if(jpx2>joymin2) {
							bJoyFireRight=true;
						}
						bJoyFire1=GetJoyFire1(3-i);
						bJoyFire2=GetJoyFire2(3-i);
						bJoyFire3=GetJoyFire3(3-i);
						bJoyFire4=GetJoyFire4(3-i);
					}
					bool nextMove=false,nextMoveUp=false,nextMoveRight=false,nextMoveDown=false,nextMoveLeft=false,nextFire=false;
					// Each player's detrigger drops by one per pass until it reaches 0. Actions
					// that need it at 0 and then reload it are therefore rate-limited to one per
					// delay.
					if(detrigger[i]>0) {
						detrigger[i]--;
					}
					PlayerTyp pl=(PlayerTyp)Player[i];
					TPlayerTyp pt=(TPlayerTyp)PT[pl.Typ];
					// bGround is true when the player's tile has no Ground entry. Diagonal
					// movement below requires it.
					bool bGround=gameBoard[pl.x,pl.y].Ground==TileIndex.None;
					// Up is checked first, so it wins over down, right and left in the same pass.
					// Direction codes are 0 up, 2 right, 4 down and 6 left, with diagonals 1
					// up-right, 7 up-left, 3 down-right and 5 down-left.
					if(CheckKey(KeyPl[i,0]) || bJoyMoveUp) {
						if(pl.Modus==0) {
							if(detrigger[i]==0) {
								if(pl.Typ<3) {
									pl.Modus=1;
									pl.bActivated=true;
									pl.IdleCtr2=1000;
									pl.IdleAnimat2=1;
								}
							}
						}
						// In the shop, up and down move shoprow through 0..6 with wrap-around, so
						// up from row 0 goes to row 6.
						if(pl.Modus==8) {
							if(detrigger[i]==0) {
								detrigger[i]=MaxTrigger;
								if(shoprow>0) {
									shoprow--;
								} else {
									shoprow=6;
								}
							}
						}
						if(pl.Modus==3) {
							if(detrigger[i]==0) {
								nextMoveUp=true;
								// A diagonal is taken only with right or left also held, on a tile
								// with no Ground, and with x beyond MAXX or y beyond MAXY. If the
								// player already faces the wanted direction it moves. If not, dir2
								// records the request and the delay is a full MaxTrigger for
								// diagonals but half for straight turns.
								if((CheckKey(KeyPl[i,1]) || bJoyMoveRight) && bGround && (pl.x>MAXX || pl.y>MAXY)) {
									if(pl.dir==1) {
										nextMove=true;
									} else {
										pl.dir2=1;
										detrigger[i]=MaxTrigger;
									}
								} else if ((CheckKey(KeyPl[i,3]) || bJoyMoveLeft) && bGround && (pl.x>MAXX || pl.y>MAXY)) {
									if(pl.dir==7) {
										nextMove=true;
									} else {
										pl.dir2=7;
										detrigger[i]=MaxTrigger;
									}
								} else {
									if(pl.dir==0) {
										nextMove=true;
									} else {
										pl.dir2=0;
										detrigger[i]=MaxTrigger/2;
									}
								}
							}
						}
					}
					// Down is considered only if up did not set nextMoveUp. Its diagonal codes are
					// 3 for right and 5 for left, and straight down is 4.
					if(!nextMoveUp) {
						if(CheckKey(KeyPl[i,2]) || bJoyMoveDown) {
							if(pl.Modus==0) {
								if(detrigger[i]==0) {
									if(pl.Typ<3) {
										pl.Modus=1;
										pl.bActivated=true;
										pl.IdleCtr2=1000;
										pl.IdleAnimat2=1;
									}
								}
							}
							if(pl.Modus==8) {
								if(detrigger[i]==0) {
									detrigger[i]=MaxTrigger;
									if(shoprow<6) {
										shoprow++;
									} else {
										shoprow=0;
									}
								}
							}
							if(pl.Modus==3) {
								if(detrigger[i]==0) {
									nextMoveDown=true;
									if((CheckKey(KeyPl[i,1]) || bJoyMoveRight) && bGround && (pl.x>MAXX || pl.y>MAXY)) {
										if(pl.dir==3) {
											nextMove=true;
										} else {
											pl.dir2=3;
											detrigger[i]=MaxTrigger;
										}
									} else if ((CheckKey(KeyPl[i,3]) || bJoyMoveLeft) && bGround && (pl.x>MAXX || pl.y>MAXY)) {
										if(pl.dir==5) {
											nextMove=true;
										} else {
											pl.dir2=5;detrigger[i]=MaxTrigger;
										}
									} else {
										if(pl.dir==4) {
											nextMove=true;
										} else {
											pl.dir2=4;
											detrigger[i]=MaxTrigger/2;
										}
									}
								}
							}
						}
					}
					// Right applies only when neither up nor down produced a move. In character
					// choice it steps Typ forward modulo 3, from 2 back to 0, and plays that
					// character's sound.
					if(!nextMoveUp && !nextMoveDown) {
						if(CheckKey(KeyPl[i,1]) || bJoyMoveRight) {
							if(pl.Modus==-2) {
								if(detrigger[i]==0) {
									detrigger[i]=MaxTrigger;
									pl.Typ=(pl.Typ+1)%3;
									switch (pl.Typ) {
										case 0 : {
											PlayLobbySound(11);
											break;
										}
										case 1 : {
											PlayLobbySound(82);
											break;
										}
										case 2 : {
											PlayLobbySound(42);
											break;
										}
									}
								}
							}
							if(pl.Modus==8) {
								if(detrigger[i]==0) {
									detrigger[i]=MaxTrigger;
									// shopcol runs 0..9 and wraps, so right from column 9 goes to
									// column 0 and left from column 0 goes to column 9.
									if(shopcol<9) {
										shopcol++;
									} else {
										shopcol=0;
									}
								}
							}
							if(pl.Modus==3) {
								if(detrigger[i]==0) {
									nextMoveRight=true;
									if(pl.dir==2) {
										nextMove=true;
									} else {
										pl.dir2=2;
										detrigger[i]=MaxTrigger/2;
									}
								}
							}
						}
					}
					// Left is handled last. In character choice, adding 2 modulo 3 steps Typ back
					// by one, so from 0 it goes to 2.
					if(!nextMoveUp && !nextMoveRight && !nextMoveDown) {
						if(CheckKey(KeyPl[i,3]) || bJoyMoveLeft) {
							if(pl.Modus==-2) {
								if(detrigger[i]==0) {
									detrigger[i]=MaxTrigger;
									pl.Typ=(pl.Typ+2)%3;
									switch (pl.Typ) {
										case 0 : {
											PlayLobbySound(11);
											break;
										}
										case 1 : {
											PlayLobbySound(82);
											break;
										}
										case 2 : {
											PlayLobbySound(42);
											break;
										}
									}
								}
							}
							if(pl.Modus==8) {
								if(detrigger[i]==0) {
									detrigger[i]=MaxTrigger;
									if(shopcol>0) {
										shopcol--;
									} else {
										shopcol=9;
									}
								}
							}
							if(pl.Modus==3) {
								if(detrigger[i]==0) {
									nextMoveLeft=true;
									if(pl.dir==6) {
										nextMove=true;
									} else {
										pl.dir2=6;
										detrigger[i]=MaxTrigger/2;
									}
								}
							}
						}
					}
					// While a mouse route is active, bMove is left to the route code after the
					// loop, so idle keys do not stop a route walk.
					if(!bMouseWay) {
						pl.bMove=nextMove;
					}
					// player activations
					if(CheckKey(KeyPl[i,4]) || bJoyFire1 ||
						(i==plnr&&nextAim) || (i==plnr&&nextWay)) {
						// The fire key, joystick button 1 and player plnr's nextAim or nextWay
						// click share one path. That path buys in the shop, joins or confirms a
						// character, and fires in play.
						if(pl.Modus==8) {
							if(detrigger[i]==0) {
								detrigger[i]=MaxTrigger;
								// A purchase needs detrigger 0 and enough Score. Each row limits
								// its usable columns by a shopmax that grows with Dungeon and is
								// capped per item, and in some rows also by the character type's
								// maximum from PT.
								switch (shoprow) {
									// Row 0, column 0 leaves the shop. The player returns to play
									// at shopx-1, shopy, facing left, at rest, with no pending
									// turn. Columns 1..9 buy Power at shopcol*(100-(shopcol-1)*5):
									// column 1 costs 100 and column 3 costs 3*90=270. Power is
									// capped at MaxLive+Armor+Rank.
									case 0 : {
										if(shopcol==0) {
											pl.Modus=3;shoppl=-1;pl.bMove=false;
											pl.dx=0;pl.dy=0;
											pl.x=shopx-1;pl.y=shopy;pl.dir=6;pl.dir2=-1;
										} else {
											// Columns become usable as Dungeon grows. At Dungeon
											// 0, shopmax is 1, so only column 1 passes
											// shopcol-1<shopmax.
											int shopmax=1+Dungeon;
											if(shopmax>9) {
												shopmax=9;
											}
											if(shopcol-1<shopmax && pl.Score>=shopcol*(100-(shopcol-1)*5)) {
												pl.Score=pl.Score-shopcol*(100-(shopcol-1)*5);
												pl.Power=pl.Power+shopcol;
												if(pl.Power>pt.MaxLive+pl.Armor+pl.Rank) {
													pl.Power=pt.MaxLive+pl.Armor+pl.Rank;
												}
												PlayFightSound(pl.x,pl.y,40);
											}
										}
										break;
									}
									case 1 : {
										// Columns 0 and 1 sell 4 or 10 mines for 25 or 50. The
										// count is capped at the type's MaxTrap, and column 1
										// needs Dungeon 5 or more.
										if(shopcol<2) {
											int shopmax=1+Dungeon/5;
											if(shopmax>2) {
												shopmax=2;
											}
											if(shopcol<shopmax) {
												int price=(1+shopcol)*25;
												if(pl.Score>=price) {
													pl.Score=pl.Score-price;
													if(shopcol==0) {
														pl.Mines=pl.Mines+4;
													} else {
														pl.Mines=pl.Mines+10;
													}
													if(pl.Mines>pt.MaxTrap) {
														pl.Mines=pt.MaxTrap;
													}
													PlayFightSound(pl.x,pl.y,40);
												}
											}
										} else if (shopcol<6) {
											// Columns 2..5 sell shopcol-1 mana potions at
											// shopcol*(50-(shopcol-2)*2). Column 2 gives 1 potion
											// for 100, and column 5 gives 4 potions for 5*44=220.
											// Potions are capped at 20.
											int shopmax=1+Dungeon/4;
											if(shopmax>4) {
												shopmax=4;
											}
											if(shopcol-2<shopmax) {
												int price=(shopcol)*(50-(shopcol-2)*2);
												if(pl.Score>=price) {
													pl.Score=pl.Score-price;
													pl.ManaPotions=pl.ManaPotions+(shopcol-1);
													if(pl.ManaPotions>20) {
														pl.ManaPotions=20;
													}
													PlayFightSound(pl.x,pl.y,40);
												}
											}
										} else {
											int shopmax=1+Dungeon/4;
											if(shopmax>4) {
												shopmax=4;
											}
											if(shopcol-6<shopmax) {
												// Columns 6..9 sell shopcol-5 heal potions at
												// (shopcol-5)*(200-(shopcol-6)*10). Column 6 gives 1
												// for 200, and column 9 gives 4 for 4*170=680.
												// Potions are capped at 10.
												int price=(shopcol-5)*(200-(shopcol-6)*10);
												if(pl.Score>=price) {
													pl.Score=pl.Score-price;
													pl.HealPotions=pl.HealPotions+(shopcol-5);
													if(pl.HealPotions>10) {
														pl.HealPotions=10;
													}
													PlayFightSound(pl.x,pl.y,40);
												}
											}
										}
										break;
									}
									// Row 2 sets the shield level to shopcol+1 in columns 0..4 and
									// the chest level to shopcol-4 in columns 5..9, at 2000 per
									// level. The level is set outright, not compared with the one
									// already owned.
									case 2 : {
										if(shopcol<5) {
											int shopmax=1+Dungeon/3;
											if(shopmax>5) {
												shopmax=5;
											}
											if(shopmax>pt.MaxShieldWeapon) {
												shopmax=pt.MaxShieldWeapon;
											}
											if(shopcol<shopmax) {
												int price=(shopcol+1)*2000;
												if(pl.Score>=price) {
													pl.Score=pl.Score-price;
													pl.ShieldWeapon=shopcol+1;
													PlayFightSound(pl.x,pl.y,44);
												}
											}
										} else {
											int shopmax=1+Dungeon/3;
											if(shopmax>5) {
												shopmax=5;
											}
											if(shopmax>pt.MaxArmorChest) {
												shopmax=pt.MaxArmorChest;
											}
											if(shopcol-5<shopmax) {
												int price=(shopcol+1-5)*2000;
												if(pl.Score>=price) {
													pl.Score=pl.Score-price;
													pl.ArmorChest=shopcol-5+1;
													PlayFightSound(pl.x,pl.y,(int)SoundFile.KK_Shield);
												}
											}
										}
										break;
									}
									case 3 : {
										// Weapon level shopcol+1 costs (shopcol+1)*(1000+500*Typ).
										// For Typ 2 in column 2 that is 3*2000=6000. A purchase
										// goes through only if it raises the current weapon.
										if(shopcol<8) {
											int shopmax=1+Dungeon/2;
											if(shopmax>8) {
												shopmax=8;
											}
											if(shopcol<shopmax) {
												int price=(shopcol+1)*(1000+500*pl.Typ);
												if(pl.Score>=price && pl.Weapon<shopcol+1) {
													pl.Score=pl.Score-price;
													int wnr=shopcol+1;
													if(pl.Weapon<wnr) {
														Report("New Weapon:"+wnr);
														pl.Weapon=wnr;
														// For Typ 0 the weapon sound is replaced in a slot
														// chosen by player index: 11, 23, 26 or 27 for
														// players 0 to 3. Other types only play a sound.
														if(pl.Typ==0) {
															int ns=11;
															switch (i) {
																case 1 : {
																	ns=23;
																	break;
																}
																case 2 : {
																	ns=26;
																	break;
																}
																case 3 : {
																	ns=27;
																	break;
																}
															}
															ReplaceSound(ns,pl.Weapon);
														} else {
															PlayFightSound(pl.x,pl.y,(int)SoundFile.KK_Shield);
														}
													}
												}
											}
										} else if(shopcol==8) {
											// Torches and endurance potions cost 500 each and stop
											// at 3.
											int price=500;
											if(pl.Score>=price && pl.Torches<3) {
												pl.Torches=pl.Torches+1;pl.Score=pl.Score-price;
											}
										} else if(shopcol==9) {
											int price=500;
											if(pl.Score>=price && pl.EnduPotions<3) {
												pl.EnduPotions=pl.EnduPotions+1;pl.Score=pl.Score-price;
											}
										}
										break;
									}
									case 4 : {
										// Columns 0..3 set Multishot to shopcol+2 for
										// (shopcol+1)*3000, so column 0 gives 2 for 3000. Later
										// columns sell a scroll for 5000 up to MaxScroll, a key
										// for 1000 (at most 5) and a green key for 2500.
										if (shopcol<4) {
											int shopmax=1+Dungeon/4;
											if(shopmax>4) {
												shopmax=4;
											}
											if(shopcol<shopmax) {
												int price=(shopcol+1)*3000;
												if(pl.Score>=price) {
													pl.Score=pl.Score-price;
													pl.Multishot=shopcol+2;
													PlayFightSound(pl.x,pl.y,40);
												}
											}
										} else if(shopcol<7) {
											switch (shopcol) {
												case 4 : {
													int price=5000;
													if(pl.Score>=price && pl.Scrolls<pt.MaxScroll) {
														pl.Score=pl.Score-price;pl.Scrolls=pl.Scrolls+1;
														if(pl.Scrolls>pt.MaxScroll) {
															pl.Scrolls=pt.MaxScroll;
														}
														PlayFightSound(pl.x,pl.y,40);
													}
													break;
												}
												case 5 : {
													int price=1000;
													if(pl.Score>=price) {
														pl.Score=pl.Score-price;
														pl.Keys=pl.Keys+1;
														if(pl.Keys>5) {pl.Keys=5;}
														PlayFightSound(pl.x,pl.y,33);
													}
													break;
												}
												case 6 : {
													int price=2500;
													if(pl.Score>=price) {
														pl.Score=pl.Score-price;
														pl.GreenKeys=pl.GreenKeys+1;
														PlayFightSound(pl.x,pl.y,33);
													}
													break;
												}
											}
										} else {
											switch (shopcol) {
												case 7 : {
													int price=2500;
													if(pl.Score>=price && pl.Books<pt.MaxBooks) {
														pl.Score=pl.Score-price;
														pl.Books=pl.Books+1;
														if(pl.Books>pt.MaxScroll) {
															pl.Books=pt.MaxScroll;
														}
														PlayFightSound(pl.x,pl.y,40);
													}
													break;
												}
												// Column 8 is offered only past Dungeon 9 and adds 3
												// books at once, capped at 9. Column 9 adds a life
												// for 10000, up to 4, and refreshes the character
												// display.
												case 8 : {
													if(Dungeon>9) {
														int price=5000;
														if(pl.Score>=price && pl.Books<pt.MaxScroll) {
															pl.Score=pl.Score-price;
															pl.Books=pl.Books+3;
															if(pl.Books>9) {
																pl.Books=9;
															}
															PlayFightSound(pl.x,pl.y,40);
														}
													}
													break;
												}
												case 9 : {
													int price=10000;
													if(pl.Score>=price && pl.Live<4) {
														pl.Score=pl.Score-price;
														pl.Live=pl.Live+1;
														if(pl.Live>4) {
															pl.Live=4;
														}
														ShowWorriors(i);
														PlayFightSound(pl.x,pl.y,40);
													}
													break;
												}
											}
										}
										break;
									}
									// Helm levels start at 2. Column c sets ArmorHelm to c+2 for
									// (c+1)*1000+1000, so column 0 gives level 2 for 2000, and
									// only columns below shopmax-1 qualify. Columns 5..9 set the
									// pants level to shopcol-4 for (shopcol-4)*1000.
									case 5 : {
										if(shopcol<5) {
											int shopmax=1+Dungeon/3;
											if(shopmax>5) {
												shopmax=5;
											}
											if(shopmax>pt.MaxArmorHelm) {
												shopmax=pt.MaxArmorHelm;
											}
											if(shopcol<shopmax-1) {
												int price=(shopcol+1)*1000+1000;
												if(pl.Score>=price) {
													pl.Score=pl.Score-price;
													pl.ArmorHelm=shopcol+2;
													PlayFightSound(pl.x,pl.y,44);
												}
											}
										} else {
											int shopmax=1+Dungeon/3;
											if(shopmax>5) {
												shopmax=5;
											}
											if(shopmax>pt.MaxArmorPants) {
												shopmax=pt.MaxArmorPants;
											}
											if(shopcol-5<shopmax) {
												int price=(shopcol+1-5)*1000;
												if(pl.Score>=price) {
													pl.Score=pl.Score-price;
													pl.ArmorPants=shopcol-5+1;
													PlayFightSound(pl.x,pl.y,(int)SoundFile.KK_Shield);
												}
											}
										}
										break;
									}
									// Row 6 works like row 5's pants: shoes in columns 0..4 and
									// gauntlets in columns 5..9, level times 1000.
									case 6 : {
										if(shopcol<5) {
											int shopmax=1+Dungeon/3;
											if(shopmax>5) {
												shopmax=5;
											}
											if(shopmax>pt.MaxArmorShoes) {
												shopmax=pt.MaxArmorShoes;
											}
											if(shopcol<shopmax) {
												int price=(shopcol+1)*1000;
												if(pl.Score>=price) {
													pl.Score=pl.Score-price;
													pl.ArmorShoes=shopcol+1;
													PlayFightSound(pl.x,pl.y,44);
												}
											}
										} else {
											int shopmax=1+Dungeon/3;
											if(shopmax>5) {
												shopmax=5;
											}
											if(shopmax>pt.MaxArmorGauntlets) {
												shopmax=pt.MaxArmorGauntlets;
											}
											if(shopcol-5<shopmax) {
												int price=(shopcol+1-5)*1000;
												if(pl.Score>=price) {
													pl.Score=pl.Score-price;
													pl.ArmorGauntlets=shopcol-5+1;
													PlayFightSound(pl.x,pl.y,(int)SoundFile.KK_Shield);
												}
											}
										}
										break;
									}
								}
							}
						}
						// Fire in Modus 0 does what a mouse click does, and when it sends player 0
						// to character choice it also turns mouse input off.
						if(pl.Modus==0) {
							if(pl.Typ<3) {
								pl.Modus=1;
								pl.bActivated=true;
								pl.IdleCtr2=1000;
								pl.IdleAnimat2=1;
							} else {
								detrigger[i]=MaxTrigger*2;
								pl.Modus=-2;
								pl.Typ=0;
								PlayLobbySound(7);
								if(i==0) {
									bMouse=false;
								}
							}
						} else if(pl.Modus==-2 && detrigger[i]==0 && pl.Typ<3) {
							// Character choice is confirmed by fire only after the delay has
							// expired, so a press that just entered choice cannot confirm it at
							// once.
							detrigger[i]=MaxTrigger;
							pl.Modus=1;
							pl.bActivated=true;
							pl.IdleCtr2=1000;
							pl.IdleAnimat2=1;
							ShowWorriors(i);
						}
						// Firing also ends the idle animation, playing its stop sound once.
						if(pl.Modus==3) {
							if(pl.IdleAnimat2>0) {
								PlayFightSound(pl.x,pl.y,88);
								pl.IdleAnimat2=0;
							}
							pl.IdleCtr2=0;
							// A new primary shot starts only when none is in flight (fmode 0) and
							// the fire cooldown is over.
							if(pl.fmode==0 && pl.FireCtr==0) {
								pl.FireCtr=5;
								detrigger[i]=MaxTrigger;
								// The shot sound is started only when none is held in ShoundSound.
								// Its pitch rises with accumulated reload: ShotReload 10 gives
								// 49000, adjusted by weapon level for types 1 and 2.
								if(pl.ShoundSound==-1) {
									pl.ShotFrequency=pl.ShotReload*100+48000;
									switch (pl.Typ) {
										case 0 : {
											pl.ShoundSound=PlayFrequencySound(pl.x,pl.y,ShotPl[i],pl.ShotFrequency);
											break;
										}
										case 1 : {
											pl.ShoundSound=PlayFrequencySound(pl.x,pl.y,82,pl.ShotFrequency-1000*pl.Weapon);
											break;
										}
										case 2 : {
											pl.ShoundSound=PlayFrequencySound(pl.x,pl.y,42,pl.ShotFrequency+2000*pl.Weapon);
											break;
										}
									}
								}
								// Each shot adds 15+Multishot*DeltaShot of fatigue. Past
								// 20*(MaxLive+Rank), for example 100 at MaxLive 5 and Rank 0, an
								// endurance potion is used to clear it. Without a potion, fatigue
								// is halved and the cooldown becomes 50.
								pl.ShotReload=pl.ShotReload+(15+pl.Multishot*pt.DeltaShot);
								if(pl.ShotReload>20*(pt.MaxLive+pl.Rank)) {
									if (pl.EnduPotions>0) {					
										pl.HealCtr=60;pl.ShotReload=0;pl.EnduPotions=pl.EnduPotions-1;
										PlayFightSound(pl.x,pl.y,68);
									} else {
										pl.ShotReload=pl.ShotReload/2;pl.FireCtr=50;
										switch (pl.Typ) {
											case 0 : {
												PlayFightSound(pl.x,pl.y,60);
												break;
											}
											case 1 : {
												PlayFightSound(pl.x,pl.y,94);
												break;
											}
											case 2 : {
												PlayFightSound(pl.x,pl.y,48+(Round/4)%3);
												break;
											}
										}
									}
								}
								if(DETAIL>2) {
									Report("Fire 1:"+pl.ShotReload);
								}
								// The shot starts on the player's tile with the offset cut to a
								// multiple of 8 toward zero, so dx 13 becomes 8 and -13 becomes
								// -8. It flies in the facing direction unless a mouse aim from a
								// standing player 0 gives another.
								pl.fmode=1;pl.fx=pl.x;pl.fy=pl.y;
								pl.fdx=(pl.dx/8)*8;
								pl.fdy=(pl.dy/8)*8;
								pl.fdir=pl.dir;
								if(nextAim&&i==plnr&&!pl.bMove) {
									pl.fdir=GetDir(pl.x,pl.y,CursorWayX,CursorWayY);
								}
								pl.flen=0;
								pl.FireAnimat=1;
								pl.HitAnimat=0;pl.IdleCtr=0;
							}
						}
					}
					// Magic needs play mode, a scroll and no delay. It uses one scroll and applies
					// DoMagic at the player's tile, with a doubled delay.
					if(CheckKey(KeyPl[i,7]) || bJoyFire4 || (i==plnr&&nextMagic)) {
						if(pl.Modus==3 && pl.Scrolls>0 && detrigger[i]==0) {
							detrigger[i]=MaxTrigger*2;
							if(DETAIL>2) {
								Report("Magic1");
							}
							pl.Scrolls=pl.Scrolls-1;
							DoMagic(pl.x,pl.y);
							pl.MagicAnimat=1;
						}
					}
					if(CheckKey(KeyPl[i,5]) || bJoyFire2 || (i==plnr&&nextAim2)) {
						if(pl.Modus==3) {
							if(pl.IdleAnimat2>0) {
								PlayFightSound(pl.x,pl.y,88);
								pl.IdleCtr2=0;
								pl.IdleAnimat2=0;
							}
							// The secondary shot uses rmode and BooksCtr the way the primary uses
							// fmode and FireCtr. It costs one mana potion, and with none left only
							// a failure sound plays.
							if(pl.rmode==0 && pl.BooksCtr==0) {
								if(pl.ManaPotions>0) {
									pl.ManaPotions=pl.ManaPotions-1;
									pl.BooksCtr=15;
									detrigger[i]=MaxTrigger;
									switch (pl.Typ) {
										case 0 : {
											PlayFightSound(pl.x,pl.y,81);
											break;
										}
										case 1 : {
											PlayFightSound(pl.x,pl.y,90);
											break;
										}
										case 2 : {
											PlayFightSound(pl.x,pl.y,81);
											break;
										}
									}
									if(DETAIL>2) {
										Report("Mana Potions:"+pl.ManaPotions);
									}
									pl.rmode=1;pl.rx=pl.x;pl.ry=pl.y;
									pl.rdx=(pl.dx/8)*8;
									pl.rdy=(pl.dy/8)*8;
									pl.rdir=pl.dir;
									pl.rlen=0;
									pl.FireAnimat=1;
									pl.HitAnimat=0;pl.IdleCtr=0;
								} else {
									PlayFightSound(pl.x,pl.y,43);
								}
							}
						}
					}
					if(CheckKey(KeyPl[i,6]) || bJoyFire3 || (i==plnr&&nextMine)) {
						if(pl.Modus==3 && detrigger[i]==0) {
							if(pl.Mines>0) {
								pl.Mines=pl.Mines-1;
								detrigger[i]=MaxTrigger;
								// Player[i] is written before DropMine and read again after it.
								// DropMine, which gets only the index, then sees the lowered mine
								// count, and anything it stores in Player[i] is not overwritten by
								// this older pl.
								Player[i]=pl;
								DropMine(pl.Typ,pl.dir,pl.x,pl.y,i);
								pl=(PlayerTyp)Player[i];
								pl.MagicAnimat=1;
								if(DETAIL>2) {
									Report("Mine 1:"+pl.Mines);
								}
							} else {
								PlayFightSound(pl.x,pl.y,43);
							}
						}
					}
					// The second stick steers a secondary shot already in flight, but only while
					// it sits exactly on a tile. Directions are tried in the order up, left,
					// right, down, and the first one held blocks the rest.
					if(bJoyFireUp && pl.Modus==3 && detrigger[i]==0) {
						nextFire=true;
						if(pl.rmode!=0 && pl.rdx==0 && pl.rdy==0) {
							pl.rdir=0;
						}
					}
					if(!nextFire) {
						if(bJoyFireLeft) {
							nextFire=true;
							if(pl.Modus==3 && detrigger[i]==0 && 
								pl.rmode!=0 && pl.rdx==0 && pl.rdy==0) {
								pl.rdir=6;
							}
						}
					}
					if(!nextFire) {
						if(bJoyFireRight) {
							nextFire=true;
							if(pl.Modus==3 && detrigger[i]==0 &&
								pl.rmode!=0 && pl.rdx==0 && pl.rdy==0) {
								pl.rdir=2;
							}
						}
					}
					if(!nextFire) {
						if(bJoyFireDown) {
							nextFire=true;
							if(pl.Modus==3 && detrigger[i]==0 && 
								pl.rmode!=0 && pl.rdx==0 && pl.rdy==0) {
								pl.rdir=4;
							}
						}
					}
					Player[i]=pl;
					// Player 0's middle-click target steers the secondary shot tile by tile toward
					// MouseAim2. When the shot reaches that tile the target is dropped, and pl is
					// written back again because rdir may have changed.
					if(i==0 && bMouseAim2 && pl.Modus==3 && pl.rmode!=0 && pl.rdx==0 && pl.rdy==0) {
						if(pl.rx==MouseAim2X && pl.ry==MouseAim2Y) {
							bMouseAim2=false;
						} else {
							pl.rdir=GetDir(pl.rx,pl.ry,MouseAim2X,MouseAim2Y);
						}
						Player[i]=pl;
					}
				}
				// Player 0's mouse route runs after the loop so that it overrides the key-driven
				// bMove for that player.
				if(bMouseWay && MouseWayX>=0 && MouseWayX<MAX_Lab && MouseWayY>=0 && MouseWayY<MAX_Lab) {
					PlayerTyp pl=(PlayerTyp)Player[0];
					TPlayerTyp pt=(TPlayerTyp)PT[pl.Typ];
					int nDir=-1;
					// On level 1, inside MAXX by MAXY, the route is followed in pixels with
					// GetDir4 and stops on the exact pixel. Elsewhere it goes tile by tile with
					// GetDir and stops only on the target tile with zero offsets.
					if(pl.x<MAXX && pl.y<MAXY && Level==1) {
						if(pl.x*32+pl.dx==MouseWayX*32+MouseWayDX && pl.y*32+pl.dy==MouseWayY*32+MouseWayDY) {
							pl.bMove=false;
							bMouseWay=false;
							pl.MoveCtr=0;
						} else {
							nDir=GetDir4(pl.x*32+pl.dx,pl.y*32+pl.dy,MouseWayX*32+MouseWayDX,MouseWayY*32+MouseWayDY);
						}
					} else {
						if(pl.x==MouseWayX && pl.y==MouseWayY && pl.dx==0 && pl.dy==0) {
							pl.bMove=false;
							bMouseWay=false;
							pl.MoveCtr=0;
						} else {
							nDir=GetDir(pl.x,pl.y,MouseWayX,MouseWayY);
						}
					}
					// The player moves only while facing nDir and may turn only when at rest on a
					// tile. A negative nDir ends the route.
					if(bMouseWay) {
						if(nDir>=0) {
							if(pl.dir==nDir) {
								pl.bMove=true;
							} else if(pl.dx==0 && pl.dy==0) {
								pl.dir=nDir;
							}
						} else {
							pl.MoveCtr=0;
							pl.bMove=false;
							bMouseWay=false;
						}
					}
					Player[0]=pl;
				}
				// Outside network play, the level is saved twice, once with true and once without,
				// before Phase becomes 14.
				if(CheckKey(1)) {
					if(bNetwork==false) {
						SaveLevel(true);
						SaveLevel();
					}
					Phase=14;
				}
				if(CheckKey(59)) {
					Phase=17;
				}
			} catch (Exception e4) {
				// Errors are reported only when DETAIL is above 0. Changes to the current pl that
				// were not yet written back are lost.
				if(DETAIL>0) {
					Report("ReadUserInput:"+e4.Message);
				}
			}
		} // void ReadUserInputQuartett
	}
}
