/*
 * Advances each alive player's projectile by one tick, using the player's rmode and rlen counters.
 * Typ 0 is a fast rocket, Typ 1 is a short area shout centred on the player, and Typ 2 is a slower
 * purler. While rmode is 1 the projectile moves in pixel steps along rdir and clears or converts
 * gameBoard tiles. It switches to rmode 2 when it is blocked or overlaps a monster or, in
 * deathmatch, another player. From rmode 2 the purler explodes once over an area scaled by Books,
 * while the rocket deals damage pulses every fourth Round and can jump to the nearest monster
 * after a hit. Negative rmode values are a cooldown counting back to 0, and kills feed xp, score,
 * drops, child spawns and global flags such as bDSD and iDoubleScore.
 */
using System;
namespace Tribes
{
	public partial class ClientGUI1
	{
		/// <summary>
		/// Players are processed in index order, so an earlier player's shot can change a monster
		/// or another player before later players in the same call see it; every Player entry is
		/// written back at the end of its iteration.
		/// </summary>
		public void WorkRocket()
		{
			int p;

			for(p=0; p<PlayerMax; p++) {
				PlayerTyp pl=(PlayerTyp) Player[p];
				// Only Modus 3 is handled; every other mode goes straight to the write-back with
				// nothing changed.
				switch(pl.Modus) {
				case 3: //Alive
					// rmode 1 is the in-flight state; the type switch below handles movement and
					// contact only while in it.
					if(pl.rmode==1) {
						switch(pl.Typ) {
						case 0: //Rocket
							// rlen counts ticks in flight. Past 100, rmode becomes -1, but
							// movement below still runs this tick, and a blocked path can still
							// overwrite it with 2.
							pl.rlen=pl.rlen+1;
							if(pl.rlen>100) {
								pl.rlen=0;
								pl.rmode=-1;
								if(TEST>0) Report("Rocket len 200 stop");
							}
							// A step needs FreeWay8 to return 0 for the current tile and below 2
							// for the tile ahead. Failing the first only sets rmode 2; failing the
							// second also applies tile effects to the tile ahead.
							if(FreeWay8(pl.rx,pl.ry,pl.rdir,false)==0) {
								if(FreeWay8(pl.rx+dirx[pl.rdir],pl.ry+diry[pl.rdir],pl.rdir,false)<2) {
									// Offsets grow by dirx/diry times 8*SpeedFactor pixels per
									// tick. Reaching ±32 moves one tile and resets that offset to
									// 0, dropping any overshoot; with SpeedFactor 1 a straight
									// move takes 4 ticks per tile.
									pl.rdx=pl.rdx+dirx[pl.rdir]*8* SpeedFactor;
									pl.rdy=pl.rdy+diry[pl.rdir]*8*SpeedFactor;
									if(pl.rdx>=32) {
										pl.rdx=0;
										pl.rx=pl.rx+1;
									}
									if(pl.rdx<=-32) {
										pl.rdx=0;
										pl.rx=pl.rx-1;
									}
									if(pl.rdy>=32) {
										pl.rdy=0;
										pl.ry=pl.ry+1;
									}
									if(pl.rdy<=-32) {
										pl.rdy=0;
										pl.ry=pl.ry-1;
									}
									// Tile contents under the rocket are only examined when both
									// offsets are 0, i.e. right after a rollover or before the
									// first step.
									if(pl.rdx==0 && pl.rdy==0) {
										// Nonzero foreground is cleared except tile 255, 526–594
										// and 2626–2700, the last range holding the 2625+Keys
										// tiles dropped by a defeated deathmatch player below. The
										// innermost condition reads gameBoard at pl.fx, pl.fy, not
										// at rx, ry.
										if((int) gameBoard[pl.rx, pl.ry].Foreground>0 && gameBoard[pl.rx, pl.ry].Foreground!=(ClientGUI1.TileIndex) 255) {
											if(!((int) gameBoard[pl.rx, pl.ry].Foreground>=2626 && (int) gameBoard[pl.rx, pl.ry].Foreground<=2700)) {
												if(!((int) gameBoard[pl.rx, pl.ry].Foreground>=526 && (int) gameBoard[pl.rx, pl.ry].Foreground<=594)) {
													if(!((int) gameBoard[pl.fx, pl.fy].Foreground>=3961 && (int) gameBoard[pl.fx, pl.fy].Foreground<=4050)) {
														pl.fmode=-1;
														// Foreground 353–364 plays sound 34 at the player's
														// position, only while bShootHint is still true, and
														// then clears the hint so it sounds once.
														if((int) gameBoard[pl.rx, pl.ry].Foreground>352 && (int) gameBoard[pl.rx, pl.ry].Foreground<365 && bShootHint==true) {
															bShootHint=false;
															PlayFightSound(pl.x,pl.y,34);
														}
														gameBoard[pl.rx, pl.ry].Foreground=0;
													}
												}
											}
										}
									}
									//Hit Monster
									double x1,x2,y1,y2;
									x1=x2=y1=y2=0;
									// Pixel hitbox starts at rx*32+rdx, ry*32+rdy; rdir 0, 2, 4
									// and 6 get thin boxes, any other rdir the 4..28 square. E.g.
									// rx 10, rdx 0, rdir 0 gives x 335..337 and y from ry*32+4 to
									// ry*32+15.
									x1=x2=pl.rx*32+pl.rdx;
									y1=y2=pl.ry*32+pl.rdy;
									switch(pl.rdir){
									case 0:
										x1=x1+15;
										x2=x2+17;
										y1=y1+4;
										y2=y2+15;
										break;
									case 2:
										x1=x1+16;
										x2=x2+27;
										y1=y1+12;
										y2=y2+15;
										break;
									case 4:
										x1=x1+15;
										x2=x2+17;
										y1=y1+17;
										y2=y2+27;
										break;
									case 6:
										x1=x1+4;
										x2=x2+21;
										y1=y1+12;
										y2=y2+15;
										break;
									default:
										x1=x1+4;
										x2=x2+28;
										y1=y1+4;
										y2=y2+28;
										break;
									}
									// In deathmatch, overlap with another player in Modus 3 stops
									// the rocket with rmode 2; since the test also requires
									// pl.rmode 1, later players are skipped once one overlap is
									// found.
									if(bDeathMatch==true) {
										for(int i=0; i<PlayerMax; i++) {
											if(i!=p) {
												PlayerTyp pl2=(PlayerTyp) Player[i];
												if(pl2.Modus==3 && pl.rmode==1) {
													double ax,bx,ay,by;
													ax=pl2.x*32+pl2.dx+3;
													bx=pl2.x*32+pl2.dx+28;
													ay=pl2.y*32+pl2.dy+3;
													by=pl2.y*32+pl2.dy+28;
													// Boxes overlap when, on both axes, each minimum is
													// not beyond the other's maximum; targets use 3..28
													// pixels inside their tile plus their own offsets.
													if(x1<=bx && x2>=ax && y1<=by && y2>=ay) {
														pl.rmode=2;
													}
												}
											}
										}
									}

									// Monsters are only tested if no player was hit, only on the
									// current Level and in Modus 0. Contact just sets rmode 2;
									// damage for Typ 0 is dealt later in the rmode 2 and above
									// block.
									if(pl.rmode==1) {
										for(int i=0; i<MonsterMax; i++) {
											MonsterTyp m=(MonsterTyp) Monster[i];
											if(m.lvl==Level && m.Modus==0) {

												double ax,bx,ay,by;
												ax=m.x*32+m.dx+3;
												bx=m.x*32+m.dx+28;
												ay=m.y*32+m.dy+3;
												by=m.y*32+m.dy+28;
												if(x1<=bx && x2>=ax && y1<=by && y2>=ay) {
													pl.rmode=2;
												}
											}
										}
									}
								}else{
									// The tile ahead is blocked, so the rocket stops here and the
									// tile ahead takes the hit effects below.
									pl.rmode=2;
									// The tile ahead is touched only when both coordinates lie in
									// 0..MAX_Lab-1.
									if(pl.rx+dirx[pl.rdir]>=0 && pl.ry+diry[pl.rdir]>=0 &&
									   pl.rx+dirx[pl.rdir]<MAX_Lab && pl.ry+diry[pl.rdir]<MAX_Lab) {
										// Tile 414 is handled by its own if: it is cleared and
										// DropLoot always runs. Because it is now 0, the else-if
										// chain below can still match that tile's Middle layer.
										if((int) gameBoard[pl.rx+dirx[pl.rdir], pl.ry+diry[pl.rdir]].Foreground==414) {
											PlayFightSound(pl.rx,pl.ry,43);
											int x,y;
											x=pl.rx+dirx[pl.rdir];
											y=pl.ry+diry[pl.rdir];
											gameBoard[x, y].Foreground=0;
											DropLoot(x, y);
										}
										if((int) gameBoard[pl.rx+dirx[pl.rdir], pl.ry+diry[pl.rdir]].Foreground==415) {
											PlayFightSound(pl.rx,pl.ry,43);
											int x,y;
											x=pl.rx+dirx[pl.rdir];
											y=pl.ry+diry[pl.rdir];
											gameBoard[x, y].Foreground=0;
										}else if((int) gameBoard[pl.rx+dirx[pl.rdir], pl.ry+diry[pl.rdir]].Foreground==416) {
											PlayFightSound(pl.rx,pl.ry,43);
											int x,y;
											x=pl.rx+dirx[pl.rdir];
											y=pl.ry+diry[pl.rdir];
											gameBoard[x, y].Foreground=0;
										}else if((int) gameBoard[pl.rx+dirx[pl.rdir], pl.ry+diry[pl.rdir]].Middle>=1741 && (int) gameBoard[pl.rx+dirx[pl.rdir], pl.ry+diry[pl.rdir]].Middle<=1763) {
											// A Middle value of 1741–1763 is cleared and the
											// rocket is moved onto that tile with zero offsets and
											// rmode -3, which the cooldown at the end turns to 0
											// on the next tick.
											PlayFightSound(pl.rx,pl.ry,43);
											int x,y;
											x=pl.rx+dirx[pl.rdir];
											y=pl.ry+diry[pl.rdir];
											gameBoard[x, y].Middle=0;
											pl.rmode=-3;
											pl.rx=x;
											pl.rdx=0;
											pl.ry=y;
											pl.rdy=0;
										}else if((int) gameBoard[pl.rx+dirx[pl.rdir], pl.ry+diry[pl.rdir]].Foreground==448) {
											//switch to pressure plate
											PlayFightSound(pl.rx,pl.ry,43);
											int x,y;
											x=pl.rx+dirx[pl.rdir];
											y=pl.ry+diry[pl.rdir];
											// Foreground 448 is turned into 415 instead of being
											// cleared.
											gameBoard[x,y].Foreground=(ClientGUI1.TileIndex) 415;
										}
										// Ground 2282, 2286 and 2290 (w1 stepping by 4) becomes
										// w1+1+RandNext(3), with sound 43 for each match.
										int w,w1=2282;
										for(w=0; w<3; w++) {
											if((int) gameBoard[pl.rx+dirx[pl.rdir], pl.ry+diry[pl.rdir]].Ground==w1) {
												int xx,xy;
												xx=pl.rx+dirx[pl.rdir];
												xy=pl.ry+diry[pl.rdir];
												gameBoard[xx, xy].Ground=(ClientGUI1.TileIndex) (w1+1+RandNext(3));
												PlayFightSound(pl.rx,pl.ry,43);
											}
											w1=w1+4;
										}
										int t,t1;
										for(t=0; t<7; t++) {
											// t1 runs 2237, 2239, up to 2249; a match rises by one
											// to an even value, which no later t1 equals, so a
											// tile changes at most once in this loop.
											t1=2237+t*2;
											if((int) gameBoard[pl.rx+dirx[pl.rdir], pl.ry+diry[pl.rdir]].Ground==t1) {
												int xx,xy;
												xx=pl.rx+dirx[pl.rdir];
												xy=pl.ry+diry[pl.rdir];
												gameBoard[xx, xy].Ground=(ClientGUI1.TileIndex) (t1+1);
												PlayFightSound(pl.rx,pl.ry,43);
											}
										}
										// Ground in 2130–2136 or 2233–2236 gets a Middle tile
										// picked by direction, 15146+rdir/2+1; rdir 0..7 gives
										// 15147..15150, e.g. rdir 5 gives 15149.
										if(((int) gameBoard[pl.rx+dirx[pl.rdir], pl.ry+diry[pl.rdir]].Ground>=2130 && (int) gameBoard[pl.rx+dirx[pl.rdir], pl.ry+diry[pl.rdir]].Ground<2137) ||
										   ((int) gameBoard[pl.rx+dirx[pl.rdir], pl.ry+diry[pl.rdir]].Ground>=2233 && (int) gameBoard[pl.rx+dirx[pl.rdir], pl.ry+diry[pl.rdir]].Ground<2237)) {
											int xx,xy;
											xx=pl.rx+dirx[pl.rdir];
											xy=pl.ry+diry[pl.rdir];

											gameBoard[xx, xy].Middle=(ClientGUI1.TileIndex) (15146+pl.rdir/2+1);
										}
									}
								}
							}else{
								// Blocked at the current tile: the rocket stops without touching
								// the tile ahead.
								pl.rmode=2;
							}
							break;
							//end Rocket
						case 1:  //Shout

							// The shout runs while rlen is at most 21; past that it ends at rmode
							// 0 directly, skipping the negative cooldown.
							pl.rlen=pl.rlen+1;
							if(pl.rlen>21) {
								pl.rlen=0;
								pl.rmode=0;
								if(TEST>0) Report("Shout 21 len stop");
							}
							// The shout's entire effect happens on the single tick where rlen
							// equals 5.
							if(pl.rlen==5) {
								// Crater gets pl.x-1, pl.y-1 when Books exceeds 2, otherwise the
								// player's own tile, with Books as the third argument.
								if(pl.Books>2) {
									Crater(pl.x-1,pl.y-1,pl.Books);
								}else{
									Crater(pl.x,pl.y,pl.Books);
								}
								double x1,x2,y1,y2;
								x1=0;
								x2=0;
								y1=0;
								y2=0;
								// The area is centred on the player, not on rx/ry: ±88 pixels in x
								// and ±120 in y. E.g. a player at tile (10,10) with zero offsets
								// covers x 232..408 and y 200..440.
								x1=x2=pl.x*32+pl.dx;
								y1=y2=pl.y*32+pl.dy;
								x1=x1-11*8;
								x2=x2+11*8;
								y1=y1-15*8;
								y2=y2+15*8;
								for(int i=0; i<MonsterMax; i++) {
									MonsterTyp m=(MonsterTyp) Monster[i];
									TMonsterTyp mt=(TMonsterTyp) MT[m.Typ];
									if(m.lvl==Level) {
										// Area damage accepts monsters in Modus 0 or 11, while
										// in-flight contact only checks Modus 0.
										if(m.Modus==0 || m.Modus==11) {
											double ax,bx,ay,by;
											ax=m.x*32+m.dx+3;
											ay=m.y*32+m.dy+3;
											bx=m.x*32+m.dx+28;
											by=m.y*32+m.dy+28;
											if(x1<=bx && x2>=ax && y1<=by && y2>=ay) {
												m.StealthCtr=0;
												int d;
												// Damage is Books*2 minus the armor of the type
												// record mt, never below 1. E.g. Books 4 gives 8:
												// armor 3 leaves 5, armor 8 or more leaves 1.
												d=pl.Books*2;
												if(mt.Armor<d) {
													d=d-mt.Armor;
												}else{
													d=1;
												}
												m.Power=m.Power-d;
												// Aggro gain by LevelTyp is 1→3, 2→2, 3→4, 4→5, 5→6,
												// and nothing for other values; the total is then
												// capped at 63.
												switch(mt.LevelTyp) {
												case 1:
													m.Aggro=m.Aggro+3;
													break;
												case 2:
													m.Aggro=m.Aggro+2;
													break;
												case 3:
													m.Aggro=m.Aggro+4;
													break;
												case 4:
													m.Aggro=m.Aggro+5;
													break;
												case 5:
													m.Aggro=m.Aggro+6;
													break;
												}
												if(m.Aggro>63) m.Aggro=63;
												// Rebirth is checked first and refills Power from
												// Live, so the kill branch below is skipped while
												// RebirthCtr lasts, as long as Live is at least 1.
												if(m.Power<1 && m.RebirthCtr>0) {
													m.Power=mt.Live;
													m.RebirthCtr=m.RebirthCtr-1;
													m.CountDown=0;
													m.Modus=9;
													PlayFightSound(m.x,m.y,47);
												}
												// Kill branch: Modus 8 set for bDetonation is
												// overwritten by Modus 1 on the next lines.
												if(m.Power<1) {
													if(mt.bDetonation==true) {
														m.CountDown=0;
														m.Modus=8;
													}
													m.Power=0;
													m.Modus=1;
													m.bBite=false;
													m.CountDown=0;


													// Xp and score are only given for monsters with
													// Spawned 0, and score is doubled while bDSD is
													// true.
													if(m.Spawned==0) pl.xp=pl.xp+GetXP(pl.Rank,mt.LevelMin,mt.LevelTyp);

													int multime;
													multime=1;
													if(bDSD==true) multime=2;
													if(m.Spawned==0) pl.Score=pl.Score+mt.Score*multime;
													// Kills of Typ 3 and 4 change global state. Both end
													// in Modus 4 with CountDown 100, unless the wizard
													// branch switches Typ 3 to Modus 2.
													switch(m.Typ) {
													case 3:
														// WorlukSound is stopped only when it is a valid
														// index into the sound list, then set to -1 so it is
														// not stopped again.
														if(WorlukSound>=0 && GetSoundlistCount()>WorlukSound) {
															StopSound(WorlukSound);
															WorlukSound=-1;
														}
														PlayFightSound(m.x,m.y,10);
														if(TEST>0) Report("Double Score");
														int s;
														for(s=0; s<5; s++) {
															// RadarHeader[0..4,0] become 245..249.
															RadarHeader[s,0]=245+s;
														}
														iDoubleScore=120;
														bDSD=true;

														m.CountDown=100;
														m.Modus=4;

														//Wizard Spawn
														if(Dungeon>1 && (RandNext(2)==0 || Dungeon==2 || Dungeon==19)) {

															// The wizard appears only when Dungeon is above 1:
															// always in Dungeon 2 or 19, otherwise when
															// RandNext(2) returns 0.
															bWizard=true;
															m.Modus=2;
															m.CountDown=0;
														}
														break;
													case 4:
														PlayFightSound(m.x,m.y,19);
														int ww;
														//Wand 
														for(ww=0;ww<5;ww++) {
															// Ground at x 5..9, y 7 is set to 276..280.
															gameBoard[5+ww,7].Ground=(ClientGUI1.TileIndex) (276+ww);
														}
														iDoubleScore=180;
														bWorlord=true;

														m.CountDown=100;
														m.Modus=4;
														break;
													}
													// HiScoreEntry becomes -1 after the first crossing,
													// so the high-score event fires once; a value of 0
													// or below never triggers it.
													if(pl.Score>HiScoreEntry && HiScoreEntry>0) {
														PlayFightSound(pl.x,pl.y,(int)SoundFile.KK_Shield);
														HiScoreEntry=-1;
														bHighScoreReached=true;
														HighScoreReachedCtr=1;
														HighScoreReachedPl=p;
														PlayFightSound(pl.x,pl.y,(int)SoundFile.KK_Shield);
													}
													m.fmode=0;
													MonsterCtr=MonsterCtr+1;
													if(DETAIL>1) Report(MonsterCtr +". Monster hit.");
													PlayFightSound(pl.rx,pl.ry,4);
													if(mt.bBoss==true) PlayFightSound(m.x,m.y,78);

													// This sits inside the kill branch, so spawning
													// follows a kill. FireCtr drops by one, and at 0 or
													// below up to SpawnAmount children (1 when
													// SpawnAmount is 0 or less) are attempted.
													if(mt.bSpawnOnDamage==true) {
														m.FireCtr=m.FireCtr-1;
														if(m.FireCtr<=0) {
															int anz;
															anz=1;
															if(mt.SpawnAmount>0) anz=mt.SpawnAmount;
															int f3;
															f3=0;
															for(int f=0; f<anz; f++) {

																int f1, ff;
																// Each attempt picks one neighbour direction from
																// RandNext(8). If that tile has nonzero Ground or
																// Middle, or NoMonster rejects it, the attempt is
																// dropped without retry, so fewer than anz children
																// can appear.
																f1=RandNext(8);
																if((int) gameBoard[m.x+dirx[f1],m.y+diry[f1]].Ground==0 &&
																   (int) gameBoard[m.x+dirx[f1],m.y+diry[f1]].Middle==0) {

																	MonsterTyp TM;
																	// The child's Aggro is 4+SuperAggro+Dungeon capped
																	// at 64, and the child type's StartAggro is added
																	// after the cap. It starts with full Live, Modus 6
																	// and Spawned 1, so it never yields xp, score or
																	// drops.
																	TM=new MonsterTyp();
																	TM.Typ=mt.SpawnTyp;
																	TMonsterTyp TMT=(TMonsterTyp) MT[TM.Typ];
																	TM.Aggro=4+SuperAggro+Dungeon;
																	if(TM.Aggro>64) TM.Aggro=64;
																	TM.OldDir=f1;
																	TM.dir=f1;
																	TM.x=m.x+dirx[f1];
																	TM.y=m.y+diry[f1];
																	TM.dy=0;
																	TM.dx=0;
																	TM.Power=TMT.Live;
																	TM.Aggro=TM.Aggro+TMT.StartAggro;
																	TM.RebirthCtr=TMT.RebirthCtr;
																	TM.Modus=6;
																	TM.CountDown=0;
																	TM.Spawned=1;

																	if(NoMonster(TM.x,TM.y)) {
																		TM.lvl=Level;

																		Monster.Add(TM);

																		// After each successful spawn the timer is reset to
																		// SpawnTimer (raised to 150 if under 110) minus
																		// Dungeon*5. It is halved when Power is under half
																		// the child type's Live, with a floor of 32. E.g.
																		// SpawnTimer 200, Dungeon 4 gives 180; Power is 0
																		// after the kill, so with child Live of 2 or more it
																		// becomes 90.
																		ff=mt.SpawnTimer;
																		if(ff<110) {
																			Report("SpawnTime!");
																			ff=150;
																		}
																		m.FireCtr =ff-Dungeon*5;
																		if(m.Power<TMT.Live/2) m.FireCtr=m.FireCtr/2;
																		if(m.FireCtr<32) m.FireCtr=32;
																		f3=f3+1;
																		// Only the first successful child plays a sound. The
																		// choice goes by parent Typ 29, then 25, then the
																		// child's bUndead, then bHuman, else sound 57.
																		if(f3==1) {
																			if(m.Typ==29) {
																				PlayFightSound(m.x,m.y,(int)SoundFile.KK_Thunder);
																			}else if(m.Typ==25) {
																				PlayFightSound(m.x,m.y,45);
																			}else if(TMT.bUndead==true) {
																				PlayFightSound(m.x,m.y,47);
																			}else if(TMT.bHuman==true) {
																				PlayFightSound(m.x,m.y,79);
																			}else{
																				PlayFightSound(m.x,m.y,57);
																			}
																		}
																	}
																}
															}
														}
													}
													// Monsters at the RedKeyMonster or QuestItemMonster
													// index, spawned ones, and types with DropRate 0
													// drop nothing. Otherwise RandNext(DropRate)
													// returning 0 gives DropLoot, and any other value
													// gives DropGold with mt.Score.
													if(i!=RedKeyMonster && i!=QuestItemMonster) {
														if(m.Spawned==0 && mt.DropRate>0 && RandNext(mt.DropRate)==0) {
															DropLoot(m.x,m.y);
														}else if(m.Spawned==0 && mt.DropRate>0) {
															DropGold(mt.Score,m.x,m.y);
														}
													}
												}else{
													// A surviving monster only gets HittedCtr 1 when its
													// type has a hit animation.
													if(mt.AnimationHitLength>0) {
														m.HittedCtr=1;
													}
												}
												// The changed monster is stored back before
												// AlarmMobs runs at its position and level.
												Monster[i]=m;
												AlarmMobs(m.x,m.y,m.lvl);
											}
										}
									}
								}
								// Tile sweep over the same pixel box. Loop ends are exclusive and
								// index 0 is skipped, so the example box above covers tiles x
								// 7..11 and y 6..12.
								int a,b;
								for(a=(int)(x1/32); a<(int)(x2/32); a++) {
									for(b=(int)(y1/32); b<(int)(y2/32); b++) {
										if(a>0 && b>0 && a<MAX_Lab && b<MAX_Lab) {
											// In area sweeps, tile 414 drops loot only when
											// RandNext(3) returns 0, unlike the blocked rocket,
											// which always calls DropLoot.
											if((int) gameBoard[a,b].Foreground==414) {
												gameBoard[a,b].Foreground=0;
												if(RandNext(3)==0) {
													DropLoot(a,b);
												}
											}
											if((int) gameBoard[a,b].Foreground==415) {
												gameBoard[a,b].Foreground=0;
											}else if((int) gameBoard[a,b].Foreground==416) {
												gameBoard[a,b].Foreground=0;
											}else if((int) gameBoard[a,b].Middle>=1741 && (int) gameBoard[a,b].Middle<=1763) {
												gameBoard[a,b].Middle=0;
											}else if((int) gameBoard[a,b].Foreground==448) {
												//switch to pressure plate
												gameBoard[a,b].Foreground=(ClientGUI1.TileIndex) 415;
											}
											int w,w1=2282;
											for(w=0; w<3; w++) {
												if((int) gameBoard[a,b].Ground==w1) {
													gameBoard[a,b].Ground=(ClientGUI1.TileIndex) (w1+1+RandNext(3));
												}
												w1=w1+4;
											}
											int t,t1;
											for(t=0; t<7; t++) {
												t1=2237+t*2;
												if((int) gameBoard[a,b].Ground==t1) {
													gameBoard[a,b].Ground=(ClientGUI1.TileIndex) (t1+1);
												}
											}
											if(((int) gameBoard[a,b].Ground>=2130 && (int) gameBoard[a,b].Ground<2137) ||
											   ((int) gameBoard[a,b].Ground>=2233 && (int) gameBoard[a,b].Ground<2237)) {
												// pl.rdir here is the last stored projectile
												// direction, also for the shout.
												gameBoard[a,b].Middle=(ClientGUI1.TileIndex) (15146+pl.rdir/2+1);
											}
										}
									}
								}
							}
							break;
							//end Shout
						case 2: //Purler
							// Purler range is 200 ticks, twice the rocket's, and each step is
							// 4*SpeedFactor pixels, half the rocket's.
							pl.rlen=pl.rlen+1;
							if(pl.rlen>200) {
								pl.rlen=0;
								pl.rmode=-1;
								if(TEST>0) Report("Rocket len 200 stop");
							}

							if(FreeWay8(pl.rx,pl.ry,pl.rdir,false)==0) {
								if(FreeWay8(pl.rx+dirx[pl.rdir],pl.ry+diry[pl.rdir],pl.rdir,false)<2) {
									pl.rdx=pl.rdx+dirx[pl.rdir]*4*SpeedFactor;
									pl.rdy=pl.rdy+diry[pl.rdir]*4*SpeedFactor;
									// Rollover needs the offset to equal ±32 exactly, e.g. eight
									// steps of 4 with SpeedFactor 1, so the step size must divide
									// 32 for the purler to change tiles.
									if(pl.rdx==32) {
										pl.rdx=0;
										pl.rx=pl.rx+1;
									}
									if(pl.rdx==-32) {
										pl.rdx=0;
										pl.rx=pl.rx-1;
									}
									if(pl.rdy==32) {
										pl.rdy=0;
										pl.ry=pl.ry+1;
									}
									if(pl.rdy==-32) {
										pl.rdy=0;
										pl.ry=pl.ry-1;
									}
									// Same foreground rules as the rocket, checked only at zero
									// offsets.
									if(pl.rdx==0 && pl.rdy==0) {
										if((int) gameBoard[pl.rx, pl.ry].Foreground>0 && gameBoard[pl.rx, pl.ry].Foreground!=(ClientGUI1.TileIndex) 255) {
											if(!((int) gameBoard[pl.rx, pl.ry].Foreground>=2626 && (int) gameBoard[pl.rx, pl.ry].Foreground<=2700)) {
												if(!((int) gameBoard[pl.rx, pl.ry].Foreground>=526 && (int) gameBoard[pl.rx, pl.ry].Foreground<=594)) {
													if(!((int) gameBoard[pl.fx, pl.fy].Foreground>=3961 && (int) gameBoard[pl.fx, pl.fy].Foreground<=4050)) {
														pl.fmode=-1;
														if((int) gameBoard[pl.rx, pl.ry].Foreground>352 && (int) gameBoard[pl.rx, pl.ry].Foreground<365 && bShootHint==true) {
															bShootHint=false;
															PlayFightSound(pl.x,pl.y,34);
														}
														gameBoard[pl.rx, pl.ry].Foreground=0;
													}
												}
											}
										}
									}
									//hit monster
									//shooting hit


									double x1,x2,y1,y2;
									// Same direction hitbox table as the rocket.
									x1=x2=y1=y2=0;
									x1=x2=pl.rx*32+pl.rdx;
									y1=y2=pl.ry*32+pl.rdy;
									switch(pl.rdir){
									case 0:
										x1=x1+15;
										x2=x2+17;
										y1=y1+4;
										y2=y2+15;
										break;
									case 2:
										x1=x1+16;
										x2=x2+27;
										y1=y1+12;
										y2=y2+15;
										break;
									case 4:
										x1=x1+15;
										x2=x2+17;
										y1=y1+17;
										y2=y2+27;
										break;
									case 6:
										x1=x1+4;
										x2=x2+21;
										y1=y1+12;
										y2=y2+15;
										break;
									default:
										x1=x1+4;
										x2=x2+28;
										y1=y1+4;
										y2=y2+28;
										break;
									}
									// Same deathmatch overlap test as the rocket; it only sets
									// rmode 2, and the purler block below applies the damage.
									if(bDeathMatch==true) {
										for(int i=0; i<PlayerMax; i++) {
											if(i!=p) {
												PlayerTyp pl2=(PlayerTyp) Player[i];
												if(pl2.Modus==3 && pl.rmode==1) {
													double ax,bx,ay,by;
													ax=pl2.x*32+pl2.dx+3;
													bx=pl2.x*32+pl2.dx+28;
													ay=pl2.y*32+pl2.dy+3;
													by=pl2.y*32+pl2.dy+28;
													if(x1<=bx && x2>=ax && y1<=by && y2>=ay) {
														pl.rmode=2;
													}
												}
											}
										}
									}
									// Monster contact only sets rmode 2; the explosion block deals
									// the damage.
									if(pl.rmode==1) {
										for(int i=0; i<MonsterMax; i++) {
											MonsterTyp m=(MonsterTyp) Monster[i];
											if(m.lvl==Level && m.Modus==0) {

												double ax,bx,ay,by;
												ax=m.x*32+m.dx+3;
												bx=m.x*32+m.dx+28;
												ay=m.y*32+m.dy+3;
												by=m.y*32+m.dy+28;
												if(x1<=bx && x2>=ax && y1<=by && y2>=ay) {
													pl.rmode=2;
												}
											}
										}
									}
								}else{
									// Blocked ahead: same tile-ahead effects as the rocket,
									// including parking on a 1741–1763 Middle tile with rmode -3.
									pl.rmode=2;
									if(pl.rx+dirx[pl.rdir]>=0 && pl.ry+diry[pl.rdir]>=0 &&
									   pl.rx+dirx[pl.rdir]<MAX_Lab && pl.ry+diry[pl.rdir]<MAX_Lab) {
										if((int) gameBoard[pl.rx+dirx[pl.rdir], pl.ry+diry[pl.rdir]].Foreground==414) {
											PlayFightSound(pl.rx,pl.ry,43);
											int x,y;
											x=pl.rx+dirx[pl.rdir];
											y=pl.ry+diry[pl.rdir];
											gameBoard[x, y].Foreground=0;
											DropLoot(x, y);
										}
										if((int) gameBoard[pl.rx+dirx[pl.rdir], pl.ry+diry[pl.rdir]].Foreground==415) {
											PlayFightSound(pl.rx,pl.ry,43);
											int x,y;
											x=pl.rx+dirx[pl.rdir];
											y=pl.ry+diry[pl.rdir];
											gameBoard[x, y].Foreground=0;
										}else if((int) gameBoard[pl.rx+dirx[pl.rdir], pl.ry+diry[pl.rdir]].Foreground==416) {
											PlayFightSound(pl.rx,pl.ry,43);
											int x,y;
											x=pl.rx+dirx[pl.rdir];
											y=pl.ry+diry[pl.rdir];
											gameBoard[x, y].Foreground=0;
										}else if((int) gameBoard[pl.rx+dirx[pl.rdir], pl.ry+diry[pl.rdir]].Middle>=1741 && (int) gameBoard[pl.rx+dirx[pl.rdir], pl.ry+diry[pl.rdir]].Middle<=1763) {
											PlayFightSound(pl.rx,pl.ry,43);
											int x,y;
											x=pl.rx+dirx[pl.rdir];
											y=pl.ry+diry[pl.rdir];
											gameBoard[x, y].Middle=0;
											pl.rmode=-3;
											pl.rx=x;
											pl.rdx=0;
											pl.ry=y;
											pl.rdy=0;
										}else if((int) gameBoard[pl.rx+dirx[pl.rdir], pl.ry+diry[pl.rdir]].Foreground==448) {
											//switch to pressure plate
											PlayFightSound(pl.rx,pl.ry,43);
											int x,y;
											x=pl.rx+dirx[pl.rdir];
											y=pl.ry+diry[pl.rdir];
											gameBoard[x,y].Foreground=(ClientGUI1.TileIndex) 415;
										}
										// Same ground tile changes as the rocket for the tile
										// ahead.
										int w,w1=2282;
										for(w=0; w<3; w++) {
											if((int) gameBoard[pl.rx+dirx[pl.rdir], pl.ry+diry[pl.rdir]].Ground==w1) {
												int xx,xy;
												xx=pl.rx+dirx[pl.rdir];
												xy=pl.ry+diry[pl.rdir];
												gameBoard[xx, xy].Ground=(ClientGUI1.TileIndex) (w1+1+RandNext(3));
												PlayFightSound(pl.rx,pl.ry,43);
											}
											w1=w1+4;
										}
										int t,t1;
										for(t=0; t<7; t++) {
											t1=2237+t*2;
											if((int) gameBoard[pl.rx+dirx[pl.rdir], pl.ry+diry[pl.rdir]].Ground==t1) {
												int xx,xy;
												xx=pl.rx+dirx[pl.rdir];
												xy=pl.ry+diry[pl.rdir];
												gameBoard[xx, xy].Ground=(ClientGUI1.TileIndex) (t1+1);
												PlayFightSound(pl.rx,pl.ry,43);
											}
										}
										if(((int) gameBoard[pl.rx+dirx[pl.rdir], pl.ry+diry[pl.rdir]].Ground>=2130 && (int) gameBoard[pl.rx+dirx[pl.rdir], pl.ry+diry[pl.rdir]].Ground<2137) ||
										   ((int) gameBoard[pl.rx+dirx[pl.rdir], pl.ry+diry[pl.rdir]].Ground>=2233 && (int) gameBoard[pl.rx+dirx[pl.rdir], pl.ry+diry[pl.rdir]].Ground<2237)) {
											int xx,xy;
											xx=pl.rx+dirx[pl.rdir];
											xy=pl.ry+diry[pl.rdir];

											gameBoard[xx, xy].Middle=(ClientGUI1.TileIndex) (15146+pl.rdir/2+1);
										}
									}
								}
							}else{
								// Blocked at the current tile: the purler stops here.
								pl.rmode=2;
							}
							break;
							//end Purler
						}
					}
					//Purler 2
					if(pl.Typ==2) {
						// The explosion runs on the tick rmode is 2, whether from contact, a block
						// or a player overlap; the counter at the end of this block then moves
						// rmode on, so it fires once.
						if(pl.rmode==2) {
							PlayFightSound(pl.rx,pl.ry,42);
							// Crater is passed the tile up and left of the purler, with size 3.
							Crater(pl.rx-1,pl.ry-1,3);
							double x1,x2,y1,y2;
							x1=0;
							x2=0;
							y1=0;
							y2=0;
							x1=x2=pl.rx*32+pl.rdx;
							x2=pl.rx*32+pl.rdx;
							y1=y2=pl.ry*32+pl.rdy;
							y2=pl.ry*32+pl.rdy;
							switch(pl.rdir){
							case 0:
								x1=x1+15;
								x2=x2+17;
								y1=y1+4;
								y2=y2+15;
								break;
							case 2:
								x1=x1+16;
								x2=x2+27;
								y1=y1+12;
								y2=y2+15;
								break;
							case 4:
								x1=x1+15;
								x2=x2+17;
								y1=y1+17;
								y2=y2+27;
								break;
							case 6:
								x1=x1+4;
								x2=x2+21;
								y1=y1+12;
								y2=y2+15;
								break;
							default:
								x1=x1+4;
								x2=x2+28;
								y1=y1+4;
								y2=y2+28;
								break;
							}
							// The blast box is the hitbox widened by 8+Books*16 pixels on each
							// side. E.g. Books 2 adds 40, so rdir 0 with rx*32+rdx of 320 spans x
							// 295..377.
							x1=x1-8-pl.Books*16;
							x2=x2+8+pl.Books*16;
							y1=y1-8-pl.Books*16;
							y2=y2+8+pl.Books*16;

							int x,y;
							// Same tile sweep rules as the shout, over the blast box.
							for(x=(int)(x1/32);x<(int)(x2/32);x++) {
								for(y=(int)(y1/32);y<(int)(y2/32);y++) {
									if(x>0 && y>0 && x<MAX_Lab && y<MAX_Lab) {
										if((int) gameBoard[x,y].Foreground==414) {
											gameBoard[x,y].Foreground=0;
											if(RandNext(3)==0) {
												DropLoot(x,y);
											}
										}
										if((int) gameBoard[x,y].Foreground==415) {
											gameBoard[x,y].Foreground=0;
										}else if((int) gameBoard[x,y].Foreground==416) {
											gameBoard[x,y].Foreground=0;
										}else if((int) gameBoard[x,y].Middle>=1741 && (int) gameBoard[x,y].Middle<=1763) {
											gameBoard[x,y].Middle=0;
										}else if((int) gameBoard[x,y].Foreground==448) {
											//switch to pressure plate
											gameBoard[x,y].Foreground=(ClientGUI1.TileIndex) 415;
										}
										int w,w1=2282;
										for(w=0; w<3; w++) {
											if((int) gameBoard[x,y].Ground==w1) {
												gameBoard[x,y].Ground=(ClientGUI1.TileIndex) (w1+1+RandNext(3));
											}
											w1=w1+4;
										}
										int t,t1;
										for(t=0; t<7; t++) {
											t1=2237+t*2;
											if((int) gameBoard[x,y].Ground==t1) {
												gameBoard[x,y].Ground=(ClientGUI1.TileIndex) (t1+1);
											}
										}
										if(((int) gameBoard[x,y].Ground>=2130 && (int) gameBoard[x,y].Ground<2137) ||
										   ((int) gameBoard[x,y].Ground>=2233 && (int) gameBoard[x,y].Ground<2237)) {
											gameBoard[x,y].Middle=(ClientGUI1.TileIndex) (15146+pl.rdir/2+1);
										}
									}
								}
							}
							if(bDeathMatch==true) {
								for(int i=0; i<PlayerMax; i++) {
									if(i!=p) {
										PlayerTyp pl2=(PlayerTyp) Player[i];
										if(pl2.Modus==3) {
											double ax,bx,ay,by;
											ax=pl2.x*32+pl2.dx+3;
											bx=pl2.x*32+pl2.dx+28;
											ay=pl2.y*32+pl2.dy+3;
											by=pl2.y*32+pl2.dy+28;
											if(x1<=bx && x2>=ax && y1<=by && y2>=ay) {
												// A target with PvsPImunCtr above 0 takes no damage
												// and plays sound 5.
												if(pl2.PvsPImunCtr<=0) {
													// Damage of Books*2 comes out of ShieldPower first;
													// e.g. h 4 against ShieldPower 3 leaves the shield
													// at 0 and 1 point for Power. Defeat is not decided
													// here: a player already at Power 0 or below when
													// hit goes to the branch below.
													if(pl2.Power>0) {
														int h;
														h=pl.Books*2;
														if(pl2.ShieldPower>0) {
															if(pl2.ShieldPower>=h) {
																pl2.ShieldPower=pl2.ShieldPower-h;
																h=0;
															}else{
																h=h-pl2.ShieldPower;
																pl2.ShieldPower=0;
															}
															if(pl2.ShieldCtr==0) PlayFightSound(pl2.x,pl2.y,44);
															pl2.ShieldCtr=1;
															pl2.ShieldDir=pl2.dir;
														}
														if(h>0) {
															pl2.HitAnimat=1;
															pl2.Power=pl2.Power-h;
															// The hit sound is chosen by the remaining Power%3;
															// a negative Power gives a negative remainder in C#,
															// which matches no case.
															switch(pl2.Power%3){
															case 0:
																PlayFightSound(pl2.x,pl2.y,30);
																break;
															case 1:
																PlayFightSound(pl2.x,pl2.y,38);
																break;
															case 2:
																PlayFightSound(pl2.x,pl2.y,39);
																break;
															}
															// The low-health sound plays once, when Power falls
															// under 3 while bLowHealthHint is still set.
															if(pl2.Power<3 && pl2.bLowHealthHint==true) {
																pl2.bLowHealthHint=false;
																PlayFightSound(pl2.x,pl2.y,35);
															}
														}
														Player[i]=pl2;
													}else{
														// On defeat the player loses a Live, Power refills
														// to 10 and Modus becomes 4. Keys are dropped as
														// foreground tile 2625+Keys only if that tile is
														// empty, then Keys drops by 5 or to 0; e.g. 7 keys
														// gives tile 2632 and leaves 2.
														pl2.Modus=4;
														pl2.Power=10;
														pl2.Live=pl2.Live-1;
														ShowWorriors(i);
														PlayFightSound(pl2.x,pl2.y,78);
														if(pl2.Keys>0 && (int) gameBoard[pl2.x,pl2.y].Foreground==0) {
															gameBoard[pl2.x,pl2.y].Foreground=(ClientGUI1.TileIndex) (2625+pl2.Keys);
															int h;
															for(h=0; h<pl2.Keys; h++) {
																PlayFightSound(pl2.x,pl2.y,31);
															}
															if(pl2.Keys>5) {
																pl2.Keys=pl2.Keys-5;
															}else{
																pl2.Keys=0;
															}
														}
														// Respawn at wpx, wpy happens only with lives left
														// and both coordinates above 0; otherwise Modus
														// stays 4.
														if(pl2.Live>0 && pl2.wpx>0 && pl2.wpy>0) {
															pl2.x=pl2.wpx;
															pl2.y=pl2.wpy;
															pl2.dx=0;
															pl2.dy=0;
															pl2.Modus=3;
															Report("Multiplayer");
														}
														pl2.fmode=0;
														pl2.CountDown=0;
														if(TEST>0) Report("Player "+(i+1) +" hit");

														PlayFightSound(pl2.x,pl2.y,6);
														Player[i]=pl2;
													}
												}else{
													if(TEST>0) Report("Player "+(i+1) +" Imun:"+pl2.PvsPImunCtr);
													PlayFightSound(pl2.x,pl2.y,5);
												}
											}
										}
									}
								}

							}

							//hit monster
							for(int i=0; i<MonsterMax; i++) {
								// Monster damage matches the shout but uses the blast box; here xp
								// is added before Power and Modus are reset.
								MonsterTyp m=(MonsterTyp) Monster[i];
								TMonsterTyp mt=(TMonsterTyp) MT[m.Typ];
								if(m.lvl==Level) {
									if(m.Modus==0 || m.Modus==11) {
										double ax,bx,ay,by;
										ax=m.x*32+m.dx+3;
										bx=m.x*32+m.dx+28;
										ay=m.y*32+m.dy+3;
										by=m.y*32+m.dy+28;
										if(x1<=bx && x2>=ax && y1<=by && y2>=ay) {
											m.StealthCtr=0;
											int d;
											d=pl.Books*2;
											if(mt.Armor<d) {
												d=d-mt.Armor;
											}else{
												d=1;
											}
											m.Power=m.Power-d;
											switch(mt.LevelTyp) {
											case 1:
												m.Aggro=m.Aggro+3;
												break;
											case 2:
												m.Aggro=m.Aggro+2;
												break;
											case 3:
												m.Aggro=m.Aggro+4;
												break;
											case 4:
												m.Aggro=m.Aggro+5;
												break;
											case 5:
												m.Aggro=m.Aggro+6;
												break;
											}
											if(m.Aggro>63) m.Aggro=63;
											if(m.Power<1 && m.RebirthCtr>0) {
												m.Power=mt.Live;
												m.RebirthCtr=m.RebirthCtr-1;
												m.CountDown=0;
												m.Modus=9;
												PlayFightSound(m.x,m.y,47);
											}
											if(m.Power<1) {
												if(mt.bDetonation==true) {
													m.CountDown=0;
													m.Modus=8;
												}
												if(m.Spawned==0) pl.xp=pl.xp+GetXP(pl.Rank,mt.LevelMin,mt.LevelTyp);
												m.Power=0;
												m.Modus=1;
												m.bBite=false;
												m.CountDown=0;
												int multime;
												multime=1;
												if(bDSD==true) multime=2;
												if(m.Spawned==0) pl.Score=pl.Score+mt.Score*multime;
												switch(m.Typ) {
												case 3:
													if(WorlukSound>=0 && GetSoundlistCount()>WorlukSound) {
														StopSound(WorlukSound);
														WorlukSound=-1;
													}
													PlayFightSound(m.x,m.y,10);
													if(TEST>0) Report("Double Score");
													int s;
													for(s=0; s<5; s++) {
														RadarHeader[s,0]=245+s;
													}
													iDoubleScore=120;
													bDSD=true;
													m.CountDown=100;
													m.Modus=4;

													//Wizard Spawn
													if(Dungeon>1 && (RandNext(2)==0 || Dungeon==2 || Dungeon==19)) {

														bWizard=true;
														m.Modus=2;
														m.CountDown=0;
													}
													break;
												case 4:
													PlayFightSound(m.x,m.y,19);
													int w;
													//Wand 
													for(w=0;w<5;w++) {
														gameBoard[5+w,7].Ground=(ClientGUI1.TileIndex) (276+w);
													}
													iDoubleScore=180;
													bWorlord=true;

													m.CountDown=100;
													m.Modus=4;
													break;
												}
												if(pl.Score>HiScoreEntry && HiScoreEntry>0) {
													PlayFightSound(pl.x,pl.y,(int)SoundFile.KK_Shield);
													HiScoreEntry=-1;
													bHighScoreReached=true;
													HighScoreReachedCtr=1;
													HighScoreReachedPl=p;
													PlayFightSound(pl.x,pl.y,(int)SoundFile.KK_Shield);
												}
												m.fmode=0;
												MonsterCtr=MonsterCtr+1;
												if(DETAIL>1) Report(MonsterCtr +". Monster hit.");
												PlayFightSound(pl.rx,pl.ry,4);
												if(mt.bBoss==true) PlayFightSound(m.x,m.y,78);
												if(mt.bSpawnOnDamage==true) {
													m.FireCtr=m.FireCtr-1;
													if(m.FireCtr<=0) {
														int anz;
														anz=1;
														if(mt.SpawnAmount>0) anz=mt.SpawnAmount;
														int f3;
														f3=0;
														for(int f=0; f<anz; f++) {

															int f1, ff;
															f1=RandNext(8);
															if((int) gameBoard[m.x+dirx[f1],m.y+diry[f1]].Ground==0 &&
															   (int) gameBoard[m.x+dirx[f1],m.y+diry[f1]].Middle==0) {

																MonsterTyp TM;
																TM=new MonsterTyp();
																TM.Typ=mt.SpawnTyp;
																TMonsterTyp TMT=(TMonsterTyp) MT[TM.Typ];
																TM.Aggro=4+SuperAggro+Dungeon;
																if(TM.Aggro>64) TM.Aggro=64;
																TM.OldDir=f1;
																TM.dir=f1;
																TM.x=m.x+dirx[f1];
																TM.y=m.y+diry[f1];
																TM.dy=0;
																TM.dx=0;
																TM.Power=TMT.Live;
																TM.Aggro=TM.Aggro+TMT.StartAggro;
																TM.RebirthCtr=TMT.RebirthCtr;
																TM.Modus=6;
																TM.CountDown=0;
																TM.Spawned=1;

																if(NoMonster(TM.x,TM.y)) {
																	TM.lvl=Level;

																	// Add's result goes to CheckMob before ff is reused
																	// for the timer; the other two spawn paths do not
																	// call CheckMob.
																	ff=Monster.Add(TM);
																	CheckMob(ff);

																	ff=mt.SpawnTimer;
																	if(ff<110) {
																		Report("SpawnTime!");
																		ff=150;
																	}
																	m.FireCtr =ff-Dungeon*5;
																	if(m.Power<TMT.Live/2) m.FireCtr=m.FireCtr/2;
																	if(m.FireCtr<32) m.FireCtr=32;
																	f3=f3+1;
																	if(f3==1) {
																		if(m.Typ==29) {
																			PlayFightSound(m.x,m.y,(int)SoundFile.KK_Thunder);
																		}else if(m.Typ==25) {
																			PlayFightSound(m.x,m.y,45);
																		}else if(TMT.bUndead==true) {
																			PlayFightSound(m.x,m.y,47);
																		}else if(TMT.bHuman==true) {
																			PlayFightSound(m.x,m.y,79);
																		}else{
																			PlayFightSound(m.x,m.y,57);
																		}
																	}
																}
															}
														}
													}
												}
												if(i!=RedKeyMonster && i!=QuestItemMonster) {
													if(m.Spawned==0 && mt.DropRate>0 && RandNext(mt.DropRate)==0) {
														DropLoot(m.x,m.y);
													}else if(m.Spawned==0 && mt.DropRate>0) {
														DropGold(mt.Score,m.x,m.y);
													}
												}
											}else{
												if(mt.AnimationHitLength>0) {
													m.HittedCtr=1;
												}
											}

											Monster[i]=m;
											AlarmMobs(m.x,m.y,m.lvl);
										}
									}
								}
							}
						}
						// Purler only: the explosion tick raises rmode from 2 to 3, and it then
						// rises by one each tick until it passes 12, when the shot is cleared with
						// rlen 0.
						if(pl.rmode>1) {
							pl.rmode=pl.rmode+1;
							if(pl.rmode>12) {
								pl.rmode=0;
								pl.rlen=0;
							}
						}
					}

					// Rocket follow-up on every fourth Round while rmode is 2 or more. A pulse
					// that hits and finds a nearby monster raises rmode by 1, and pulses continue
					// while rmode is under 2+Books; e.g. Books 3 allows pulses at rmode 2, 3 and
					// 4.
					if(pl.rmode>=2 && pl.Typ==0 && Round%4==0) {
						bool hit;
						hit=false;
						// A pulse with rmode at or past 2+Books goes to the reset branch.
						if(pl.rmode<2+pl.Books) {
							//Laser damage

							double x1,x2,y1,y2;
							x1=0;
							x2=0;
							y1=0;
							y2=0;
							// The pulse area is a 64-pixel square from rx*32+rdx-16 to +48. E.g.
							// rx 10 with rdx 0 gives 304..368, which is tiles 9 and 10.
							x1=pl.rx*32+pl.rdx-8-8;
							x2=pl.rx*32+pl.rdx+48;
							y1=pl.ry*32+pl.rdy-8-8;
							y2=pl.ry*32+pl.rdy+48;

							int x,y;
							for(x=(int)(x1/32);x<(int)(x2/32);x++) {
								for(y=(int)(y1/32);y<(int)(y2/32);y++) {
									if(x>0 && y>0 && x<MAX_Lab && y<MAX_Lab) {
										if((int) gameBoard[x,y].Foreground==414) {
											gameBoard[x,y].Foreground=0;
											if(RandNext(3)==0) {
												DropLoot(x,y);
											}
										}
										if((int) gameBoard[x,y].Foreground==415) {
											gameBoard[x,y].Foreground=0;
										}else if((int) gameBoard[x,y].Foreground==416) {
											gameBoard[x,y].Foreground=0;
										}else if((int) gameBoard[x,y].Middle>=1741 && (int) gameBoard[x,y].Middle<=1763) {
											gameBoard[x,y].Middle=0;
										}else if((int) gameBoard[x,y].Foreground==448) {
											//switch to pressure plate
											gameBoard[x,y].Foreground=(ClientGUI1.TileIndex) 415;
										}
										int w,w1=2282;
										for(w=0; w<3; w++) {
											if((int) gameBoard[x,y].Ground==w1) {
												gameBoard[x,y].Ground=(ClientGUI1.TileIndex) (w1+1+RandNext(3));
											}
											w1=w1+4;
										}
										int t,t1;
										for(t=0; t<7; t++) {
											t1=2237+t*2;
											if((int) gameBoard[x,y].Ground==t1) {
												gameBoard[x,y].Ground=(ClientGUI1.TileIndex) (t1+1);
											}
										}
										if(((int) gameBoard[x,y].Ground>=2130 && (int) gameBoard[x,y].Ground<2137) ||
										   ((int) gameBoard[x,y].Ground>=2233 && (int) gameBoard[x,y].Ground<2237)) {
											gameBoard[x,y].Middle=(ClientGUI1.TileIndex) (15146+pl.rdir/2+1);
										}
									}
								}
							}

							if(bDeathMatch==true) {
								for(int i=0; i<PlayerMax; i++) {
									if(i!=p) {
										PlayerTyp pl2=(PlayerTyp) Player[i];
										if(pl2.Modus==3) {
											double ax,bx,ay,by;
											ax=pl2.x*32+pl2.dx+3;
											bx=pl2.x*32+pl2.dx+28;
											ay=pl2.y*32+pl2.dy+3;
											by=pl2.y*32+pl2.dy+28;
											if(x1<=bx && x2>=ax && y1<=by && y2>=ay) {
												if(pl2.PvsPImunCtr<=0) {
													if(pl2.Power>0) {
														int h;
														h=pl.Books*2;
														if(pl2.ShieldPower>0) {
															if(pl2.ShieldPower>=h) {
																pl2.ShieldPower=pl2.ShieldPower-h;
																h=0;
															}else{
																h=h-pl2.ShieldPower;
																pl2.ShieldPower=0;
															}
															if(pl2.ShieldCtr==0) PlayFightSound(pl2.x,pl2.y,44);
															pl2.ShieldCtr=1;
															pl2.ShieldDir=pl2.dir;
														}
														if(h>0) {
															pl2.HitAnimat=1;
															pl2.Power=pl2.Power-h;
															switch(pl2.Power%3){
															case 0:
																PlayFightSound(pl2.x,pl2.y,30);
																break;
															case 1:
																PlayFightSound(pl2.x,pl2.y,38);
																break;
															case 2:
																PlayFightSound(pl2.x,pl2.y,39);
																break;
															}
															if(pl2.Power<3 && pl2.bLowHealthHint==true) {
																pl2.bLowHealthHint=false;
																PlayFightSound(pl2.x,pl2.y,35);
															}
														}
														Player[i]=pl2;
													}else{
														pl2.Modus=4;
														pl2.Power=10;
														pl2.Live=pl2.Live-1;
														ShowWorriors(i);
														PlayFightSound(pl2.x,pl2.y,78);
														if(pl2.Keys>0 && (int) gameBoard[pl2.x,pl2.y].Foreground==0) {
															gameBoard[pl2.x,pl2.y].Foreground=(ClientGUI1.TileIndex) (2625+pl2.Keys);
															int h;
															for(h=0; h<pl2.Keys; h++) {
																PlayFightSound(pl2.x,pl2.y,31);
															}
															if(pl2.Keys>5) {
																pl2.Keys=pl2.Keys-5;
															}else{
																pl2.Keys=0;
															}
														}
														if(pl2.Live>0 && pl2.wpx>0 && pl2.wpy>0) {
															pl2.x=pl2.wpx;
															pl2.y=pl2.wpy;
															pl2.dx=0;
															pl2.dy=0;
															pl2.Modus=3;
															Report("Multiplayer");
														}
														pl2.fmode=0;
														pl2.CountDown=0;
														if(TEST>0) Report("Player "+(i+1) +" hit");
														PlayFightSound(pl2.x,pl2.y,6);
														Player[i]=pl2;
													}
												}else{
													if(TEST>0) Report("Player "+(i+1) +" Imun:"+pl2.PvsPImunCtr);
													PlayFightSound(pl2.x,pl2.y,5);
												}
											}
										}
									}
								}
							}
							for(int i=0; i<MonsterMax; i++) {
								MonsterTyp m=(MonsterTyp) Monster[i];
								TMonsterTyp mt=(TMonsterTyp) MT[m.Typ];
								if(m.lvl==Level) {
									if(m.Modus==0 || m.Modus==11) {

										double ax,bx,ay,by;
										ax=m.x*32+m.dx+3;
										bx=m.x*32+m.dx+28;
										ay=m.y*32+m.dy+3;
										by=m.y*32+m.dy+28;
										if(x1<=bx && x2>=ax && y1<=by && y2>=ay) {
											m.StealthCtr=0;
											int d;
											d=pl.Books*2;
											// The first pulse (rmode 2) adds Weapon*Multishot
											// before armor and plays the thunder sound. E.g. Books
											// 3, Weapon 2, Multishot 2 and armor 5 give 6+4-5 = 5.
											if(pl.rmode==2) {
												d=d+pl.Weapon*pl.Multishot;
											}
											if(mt.Armor<d) {
												d=d-mt.Armor;
											}else{
												d=1;
											}
											m.Power=m.Power-d;
											// Any overlapping monster sets hit, whether it
											// survives, is reborn or is killed.
											hit=true;
											if(pl.rmode==2) {
												PlayFightSound(m.x,m.y,(int)SoundFile.KK_Thunder);
											}
											switch(mt.LevelTyp) {
											case 1:
												m.Aggro=m.Aggro+3;
												break;
											case 2:
												m.Aggro=m.Aggro+2;
												break;
											case 3:
												m.Aggro=m.Aggro+4;
												break;
											case 4:
												m.Aggro=m.Aggro+5;
												break;
											case 5:
												m.Aggro=m.Aggro+6;
												break;
											}
											if(m.Aggro>63) m.Aggro=63;
											if(m.Power<1 && m.RebirthCtr>0) {
												m.Power=mt.Live;
												m.RebirthCtr=m.RebirthCtr-1;
												m.CountDown=0;
												m.Modus=9;
												PlayFightSound(m.x,m.y,47);
											}
											if(m.Power<1) {
												if(mt.bDetonation==true) {
													m.CountDown=0;
													m.Modus=8;
												}
												if(m.Spawned==0) pl.xp=pl.xp+GetXP(pl.Rank,mt.LevelMin,mt.LevelTyp);
												m.Power=0;
												m.Modus=1;
												m.bBite=false;
												m.CountDown=0;
												int multime;
												multime=1;
												if(bDSD==true) multime=2;
												if(m.Spawned==0) pl.Score=pl.Score+mt.Score*multime;
												switch(m.Typ) {
												case 3:
													if(WorlukSound>=0 && GetSoundlistCount()>WorlukSound) {
														StopSound(WorlukSound);
														WorlukSound=-1;
													}
													PlayFightSound(m.x,m.y,10);
													if(TEST>0) Report("Double Score");
													int s;
													for(s=0; s<5; s++) {
														RadarHeader[s,0]=245+s;
													}
													iDoubleScore=120;
													bDSD=true;
													m.CountDown=100;
													m.Modus=4;

													//Wizard Spawn
													if(Dungeon>1 && (RandNext(2)==0 || Dungeon==2 || Dungeon==19)) {

														bWizard=true;
														m.Modus=2;
														m.CountDown=0;
													}
													break;
												case 4:
													PlayFightSound(m.x,m.y,19);
													int w;
													//Wand 
													for(w=0;w<5;w++) {
														gameBoard[5+w,7].Ground=(ClientGUI1.TileIndex) (276+w);
													}
													iDoubleScore=180;
													bWorlord=true;

													m.CountDown=100;
													m.Modus=4;
													break;
												}
												if(pl.Score>HiScoreEntry && HiScoreEntry>0) {
													PlayFightSound(pl.x,pl.y,(int)SoundFile.KK_Shield);
													HiScoreEntry=-1;
													bHighScoreReached=true;
													HighScoreReachedCtr=1;
													HighScoreReachedPl=p;
													PlayFightSound(pl.x,pl.y,(int)SoundFile.KK_Shield);
												}
												m.fmode=0;
												MonsterCtr=MonsterCtr+1;
												if(DETAIL>1) Report(MonsterCtr +". Monster hit.");
												PlayFightSound(pl.rx,pl.ry,4);
												if(mt.bBoss==true) PlayFightSound(m.x,m.y,78);

												if(mt.bSpawnOnDamage==true) {
													m.FireCtr=m.FireCtr-1;
													if(m.FireCtr<=0) {
														int anz;
														anz=1;
														if(mt.SpawnAmount>0) anz=mt.SpawnAmount;
														int f3;
														f3=0;
														for(int f=0; f<anz; f++) {

															int f1, ff;
															f1=RandNext(8);
															if((int) gameBoard[m.x+dirx[f1],m.y+diry[f1]].Ground==0 &&
															   (int) gameBoard[m.x+dirx[f1],m.y+diry[f1]].Middle==0) {

																MonsterTyp TM;
																TM=new MonsterTyp();
																TM.Typ=mt.SpawnTyp;
																TMonsterTyp TMT=(TMonsterTyp) MT[TM.Typ];
																TM.Aggro=4+SuperAggro+Dungeon;
																if(TM.Aggro>64) TM.Aggro=64;
																TM.OldDir=f1;
																TM.dir=f1;
																TM.x=m.x+dirx[f1];
																TM.y=m.y+diry[f1];
																TM.dy=0;
																TM.dx=0;
																TM.Power=TMT.Live;
																TM.Aggro=TM.Aggro+TMT.StartAggro;
																TM.RebirthCtr=TMT.RebirthCtr;
																TM.Modus=6;
																TM.CountDown=0;
																TM.Spawned=1;

																if(NoMonster(TM.x,TM.y)) {
																	TM.lvl=Level;

																	Monster.Add(TM);

																	ff=mt.SpawnTimer;
																	if(ff<110) {
																		Report("SpawnTime!");
																		ff=150;
																	}
																	m.FireCtr =ff-Dungeon*5;
																	if(m.Power<TMT.Live/2) m.FireCtr=m.FireCtr/2;
																	if(m.FireCtr<32) m.FireCtr=32;
																	f3=f3+1;
																	if(f3==1) {
																		if(m.Typ==29) {
																			PlayFightSound(m.x,m.y,(int)SoundFile.KK_Thunder);
																		}else if(m.Typ==25) {
																			PlayFightSound(m.x,m.y,45);
																		}else if(TMT.bUndead==true) {
																			PlayFightSound(m.x,m.y,47);
																		}else if(TMT.bHuman==true) {
																			PlayFightSound(m.x,m.y,79);
																		}else{
																			PlayFightSound(m.x,m.y,57);
																		}
																	}
																}
															}
														}
													}
												}
												if(i!=RedKeyMonster && i!=QuestItemMonster) {
													if(m.Spawned==0 && mt.DropRate>0 && RandNext(mt.DropRate)==0) {
														DropLoot(m.x,m.y);
													}else if(m.Spawned==0 && mt.DropRate>0) {
														DropGold(mt.Score,m.x,m.y);
													}
												}
											}else{
												if(mt.AnimationHitLength>0) {
													m.HittedCtr=1;
												}
											}

											Monster[i]=m;
											AlarmMobs(m.x,m.y,m.lvl);
										}
									}
								}
							}
						}else{
							// This reset is followed by the hit==false branch below, so the rocket
							// leaves with rmode -1 and enters the cooldown.
							pl.rmode=0;
							pl.rlen=0;
						}
						if(hit==true) {

							// After a hit, FindClosestMonster is called from the rocket's tile
							// with 5. With a result, the rocket moves onto that monster's tile,
							// offset 16 pixels toward (di+4)%8, aims at it and advances rmode;
							// e.g. di 2 gives di2 6. Without a result, rmode goes to -1.
							int m=FindClosestMonster(pl.rx,pl.ry,5);
							if(m>=0) {

								//attack auto nearest monster
								MonsterTyp m2=(MonsterTyp) Monster[m];
								int di=GetDir(pl.rx,pl.ry,m2.x,m2.y);
								// A negative GetDir result is treated as direction 0.
								if(di<0) di=0;
								int di2=(di+4)%8;
								pl.rx=m2.x;
								pl.rdx=m2.dx+dirx[di2]*16;
								pl.ry=m2.y;
								pl.rdy=m2.dy+diry[di2]*16;
								pl.rdir=di;
								pl.rmode=pl.rmode+1;
								//Crater around pl
								Crater(pl.x,pl.y,1);
							}else{
								pl.rmode=-1;
								pl.rlen=0;
							}

						}else{
							pl.rmode=-1;
							pl.rlen=0;
						}
					}

					// Cooldown: a negative rmode drops by one each tick until it falls below -4
					// and becomes 0. Starting at -1 this takes four decrements; starting at -3 it
					// takes two.
					if(pl.rmode<=-1) {
						pl.rmode=pl.rmode-1;
						if(pl.rmode<-4) {
							pl.rmode=0;
						}
					}
					// For the local player plnr, rmode 0 clears bMouseAim2.
					if(p==plnr) {
						if(pl.rmode==0) {
							bMouseAim2=false;
						}
					}
					break;
				}
				// Stored back for every index, including players not in Modus 3.
				Player[p]=pl;
			}
		}
	}
}
