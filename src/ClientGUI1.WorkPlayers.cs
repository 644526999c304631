/*
 * Advances every player by one game tick. The code shares the board, sounds and level data with
 * the rest of the form. Each call first waits while the game is paused, then walks the player
 * slots and runs a state machine keyed on Modus: start-up timeout, spawning, the walk-in
 * countdown, normal play, death and respawn, level exit, the shop, and party moves between levels.
 * Each slot is read into a local, changed, and stored back into Player at the end of its
 * iteration, so a helper that reads Player mid-tick needs the local stored back first. Party
 * transitions wait until every other active, living player that has moved is in the same mode.
 */
using System;
using System.Threading;
using System.Windows.Forms;
using System.Runtime.Remoting;
using Microsoft.Win32;
using System.Resources;
using System.Media;

namespace Tribes
{
	public partial class ClientGUI1 : System.Windows.Forms.Form
	{
		/// <summary>
		/// Runs one tick for all slots. The local flag b records whether any slot was playing or in
		/// the shop, which decides the ambient sound after the loop. Any exception raised inside
		/// the tick is caught by the surrounding try and the method simply returns.
		/// </summary>
		public void WorkPlayers()
		{
			try{
				// While paused, input is polled every 100 ms so the pause can be lifted. The wait
				// also ends when WorkerAlive turns false.
				while(bPause&&WorkerAlive)
				{
					Thread.Sleep(100);
					ReadUserInput();
				}
				// Input is read once more before any slot is advanced, so movement and direction
				// requests made since the last tick apply to this tick.
				ReadUserInput();
				// iDoubleScore counts down by one per tick and stops at zero.
				if(iDoubleScore>0)iDoubleScore--;
				// Set to true by the playing and in_shop cases. It stays false only if no slot was
				// in either mode during this tick.
				bool b=false;

				int c;
				for(c=0;c<PlayerMax;c++)
				{
					// e is the working copy of the slot and f is the template of its character
					// type, which supplies limits such as MaxLive, MaxTrap, MaxView and the armour
					// maxima. e is stored back into Player after the switch.
					PlayerTyp e=(PlayerTyp)Player[c];
					TPlayerTyp f=(TPlayerTyp)PT[e.Typ];
					switch(e.Modus)
					{
						// -1 marks an unused slot. It passes through and is stored back unchanged.
						case -1:
							break;
							#region leading
						case (int)MODE.leading:

							// Once activated, CountDown grows on every eighth round. The slot
							// leaves this mode only through the timeout below.
							if(e.bActivated && Round%8==0)
							{
								e.CountDown++;
								// True exactly when CountDown is a multiple of 20, so the report
								// and the timeout check run only at 20, 40 and so on.
								if(e.CountDown/20*20==e.CountDown)
								{
									if(TEST>0)Report("Player "+(c+1)+" CountDown "+(10-e.CountDown/20));
									// Triggers when CountDown/20 equals 2, that is at CountDown
									// 40. At one increment per eight rounds that is after 320
									// rounds; the slot then drops to wait and is placed on the map
									// next tick.
									if(2-(e.CountDown/20)==0)
									{
										if(TEST>0)Report("Player "+(c+1)+" Timeout");
										e.Modus=(int)MODE.wait;
									}
								}
							}
							break;
							#endregion
							#region wait
						case (int)MODE.wait:
							// Places the player at a start tile with no sub-tile offset and clears
							// all three key counters. Power is refilled only for a player with no
							// score yet. Mines restart at half of MaxTrap, so MaxTrap 20 gives 10
							// and 21 also gives 10.
							e.dy=0;
							e.dx=0;
							e.x=20;
							e.y=67;
							e.bFoodHint=true;
							e.Keys=0;
							e.GreenKeys=0;
							e.RedKeys=0;

							if(e.Score==0)e.Power=f.MaxLive;
							e.Mines=f.MaxTrap/2;
							e.Animat=2;
							// Each of the four slots gets its own start tile and facing. Slot 0 is
							// at (25,67) facing 6 and slot 1 at (20,67) facing 2. Slot 3 is at
							// (24,62) facing 6 and any other slot at (20,62) facing 2. Every slot
							// then goes straight to running.
							if(c<2)
							{
								if(c==0)
								{
									e.x=25;
									e.dir=e.dir2=6;
								}
								else
								{
									e.dir=e.dir2=2;
								}
								PlayFightSound2(e.x,e.y,(int)SoundFile.KK_PortalClosed);
								// Modus is switched before the teammate search below, so a
								// successful search changes only the position, not the mode.
								e.Modus=(int)MODE.running;
							}
							else
							{
								e.y=62;
								if(c==3)
								{
									e.x=24;
									e.dir=e.dir2=6;
								}
								else
								{
									e.x=20;
									e.dir=e.dir2=2;
								}
								PlayFightSound2(e.x,e.y,(int)SoundFile.KK_PortalClosed);
								e.Modus=(int)MODE.running;
							}
							bool bFree=false;

							//only for multiplayer:
							if(!bDeathMatch && !bNetwork)
							{
								for(int p=0;p<PlayerMax;p++)
								{
									if(p!=c)
									{
										PlayerTyp pl=(PlayerTyp)Player[p];
										if(pl.bActivated && pl.Live>0)
										{
											if(pl.Modus==(int)MODE.playing || pl.Modus==(int)MODE.running)
											{
												int a=0;
												// (a=a+1)<999 allows at most 998 random offsets per
												// teammate. Once bFree is set, later teammates skip
												// the loop, so the player lands beside the first
												// teammate that yields a free tile. If every try
												// fails, the start tile set above stays.
												while(!bFree && (a=a+1)<999)
												{
													int x=pl.x+RandNext(-8,8);
													int y=pl.y+RandNext(-8,8);
													if(x>0 && x<MAX_Lab && y>0 && y<MAX_Lab)
													{
														// A candidate tile counts only if its Ground layer
														// is empty and NoMonster reports it clear. The x and
														// y range check above keeps the index inside the
														// board.
														if(gameBoard[x,y].Ground==0)
														{
															if(NoMonster(x,y))
															{
																bFree=true;
																e.x=x;
																e.y=y;
																Report("Multiplayer");
															}
														}
													}
												}
											}
										}
									}
								}
							}
							// A short guard against other players, and CountDown is cleared so the
							// running phase counts from zero.
							e.PvsPImunCtr=100;
							e.CountDown=0;
							break;
							#endregion
							#region running
						case (int)MODE.running:
							// Running advances only on every eighth round. The first step plays
							// the portal sound, and the switch to playing comes after eight steps,
							// that is 64 rounds.
							if(Round%8==0)
							{
								if(e.CountDown==0)
									PlayLobbySound((int)SoundFile.KK_PortalClosed);
								e.CountDown++;
								if(e.CountDown>=8)
								{
									e.Modus=(int)MODE.playing;
									e.bMoved=true;
									// pln counts this player plus every other activated, living
									// slot that has already moved. For example, one player already
									// in the game and this one arriving gives pln 2.
									int pln=1;
									for(int p=0;p<PlayerMax;p++)
									{
										if(p!=c)
										{
											PlayerTyp pl=(PlayerTyp)Player[p];
											if(pl.bActivated && pl.Live>0 && pl.bMoved)
											{
												pln++;
											}
										}
									}
									// Monster strength is adjusted only when the head count
									// changes. If PlayerTotal was 1 and pln is now 2, the stronger
									// counter is set; if a player has dropped out, the weaker one
									// is set. A lone player (pln 1) leaves PlayerTotal untouched.
									if(pln>1)
									{
										if(PlayerTotal<pln)
										{
											MonsterStrongerCtr=250;
											// The slot is stored back first, so Player already
											// holds its new playing state while CheckMobs runs.
											Player[c]=e;
											CheckMobs();
										}
										else if(PlayerTotal>pln)
										{
											MonsterWeakerCtr=250;
											Player[c]=e;
											CheckMobs();
										}
										PlayerTotal=pln;
									}
								}
							}
							break;
							#endregion
							#region playing
						case (int)MODE.playing:
							// Marks that someone is actively playing this tick, which suppresses
							// the ambient sound after the loop.
							b=true;
							// Rank rises when xp exceeds Rank squared times xpconst. With xpconst
							// 10, a Rank 3 player ranks up above 90 xp. xp then restarts at 0 and
							// Power gains one point; the level-up notice is keyed to this slot.
							if(e.xp>e.Rank*e.Rank*xpconst)
							{
								e.Rank=e.Rank+1;
								e.Power=e.Power+1;
								e.xp=0;
								PlayFightSound(e.x,e.y,(int)SoundFile.KK_PlayerGotCauldron);
								HighScoreReachedCtr=1;
								LevelReachedPl=c;
							}
							if(e.PvsPImunCtr>0)
								e.PvsPImunCtr--;
							if(e.MonsterImunCtr>0)
								e.MonsterImunCtr--;
							// Armor and Shield are rebuilt from the equipment every tick. Pickups
							// made later in this tick count from the next tick on. Each ring adds
							// one point to Shield.
							int ar=e.ArmorChest+e.ArmorGauntlets+e.ArmorHelm+e.ArmorPants+e.ArmorShoes;
							e.Armor=ar;
							int d=e.ShieldWeapon+e.Amulet;
							if(e.bRingLeft)d++;
							if(e.bRingRight)d++;
							e.Shield=d;
							// A non-zero ObjectCtr means an interaction started on an earlier tick
							// is still animating. ObjectCtr counts its ticks and ObjectTyp picks
							// the behaviour; resetting ObjectCtr to 0 frees the player for the
							// next interaction.
							if(e.ObjectCtr>0)
							{
								e.ObjectCtr++;
								switch(e.ObjectTyp)
								{
									// Treasure chest opening: no board change, it just runs for
									// ObjectAnimatLength*3 ticks. With length 9 it ends when
									// ObjectCtr reaches 27.
									case 0:
										if(e.ObjectCtr/3>=e.ObjectAnimatLength)
										{
											e.ObjectCtr=0;
										}
										break;
									// Pushed block: the tile was lifted from the board when the
									// push began and is put down here once the delay has passed.
									case 1:
										if(DETAIL>1)
											Report("Moving..");
										// 16/SpeedFactor is integer division. SpeedFactor 2 waits
										// until ObjectCtr exceeds 8, and SpeedFactor 1 until it
										// exceeds 16.
										if(e.ObjectCtr>16/SpeedFactor)
										{
											if(DETAIL>1)
												Report("Moving Done");
											e.ObjectCtr=0;
											// The block is placed one step beyond its start cell
											// in ObjectDir. That cell was checked to be empty on
											// all three layers when the push began.
											gameBoard[e.ObjectX+dirx[e.ObjectDir],e.ObjectY+diry[e.ObjectDir]].Foreground=(TileIndex)e.ObjectAnimat;
										}
										break;
									// Same as the block push, but the carried tile goes back onto
									// the Middle layer, which is where switches live.
									case 2:
										if(DETAIL>1)
											Report("Moving..");
										if(e.ObjectCtr>16/SpeedFactor)
										{
											if(DETAIL>1)
												Report("Moving Done");
											e.ObjectCtr=0;
											gameBoard[e.ObjectX+dirx[e.ObjectDir],e.ObjectY+diry[e.ObjectDir]].Middle=(TileIndex)e.ObjectAnimat;
										}
										break;
									// Opening button animations. Type 5 also spawns content when
									// it finishes.
									case 3:
									case 5:
										// The frame is ObjectAnimat plus ObjectCtr/5, so frames
										// change every fifth tick. With length 9 the animation
										// ends at ObjectCtr 45 and leaves the last frame,
										// ObjectAnimat+8, on the board.
										if(e.ObjectCtr/5>=e.ObjectAnimatLength)
										{
											e.ObjectCtr=0;
											gameBoard[e.ObjectX,e.ObjectY].Foreground=(TileIndex)(e.ObjectAnimat+e.ObjectAnimatLength-1);
											if(e.ObjectTyp==5)
											{
												if(DETAIL>0)
													Report("spawn");
												// ObjectX/16*16 rounds down to a multiple of 16, for
												// example 37 becomes 32, so PopulateTile gets the
												// corner of the 16-tile block that holds the button.
												PopulateTile(2,2+Dungeon*2,e.ObjectX/16*16,e.ObjectY/16*16,Level,Dungeon*2+5);
											}
											PlayFightSound(e.ObjectX,e.ObjectY,(int)SoundFile.KK_Open);
											// Clears a column of tunnel tiles two cells to the
											// right of the button, or two cells to the left when
											// ObjectDir is 3. The column is walked upward from the
											// button row while Ground stays inside the tunnel
											// range.
											int b0=0;
											int b1=2;
											if(e.ObjectDir==3) b1=-2;
											for(;(int)gameBoard[e.ObjectX+b1,e.ObjectY-b0].Ground>=(int)TileIndex.startTunnel && (int)gameBoard[e.ObjectX+b1,e.ObjectY-b0].Ground<=(int)TileIndex.endTunnel;b0++)
											{
												gameBoard[e.ObjectX+b1,e.ObjectY-b0].Ground=TileIndex.None;
											}
										}
										else
											gameBoard[e.ObjectX,e.ObjectY].Foreground=(TileIndex)(e.ObjectAnimat+e.ObjectCtr/5);
										break;
									case 4:
										// Closing button: the frames run backwards as
										// ObjectAnimat+Length-ObjectCtr/5-1. At ObjectCtr 1 that
										// is the button's current tile. At the end the base frame
										// is set and the side column is filled upward with random
										// tunnel tiles while Ground is empty.
										if(e.ObjectCtr/5>=e.ObjectAnimatLength)
										{
											e.ObjectCtr=0;
											gameBoard[e.ObjectX,e.ObjectY].Foreground=(TileIndex)e.ObjectAnimat;
											PlayFightSound(e.ObjectX,e.ObjectY,(int)SoundFile.KK_Open);
											int b0=0;
											int b1=2;
											if(e.ObjectDir==3) b1=-2;
											for(;gameBoard[e.ObjectX+b1,e.ObjectY-b0].Ground==0;b0++)
											{
												gameBoard[e.ObjectX+b1,e.ObjectY-b0].Ground=(TileIndex)((int)TileIndex.startTunnel+RandNext(5));
											}
										}
										else
											gameBoard[e.ObjectX,e.ObjectY].Foreground=(TileIndex)(e.ObjectAnimat+e.ObjectAnimatLength-e.ObjectCtr/5-1);
										break;
									// Red-key button: when the animation ends, the button tile
									// disappears and loot is scattered over the screen-sized area
									// around the player.
									case 6:
										if(e.ObjectCtr/5>=e.ObjectAnimatLength)
										{
											e.ObjectCtr=0;
											gameBoard[e.ObjectX,e.ObjectY].Foreground=TileIndex.None;
											PlayFightSound(e.ObjectX,e.ObjectY,(int)SoundFile.KK_Ring);
											// 5+RandNext(5) placement attempts. An attempt that
											// hits an occupied cell is dropped rather than
											// retried, so fewer items can appear.
											int c4=5+RandNext(5);
											for(int c3=0;c3<c4;c3++)
											{
												// The area is centred on the player and clamped to
												// start no lower than 1 and no higher than
												// MAX_Lab-MAXX-1. The chosen cell is then 1 to
												// MAXX-1 cells into it, so it stays inside the
												// board.
												int ax=e.x-MAXX/2;
												if(ax<1)ax=1;
												if(ax>MAX_Lab-MAXX-1)
													ax=MAX_Lab-MAXX-1;
												int ay=e.y-MAXY/2;
												if(ay>MAX_Lab-MAXY-1)
													ay=MAX_Lab-MAXY-1;
												if(ay<1)ay=1;

												int x=ax+RandNext(1,MAXX-1);
												int y=ay+RandNext(1,MAXY-1);
												if(gameBoard[x,y].Ground==0 && gameBoard[x,y].Foreground==0)
												{
													// Mapping from the roll to the drop: 0 gives a book
													// and 1, 6 or 7 give armour. 2 gives the weapon of
													// this character type, 3 a shield, 4 multishot, 5
													// food and 8 an amulet. Any other value gives
													// treasure.
													int type=RandNext(10);
													switch(type)
													{
														case 0:
															DropBook(x,y);
															break;
														case 1:
														case 6:
														case 7:
															DropArmor(x,y);
															break;

														case 2:
															// A weapon drop is skipped for a character type
															// other than 0, 1 or 2.
															switch(e.Typ)
															{
																case 0:
																	DropBow(x,y);
																	break;
																case 1:
																	DropSword(x,y);
																	break;
																case 2:
																	DropStave(x,y);
																	break;
																default:
																	break;
															}
															break;
														case 3:
															DropShield(x,y);
															break;

														case 4:
															DropMultishot(x,y);
															break;
														case 5:
															DropFood(x,y);
															break;
														case 8:
															DropAmulet(x,y);
															break;
														default:
															DropTreasure(x,y,false);
															break;
													}
												}
											}
										}
										else
											gameBoard[e.ObjectX,e.ObjectY].Foreground=(TileIndex)(e.ObjectAnimat+e.ObjectCtr/5);
										break;
									// After ObjectAnimatLength*3 ticks the Middle layer at the
									// object cell is set to emptyStones.
									case 7:
										if(e.ObjectCtr/3>=e.ObjectAnimatLength)
										{
											e.ObjectCtr=0;
											gameBoard[e.ObjectX,e.ObjectY].Middle=TileIndex.emptyStones;
										}
										break;
								}
							}
							// ShieldCtr, once started elsewhere, runs from 1 up to 8 and then
							// returns to 0. ShieldPower regains one point every 4096 rounds, up to
							// the current Shield value.
							if(e.Shield>0)
							{
								if(e.ShieldCtr>0)e.ShieldCtr=++e.ShieldCtr;
								if(e.ShieldCtr>8)e.ShieldCtr=0;
								if(Round%(64*64)==0)
								{
									if(e.ShieldPower<e.Shield)
										e.ShieldPower=e.ShieldPower+1;
								}
							}
							// HealCtr counts down to zero once per tick.
							if(e.HealCtr>0)e.HealCtr--;
							// Second idle animation, used only for types that define AnimatIdle2.
							// After 500 ticks it starts at frame 1, playing the sword sound for
							// sword users. It then advances every 20 ticks through frames 1 to 7.
							// For types without it, the frame is held at 0.
							if(f.AnimatIdle2>0)
							{
								e.IdleCtr2=++e.IdleCtr2;
								if(e.IdleCtr2>500)
								{
									if(e.IdleAnimat2==0)
									{
										e.IdleAnimat2=1;
										if(e.Typ==(int)Typs.sword)
										{
											PlayFightSound(e.x,e.y,(int)SoundFile.KK_SwordEnd);
										}
									}
									else
									{
										if(e.IdleCtr2%20==0)
										{
											e.IdleAnimat2=++e.IdleAnimat2;
											if(e.IdleAnimat2>7)e.IdleAnimat2=1;
										}
									}
								}
							}
							else
								e.IdleAnimat2=0;
							// Movement, pickups and interactions run only while not firing. During
							// a shot the else branch at the end holds the fight pose.
							if(e.FireCtr==0)
							{
								// A movement request resets the idle animation. MoveCtr builds up
								// by one every eighth round to a cap of 64 and sets the walking
								// speed below.
								if(e.bMove)
								{
									e.IdleCtr=0;
									e.IdleAnimat=0;
									if(Round%8==0)
										if(e.MoveCtr<64)
											e.MoveCtr=++e.MoveCtr;
									// FreeWayP is checked from the current tile and again from the
									// tile ahead. Result 0 from here lets the code look at what
									// lies ahead: 2 and 3 are tunnel curves, 4 blocks the step,
									// and anything else allows a normal step.
									int fwt=FreeWayP(e.x,e.y,e.dir,true);
									if(fwt==0)
									{
										int ntfw=FreeWayP(e.x+dirx[e.dir],e.y+diry[e.dir],e.dir,true);
										// Curve to the right: the player jumps along the row ahead
										// to the matching tunnel exit.
										if(ntfw==2)	//curve right
										{
											PlayFightSound(e.x,e.y,(int)SoundFile.KK_Hit);
											int b4=e.x+1+dirx[e.dir];
											// Scans east until a curveTunnelLeft or DeathTunnel
											// ground tile is found or x reaches 127. If nothing is
											// found the player does not move.
											for(;b4<127 && gameBoard[b4,e.y+diry[e.dir]].Ground!=TileIndex.curveTunnelLeft && gameBoard[b4,e.y+diry[e.dir]].Ground!=TileIndex.DeathTunnel;b4++)
											{
											}	if(b4<127)
											{
												// Lands one tile before the exit found, and empties
												// all three layers there so the landing cell is
												// walkable.
												e.x=b4-1;
												e.y=e.y+diry[e.dir];
												gameBoard[e.x,e.y].Foreground=TileIndex.None;
												gameBoard[e.x,e.y].Middle=TileIndex.None;
												gameBoard[e.x,e.y].Ground=TileIndex.None;
												// plnr is the locally controlled slot. Clearing
												// bMouseWay ends its mouse-driven path after the
												// jump.
												if(c==plnr)
													bMouseWay=false;
											}
										}
										else if(ntfw==3)	//curve left
										{
											PlayFightSound(e.x,e.y,(int)SoundFile.KK_Hit);
											// Mirror of the right curve: scans west for
											// curveTunnelRight or curveDeathTunnel, stops at x 0,
											// and lands one tile past the match.
											int b4=e.x-1+dirx[e.dir];
											for(;b4>0 && gameBoard[b4,e.y+diry[e.dir]].Ground!=TileIndex.curveTunnelRight && gameBoard[b4,e.y+diry[e.dir]].Ground!=TileIndex.curveDeathTunnel;b4--)
											{
											}	if(b4>0)
											{
												e.x=b4+1;
												e.y=e.y+diry[e.dir];
												gameBoard[e.x,e.y].Foreground=TileIndex.None;
												gameBoard[e.x,e.y].Middle=TileIndex.None;
												gameBoard[e.x,e.y].Ground=TileIndex.None;
												if(c==plnr)
													bMouseWay=false;
											}
										}
										else
										{
											// The literal foreground values 1893, 1892 and 1891
											// are stepped down one value per blocked tick and then
											// removed. Each step uses up the tick instead of
											// moving, so three pushes clear it.
											bool bDo=true;
											if(gameBoard[e.x,e.y].Foreground==(TileIndex)1892)
											{
												gameBoard[e.x,e.y].Foreground=(TileIndex)1891;
												bDo=false;
											}
											else if(gameBoard[e.x,e.y].Foreground==(TileIndex)1893)
											{
												gameBoard[e.x,e.y].Foreground=(TileIndex)1892;
												bDo=false;
											}
											else if(gameBoard[e.x,e.y].Foreground==(TileIndex)1891)
											{
												gameBoard[e.x,e.y].Foreground=TileIndex.None;
												bDo=false;
											}
											if(ntfw!=4 && bDo!=false)
											{
												// Speed works by accumulation. MoveCtr, at least 32,
												// is added to MoveCtr2, and each time MoveCtr2
												// passes 63 the player advances dirx*SpeedFactor
												// pixels. At MoveCtr 32 that happens every other
												// tick, at 64 every tick.
												int sf=SpeedFactor;
												if(e.MoveCtr<32)e.MoveCtr=32;
												e.MoveCtr2+=e.MoveCtr;
												if(e.MoveCtr2>64-1)
												{
													e.MoveCtr2-=64;
													e.dx=e.dx+dirx[e.dir]*sf;
													e.dy=e.dy+diry[e.dir]*sf;
													bool b2=false;
													// A tile holds 32 sub-steps. Reaching ±32 on either
													// axis moves the player to the next tile and resets
													// that offset. With SpeedFactor 2 at full speed a
													// straight step takes 16 ticks.
													if(e.dx>=32)
													{
														b2=true;
														e.dx=0;
														e.x=e.x+1;
													}
													if(e.dx<=-32)
													{
														b2=true;
														e.dx=0;
														e.x=e.x-1;
													}
													if(e.dy>=32)
													{
														b2=true;
														e.dy=0;
														e.y=e.y+1;
													}
													if(e.dy<=-32)
													{
														b2=true;
														e.dy=0;
														e.y=e.y-1;
													}
													e.OldDir=e.dir;
													e.bMoved=true;
													if(b2)
													{
														// Footstep effects play only on the tick the tile
														// actually changes, not on every sub-step.
														DoFootsteps(e.x,e.y,e.dir);
													}
												}
											}
											else
											{
												// Blocked ahead: ShotReload is increased and the
												// local mouse path is cancelled.
												e.ShotReload++;
												if(c==plnr)
													bMouseWay=false;
											}
										}
									}
									else
									{
										// FreeWayP refused the step from this tile. A player
										// caught between tiles who is reversing is allowed to
										// slide back.
										if(e.dx!=0 || e.dy!=0)
										{
											// Opposite directions differ by 4 in the 8-way
											// numbering, for example 2 and 6.
											if(e.OldDir==(e.dir+4)%8)	//Turn around
											{
												if(TEST>0)Report("OTW Back");
												// Moves back two sub-steps per tick. The tile
												// changes only when an offset equals ±32 exactly, so
												// offsets are expected to stay even.
												e.dx=e.dx+dirx[e.dir]*2;
												e.dy=e.dy+diry[e.dir]*2;
												if(e.dx==32)
												{
													e.dx=0;
													e.x=e.x+1;
												}
												if(e.dx==-32)
												{
													e.dx=0;
													e.x=e.x-1;
												}
												if(e.dy==32)
												{
													e.dy=0;
													e.y=e.y+1;
												}
												if(e.dy==-32)
												{
													e.dy=0;
													e.y=e.y-1;
												}
											}
											else
											{
												// Any other blocked case simply stops the movement
												// request.
												e.bMove=false;
											}
										}
										else
										{
											e.bMove=false;
										}
									}
									// Marks the player's chamber (the MAXX by MAXY screen holding
									// it) and the eight chambers around it as seen on this level.
									// InsideChamber guards the neighbours at the map edge.
									Chamber2[e.x/MAXX,e.y/MAXY,Level]=1;
									for(int b4=0;b4<8;b4++)
									{
										
										if(InsideChamber(Level,e.x/MAXX+dirx[b4],e.y/MAXY+diry[b4]))
										{
											Chamber2[e.x/MAXX+dirx[b4],e.y/MAXY+diry[b4],Level]=1;
										}
									}
									// Stepping onto stairs shifts the player one tile right and
									// puts the slot into a level-change mode. The actual change
									// waits for the rest of the party.
									if(gameBoard[e.x,e.y].Ground==TileIndex.T_WayUp)
									{
										e.x++;
										e.Modus=(int)MODE.going_up;
										if(plnr==c)
											bMouseWay=false;
									}
									if(gameBoard[e.x,e.y].Ground==TileIndex.T_WayDown || gameBoard[e.x,e.y].Ground==(TileIndex)419)
									{
										e.x++;
										e.Modus=(int)MODE.going_down;
										if(plnr==c)
											bMouseWay=false;
									}
									// The literal floor value 18898 starts dungeon entry and the
									// ground value 18900 starts leaving, both through the same
									// party wait.
									if(gameBoard[e.x,e.y].Floor==(TileIndex)18898)
									{
										e.Modus=(int)MODE.entering;
										if(plnr==c)
											bMouseWay=false;
									}
									if(gameBoard[e.x,e.y].Ground==(TileIndex)18900)
									{
										e.Modus=(int)MODE.leaving;
										if(plnr==c)
											bMouseWay=false;
									}
									// Tunnel jumps move the player a full screen width (MAXX)
									// sideways and one row down. The landing cell is emptied on
									// all layers.
									if(gameBoard[e.x,e.y].Middle==TileIndex.TunnelJumpRight)
									{
										PlayFightSound(e.x,e.y,(int)SoundFile.KK_Ring);
										e.x=e.x+MAXX;
										e.y=e.y+1;
										gameBoard[e.x,e.y].Middle=TileIndex.None;
										gameBoard[e.x,e.y].Ground=TileIndex.None;
										gameBoard[e.x,e.y].Foreground=TileIndex.None;
										if(plnr==c)
											bMouseWay=false;
									}
									if(gameBoard[e.x,e.y].Middle==TileIndex.TunnelJumpLeft)
									{
										PlayFightSound(e.x,e.y,(int)SoundFile.KK_Ring);
										e.x=e.x-MAXX;
										e.y=e.y+1;
										gameBoard[e.x,e.y].Middle=TileIndex.None;
										gameBoard[e.x,e.y].Ground=TileIndex.None;
										gameBoard[e.x,e.y].Foreground=TileIndex.None;
										if(plnr==c)
											bMouseWay=false;
									}
								}
								else
								{
									// Standing still reloads the weapon by one every fourth round.
									if(Round%4==0)
										if(e.ShotReload>0)
											e.ShotReload--;
									{
										// This braced block is not governed by the if statements
										// above it, so the local mouse path is cleared on every
										// tick the local player is not moving.
										if(c==plnr)
											bMouseWay=false;
									}
									// Without movement, MoveCtr decays by one every eighth round
									// but not below 8, so a quick restart keeps part of the speed.
									if(Round%8==0)if(e.MoveCtr>8)e.MoveCtr=e.MoveCtr-1;
									// After 150 idle ticks the idle animation starts. It advances
									// every 50 ticks and, on reaching frame 8, goes back to 0 with
									// the counter cleared, which repeats the cycle.
									e.IdleCtr=++e.IdleCtr;
									if(e.IdleCtr>150)
									{
										if(e.IdleAnimat==0)
										{
											e.IdleAnimat=1;
										}
										else
										{
											if(e.IdleCtr%50==0)
											{
												e.IdleAnimat=++e.IdleAnimat;
												if(e.IdleAnimat>=8)
												{
													e.IdleAnimat=0;
													e.IdleCtr=0;
												}
											}
										}
									}
									else
										e.IdleAnimat=0;
								}
								// dir2 holds a requested direction, with -1 meaning none. It is
								// applied only when it can take effect without leaving the player
								// between tiles.
								if(e.dir2>=0)
								{
									// On a tile boundary the turn is taken at once.
									if(e.dx==0 && e.dy==0)
									{
										e.dir=e.dir2;
										e.dir2=-1;
									}
									else if((e.dir+4)%8==e.dir2%8)
									{
										// Reversing mid-step is allowed at once. If the offset is
										// exactly two sub-steps, the player snaps back onto the
										// tile.
										e.dir=e.dir2;
										e.dir2=-1;
										if(Math.Abs(e.dx)==2 || Math.Abs(e.dy)==2)
										{
											e.dx=0;
											e.dy=0;
											if(TEST>0)
												Report("Magnetic TurnAround");
										}
										else
										{
											if(TEST>0)
												Report("TurnAround");
										}
										// After a reversal the move flag is dropped, so the next
										// input decides whether to continue.
										e.bMove=false;
									}
									else
									{
										// A stopped player who asks to turn sideways is snapped to
										// the nearer tile when the way from that tile is free. An
										// offset of 1 to 15 snaps back and 16 to 31 snaps forward;
										// dx 20, for example, moves x up by one and clears dx.
										if(!e.bMove)
										{
											if(e.dx>0 && e.dx<16 && FreeWay8(e.x,e.y,e.dir2,false)==0)
											{
												e.dx=0;
												e.dir=e.dir2;
												if(DETAIL>2)Report("Stuck dx1..15 checked");
											}
											if(e.dx<0 && e.dx>-16 && FreeWay8(e.x,e.y,e.dir2,false)==0)
											{
												e.dx=0;
												e.dir=e.dir2;
												if(DETAIL>2)Report("Stuck dx-1..-15 checked");
											}
											if(e.dy>0 && e.dy<16 && FreeWay8(e.x,e.y,e.dir2,false)==0)
											{
												e.dy=0;
												e.dir=e.dir2;
												if(DETAIL>2)Report("Stuck dy1..15 checked");
											}
											if(e.dy<0 && e.dy>-16 && FreeWay8(e.x,e.y,e.dir2,false)==0)
											{
												e.dy=0;
												e.dir=e.dir2;
												if(DETAIL>2)Report("Stuck dy-1..-15 checked");
											}
											if(e.dx>=16 && e.dx<32 && FreeWay8(e.x+1,e.y,e.dir2,false)==0)
											{
												e.dx=0;
												e.x=e.x+1;
												e.dir=e.dir2;
												if(DETAIL>2)Report("Stuck dx16..31 checked");
											}
											if(e.dx<=-16 && e.dx>-32 && FreeWay8(e.x-1,e.y,e.dir2,false)==0)
											{
												e.dx=0;
												e.x=e.x-1;
												e.dir=e.dir2;
												if(DETAIL>2)Report("Stuck dx-16..-31 checked");
											}
											if(e.dy>=16 && e.dy<32 && FreeWay8(e.x,e.y+1,e.dir2,false)==0)
											{
												e.dy=0;e.y=e.y+1;e.dir=e.dir2;
												if(DETAIL>2)Report("Stuck dy16..31 checked");
											}
											if(e.dy<=-16 && e.dy>-32 && FreeWay8(e.x,e.y-1,e.dir2,false)==0)
											{
												e.dy=0;e.y=e.y-1;e.dir=e.dir2;
												if(DETAIL>2)Report("Stuck dy-16..-31 checked");
											}
										}
									}
								}
								// The walk frame cycles 0 to 7 every 8/SpeedFactor rounds, which
								// is every 4 rounds at SpeedFactor 2.
								if(e.bMove)
								{
									if(Round%(8/SpeedFactor)==0)
										e.Animat=(e.Animat+1)%8;
								}

								// Skipped only while both offsets are non-zero, that is in the
								// middle of a diagonal step.
								if(e.dx==0 || e.dy==0)
								{
									if(e.Modus==(int)MODE.playing)
									{
										// Fog of war is cleared every fourth round in a square of
										// radius MaxView+Torches, so each torch widens the cleared
										// area by one tile in every direction.
										int torch=f.MaxView+e.Torches;
										if(Round%4==0)
										for(int sx=-torch;sx<=torch;sx++)
										{
											for(int sy=-torch;sy<=torch;sy++)
											{
												// Coordinates off one edge wrap to the opposite edge
												// by one board width. The following range check
												// drops anything still outside.
												int sxx=e.x+sx;
												if(sxx<0) sxx+=MAX_Lab;
												if(sxx>=MAX_Lab) sxx-=MAX_Lab;
												int syy=e.y+sy;
												if(syy<0) syy+=MAX_Lab;
												if(syy>=MAX_Lab) syy-=MAX_Lab;

												if(sxx>=0 && sxx<MAX_Lab && syy>=0 && syy<MAX_Lab)
												{
													// Fogged cells fade in stages. Any other non-zero
													// fog value jumps to fogofworldFirst+5 and then
													// moves one stage per pass up to +11, then clears. A
													// fully fogged cell therefore needs 8 passes, that
													// is 32 rounds, to clear.
													if(gameBoard[sxx,syy].FogOfWor==(TileIndex)(TileIndex.fogofworldFirst+5))
														gameBoard[sxx,syy].FogOfWor=(TileIndex)((int)TileIndex.fogofworldFirst+6);
													else if(gameBoard[sxx,syy].FogOfWor==(TileIndex)((int)TileIndex.fogofworldFirst+6))
														gameBoard[sxx,syy].FogOfWor=(TileIndex)((int)TileIndex.fogofworldFirst+7);
													else if(gameBoard[sxx,syy].FogOfWor==(TileIndex)((int)TileIndex.fogofworldFirst+7))
														gameBoard[sxx,syy].FogOfWor=(TileIndex)((int)TileIndex.fogofworldFirst+8);
													else if(gameBoard[sxx,syy].FogOfWor==(TileIndex)((int)TileIndex.fogofworldFirst+8))
														gameBoard[sxx,syy].FogOfWor=(TileIndex)((int)TileIndex.fogofworldFirst+9);
													else if(gameBoard[sxx,syy].FogOfWor==(TileIndex)((int)TileIndex.fogofworldFirst+9))
														gameBoard[sxx,syy].FogOfWor=(TileIndex)((int)TileIndex.fogofworldFirst+10);
													else if(gameBoard[sxx,syy].FogOfWor==(TileIndex)((int)TileIndex.fogofworldFirst+10))
														gameBoard[sxx,syy].FogOfWor=(TileIndex)((int)TileIndex.fogofworldFirst+11);
													else if(gameBoard[sxx,syy].FogOfWor==(TileIndex)((int)TileIndex.fogofworldFirst+11))
														gameBoard[sxx,syy].FogOfWor=TileIndex.None;
													else if((int)gameBoard[sxx,syy].FogOfWor>0)
														gameBoard[sxx,syy].FogOfWor=(TileIndex)(int)TileIndex.fogofworldFirst+5;
												}
											}
										}

										// Facing one of the eight castle entry tiles finishes the
										// level for this player. Entry +2 while in Dungeon 0 arms
										// the shortcut that the finish case applies.
										if((int)gameBoard[e.x+dirx[e.dir],e.y+diry[e.dir]].Ground>=(int)TileIndex.T_CastleEntryFirst && (int)gameBoard[e.x+dirx[e.dir],e.y+diry[e.dir]].Ground<(int)TileIndex.T_CastleEntryFirst+8)
										{
											e.Modus=(int)MODE.game_over;
											e.CountDown=0;
											if(DETAIL>0)Report("Exit");
											PlayFightSound(e.x,e.y,(int)SoundFile.KK_LevelCompleted);
											if((int)gameBoard[e.x+dirx[e.dir],e.y+diry[e.dir]].Ground==(int)TileIndex.T_CastleEntryFirst+2 && Dungeon==0)
											{
												bDungeonShortCut=true;
											}
										}
										// Island tiles act as waypoints. Reaching one that is not
										// already the saved waypoint stores it and flips the tile
										// between its two forms; fail uses it for respawn.
										if(gameBoard[e.x,e.y].Middle==TileIndex.wIsland1 || gameBoard[e.x,e.y].Middle==TileIndex.wIsland2)
										{
											if(e.x!=e.wpx || e.y!=e.wpy)
											{
												e.wpx=e.x;
												e.wpy=e.y;
												Report("WP:"+e.wpx+" "+e.wpy);
												if(gameBoard[e.x,e.y].Middle==TileIndex.wIsland1)
												{
													gameBoard[e.x,e.y].Middle=TileIndex.wIsland2;
												}
												else if(gameBoard[e.x,e.y].Middle==TileIndex.wIsland2)
												{
													gameBoard[e.x,e.y].Middle=TileIndex.wIsland1;
												}
												PlayFightSound(e.x,e.y,25);
											}
										}
										// Bow upgrades: the weapon level is the tile's offset in
										// the bow range plus one. Only a higher level is taken,
										// and a lower one stays on the floor.
										if(e.Typ==(int)Typs.bow)
										{
											if((int)gameBoard[e.x,e.y].Foreground>=(int)TileIndex.bowFirst && (int)gameBoard[e.x,e.y].Foreground<=(int)TileIndex.bowLast)
											{
												int n=(int)gameBoard[e.x,e.y].Foreground-(int)TileIndex.bowFirst+1;
												Report("Bow:"+n);
												if(e.Weapon<n)
												{
													Report("New Weapon:"+n);
													e.Weapon=n;
													gameBoard[e.x,e.y].Foreground=TileIndex.None;
													// Each slot has its own bow sound, and ReplaceSound
													// swaps it to match the new weapon level. The -2
													// offset is applied to every slot alike.
													int sn=(int)SoundFile.KK_BowQuick-2;
													switch(c)
													{
														case 1:
															sn=(int)SoundFile.KK_BowQuick2-2;
															break;
														case 2:
															sn=(int)SoundFile.KK_BowQuick3-2;
															break;
														case 3:
															sn=(int)SoundFile.KK_BowQuick4-2;
															break;
													}
													ReplaceSound(sn,e.Weapon);
												}
											}
											// Multishot levels start at 2, so the first multishot
											// tile gives 2 shots. As with weapons, only an
											// improvement is picked up.
											if((int)gameBoard[e.x,e.y].Foreground>=(int)TileIndex.multishotFirst && (int)gameBoard[e.x,e.y].Foreground<=(int)TileIndex.multishotLast)
											{
												int n=(int)gameBoard[e.x,e.y].Foreground-(int)TileIndex.multishotFirst+2;
												Report("Multishot:"+n);
												if(e.Multishot<n)
												{
													Report("New Multishot:"+n);
													e.Multishot=n;
													gameBoard[e.x,e.y].Foreground=TileIndex.None;
													PlayFightSound(e.x,e.y,(int)SoundFile.KK_Open);
												}
											}
										}
										// Sword and stave pickups follow the bow rule but apply
										// only to their own character type.
										if(e.Typ==(int)Typs.sword)
											if((int)gameBoard[e.x,e.y].Foreground>=(int)TileIndex.swordFirst && (int)gameBoard[e.x,e.y].Foreground<=(int)TileIndex.swordLast)
										{
											int n=(int)gameBoard[e.x,e.y].Foreground-(int)TileIndex.swordFirst+1;
											Report("Sword:"+n);
											if(e.Weapon<n)
											{
												Report("New Weapon:"+n);
												e.Weapon=n;
												gameBoard[e.x,e.y].Foreground=TileIndex.None;
												PlayFightSound(e.x,e.y,88);
											}
										}
										if(e.Typ==(int)Typs.stave)
											if((int)gameBoard[e.x,e.y].Foreground>=(int)TileIndex.staveFirst && (int)gameBoard[e.x,e.y].Foreground<=(int)TileIndex.staveLast)
										{
											int n=(int)gameBoard[e.x,e.y].Foreground-(int)TileIndex.staveFirst+1;
											Report("Stave:"+n);
											if(e.Weapon<n)
											{
												Report("New Weapon:"+n);
												e.Weapon=n;
												gameBoard[e.x,e.y].Foreground=TileIndex.None;
												PlayFightSound(e.x,e.y,(int)SoundFile.KK_Thunder);
											}
										}
										// Shields and each armour slot are taken only if better
										// than the current piece and within the type's maximum for
										// that slot. Otherwise the item is left lying.
										if((int)gameBoard[e.x,e.y].Foreground>=(int)TileIndex.shieldFirst && (int)gameBoard[e.x,e.y].Foreground<=(int)TileIndex.shieldLast)
										{
											int n=(int)gameBoard[e.x,e.y].Foreground-(int)TileIndex.shieldFirst+1;
											Report("Shield:"+n);
											if(e.ShieldWeapon<n && n<=f.MaxShieldWeapon)
											{
												Report("New Shield:"+n);
												e.ShieldWeapon=n;
												gameBoard[e.x,e.y].Foreground=TileIndex.None;
												PlayFightSound(e.x,e.y,(int)SoundFile.KK_Shield);
											}
										}
										if((int)gameBoard[e.x,e.y].Foreground>=(int)TileIndex.chestArmorFirst && (int)gameBoard[e.x,e.y].Foreground<=(int)TileIndex.chestArmorLast)
										{
											int n=(int)gameBoard[e.x,e.y].Foreground-(int)TileIndex.chestArmorFirst+1;
											Report("Armor:"+n);
											if(e.ArmorChest<n && n<=f.MaxArmorChest)
											{
												Report("New Armor:"+n);
												e.ArmorChest=n;
												gameBoard[e.x,e.y].Foreground=TileIndex.None;
												PlayFightSound(e.x,e.y,(int)SoundFile.KK_Open);
											}
										}
										if((int)gameBoard[e.x,e.y].Foreground>=(int)TileIndex.gauntletsFirst && (int)gameBoard[e.x,e.y].Foreground<=(int)TileIndex.gauntletsLast)
										{
											int n=(int)gameBoard[e.x,e.y].Foreground-(int)TileIndex.gauntletsFirst+1;
											Report("Armor:"+n);
											if(e.ArmorGauntlets<n && n<=f.MaxArmorGauntlets)
											{
												Report("New Armor:"+n);
												e.ArmorGauntlets=n;
												gameBoard[e.x,e.y].Foreground=TileIndex.None;
												PlayFightSound(e.x,e.y,(int)SoundFile.KK_Open);
											}
										}
										if((int)gameBoard[e.x,e.y].Foreground>=(int)TileIndex.pantsArmorFirst && (int)gameBoard[e.x,e.y].Foreground<=(int)TileIndex.pantsArmorLast)
										{
											int n=(int)gameBoard[e.x,e.y].Foreground-(int)TileIndex.pantsArmorFirst+1;
											Report("Armor:"+n);
											if(e.ArmorPants<n && n<=f.MaxArmorPants)
											{
												Report("New Armor:"+n);
												e.ArmorPants=n;
												gameBoard[e.x,e.y].Foreground=TileIndex.None;
												PlayFightSound(e.x,e.y,(int)SoundFile.KK_Open);
											}
										}
										if((int)gameBoard[e.x,e.y].Foreground>=(int)TileIndex.helmArmorFirst && (int)gameBoard[e.x,e.y].Foreground<=(int)TileIndex.helmArmorLast)
										{
											int n=(int)gameBoard[e.x,e.y].Foreground-(int)TileIndex.helmArmorFirst+1;
											Report("Armor:"+n);
											if(e.ArmorHelm<n && n<=f.MaxArmorHelm)
											{
												Report("New Armor:"+n);
												e.ArmorHelm=n;
												gameBoard[e.x,e.y].Foreground=TileIndex.None;
												PlayFightSound(e.x,e.y,(int)SoundFile.KK_Open);
											}
										}
										if((int)gameBoard[e.x,e.y].Foreground>=(int)TileIndex.bootsArmorFirst && (int)gameBoard[e.x,e.y].Foreground<=(int)TileIndex.bootsArmorLast)
										{
											int n=(int)gameBoard[e.x,e.y].Foreground-(int)TileIndex.bootsArmorFirst+1;
											Report("Armor:"+n);
											if(e.ArmorShoes<n && n<=f.MaxArmorShoes)
											{
												Report("New Armor:"+n);
												e.ArmorShoes=n;
												gameBoard[e.x,e.y].Foreground=TileIndex.None;
												PlayFightSound(e.x,e.y,(int)SoundFile.KK_Open);
											}
										}
										// Books are counted while Books is not above MaxBooks.
										if((int)gameBoard[e.x,e.y].Foreground>=(int)TileIndex.bookFirst && (int)gameBoard[e.x,e.y].Foreground<=(int)TileIndex.bookLast)
										{
											Report("Book");
											if(e.Books<=f.MaxBooks)
											{
												e.Books=e.Books+1;
												Report("Rocket:"+e.Books);
												gameBoard[e.x,e.y].Foreground=TileIndex.None;
												PlayFightSound(e.x,e.y,51);
											}
										}
										// Trap bags add 4 or 10 mines, capped at MaxTrap, and are
										// taken only when below the cap. With MaxTrap 20 and 18
										// mines a small bag leaves 20.
										if(gameBoard[e.x,e.y].Middle==TileIndex.SmallTrapBag)
										{
											Report("small Trap Bag");
											if(e.Mines<f.MaxTrap)
											{
												e.Mines=e.Mines+4;
												if(e.Mines>f.MaxTrap)e.Mines=f.MaxTrap;
												Report("Mines:"+e.Mines);
												gameBoard[e.x,e.y].Middle=TileIndex.None;
												// 74+Round/5%2 switches between two sound indices
												// every five rounds.
												PlayFightSound(e.x,e.y,74+Round/5%2);
											}
										}
										if(gameBoard[e.x,e.y].Middle==TileIndex.BigTrapBag)
										{
											Report("big Trap Bag");
											if(e.Mines<f.MaxTrap)
											{
												e.Mines=e.Mines+10;
												if(e.Mines>f.MaxTrap)e.Mines=f.MaxTrap;
												Report("Mines:"+e.Mines);
												gameBoard[e.x,e.y].Middle=TileIndex.None;
												PlayFightSound(e.x,e.y,74+Round/5%2);
											}
										}
										// The power cap is MaxLive+Armor+Rank. A heart restores to
										// that cap and stays on the floor if the player is already
										// there.
										if(gameBoard[e.x,e.y].Middle==TileIndex.Heart)
										{
											Report("Heart");
											if(e.Power<f.MaxLive+e.Armor+e.Rank)
											{
												e.Power=f.MaxLive+e.Armor+e.Rank;
												gameBoard[e.x,e.y].Middle=TileIndex.None;
												PlayFightSound(e.x,e.y,(int)SoundFile.KK_PlayerGotCauldron);
											}
										}
										// The potion amount is one plus the tile's offset from the
										// small potion, so larger potion tiles count for more.
										// Pickup stops once the count reaches 30.
										if((int)gameBoard[e.x,e.y].Foreground>=(int)TileIndex.ManaPotionSmallFirst && (int)gameBoard[e.x,e.y].Foreground<=(int)TileIndex.ManaPotionHugeLast && e.ManaPotions<30)
										{
											int v=1+(int)gameBoard[e.x,e.y].Foreground-(int)TileIndex.ManaPotionSmallFirst;
											e.ManaPotions=e.ManaPotions+v;
											Report("ManaPotions:"+e.ManaPotions+"(+"+v+")");
											gameBoard[e.x,e.y].Foreground=TileIndex.None;
											if(v==1)
												PlayFightSound(e.x,e.y,(int)SoundFile.KK_PlayerGotItem);
											else
												PlayFightSound(e.x,e.y,(int)SoundFile.KK_PlayerGotItem+1);	//77
											// The potion hint sound plays only for the first
											// potion picked up, because the flag is cleared here.
											if(bPotionHint)
											{
												bPotionHint=false;
												PlayFightSound(e.x,e.y,(int)SoundFile.KK_PlayerGotGoodMedi);	//36
											}
										}
										if((int)gameBoard[e.x,e.y].Foreground>=(int)TileIndex.HealPotionSmallFirst && (int)gameBoard[e.x,e.y].Foreground<=(int)TileIndex.HealPotionHugeLast && e.HealPotions<10)
										{
											int v=1+(int)gameBoard[e.x,e.y].Foreground-(int)TileIndex.HealPotionSmallFirst;
											e.HealPotions=e.HealPotions+v;
											Report("HealPotions:"+e.HealPotions+"(+"+v+")");
											gameBoard[e.x,e.y].Foreground=TileIndex.None;
											if(v==1)
												PlayFightSound(e.x,e.y,(int)SoundFile.KK_PlayerGotItem);
											else
												PlayFightSound(e.x,e.y,(int)SoundFile.KK_PlayerGotItem+1);	//77
											if(bPotionHint)
											{
												bPotionHint=false;
												PlayFightSound(e.x,e.y,(int)SoundFile.KK_PlayerGotGoodMedi);	//36
											}
										}
										// Endurance potions are picked up while fewer than 5 are
										// held.
										if(gameBoard[e.x,e.y].Foreground==TileIndex.EndurancePotion && e.EnduPotions<5)
										{
											e.EnduPotions=e.EnduPotions+1;
											Report("EnduPotions:"+e.EnduPotions+"(+1)");
											gameBoard[e.x,e.y].Foreground=TileIndex.None;
											PlayFightSound(e.x,e.y,(int)SoundFile.KK_PlayerGotItem+1);	//77
											if(bPotionHint)
											{
												bPotionHint=false;
												PlayFightSound(e.x,e.y,(int)SoundFile.KK_PlayerGotGoodMedi);	//36
											}
										}
										// Key tiles keyFirst to keyFirst+4 add 1 to 5 keys. The
										// key hint sound plays only on the first key of any
										// colour.
										if((int)gameBoard[e.x,e.y].Foreground>=(int)TileIndex.keyFirst && (int)gameBoard[e.x,e.y].Foreground<(int)TileIndex.keyFirst+5)
										{
											e.Keys=e.Keys+((int)gameBoard[e.x,e.y].Foreground-(int)TileIndex.keyFirst+1);
											Report("Key:"+e.Keys);
											gameBoard[e.x,e.y].Foreground=TileIndex.None;
											PlayFightSound(e.x,e.y,(int)SoundFile.KK_FanfareLowFail);
											if(bKeyHint)
											{
												bKeyHint=false;
												PlayFightSound(e.x,e.y,(int)SoundFile.KK_DungeonIntro);
											}
										}
										// The Middle tile OpenDoorVertical is collected as a green
										// key. Green keys are spent on the green doors below.
										if(gameBoard[e.x,e.y].Middle==TileIndex.OpenDoorVertical)
										{
											e.GreenKeys=e.GreenKeys+1;
											Report("Green Keys:"+e.GreenKeys);
											gameBoard[e.x,e.y].Middle=TileIndex.None;
											PlayFightSound(e.x,e.y,(int)SoundFile.KK_FanfareLowFail);
											if(bKeyHint)
											{
												bKeyHint=false;
												PlayFightSound(e.x,e.y,(int)SoundFile.KK_DungeonIntro);
											}
										}
										if(gameBoard[e.x,e.y].Foreground==TileIndex.runedkey)
										{
											e.RedKeys=e.RedKeys+1;
											Report("Red Keys:"+e.RedKeys);
											gameBoard[e.x,e.y].Foreground=TileIndex.None;
											PlayFightSound(e.x,e.y,(int)SoundFile.KK_FanfareLowFail);
											if(bKeyHint)
											{
												bKeyHint=false;
												PlayFightSound(e.x,e.y,(int)SoundFile.KK_DungeonIntro);
											}
										}
										// Only the first torch tile is collected, up to 3 torches,
										// each widening the fog radius.
										if(gameBoard[e.x,e.y].Foreground==(TileIndex)(TileIndex.dungeonTorchFirst+0) && e.Torches<3)
										{
											e.Torches=e.Torches+1;
											Report("Torch:"+e.Torches);
											gameBoard[e.x,e.y].Foreground=TileIndex.None;
											PlayFightSound(e.x,e.y,(int)SoundFile.KK_FanfareLowFail);
										}
										// Gold tiles are matched by literal value to their worth.
										// Only one match can apply per tile, and Cost stays 0
										// otherwise.
										int Cost=0;
										if(gameBoard[e.x,e.y].Foreground==(TileIndex)2631)
											Cost=1;
										if(gameBoard[e.x,e.y].Foreground==(TileIndex)2632)
											Cost=2;
										if(gameBoard[e.x,e.y].Foreground==(TileIndex)2651)
											Cost=3;
										if(gameBoard[e.x,e.y].Foreground==(TileIndex)2652)
											Cost=4;
										if(gameBoard[e.x,e.y].Foreground==(TileIndex)2633)
											Cost=5;
										if(gameBoard[e.x,e.y].Foreground==(TileIndex)2653)
											Cost=6;
										if(gameBoard[e.x,e.y].Foreground==(TileIndex)2654)
											Cost=7;
										if(gameBoard[e.x,e.y].Foreground==(TileIndex)2655)
											Cost=8;
										if(gameBoard[e.x,e.y].Foreground==(TileIndex)2634)
											Cost=10;
										if(gameBoard[e.x,e.y].Foreground==(TileIndex)2660)
											Cost=15;
										if(gameBoard[e.x,e.y].Foreground==(TileIndex)2661)
											Cost=20;
										if(gameBoard[e.x,e.y].Foreground==(TileIndex)2635)
											Cost=25;
										if(gameBoard[e.x,e.y].Foreground==(TileIndex)2636)
											Cost=40;
										if(gameBoard[e.x,e.y].Foreground==(TileIndex)2662)
											Cost=60;
										if(gameBoard[e.x,e.y].Foreground==(TileIndex)2663)
											Cost=80;
										if(gameBoard[e.x,e.y].Foreground==(TileIndex)2637)
											Cost=100;
										if(gameBoard[e.x,e.y].Foreground==(TileIndex)2664)
											Cost=200;
										if(gameBoard[e.x,e.y].Foreground==(TileIndex)2665)
											Cost=400;
										if(gameBoard[e.x,e.y].Foreground==(TileIndex)2638)
											Cost=600;
										if(gameBoard[e.x,e.y].Foreground==(TileIndex)2666)
											Cost=800;
										if(gameBoard[e.x,e.y].Foreground==(TileIndex)2639)
											Cost=1000;
										if(gameBoard[e.x,e.y].Foreground==(TileIndex)2667)
											Cost=1500;
										if(gameBoard[e.x,e.y].Foreground==(TileIndex)2668)
											Cost=2000;
										if(gameBoard[e.x,e.y].Foreground==(TileIndex)2669)
											Cost=3000;
										if(gameBoard[e.x,e.y].Foreground==(TileIndex)2670)
											Cost=4000;
										if(gameBoard[e.x,e.y].Foreground==(TileIndex)2640)
											Cost=5000;
										// The pickup sound depends on the amount: below 2, below
										// 10, below 100, and anything larger.
										if(Cost>0)
										{
											if(Cost<2)
												PlayFightSound(e.x,e.y,(int)SoundFile.KK_GotUnimportantTreasure);
											else if(Cost<10)
												PlayFightSound(e.x,e.y,(int)SoundFile.KK_GotUnimportantTreasure+1);
											else if(Cost<100)
												PlayFightSound(e.x,e.y,(int)SoundFile.KK_GotUnimportantTreasure+2);
											else
												PlayFightSound(e.x,e.y,(int)SoundFile.KK_GotUnimportantTreasure+3);
											e.Score+=Cost;
											Report("Gold:"+Cost);
											gameBoard[e.x,e.y].Foreground=TileIndex.None;
											// HiScoreEntry is the score to beat. Setting it to -1
											// makes the notice fire only once, and a value of 0 or
											// less disables it.
											if(e.Score>HiScoreEntry && HiScoreEntry>0)
											{	PlayFightSound(e.x,e.y,(int)SoundFile.KK_Open);
												HiScoreEntry=-1;
												bHighScoreReached=true;
												HighScoreReachedCtr=1;
												HighScoreReachedPl=c;
												PlayFightSound(e.x,e.y,(int)SoundFile.KK_Open);
											}
										}
										// Four chest tiles give 10, 50, 100 or 25 gold, and each
										// starts the nine-frame chest animation.
										int Cost2=0;
										if(gameBoard[e.x,e.y].Foreground==TileIndex.TreasureChestGoldFirst)
										{
											Cost2=10;
											e.ObjectAnimatLength=9;
										}
										if(gameBoard[e.x,e.y].Foreground==(TileIndex)(TileIndex.TreasureChestGoldFirst+15))
										{
											Cost2=50;
											e.ObjectAnimatLength=9;
										}
										if(gameBoard[e.x,e.y].Foreground==(TileIndex)(TileIndex.TreasureChestGoldFirst+30))
										{
											Cost2=100;
											e.ObjectAnimatLength=9;
										}
										if(gameBoard[e.x,e.y].Foreground==(TileIndex)(TileIndex.TreasureChestGoldFirst+45))
										{
											Cost2=25;
											e.ObjectAnimatLength=9;
										}
										// A chest opening starts its animation only if no other
										// interaction is running.
										if(Cost2>0)
										{
											if(e.ObjectCtr==0)
											{
												e.ObjectTyp=0;
												e.ObjectX=e.x;
												e.ObjectY=e.y;
												e.ObjectCtr=1;
											}
											e.ObjectAnimat=(int)gameBoard[e.x,e.y].Foreground;
											int factor=1;
											// While bDSD is set, chest gold is doubled, so the
											// 100-gold chest pays 200.
											if(bDSD)
												factor=2;
											e.Score+=Cost2*factor;
											Report("Treasure:"+Cost2*factor);
											gameBoard[e.x,e.y].Foreground=TileIndex.None;
											PlayFightSound(e.x,e.y,(int)SoundFile.KK_TreasureGot);
											if(bTreasureHint && Cost2==100)
											{
												bTreasureHint=false;
												PlayFightSound(e.x,e.y,(int)SoundFile.KK_DungeonRumble);
											}
											if(e.Score>HiScoreEntry && HiScoreEntry>0)
											{	PlayFightSound(e.x,e.y,(int)SoundFile.KK_Open);
												HiScoreEntry=-1;
												bHighScoreReached=true;
												HighScoreReachedCtr=1;
												HighScoreReachedPl=c;
												PlayFightSound(e.x,e.y,(int)SoundFile.KK_Open);
											}
										}
										// The immunity tile ahead works only when player
										// protection has run out. It grants 1000 ticks against
										// both players and monsters and sets xp to 100.
										if(gameBoard[e.x+dirx[e.dir],e.y+diry[e.dir]].Middle==TileIndex.immunity && e.PvsPImunCtr==0)
										{
											gameBoard[e.x+dirx[e.dir],e.y+diry[e.dir]].Middle=TileIndex.None;
											e.PvsPImunCtr=1000;
											e.MonsterImunCtr=1000;
											e.xp=100;
											Report("Immunity");
											PlayFightSound(e.x,e.y,(int)SoundFile.KK_Ring);
										}
										// Only one player can be in the shop: shoppl -1 means
										// free. Entering stops all movement, faces direction 6 and
										// restarts the shop counter.
										if(shoppl==-1 && gameBoard[e.x+dirx[e.dir],e.y+diry[e.dir]].Ground==TileIndex.ShopTeleport)
										{
											shoppl=c;
											e.Modus=(int)MODE.in_shop;
											e.bMove=false;
											e.dx=0;
											e.dy=0;
											e.dir=6;
											shopctr=0;
										}
										// Literal foreground values 536 to 538 are scrolls, taken
										// up to MaxScroll.
										if(gameBoard[e.x,e.y].Foreground==(TileIndex)536 || gameBoard[e.x,e.y].Foreground==(TileIndex)537 || gameBoard[e.x,e.y].Foreground==(TileIndex)538)
											if(e.Scrolls<f.MaxScroll)
										{
											e.Scrolls=e.Scrolls+1;Report("Scroll");gameBoard[e.x,e.y].Foreground=TileIndex.None;
											PlayFightSound(e.x,e.y,48+RandNext(3));
										}
										// Each ring is held once. It raises Shield from the next
										// tick through the ring check at the top of playing.
										if(gameBoard[e.x,e.y].Foreground==TileIndex.Ringleft)
											if(!e.bRingLeft)
										{
											e.bRingLeft=true;Report("RingL");gameBoard[e.x,e.y].Foreground=TileIndex.None;
											PlayFightSound(e.x,e.y,(int)SoundFile.KK_Shield);
										}
										if(gameBoard[e.x,e.y].Foreground==TileIndex.Ringright)
											if(!e.bRingRight)
										{
											e.bRingRight=true;Report("RingR");gameBoard[e.x,e.y].Foreground=TileIndex.None;
											PlayFightSound(e.x,e.y,(int)SoundFile.KK_Shield);
										}


										// Amulets are taken only when better than the current one
										// and add their level to Shield.
										if((int)gameBoard[e.x,e.y].Foreground>=(int)TileIndex.amuletFirst && (int)gameBoard[e.x,e.y].Foreground<=(int)TileIndex.amuletLast)
										{
											int n=(int)gameBoard[e.x,e.y].Foreground-(int)TileIndex.amuletFirst+1;
											Report("Amulet:"+n);
											if(e.Amulet<n)
											{
												Report("New Amulet:"+n);
												e.Amulet=n;
												gameBoard[e.x,e.y].Foreground=TileIndex.None;
												PlayFightSound(e.x,e.y,(int)SoundFile.KK_Shield);
											}
										}

										// Food tiles food+1 to food+12 heal their offset, capped
										// at the power cap. Food is left lying while power is
										// full.
										if((int)gameBoard[e.x,e.y].Foreground>(int)TileIndex.food && (int)gameBoard[e.x,e.y].Foreground<(int)TileIndex.food+13)
											if(e.Power<f.MaxLive+e.Armor+e.Rank)
										{
											int n=(int)gameBoard[e.x,e.y].Foreground-(int)TileIndex.food;
											e.Power=e.Power+n;
											if(e.Power>f.MaxLive+e.Armor+e.Rank)
												e.Power=f.MaxLive+e.Armor+e.Rank;
											Report("Food: +"+n);
											gameBoard[e.x,e.y].Foreground=TileIndex.None;
											PlayFightSound(e.x,e.y,(int)SoundFile.KK_PlayerGotCauldron);
										}
										// Door checks use the tile ahead, and this range test
										// keeps that index inside the board.
										if(e.x+dirx[e.dir]>=0 && e.y+diry[e.dir]>=0 && e.x+dirx[e.dir]<MAX_Lab && e.y+diry[e.dir]<MAX_Lab)
										{
											// Grey doors open as a whole without a key. The first
											// loop walks left to the first door cell, the second
											// clears every adjoining door cell to the right.
											if(gameBoard[e.x+dirx[e.dir],e.y+diry[e.dir]].Middle==TileIndex.DoorGreyS)
											{
												Report("Grey Door");
												int x=e.x+dirx[e.dir];
												int y=e.y+diry[e.dir];
												for(;gameBoard[x-1,y].Middle==TileIndex.DoorGreyS;x--)
												{
												}
												for(;gameBoard[x,y].Middle==TileIndex.DoorGreyS;x++)
												{
													gameBoard[x,y].Middle=TileIndex.None;
												}
												PlayFightSound(e.x,e.y,(int)SoundFile.KK_DoorOpen);
											}
											if(gameBoard[e.x+dirx[e.dir],e.y+diry[e.dir]].Middle==TileIndex.DoorGreyN)
											{
												Report("Grey Door2");
												int x=e.x+dirx[e.dir];
												int y=e.y+diry[e.dir];
												for(;gameBoard[x,y-1].Middle==TileIndex.DoorGreyN;y--)
												{
												}
												for(;gameBoard[x,y].Middle==TileIndex.DoorGreyN;y++)
												{
													gameBoard[x,y].Middle=TileIndex.None;
												}
												PlayFightSound(e.x,e.y,(int)SoundFile.KK_DoorOpen);
											}
										}

										if(e.x+dirx[e.dir]>=0 && e.y+diry[e.dir]>=0 && e.x+dirx[e.dir]<MAX_Lab && e.y+diry[e.dir]<MAX_Lab)
										{
											// Green doors open the same way but each whole door
											// costs one green key.
											if(gameBoard[e.x+dirx[e.dir],e.y+diry[e.dir]].Middle==TileIndex.OgreDungeonDoorH && e.GreenKeys>0)
											{
												Report("Green Door");
												int x=e.x+dirx[e.dir];
												int y=e.y+diry[e.dir];
												for(;gameBoard[x-1,y].Middle==TileIndex.OgreDungeonDoorH;x--)
												{
												}
												for(;gameBoard[x,y].Middle==TileIndex.OgreDungeonDoorH;x++)
												{
													gameBoard[x,y].Middle=TileIndex.None;
												}
												PlayFightSound(e.x,e.y,(int)SoundFile.KK_DoorOpen);
												e.GreenKeys--;
											}

											if(gameBoard[e.x+dirx[e.dir],e.y+diry[e.dir]].Middle==TileIndex.OgreDungeonDoorV && e.GreenKeys>0)
											{
												Report("Green Door2");
												int x=e.x+dirx[e.dir];
												int y=e.y+diry[e.dir];
												for(;gameBoard[x,y-1].Middle==TileIndex.OgreDungeonDoorV;y--)
												{
												}
												for(;gameBoard[x,y].Middle==TileIndex.OgreDungeonDoorV;y++)
												{
													gameBoard[x,y].Middle=TileIndex.None;
												}
												PlayFightSound(e.x,e.y,(int)SoundFile.KK_DoorOpen);
												e.GreenKeys--;
											}
										}

										// Standing in a DoorN costs one key and clears the
										// two-tile-wide door column above and below. e.y>=n keeps
										// the upward scan at or above row 0.
										if(gameBoard[e.x,e.y].Middle==TileIndex.DoorN && e.Keys>0)
										{
											Report("Door");
											e.Keys=e.Keys-1;Report("Key:"+e.Keys);
											PlayFightSound(e.x,e.y,(int)SoundFile.KK_DoorOpen);
											gameBoard[e.x,e.y].Middle=TileIndex.None;
											gameBoard[e.x+1,e.y].Middle=TileIndex.None;
											int n=1;
											for(;e.y>=n &&gameBoard[e.x,e.y-n].Middle==TileIndex.DoorN;n++)
											{
												gameBoard[e.x,e.y-n].Middle=TileIndex.None;
												gameBoard[e.x+1,e.y-n].Middle=TileIndex.None;
											}
											n=1;
											for(;gameBoard[e.x,e.y+n].Middle==TileIndex.DoorN;n++)
											{
												gameBoard[e.x,e.y+n].Middle=TileIndex.None;
												gameBoard[e.x+1,e.y+n].Middle=TileIndex.None;
											}
										}
										// The dwarven door is opened from its right half and
										// clears the cell to its left as well. It then continues
										// up and down while that left column holds DoorN.
										if(gameBoard[e.x,e.y].Middle==TileIndex.DoorDwarenS && e.Keys>0)
										{
											Report("Door");
											e.Keys=e.Keys-1;Report("Key:"+e.Keys);
											gameBoard[e.x-1,e.y].Middle=TileIndex.None;
											gameBoard[e.x,e.y].Middle=TileIndex.None;
											PlayFightSound(e.x,e.y,(int)SoundFile.KK_DoorOpen);
											int n=1;
											for(;e.y>=n &&gameBoard[e.x-1,e.y-n].Middle==TileIndex.DoorN;n++)
											{
												gameBoard[e.x-1,e.y-n].Middle=TileIndex.None;
												gameBoard[e.x,e.y-n].Middle=TileIndex.None;
											}
											n=1;
											for(;gameBoard[e.x-1,e.y+n].Middle==TileIndex.DoorN;n++)
											{
												gameBoard[e.x-1,e.y+n].Middle=TileIndex.None;
												gameBoard[e.x,e.y+n].Middle=TileIndex.None;
											}
										}

										// Drawbridges cost one key and clear the whole row of
										// bridge cells together with the row below (E) or above
										// (W).
										if(gameBoard[e.x,e.y].Middle==TileIndex.DrawbridgeE)
										{
											Report("Door2");
											if(e.Keys>0)
											{	e.Keys=e.Keys-1;Report("Key:"+e.Keys);
												PlayFightSound(e.x,e.y,(int)SoundFile.KK_DoorOpen);
												gameBoard[e.x,e.y].Middle=TileIndex.None;
												gameBoard[e.x,e.y+1].Middle=TileIndex.None;
												int n=1;
												for(;e.x>=n &&gameBoard[e.x-n,e.y].Middle==TileIndex.DrawbridgeE;n++)
												{
													gameBoard[e.x-n,e.y].Middle=TileIndex.None;
													gameBoard[e.x-n,e.y+1].Middle=TileIndex.None;
												}
												n=1;
												for(;gameBoard[e.x+n,e.y].Middle==TileIndex.DrawbridgeE;n++)
												{
													gameBoard[e.x+n,e.y].Middle=TileIndex.None;
													gameBoard[e.x+n,e.y+1].Middle=TileIndex.None;
												}
											}
										}
										if(gameBoard[e.x,e.y].Middle==TileIndex.DrawbridgeW)
										{
											Report("Door2b");
											if(e.Keys>0)
											{	e.Keys=e.Keys-1;Report("Key:"+e.Keys);
												PlayFightSound(e.x,e.y,32);
												gameBoard[e.x,e.y].Middle=TileIndex.None;
												gameBoard[e.x,e.y-1].Middle=TileIndex.None;
												int n=1;
												for(;e.x>=n &&gameBoard[e.x-n,e.y].Middle==TileIndex.DrawbridgeW;n++)
												{
													gameBoard[e.x-n,e.y-1].Middle=TileIndex.None;
													gameBoard[e.x-n,e.y].Middle=TileIndex.None;
												}
												n=1;
												for(;gameBoard[e.x+n,e.y].Middle==TileIndex.DrawbridgeW;n++)
												{
													gameBoard[e.x+n,e.y-1].Middle=TileIndex.None;
													gameBoard[e.x+n,e.y].Middle=TileIndex.None;
												}
											}
										}
									}
									// New interactions are started only when none is animating,
									// since each player tracks just one object at a time.
									if(e.ObjectCtr==0)
									{
										// Cubes ahead can be pushed only if the cell two steps
										// ahead is empty on all three layers. The cube is lifted
										// off the board now and put down later by the block-push
										// animation.
										if(gameBoard[e.x+dirx[e.dir],e.y+diry[e.dir]].Foreground==TileIndex.PowerCube || gameBoard[e.x+dirx[e.dir],e.y+diry[e.dir]].Foreground==TileIndex.LeverCube || (int)gameBoard[e.x+dirx[e.dir],e.y+diry[e.dir]].Foreground>=(int)TileIndex.MiniCube1 && (int)gameBoard[e.x+dirx[e.dir],e.y+diry[e.dir]].Foreground<=(int)TileIndex.MiniCube8)
										{
											if(DETAIL>1)
												Report("Interact 1");
											if((int)gameBoard[e.x+dirx[e.dir]*2,e.y+diry[e.dir]*2].Foreground==0 && (int)gameBoard[e.x+dirx[e.dir]*2,e.y+diry[e.dir]*2].Ground==0 && (int)gameBoard[e.x+dirx[e.dir]*2,e.y+diry[e.dir]*2].Middle==0)
											{
												if(DETAIL>1)
													Report("Interact 2");
												e.ObjectTyp=1;
												e.ObjectX=e.x+dirx[e.dir];
												e.ObjectY=e.y+diry[e.dir];
												e.ObjectCtr=1;
												e.ObjectAnimat=(int)gameBoard[e.x+dirx[e.dir],e.y+diry[e.dir]].Foreground;
												if((int)gameBoard[e.x+dirx[e.dir],e.y+diry[e.dir]].Foreground>=(int)TileIndex.MiniCube1 && (int)gameBoard[e.x+dirx[e.dir],e.y+diry[e.dir]].Foreground<=(int)TileIndex.MiniCube8)
												{
													// A mini cube is replaced by the variant for the
													// push direction: MiniCube1 plus dir.
													e.ObjectAnimat=(int)TileIndex.MiniCube1+e.dir;
												}
												e.ObjectAnimatLength=1;
												e.ObjectDir=e.dir;
												gameBoard[e.x+dirx[e.dir],e.y+diry[e.dir]].Foreground=TileIndex.None;
												// MoveCtr is cleared so the player walks off slowly
												// after pushing, and the magic pose plays.
												e.MoveCtr=0;
												e.MagicAnimat=1;
												if(c==plnr)
													bMouseWay=false;
											}
										}
										// Switch tiles on the Middle layer are pushed the same way
										// and restored to the Middle layer by the switch-push
										// animation.
										if(gameBoard[e.x+dirx[e.dir],e.y+diry[e.dir]].Middle==TileIndex.SwitchUp || gameBoard[e.x+dirx[e.dir],e.y+diry[e.dir]].Middle==TileIndex.SwitchDown || gameBoard[e.x+dirx[e.dir],e.y+diry[e.dir]].Middle==TileIndex.SwitchUpArea || gameBoard[e.x+dirx[e.dir],e.y+diry[e.dir]].Middle==TileIndex.SwitchDownArea || gameBoard[e.x+dirx[e.dir],e.y+diry[e.dir]].Middle==TileIndex.SwitchUpTrap || gameBoard[e.x+dirx[e.dir],e.y+diry[e.dir]].Middle==TileIndex.SwitchDownTrap || (int)gameBoard[e.x+dirx[e.dir],e.y+diry[e.dir]].Middle>(int)TileIndex.SwitchFirst && (int)gameBoard[e.x+dirx[e.dir],e.y+diry[e.dir]].Middle<(int)TileIndex.SwitchLast)
										{
											if(DETAIL>1)
												Report("Interact 1 B");
											if((int)gameBoard[e.x+dirx[e.dir]*2,e.y+diry[e.dir]*2].Foreground==0 && (int)gameBoard[e.x+dirx[e.dir]*2,e.y+diry[e.dir]*2].Ground==0 && (int)gameBoard[e.x+dirx[e.dir]*2,e.y+diry[e.dir]*2].Middle==0)
											{
												if(DETAIL>1)
													Report("Interact 2 B");
												e.ObjectTyp=2;
												e.ObjectX=e.x+dirx[e.dir];
												e.ObjectY=e.y+diry[e.dir];
												e.ObjectCtr=1;
												e.ObjectAnimat=(int)gameBoard[e.x+dirx[e.dir],e.y+diry[e.dir]].Middle;
												e.ObjectAnimatLength=1;
												e.ObjectDir=e.dir;
												gameBoard[e.x+dirx[e.dir],e.y+diry[e.dir]].Middle=TileIndex.None;
												e.MoveCtr=0;
												e.MagicAnimat=1;
												if(c==plnr)
													bMouseWay=false;
											}
										}
										// Buttons react only while the player is walking into
										// them. Each one starts its animation, halts the player on
										// the tile and plays the open sound.
										if(e.bMove)
										{
											if(gameBoard[e.x+dirx[e.dir],e.y+diry[e.dir]].Foreground==TileIndex.Button1 || gameBoard[e.x+dirx[e.dir],e.y+diry[e.dir]].Foreground==TileIndex.Button1a)
											{
												if(DETAIL>1)
													Report("Interact 3");
												e.ObjectTyp=3;
												e.ObjectX=e.x+dirx[e.dir];
												e.ObjectY=e.y+diry[e.dir];
												e.ObjectCtr=1;
												e.ObjectAnimat=(int)gameBoard[e.ObjectX,e.ObjectY].Foreground;
												e.ObjectAnimatLength=9;
												e.MagicAnimat=1;

												if(gameBoard[e.x+dirx[e.dir],e.y+diry[e.dir]].Foreground==TileIndex.Button1)
												{
													// ObjectDir selects the side of the tunnel column: 1
													// for the plain button and 3 for the a variant,
													// which puts the column two tiles left.
													e.ObjectDir=1;
												}
												if(gameBoard[e.x+dirx[e.dir],e.y+diry[e.dir]].Foreground==TileIndex.Button1a)
												{
													e.ObjectDir=3;
												}



												e.dx=0;
												e.dy=0;
												e.bMove=false;
												PlayFightSound(e.ObjectX,e.ObjectY,(int)SoundFile.KK_Open);
											}
										}
										if(e.bMove)
										{
											if(gameBoard[e.x+dirx[e.dir],e.y+diry[e.dir]].Foreground==TileIndex.Button2 || gameBoard[e.x+dirx[e.dir],e.y+diry[e.dir]].Foreground==TileIndex.Button2a)
											{
												if(DETAIL>1)
													Report("Interact 4");
												e.ObjectTyp=4;
												e.ObjectX=e.x+dirx[e.dir];
												e.ObjectY=e.y+diry[e.dir];
												e.ObjectCtr=1;
												e.ObjectAnimatLength=9;
												// For the closing animation ObjectAnimat is moved
												// back by Length-1, so its first frame equals the
												// current tile. With length 9 and a tile value T,
												// ObjectAnimat becomes T-8.
												e.ObjectAnimat=(int)gameBoard[e.ObjectX,e.ObjectY].Foreground-e.ObjectAnimatLength+1;

												if(gameBoard[e.x+dirx[e.dir],e.y+diry[e.dir]].Foreground==TileIndex.Button2)
												{
													e.ObjectDir=1;
												}
												if(gameBoard[e.x+dirx[e.dir],e.y+diry[e.dir]].Foreground==TileIndex.Button2a)
												{
													e.ObjectDir=3;
												}


												e.MagicAnimat=1;
												e.dx=0;
												e.dy=0;
												e.bMove=false;
												PlayFightSound(e.ObjectX,e.ObjectY,(int)SoundFile.KK_Open);
											}
										}
										if(e.bMove)
										{
											if(gameBoard[e.x+dirx[e.dir],e.y+diry[e.dir]].Foreground==TileIndex.Button3 || gameBoard[e.x+dirx[e.dir],e.y+diry[e.dir]].Foreground==TileIndex.Button3a)
											{
												if(DETAIL>1)
													Report("Interact 3a");
												e.ObjectTyp=5;
												e.ObjectX=e.x+dirx[e.dir];
												e.ObjectY=e.y+diry[e.dir];
												e.ObjectCtr=1;
												e.ObjectAnimat=(int)gameBoard[e.ObjectX,e.ObjectY].Foreground;
												e.ObjectAnimatLength=7;
												if(gameBoard[e.x+dirx[e.dir],e.y+diry[e.dir]].Foreground==TileIndex.Button3)
												{
													e.ObjectDir=1;
												}
												if(gameBoard[e.x+dirx[e.dir],e.y+diry[e.dir]].Foreground==TileIndex.Button3a)
												{
													e.ObjectDir=3;
												}
												e.MagicAnimat=1;
												e.dx=0;
												e.dy=0;
												e.bMove=false;
												PlayFightSound(e.ObjectX,e.ObjectY,(int)SoundFile.KK_Open);
											}
										}
										if(e.bMove)
										{
											if(gameBoard[e.x+dirx[e.dir],e.y+diry[e.dir]].Foreground==TileIndex.Button4 || gameBoard[e.x+dirx[e.dir],e.y+diry[e.dir]].Foreground==TileIndex.Button4a)
											{
												if(DETAIL>1)
													Report("Interact 4a");
												// Button 4 uses the same closing animation as button
												// 2 but with seven frames.
												e.ObjectTyp=4;
												e.ObjectX=e.x+dirx[e.dir];
												e.ObjectY=e.y+diry[e.dir];
												e.ObjectCtr=1;
												e.ObjectAnimatLength=7;
												e.ObjectAnimat=(int)gameBoard[e.ObjectX,e.ObjectY].Foreground-e.ObjectAnimatLength+1;

												if(gameBoard[e.x+dirx[e.dir],e.y+diry[e.dir]].Foreground==TileIndex.Button4)
												{
													e.ObjectDir=1;
												}
												if(gameBoard[e.x+dirx[e.dir],e.y+diry[e.dir]].Foreground==TileIndex.Button4a)
												{
													e.ObjectDir=3;
												}
												e.MagicAnimat=1;
												e.dx=0;
												e.dy=0;
												e.bMove=false;
												PlayFightSound(e.ObjectX,e.ObjectY,(int)SoundFile.KK_Open);
											}
										}

										// Button 5 requires a red key, which is spent here, and
										// starts the loot scatter.
										if(e.bMove)
											if(e.RedKeys>0)
												if(gameBoard[e.x+dirx[e.dir],e.y+diry[e.dir]].Foreground==TileIndex.Button5)
										{
											e.RedKeys=e.RedKeys-1;
											if(DETAIL>1)
												Report("Interact 6 red");
											e.ObjectTyp=6;
											e.ObjectX=e.x+dirx[e.dir];
											e.ObjectY=e.y+diry[e.dir];
											e.ObjectCtr=1;
											e.ObjectAnimat=(int)gameBoard[e.ObjectX,e.ObjectY].Foreground;
											e.ObjectAnimatLength=9;
											e.MagicAnimat=1;
											e.dx=0;
											e.dy=0;
											e.bMove=false;
											PlayFightSound(e.ObjectX,e.ObjectY,(int)SoundFile.KK_Open);
										}
									}
									// The literal ground value 2359 ahead heals 3 points up to the
									// cap and turns into 2358. It only works while power is below
									// the cap.
									if(gameBoard[e.x+dirx[e.dir],e.y+diry[e.dir]].Ground==(TileIndex)2359 && e.Power<f.MaxLive+e.Armor+e.Rank)
									{
										e.Power=e.Power+3;
										if(e.Power>f.MaxLive+e.Armor+e.Rank)
											e.Power=f.MaxLive+e.Armor+e.Rank;
										gameBoard[e.x+dirx[e.dir],e.y+diry[e.dir]].Ground=(TileIndex)2358;
										PlayFightSound(e.x,e.y,(int)SoundFile.KK_PlayerGotItem+1);
									}
									// Ground value 2361 turns into 2358 and hurts the player. e is
									// stored before HitPlayer and read back after, so the slot and
									// the local agree on both sides of the call.
									if(gameBoard[e.x+dirx[e.dir],e.y+diry[e.dir]].Ground==(TileIndex)2361)
									{
										gameBoard[e.x+dirx[e.dir],e.y+diry[e.dir]].Ground=(TileIndex)2358;
										PlayFightSound(e.x,e.y,(int)SoundFile.KK_PlayerGotItem+1);
										Player[c]=e;
										HitPlayer(c,3);
										e=(PlayerTyp)Player[c];
									}
									// Listed Middle values and the range 18397 to 18449 are
									// removed when the player stands on them.
									if(gameBoard[e.x,e.y].Middle==(TileIndex)1747 || gameBoard[e.x,e.y].Middle==(TileIndex)1748 || gameBoard[e.x,e.y].Middle==(TileIndex)1751 || gameBoard[e.x,e.y].Middle==(TileIndex)1752 || gameBoard[e.x,e.y].Middle==(TileIndex)1754 || gameBoard[e.x,e.y].Middle==(TileIndex)1753 || (int)gameBoard[e.x,e.y].Middle>18396 && (int)gameBoard[e.x,e.y].Middle<18450)
									{
										gameBoard[e.x,e.y].Middle=TileIndex.None;
									}
									if((int)gameBoard[e.x,e.y].Foreground>=(int)TileIndex.MiniCube1 && (int)gameBoard[e.x,e.y].Foreground<=(int)TileIndex.MiniCube8)
									{
										gameBoard[e.x,e.y].Foreground=TileIndex.None;
									}
									// bStory1 is set while the player stands on or next to tile
									// (21,66) on level 0.
									bStory1=false;
									if(21==e.x && e.y==66 && Level==0)
									{
										bStory1=true;
									}
									for(int i=0;i<8;i++)
									{
										if(e.x+dirx[i]==21 && e.y+diry[i]==66 && Level==0)
										{
											bStory1=true;
										}
									}
									if(bStory1)
									{
										// The story sound plays only when the story counter had
										// run out. Standing nearby keeps it at 500, so the sound
										// does not repeat.
										if(StoryCtr1==0)
										{	PlayFightSound(e.x,e.y,92);}
										StoryCtr1=500;
										switch(Dungeon)
										{
											case 0:
												Story="Get into the first Dungeon right here";
												break;
											case 19:
												Story="Good luck my friend";
												break;
											default:
												int x=21;
												int y=66;
												// Gives the distance from (21,66) to the next
												// dungeon's stairs: stairs at (61,50) give "40 m
												// east and 16 m North".
												GetDungeonStairs(ref x,ref y);
												Story="The "+(Dungeon+1)+".Dungeon is "+(x-21)+" m east ";
												if(y<66)
													Story+="and "+(66-y)+" m North";
												if(y>66)
													Story+="and "+(y-66)+" m south";
												break;
										}
									}
									// Each dungeon has a quest in Q indexed by Dungeon. Only an
									// activated, unfinished quest is processed, and qu is stored
									// back at the end.
									if(Q.Count>Dungeon)
									{
										Quest qu=(Quest)Q[Dungeon];
										if(!qu.bDone && qu.bActivated)
										{
											bool bquest=false;
											// The player counts as at the quest giver if the
											// Middle tile falls in its animation range, or if the
											// player is on or next to the quest position on level
											// 1.
											if(gameBoard[e.x,e.y].Middle>=(TileIndex)(qu.CharacteAnimation+1) && (int)gameBoard[e.x,e.y].Middle<=qu.CharacteAnimation+1+105+qu.CharacteAnimationLength)
												bquest=true;
											if(qu.x==e.x && e.y==qu.y && Level==1)
												bquest=true;
											for(int i=0;i<8;i++)
											{
												if(qu.x+dirx[i]==e.x && e.y==qu.y+diry[i] && Level==1)
													bquest=true;
											}
											// The reward check comes before bTold is set. A player
											// who arrives already carrying the item is told on the
											// first tick and rewarded on the next.
											if(bquest && qu.bTold && qu.ItemAnimation==e.QuestItem)
											{
												qu.bDone=true;
												// e is stored before the loop because the loop reads
												// and rewrites every slot, including this one, and
												// it is read back afterwards.
												Player[c]=e;
												int pst=0;
												int psmax=PlayerMax;
												// In deathmatch only the finishing player is
												// rewarded. Otherwise every slot from 0 to
												// PlayerMax-1 is visited.
												if(bDeathMatch)
												{
													pst=c;
													psmax=c+1;
												}
												for(int p=pst;p<psmax;p++)
												{
													PlayerTyp pl=(PlayerTyp)Player[p];
													if(pl.bActivated && pl.Score>0)
													{
														switch(qu.ItemAnimation)
														{
															case 393:
																// Round/4 modulo 2 or 3 picks among alternative
																// rewards, so the choice depends on the tick when
																// the quest is finished.
																switch(Round/4%3)
																{
																	case 0:
																		pl.Score=pl.Score+1000;
																		break;
																	case 1:
																		pl.Score=pl.Score+700;
																		qu.Epilog="Here are 700 gold";
																		break;
																	case 2:
																		if(Round/4%2==0)
																		{
																			if(pl.bRingLeft)
																				qu.Epilog="a nice ring you have";
																			else
																				qu.Epilog="Take this Ring";
																			pl.bRingLeft=true;
																		}
																		else
																		{
																			if(pl.bRingRight)
																				qu.Epilog="a nice ring you have";
																			else
																				qu.Epilog="Take this Ring";
																			pl.bRingRight=true;
																		}
																		break;
																}
																break;
															case 391:
																switch(Round/4%2)
																{
																	case 0:
																		pl.Amulet=pl.Amulet+1;
																		qu.Epilog="Take this Amulet";
																		break;
																	case 1:
																		pl.ArmorHelm=2;
																		qu.Epilog="Thank you";
																		break;
																}
																break;
															case 215:
															case 392:
																pl.Weapon=pl.Weapon+1;
																if(pl.Typ==(int)Typs.sword)
																	pl.Weapon=pl.Weapon+1;
																qu.Epilog="I improved your weapon";
																if(pl.Typ==(int)Typs.bow)
																{
																	int sn=(int)SoundFile.KK_BowQuick-2;
																	switch(c)
																	{
																		case 1:
																			sn=(int)SoundFile.KK_BowQuick2-2;
																			break;
																		case 2:
																			sn=(int)SoundFile.KK_BowQuick3-2;
																			break;
																		case 3:
																			sn=(int)SoundFile.KK_BowQuick4-2;
																			break;
																	}
																	ReplaceSound(sn,pl.Weapon);
																}
																break;
															case 347:
															case 390:
															case 1895:
																pl.Score=pl.Score+2500;
																// Fast finishes earn an extra tenth of the rounds
																// left before DungeonTime. With 3000 rounds left
																// that is 300 more.
																if((DungeonTime-Round)/10>0)
																{
																	qu.Epilog="very good";
																	pl.Score=pl.Score+(DungeonTime-Round)/10;
																}
																else
																	qu.Epilog="Here is yours.";
																break;
															case 348:
																if(pl.Power<f.MaxLive+pl.Armor+pl.Rank)
																	pl.Power=f.MaxLive+pl.Armor+pl.Rank;
																else
																	pl.HealPotions=pl.HealPotions+2;
																gameBoard[qu.x+1,qu.y].Middle=TileIndex.emptyStones;
																break;
															case 381:
																if(pl.Power<f.MaxLive+pl.Armor+pl.Rank)
																	pl.Power=f.MaxLive+pl.Armor+pl.Rank;
																else
																	pl.HealPotions=pl.HealPotions+2;
																break;
															case 23:
																switch(Round/4%2)
																{
																	case 0:
																		if(pl.Amulet<6)
																		{
																			pl.Amulet=pl.Amulet+1;
																			qu.Epilog="Take this Amulet";
																		}
																		else
																			pl.Score=pl.Score+5000;
																		break;
																	case 1:
																		if(pl.ArmorHelm<f.MaxArmorHelm)
																		{
																			pl.ArmorHelm=pl.ArmorHelm+1;
																			qu.Epilog="Take this helm as a reward";
																		}
																		else
																			pl.Score=pl.Score+5000;
																		break;
																}
																break;
															case 28:
																pl.Live=pl.Live+1;
																break;
															case 30:
															case 31:
															case 1776:
															case 1896:
																pl.Score=pl.Score+500;
																break;
															case 221:
																pl.Score=pl.Score+100;
																break;
															case 33:
																pl.Score=pl.Score+2000;
																break;
															case 32:
																pl.Score=pl.Score+5000;
																break;
															case 219:
															case 220:
																if(pl.Books<f.MaxBooks)
																{
																	pl.Books=pl.Books+1;
																	qu.Epilog="Read this book";
																}
																else
																	pl.Score=pl.Score+5000;
																break;
															default:
																if(qu.Typ>0)
																	pl.Score=pl.Score+1000;
																break;
														}
													}
													// Every visited slot gets (Dungeon+1)*50 xp, even
													// one skipped for rewards, for example 150 in
													// Dungeon 2.
													pl.xp=pl.xp+(Dungeon+1)*50;
													Player[p]=pl;
												}
												e=(PlayerTyp)Player[c];
												qu.StoryCtr=1000;
												PlayFightSound(e.x,e.y,(int)SoundFile.KK_LevelCompleted);
												e.QuestItem=0;
											}
											// First contact with the quest giver starts its story
											// text and marks the quest as told.
											if(bquest && !qu.bTold)
											{
												qu.StoryCtr=1000;
												qu.bTold=true;
												PlayFightSound(e.x,e.y,(int)SoundFile.KK_PortalOpened);
											}	
											// Stepping on the quest item tile gives the item. Type
											// 3 leaves a question mark column, type 16 a lever,
											// and other types an empty tile.
											if(qu.Typ>0 && gameBoard[e.x,e.y].Middle==(TileIndex)(qu.ItemAnimation+1))
											{
												PlayFightSound(e.x,e.y,(int)SoundFile.KK_PortalOpened);
												if(qu.Typ==3)
													gameBoard[e.x,e.y].Middle=TileIndex.QuestionMarkColume;
												else if(qu.Typ==16)
													gameBoard[e.x,e.y].Middle=TileIndex.Lever;
												else
													gameBoard[e.x,e.y].Middle=TileIndex.None;
												e.QuestItem=qu.ItemAnimation;
											}
											Q[Dungeon]=qu;
										}
									}
								}
								}
								else
								{
									// While firing, the player is held in frame 3 and loses
									// walking speed.
									e.Animat=3;
									e.MoveCtr=0;
								}
								if(e.FireCtr>0)e.FireCtr--;
								if(e.BooksCtr>0)e.BooksCtr=e.BooksCtr-1;
								// Every fourth round the fight, hit and magic animations advance
								// to their type's length and then end. While any of them runs the
								// idle animation is reset.
								if(Round%4==0)
								{
									if(e.FireAnimat>0)
									{
										if(e.FireAnimat<f.AnimatFightLength)
											e.FireAnimat=++e.FireAnimat;
										else
											e.FireAnimat=0;
										e.IdleCtr=0;
										e.IdleAnimat=0;
									}
									if(e.HitAnimat>0)
									{
										if(e.HitAnimat<f.AnimatHitLength)
											e.HitAnimat=++e.HitAnimat;
										else
											e.HitAnimat=0;
										e.IdleCtr=0;
										e.IdleAnimat=0;
									}
									if(e.MagicAnimat>0)
									{
										if(e.MagicAnimat<f.AnimatIdleLength)
											e.MagicAnimat=++e.MagicAnimat;
										else
											e.MagicAnimat=0;
										e.IdleCtr=0;
										e.IdleAnimat=0;
									}
								}
								break;
								#endregion
								#region fail
							// After a death the slot waits 180 ticks before it is resolved.
							case (int)MODE.fail:
								e.CountDown++;
								if(e.CountDown>=180)
								{
									// Without lives left the slot is dead. The game ends only if
									// no other slot is both alive and has moved.
									if(e.Live<=0)
									{
										e.Modus=(int)MODE.dead;
										Player[c]=e;
										bool bAllInactive=true;
										for(int p=0;p<PlayerMax;p++)
										{
											if(p!=c)
											{
												PlayerTyp pl=(PlayerTyp)Player[p];
												if(pl.Modus!=(int)MODE.dead && pl.bMoved)
												{
													bAllInactive=false;
												}
											}
										}
										bGameOver=bAllInactive;
										if(bGameOver)
										{
											// Game over starts the countdown phase and saves the
											// level.
											Phase=(int)GPHASE.gpCountDown;
											PlayLobbySound((int)SoundFile.KK_PlayerDie);
											SaveLevel();
										}
										else
										{
											// Others play on, with monsters set weaker for the
											// smaller party.
											MonsterWeakerCtr=250;
											CheckMobs();
										}
									}
									else
									{
										// Dying on a dungeon level away from the saved waypoint
										// leaves a monster at the spot. Its type and power grow
										// with the score, above 10,000 and again above 50,000.
										if(e.wpx!=e.x && e.wpy!=e.y && Level>0)
										{
											MonsterTyp mo=new MonsterTyp();
											mo.Power=5;
											mo.x=e.x;
											mo.y=e.y;
											mo.Typ=15;
											if(e.Score>10*1000)
											{
												mo.Typ=155;
												mo.Power=8;
											}
											if(e.Score>50*1000)
											{
												mo.Typ=61;
												mo.Power=10;
											}
											mo.lvl=Level;
											Monster.Add(mo);
										}
										bool bFound=false;

										//only for multiplayer:
										if(!bDeathMatch && !bNetwork)
										{
											// Cooperative local play respawns the player near a
											// teammate in play with 500 ticks of protection, using
											// the same random search as wait.
											for(int p=0;p<PlayerMax;p++)
											{
												if(p!=c)
												{
													PlayerTyp pl=(PlayerTyp)Player[p];
													if(pl.bActivated && pl.Live>0)
													{
														if(pl.Modus==(int)MODE.playing)
														{
															int ax=0;
															while(!bFound && (ax=ax+1)<999)
															{
																int x=pl.x+RandNext(-8,8);
																int y=pl.y+RandNext(-8,8);
																if(x>0 && x<MAX_Lab && y>0 && y<MAX_Lab)
																{
																	if(gameBoard[x,y].Ground==0 && gameBoard[x,y].Middle==0)
																	{
																		if(NoMonster(x,y))
																		{
																			bFound=true;
																			e.x=x;
																			e.y=y;
																			e.dx=0;
																			e.dy=0;
																			e.Modus=(int)MODE.running;
																			e.CountDown=0;
																			e.PvsPImunCtr=500;
																			e.MonsterImunCtr=500;
																			Report("Multiplayer");
																		}
																	}
																}
															}
														}
													}
												}
											}
										}

										// Without a teammate spot the waypoint is used if one is
										// set. Otherwise the slot returns to wait and restarts at
										// its start tile.
										if(!bFound)
										{
											if(e.Live>0 && e.wpx>0 && e.wpy>0)
											{
												e.x=e.wpx;
												e.y=e.wpy;
												e.dx=0;
												e.dy=0;
												e.Modus=(int)MODE.running;
												e.PvsPImunCtr=500;
												e.MonsterImunCtr=500;
												e.CountDown=0;
												Report("Waypoint");
											}
											else
											{
												e.Modus=(int)MODE.wait;
											}
										}
									}
									// CountDown is cleared whatever the outcome, so the fail
									// sequence restarts if the slot dies again.
									e.CountDown=0;
								}
								// The sound plays 30 ticks into the death sequence.
								if(e.CountDown==30)
									PlayFightSound(e.x,e.y,(int)SoundFile.KK_BreathIntoWind);
								break;
								#endregion 
								#region game over
							// Walks the player on in its facing direction for 33 ticks, then the
							// slot is finished.
							case (int)MODE.game_over:
								e.CountDown=++e.CountDown;
								if(e.CountDown>32)
								{
									e.Modus=(int)MODE.finish;
								}
								if(e.CountDown==2)
								{	PlayLobbySound((int)SoundFile.KK_LevelCompleted);}
								e.dx=e.dx+dirx[e.dir];
								e.dy=e.dy+diry[e.dir];
								break;
								#endregion 
								#region finish
							// The level is left once every other moved, living slot has finished
							// too. The phase changes, the looping sound is stopped if its index is
							// valid, and double treasure ends.
							case (int)MODE.finish:
								bool bAllInactive2=true;
								for(int p=0;p<PlayerMax;p++)
								{
									if(p!=c)
									{
										PlayerTyp pl=(PlayerTyp)Player[p];
										if(pl.Modus!=(int)MODE.finish && pl.bMoved && pl.Live>0)
										{
											bAllInactive2=false;
										}
									}
								}
								if(bAllInactive2)
								{
									Phase=(int)GPHASE.o2gpDSD;
									if(WorlukSound>=0 && GetSoundlistCount()>WorlukSound)
									{
										StopSound(WorlukSound);
										WorlukSound=-1;
									}
									bDSD=false;
									// The shortcut from Dungeon 0 sets Dungeon to 2.
									if(bDungeonShortCut)
									{
										Dungeon=2;
										bDungeonShortCut=false;
									} 
								}
								break;
								#endregion
								#region shop
							// The shop counts to 50 ticks, then the cursor is reset to the first
							// entry. A greeting sound plays if the player has more than 100 gold.
							case (int)MODE.in_shop:
								b=true;
								if(shopctr<50)
								{
									shopctr++;
									if(shopctr==50)
									{
										shopcol=0;
										shoprow=0;
										if(e.Score>100)
											PlayLobbySound(28);
									}
								}
								break;
								#endregion 
								#region going up
							// Party level changes wait until every other moved, living slot is in
							// the same mode. The first slot to see this moves the whole party.
							case (int)MODE.going_up:
								bool bAllInactive3=true;
								for(int p=0;p<PlayerMax;p++)
								{
									if(p!=c)
									{
										PlayerTyp pl=(PlayerTyp)Player[p];
										if(pl.Modus!=(int)MODE.going_up && pl.bMoved && pl.Live>0)
										{
											bAllInactive3=false;
										}
									}
								}
								// The waiting slots go back to playing with their waypoint at
								// their current tile. Every slot is stored back, which is why e is
								// read again after the loop.
								if(bAllInactive3)
								{
									for(int p=0;p<PlayerMax;p++)
									{
										PlayerTyp pl=(PlayerTyp)Player[p];
										if(pl.Modus==(int)MODE.going_up)
										{
											pl.Modus=(int)MODE.playing;
											pl.wpx=pl.x;
											pl.wpy=pl.y;
										}
										Player[p]=pl;
									}
									e=(PlayerTyp)Player[c];
									// SetLevel is called with the current level before Level
									// changes, and GetLevel with the new one.
									SetLevel(Level);
									Level=Level+1;
									GetLevel(Level);
									for(int p=0;p<PlayerMax;p++)
									{
										// The Middle layer under each player is cleared on the new
										// level so nobody starts inside an object.
										PlayerTyp pl=(PlayerTyp)Player[p];
										gameBoard[pl.x,pl.y].Middle=TileIndex.None;
									}
								}
								break;
								#endregion
								#region going down
							case (int)MODE.going_down:
								bool bAllInactive6=true;
								for(int p=0;p<PlayerMax;p++)
								{
									if(p!=c)
									{
										PlayerTyp pl=(PlayerTyp)Player[p];
										if(pl.Modus!=(int)MODE.going_down && pl.bMoved && pl.Live>0)
										{
											bAllInactive6=false;
										}
									}
								}
								if(bAllInactive6)
								{
									for(int p=0;p<PlayerMax;p++)
									{
										PlayerTyp pl=(PlayerTyp)Player[p];
										if(pl.Modus==(int)MODE.going_down)
										{
											pl.Modus=(int)MODE.playing;
											pl.wpx=pl.x;
											pl.wpy=pl.y;
										}
										Player[p]=pl;
									}
									e=(PlayerTyp)Player[c];
									SetLevel(Level);
									Level=Level-1;
									GetLevel(Level);
									for(int p=0;p<PlayerMax;p++)
									{
										PlayerTyp pl=(PlayerTyp)Player[p];
										gameBoard[pl.x,pl.y].Middle=TileIndex.None;
									}
								}
								break;
								#endregion
								#region entering
							case (int)MODE.entering:
								bool bAllInactive4=true;
								for(int p=0;p<PlayerMax;p++)
								{
									if(p!=c)
									{
										PlayerTyp pl=(PlayerTyp)Player[p];
										if(pl.Modus!=(int)MODE.entering && pl.bMoved && pl.Live>0)
										{
											bAllInactive4=false;
										}
									}
								}
								if(bAllInactive4)
								{
									for(int p=0;p<PlayerMax;p++)
									{
										PlayerTyp pl=(PlayerTyp)Player[p];
										if(pl.Modus==(int)MODE.entering)
										{
											pl.Modus=(int)MODE.playing;
											// Entering a dungeon puts each player one row below
											// the dungeon exit, shifted right by the slot index so
											// players do not overlap.
											GetDungeonExit(ref pl.x,ref pl.y);
											pl.y=pl.y+1;
											pl.x=pl.x+p;
											pl.wpx=pl.x;
											pl.wpy=pl.y;
											pl.MonsterImunCtr=500;
											pl.PvsPImunCtr=500;
										}
										Player[p]=pl;
									}
									e=(PlayerTyp)Player[c];
									SetLevel(Level);
									Level=Level+1;
									GetLevel(Level);
									// pl1x and pl1y take this player's new position in pixels, 32
									// per tile.
									pl1x=e.x*32;
									pl1y=e.y*32;
									for(int p=0;p<PlayerMax;p++)
									{
										PlayerTyp pl=(PlayerTyp)Player[p];
										gameBoard[pl.x,pl.y].Middle=TileIndex.None;
									}
								}
								break;
								#endregion
								#region leaving
							case (int)MODE.leaving:
								bool bAllInactive5=true;
								for(int p=0;p<PlayerMax;p++)
								{
									if(p!=c)
									{
										PlayerTyp pl=(PlayerTyp)Player[p];
										if(pl.Modus!=(int)MODE.leaving && pl.bMoved && pl.Live>0)
										{
											bAllInactive5=false;
										}
									}
								}
								if(bAllInactive5)
								{
									for(int p=0;p<PlayerMax;p++)
									{
										PlayerTyp pl=(PlayerTyp)Player[p];
										if(pl.Modus==(int)MODE.leaving)
										{
											// Leaving a dungeon puts each player one row below
											// that dungeon's stairs on level 0.
											GetDungeonStairs(ref pl.x,ref pl.y);
											pl.y=pl.y+1;
											pl.Modus=(int)MODE.playing;
											pl.wpx=pl.x;
											pl.wpy=pl.y;
										}
										Player[p]=pl;
									}
									e=(PlayerTyp)Player[c];
									SetLevel(Level);
									Level=0;
									GetLevel(Level);
									pl1x=e.x*32;
									pl1y=e.y*32;
								}
								break;
								#endregion
						}
						// Stores the working copy back for every case, including the ones that
						// read it back from Player.
						Player[c]=e;
					}

					// If nobody was playing or shopping this tick, an ambient sound plays at round
					// 1000 of every 5000.
					if(Round%5000==1000 && !b) PlayLobbySound((int)SoundFile.KK_PortalRoaring2);

			}catch(Exception){}
		}
	
	}
}
