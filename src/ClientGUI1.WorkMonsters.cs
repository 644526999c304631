/*
 * Advances every monster by one tick. A first pass over the Monster list sets bOK if any monster
 * still counts toward the running wave. The second pass reads each entry into temp2 with its type
 * data temp3 from MT and adds to its movement budget. If the monster is on the current Level, it
 * then runs a state machine keyed on Modus, and the entry is stored back. The modes move monsters
 * between walking, dying, revival, hiding, appearing, blasts, bouncing and stuns, sharing board
 * tiles, players, wave counters, alarm and score fields with the rest of the class. Last, the
 * monster nearest a local player drives a looping creature sound.
 */
using System;
using System.Net.Sockets;
using System.Windows.Forms;

namespace Tribes
{
	//////////////////////////////////////////////////////////////////////////////
	public partial class ClientGUI1 : System.Windows.Forms.Form
	{
		//////////////////////////////////////////////////////////////////////////////
		public void WorkMonsters()
		{
			float rnd = (float) Round;
			float temp, tempAggro;
			temp =((float) Dungeon) + ((float) SuperAggro);

			// tempAggro grows with Round and with Dungeon plus SuperAggro. E.g. Round 200000,
			// Dungeon 4, SuperAggro 0 gives 2 * 1.04 = 2.08, which the default type branch
			// truncates to +2 per call on the MoveCtr of non-undead, mobile monsters. Below Round
			// 100000 with small bonuses it truncates to 0.
			tempAggro = rnd/100000f*(1f+temp/100f);

			// The count is taken once, so monsters added to Monster during this call (type 4
			// summons, spawner children) are first processed on the next call.
			MonsterMax = Monster.Count;

			int MinDis, SoundMonsterx, SoundMONSTERY;
			int SixtyFourCtr;
			int HelpCtr;
			bool bOK;
			int HelpCtr2;

			// MinDis starts at 30 tiles. The scan in the second loop lowers it to the Manhattan
			// distance of the nearest qualifying monster and keeps that monster's tile and Aggro
			// in SoundMonsterx, SoundMONSTERY and SixtyFourCtr for the sound block at the end; if
			// nothing is closer than 30, no sound plays.
			MinDis 				= 30;
			SoundMonsterx 		= 7;
			SoundMONSTERY 		= 0;
			SixtyFourCtr 		= 0;
			// bOK becomes true in the first loop if any monster still counts as part of the
			// running wave. Case 2 reads it to decide whether to bring in type 3 or 4 or end the
			// dungeon, and sets it itself after reviving a monster.
			bOK 				= false;
			// While the alarm is on, AlarmCtr counts calls and AlarmAggro rises by one each time
			// AlarmCtr exceeds 300-Dungeon*10, up to 24; the default type branch adds AlarmAggro
			// to every monster's speed. E.g. Dungeon 5: AlarmCtr must pass 250, so a rise happens
			// every 251 calls.
			if(bAlarm == true)
			{
				AlarmCtr++;
				if(AlarmCtr > 300-Dungeon*10)
				{
					AlarmCtr = 0;
					AlarmAggro++;
					if(AlarmAggro > 24)
					{
						AlarmAggro = 24;
					}
					// Each rise replays sound 73 at pl1x and pl1y divided by 32, the tile size
					// used throughout this method, at rate 48000 + (AlarmAggro-16)*1000: 41000 at
					// AlarmAggro 9 right after the Thorwor trigger in case 7 sets it to 8, and
					// 56000 at the cap of 24.
					PlayFrequencySound(pl1x/32, pl1y/32, 73, (AlarmAggro-16)*1000+48000);
				}
			}
			// First pass, deciding bOK. A monster counts if it can move (or has LevelTyp 7) and is
			// not in Modus 2, 7 or 8. It must also be type 3 or 4, a LevelTyp 0 monster whose
			// Spawned is not 2 (case 2 marks rebirths with 2), or of LevelTyp 1, 3, 4, 5 or 7.
			for(HelpCtr = 0; HelpCtr < MonsterMax; HelpCtr++)
			{
				MonsterTyp temp2 = (MonsterTyp)Monster[HelpCtr];
				TMonsterTyp temp3 = (TMonsterTyp)MT[temp2.Typ];
				if(temp3.bImmobile == false || temp3.LevelTyp == 7)
				{
					if(temp2.Modus !=7 && temp2.Modus !=2 && temp2.Modus !=8)
					{

						if(temp2.Typ == 3
							|| temp2.Typ == 4
							|| (temp3.LevelTyp == 0 && temp2.Spawned !=2)
							|| (temp3.LevelTyp == 1
							|| temp3.LevelTyp == 3
							|| temp3.LevelTyp == 4
							|| temp3.LevelTyp == 5
							|| temp3.LevelTyp == 7))
						{
							bOK = true;

						}
					}
				}
			}
			// Second pass, one iteration per monster: movement budget from the type switch, then
			// the Modus state machine if the monster is on the current Level, then write-back into
			// the list.
			for(HelpCtr = 0; HelpCtr < MonsterMax; HelpCtr++)
			{
				MonsterTyp temp2 = (MonsterTyp)Monster[HelpCtr];
				TMonsterTyp temp3 = (TMonsterTyp)MT[temp2.Typ];
				// Sound candidate: a mobile, non-trap monster on this Level in Modus 0 or 3,
				// measured by Manhattan tile distance to every local, activated player in Modus 1
				// to 3 or 8. Only a strictly smaller distance replaces the current pick, so on
				// ties the earlier monster in the list wins.
				if(temp2.lvl == Level && temp3.bImmobile == false && temp3.bBallTrap == false)
				{
					if(temp2.Modus == 0 || temp2.Modus == 3)
					{
						for(int helper = 0; helper < PlayerMax; helper++)
						{
							PlayerTyp plr = (PlayerTyp)Player[helper];
							if((plr.Modus >=1 && plr.Modus <=3) || plr.Modus == 8)
							{
								if(plr.bRemote == false && plr.bActivated == true)
								{
									if(Math.Abs(temp2.x -plr.x)+Math.Abs(temp2.y -plr.y) < MinDis)
									{
										if(Math.Abs(temp2.x -plr.x)+Math.Abs(temp2.y -plr.y) < 30)
										{
											MinDis =Math.Abs(temp2.x -plr.x)+Math.Abs(temp2.y -plr.y);
											SoundMonsterx =temp2.x ;
											SoundMONSTERY =temp2.y ;
											SixtyFourCtr =temp2.Aggro;
										}
									}
								}
							}
						}
					}
				}
				int	Step = (MonsterStep*4);
				// Sets the movement budget. MoveCtr gains an amount every call, and case 0 takes
				// one step each time MoveCtr passes 63, keeping the remainder. MonsterStep is set
				// to 1 in every branch before movement uses it.
				switch(temp2.Typ )
				{
					case 3:
					{
						MonsterStep = 1;
						// MonsterRound uses WorlukAggro before this call's clamp and increment;
						// e.g. 3200 gives 10-3 = 7.
						MonsterRound = 10-WorlukAggro/1000;
						// Only a walking type 3 raises WorlukAggro: from a floor of 3200 by one
						// per call up to 6400. MoveCtr therefore gains 32 to 64 per call, one step
						// every one to two calls. The value is a shared field and is not reset
						// here when a new type 3 appears.
						if(temp2.Modus == 0)
						{
							if(WorlukAggro < 3200)
							{
								WorlukAggro = 3200;
							}
							WorlukAggro++;
							if(WorlukAggro > 6400)
							{
								WorlukAggro = 6400;
							}
							temp2.MoveCtr +=WorlukAggro/100;
						}
						break;
					}
					case 4:
					{
						MonsterStep = 1;
						MonsterRound = 10-WizardAggro/500;
						// Same scheme for type 4 with WizardAggro kept in 2400..4800, adding
						// 24..48 per call. E.g. 2400 gives MonsterRound 10-4 = 6 and about one
						// step every 2.7 calls.
						if(temp2.Modus == 0)
						{
							if(WizardAggro < 2400)
							{
								WizardAggro = 2400;
							}
							WizardAggro++;
							if(WizardAggro > 4800)
							{
								WizardAggro = 4800;
							}
							temp2.MoveCtr +=WizardAggro/100;
						}
						break;
					}
					default:
					{
						// Every other type: base Aggro, plus AlarmAggro while bAlarm is on, plus
						// tempAggro for non-undead mobile types, clamped to 2..43+Dungeon. E.g.
						// Aggro 10, AlarmAggro 12, tempAggro 2 at Dungeon 3 gives 24, under the
						// cap of 46, so about one step every 2.7 calls.
						HelpCtr2 = temp2.Aggro;
						if(bAlarm == true)
						{
							HelpCtr2 +=AlarmAggro;
						}
						
						if(temp3.bUndead == false && temp3.bImmobile == false)
						{
							HelpCtr2 +=(int)tempAggro;
						}
						
						if(HelpCtr2 > 43+Dungeon)
						{
							HelpCtr2 = 43+Dungeon;
						}
						
						MonsterStep	= 1;
						MonsterRound= 1;
						if(HelpCtr2 < 2)
						{
							HelpCtr2 = 2;
						}
						temp2.MoveCtr +=HelpCtr2;
						break;
					}
				}
				// MonsterStep is 1 here after every branch, so Step becomes 4*2/1 = 8. It only
				// divides pixel offsets in the walk frame formula further down, and the floor of 1
				// keeps that division valid.
				Step = (MonsterStep*4);
				Step = Step*2/MonsterStep;
				if(Step < 1)
				{
					Step = 1;
				}
				// Only monsters on the current Level run the state machine. Others still gain
				// MoveCtr above, but they do not move, shoot or count down.
				if(temp2.lvl == Level)
				{
					// Tiles 0 and 127 on either axis are excluded, so a neighbour one tile away in
					// any direction still lies inside 0..127.
					if(temp2.x > 0 && temp2.y > 0 && temp2.x < 127 && temp2.y < 127)
					{
						// Modus is the per-monster state. 0 walks, shoots, spawns and touches
						// players; 1 counts down to death; 2 waits for revival or rebirth; 3
						// counts down before walking; 4 waits before returning to 2; 6 plays the
						// appear animation; 7 hides until a player is near; 8 runs a timed blast;
						// 9 waits for rebirth; 10 bounces; 11 is stunned. Any other value does
						// nothing.
						switch(temp2.Modus)
						{
							case 0 :
							{
								// The hit animation advances one frame on every eighth Round and
								// wraps to 0 at AnimationHitLength. HittedCtr 0 leaves it idle.
								if(temp2.HittedCtr > 0)
								{
									if(Round%8 == 0)
									{
										temp2.HittedCtr++;
										if(temp2.HittedCtr >= temp3.AnimationHitLength)
										{
											temp2.HittedCtr = 0;
										}
									}
								}
								// A move step happens only once MoveCtr has passed 63; the modulo
								// keeps the overshoot, e.g. 70 leaves 6 for the next call.
								if(temp2.MoveCtr > 63)
								{
									temp2.MoveCtr %=64;
									// Type 26 counts its steps in CountDown and, once that exceeds
									// 150, turns into type 8 with type 8's full Live. temp3 still
									// holds type 26 data for the rest of this call.
									if(temp2.Typ == 26)
									{
										temp2.CountDown++;
										if(temp2.CountDown >150)
										{
											temp2.Typ = 8;

											TMonsterTyp temp4 = (TMonsterTyp)MT[temp2.Typ];

											temp2.Power = temp4.Live;
											PlayFightSound(temp2.x ,temp2.y ,47);
										}
									}
									// A ball trap at rest (CountDown 0) asks GetBallDir for a
									// direction. A positive result launches it with CountDown 1
									// and plays sound 59 unless the tile ahead holds a monster; 0
									// counts as no direction.
									if(temp3.bBallTrap	== true)
									{
										if(temp2.CountDown == 0)
										{
											int dir1 = GetBallDir(temp2.x ,temp2.y);
											if(dir1 > 0)
											{
												temp2.CountDown = 1;
												temp2.dir	= dir1;
												int HelpCtr77 = FreeWayM(temp2.x+dirx[temp2.dir],temp2.y +diry[temp2.dir],temp2.dir, true);
												if(HelpCtr77 !=(int)FreeTest.Monster)
												{
													PlayFightSound(temp2.x ,temp2.y ,59);
												}
											}
										}
									}
									// While type 3 sits exactly on a tile (dx and dy both 0), its
									// looping sound is updated at its position through the handle
									// in WorlukSound. Any exception drops the handle to -1, which
									// also stops the later StopSound calls on it.
									if(temp2.Typ == 3)
									{
										try
										{
											if(temp2.dx == 0 && temp2.dy == 0)
											{
												if(WorlukSound >=0)
												{
													if(GetSoundlistCount() > WorlukSound)
													{
														ControlSound(temp2.x ,temp2.y ,WorlukSound ,48000);
													}
												}
											}
										} 
										catch
										{
											WorlukSound = -1;
										}
									}
									// A monster standing on a Block ground tile goes straight to
									// Modus 1, the death countdown; the rest of this step still
									// runs.
									if(gameBoard[temp2.x ,temp2.y ].Ground == TileIndex.Block)
									{
										temp2.Modus = 1;
									}
									// Shots start only with fmode 0 (nothing in flight or fading)
									// and StealthCtr 0. A shot fires when RandNext(ShotRand) falls
									// below 3+Dungeon/2, e.g. below 5 at Dungeon 4, so deeper
									// dungeons fire more often.
									if(temp2.fmode == 0 && temp2.StealthCtr == 0)
									{
										if(temp3.RangedDamage > 0)
										{
											int help22 = RandNext(temp3.ShotRand);
											if(help22 < 3+(Dungeon/2))
											{
												temp2.CountDown = 0;
												temp2.fmode = 1;
												// The shot starts on the monster's tile. Its offset
												// is the monster's offset rounded toward zero to a
												// multiple of the shot speed: dx 10 with speed 4
												// gives 8, dx -10 gives -8. With speed 4, later
												// additions of 4 therefore reach ±32 exactly.
												temp2.fx = temp2.x;
												temp2.fy = temp2.y;
												int speed = 4;
												if(temp3.ShotSpeed > 0)
												{
													speed = temp3.ShotSpeed;
												}
												temp2.fdx = (temp2.dx/speed)*speed;
												temp2.fdy = (temp2.dy/speed)*speed;
												// Buildings aim through GetFreeShotDir and fire from
												// the tile origin. A negative result cancels the
												// shot by putting fmode back to 0.
												if(temp3.bBuilding == true)
												{
													int dir23 = GetFreeShotDir(temp2.x ,temp2.y);
													if(dir23 >= 0)
													{
														temp2.dir = dir23;
													}
													else
													{
														temp2.fmode = 0;
													}
													temp2.fdx = 0;
													temp2.fdy = 0;
												}
												// Archers also need FreeWayM 0 for their own tile
												// and for the next tile in the chosen direction. If
												// both hold, the archer stops with its own offset
												// zeroed and fires; otherwise the shot is cancelled.
												if(temp3.bArcher == true)
												{
													int dir24 = GetFreeShotDir(temp2.x ,temp2.y);
													if(dir24 >= 0)
													{
														if(FreeWayM(temp2.x ,temp2.y ,dir24, true) == 0 && FreeWayM(temp2.x +dirx[dir24],temp2.y +diry[dir24],dir24, true) == 0)
														{
															temp2.dir = dir24;
															temp2.fdx = 0;
															temp2.fdy = 0;
															temp2.dx = 0;
															temp2.dy = 0;
														}
														else
														{
															temp2.fmode = 0;
														}
													}
													else
													{
														temp2.fmode = 0;
													}
												}
												// fdir fixes the flight direction, and flen counts
												// shot ticks against the range checked in the shot
												// code after the Round%8 gate.
												temp2.fdir = temp2.dir;
												temp2.flen = 0;
												if(temp3.FightSound > 0)
												{
													PlayFightSound(temp2.x ,temp2.y ,temp3.FightSound);
												}
												else
												{
													PlayFightSound(temp2.x ,temp2.y ,13);
												}
											}
										}
									}
									// FreeWayM classifies the current tile in the facing
									// direction, then the tile ahead. Only an Empty result for the
									// current tile leads into walking. Otherwise a ball trap comes
									// to rest and other mobile monsters pick a new direction, in
									// the else branches at the end of this block.
									int helperWay = FreeWayM(temp2.x ,temp2.y ,temp2.dir, true);
									if(helperWay ==(int)FreeTest.Empty)
									{
										int helper2 = FreeWayM(temp2.x +dirx[temp2.dir],temp2.y +diry[temp2.dir],temp2.dir, true);
										// Two-wide monsters (w 2) also test the tiles right of,
										// below and diagonal to the tile ahead. Each test runs
										// only if the previous one did not report Monster, so
										// helper2 ends as Monster if any test did, and otherwise
										// as the result for the last tile tested.
										if(temp3.w == 2)
										{
											if(helper2 !=(int)FreeTest.Monster)
											{
												helper2 = FreeWayM(temp2.x +1+dirx[temp2.dir],temp2.y +diry[temp2.dir],temp2.dir, true);
											}
											if(helper2 !=(int)FreeTest.Monster)
											{
												helper2 = FreeWayM(temp2.x +dirx[temp2.dir],temp2.y +1+diry[temp2.dir],temp2.dir, true);
											}
											if(helper2 !=(int)FreeTest.Monster)
											{
												helper2 = FreeWayM(temp2.x +1+dirx[temp2.dir],temp2.y +1+diry[temp2.dir],temp2.dir, true);
											}
										}
										// FreeTest.Player ahead: type 3 leaves. Row 7 tiles 5..9
										// get ground 55..59, sound 17 plays, its loop sound stops,
										// and it waits 100 in Modus 4. From Dungeon 2, when
										// RandNext(2) is 0 or at Dungeons 2 and 19, bWizard is set
										// and the slot goes straight to Modus 2 for immediate
										// revival.
										if(helper2 == (int)FreeTest.Player)
										{
											if(temp2.Typ == 3)
											{
												if(TEST>0){Report("Escaped");}
												for(int helper22 = 0; helper22<5;helper22++)
												{
													gameBoard[5+helper22, 7].Ground  = (TileIndex)(55+helper22);
												}

												PlayFightSound(temp2.x ,temp2.y ,17);
												temp2.CountDown = 100;
												temp2.Modus = 4;
												if(WorlukSound >=0)
												{
													if(GetSoundlistCount() > WorlukSound)
													{
														StopSound(WorlukSound);
														WorlukSound = -1;
													}
												}

												bDSD = false;
												if(Dungeon > 1)
												{
													if(RandNext(2) == 0 || Dungeon == 2 || Dungeon == 19)
													{
														bWizard = true;
														temp2.Modus = 2;
														temp2.CountDown  = 0;
													}
												}
											}
											else
											{
												// Other monsters scan right along the target row,
												// starting one column past the tile ahead, for a
												// Pit_fb or Pit_ad ground tile, stopping before
												// column 127. They jump to the tile just left of it
												// if all three layers there are empty. Case 2 places
												// a Pit_fb at (13,3).
												int help23=temp2.x+1+dirx[temp2.dir];
												for(;help23<127 && (gameBoard[help23, temp2.y+diry[temp2.dir]].Ground != TileIndex.Pit_fb  && gameBoard[help23,temp2.y+diry[temp2.dir]].Ground != TileIndex.Pit_ad );help23++);
												if(help23<127)
												{
													int help32=help23-1;
													int help33=temp2.y +diry[temp2.dir];
													if(gameBoard[help32 ,help33 ].Foreground == TileIndex.None &&
														gameBoard[help32 ,help33 ].Middle == TileIndex.None &&
														gameBoard[help32 ,help33 ].Ground == TileIndex.None)
													{
														temp2.x = help32;
														temp2.y = help33;
														PlayFightSound(temp2.x ,temp2.y ,3);
													}
												}
											}
										}
										else if(helper2 == (int)FreeTest.Horizontal)
										{
											// FreeTest.Horizontal ahead mirrors the Player case
											// for type 3, except that Dungeon 19 is not one of the
											// forced bWizard cases here.
											if(temp2.Typ == 3)
											{
												if(TEST>0){Report("Escaped");}
												for(int helper23 = 0; helper23<5;helper23++)
												{
													gameBoard[5+helper23, 7].Ground  = (TileIndex)(55+helper23);
												}

												PlayFightSound(temp2.x ,temp2.y ,17);
												temp2.CountDown = 100;
												temp2.Modus = 4;
												if(WorlukSound >=0)
												{
													if(GetSoundlistCount() > WorlukSound)
													{
														StopSound(WorlukSound);
														WorlukSound = -1;
													}
												}
												bDSD = false;
												if(Dungeon > 1)
												{
													if(RandNext(2) == 0 || Dungeon == 2)
													{
														bWizard = true;
														temp2.Modus = 2;
														temp2.CountDown  = 0;
													}
												}
											}
											else
											{
												// Other monsters scan left, starting one column
												// before the tile ahead, for Pit_fa or Pit_f9,
												// stopping at column 0, and land just right of it
												// when that tile is empty. Case 2 places a Pit_f9 at
												// (1,3).
												int help23=temp2.x-1+dirx[temp2.dir];
												for(;help23>0 && (gameBoard[help23 , temp2.y +diry[temp2.dir]].Ground != TileIndex.Pit_fa && gameBoard[help23 , temp2.y +diry[temp2.dir]].Ground != TileIndex.Pit_f9); help23--);
												if(help23>0) 
												{
													int help32=help23+1;
													int help33=temp2.y +diry[temp2.dir];
													if(gameBoard[help32 ,help33 ].Foreground == TileIndex.None &&
														gameBoard[help32 ,help33 ].Middle == TileIndex.None &&
														gameBoard[help32, help33 ].Ground == TileIndex.None)
													{
														temp2.x = help32;
														temp2.y = help33;
														PlayFightSound(temp2.x ,temp2.y ,3);
													}
												}
											}
										}
										else if(helper2 != (int)FreeTest.Monster)
										{
											// Walking is allowed unless one of the checks below
											// clears bOK2.
											bool bOK2 = true;
											// Type 13 uses its steps on its own tile's foreground:
											// None becomes St2_ex_off, then St2_ex, then St1_ex,
											// and the monster stays put for each change. Any other
											// foreground, including St1_ex, lets it walk, so on an
											// empty tile it moves on the fourth step.
											if(temp2.Typ == 13)
											{
												bOK2 = false;
												if(gameBoard[temp2.x ,temp2.y ].Foreground == TileIndex.St2_ex)
												{
													gameBoard[temp2.x ,temp2.y ].Foreground = TileIndex.St1_ex;
												}
												else if(gameBoard[temp2.x ,temp2.y ].Foreground == TileIndex.St2_ex_off)
												{
													gameBoard[temp2.x ,temp2.y ].Foreground = TileIndex.St2_ex;
												}
												else if(gameBoard[temp2.x ,temp2.y ].Foreground == TileIndex.None)
												{
													gameBoard[temp2.x ,temp2.y ].Foreground = TileIndex.St2_ex_off;
												}
												else
												{
													bOK2 = true;
												}
											}
											else
											{
												// Every other type except 5, 14 and 24 clears those
												// three foregrounds from the tile it stands on.
												if(temp2.Typ != 5 && temp2.Typ != 14 && temp2.Typ !=24)
												{
													if(gameBoard[temp2.x ,temp2.y ].Foreground == TileIndex.St2_ex_off)
													{
														gameBoard[temp2.x ,temp2.y ].Foreground = TileIndex.None;
													}
													if(gameBoard[temp2.x ,temp2.y ].Foreground == TileIndex.St2_ex)
													{
														gameBoard[temp2.x ,temp2.y ].Foreground = TileIndex.None;
													}
													if(gameBoard[temp2.x ,temp2.y ].Foreground == TileIndex.St1_ex)
													{
														gameBoard[temp2.x ,temp2.y ].Foreground = TileIndex.None;
													}
												}
												// Type 104 removes a foreground in 2630..2699 from
												// its tile and gains one Aggro for it, up to
												// 40+Dungeon.
												if(temp2.Typ == 104)
												{
													if((int)gameBoard[temp2.x ,temp2.y ].Foreground >=2630 && (int)gameBoard[temp2.x ,temp2.y ].Foreground <2700)
													{
														temp2.Aggro++;
														if(temp2.Aggro >40+Dungeon)
														{
															temp2.Aggro =40+Dungeon;
														}
														gameBoard[temp2.x ,temp2.y ].Foreground = TileIndex.None;
													}
												}
											}
											// The tile ahead blocks walking if its foreground lies
											// in 2566..2625 or 353..364, or is P_re2, St1_r or
											// Firetower. Immobile types and resting ball traps are
											// blocked as well.
											if((int)gameBoard[temp2.x +dirx[temp2.dir],temp2.y +diry[temp2.dir]].Foreground >= 2566 &&
												(int)gameBoard[temp2.x +dirx[temp2.dir],temp2.y +diry[temp2.dir]].Foreground < 2626)
											{
												bOK2 = false;
											}
											if(gameBoard[temp2.x +dirx[temp2.dir], temp2.y +diry[temp2.dir]].Foreground == TileIndex.P_re2)
											{
												bOK2 = false;
											}
											if(gameBoard[temp2.x +dirx[temp2.dir],temp2.y +diry[temp2.dir]].Foreground == TileIndex.St1_r)
											{
												bOK2 = false;
											}
											if(gameBoard[temp2.x +dirx[temp2.dir],temp2.y +diry[temp2.dir]].Foreground == TileIndex.Firetower)
											{
												bOK2 = false;
											}
											if((int)gameBoard[temp2.x +dirx[temp2.dir],temp2.y +diry[temp2.dir]].Foreground >=353 &&
												(int)gameBoard[temp2.x +dirx[temp2.dir],temp2.y +diry[temp2.dir]].Foreground <365 )
											{
												bOK2 = false;
											}
											if(temp3.bImmobile == true)
											{
												bOK2 = false;
											}
											if(temp3.bBallTrap == true)
											{
												if(temp2.CountDown ==0)
												{
													bOK2 = false;
												}
											}
											if(bOK2 == true)
											{
												// MonsterStep is 1 here, so the offset moves
												// SpeedFactor pixels per step along dirx and diry,
												// both at once on diagonals. Crossing ±32 moves the
												// monster one tile and resets that offset to 0.
												temp2.dx +=dirx[temp2.dir]*MonsterStep*SpeedFactor;
												temp2.dy +=diry[temp2.dir]*MonsterStep*SpeedFactor;
												// bNEXTTO2 is passed to GetFreeDir. It is false on 2
												// of every helper23 rounds (10; 8 undead, 12 human,
												// 14 boss, later flags winning), offset by the
												// monster's index. E.g. index 3 with period 10 gives
												// false on rounds 3, 4, 13, 14. While Round is below
												// the index the remainder is negative, which also
												// counts as below 2.
												bool bNEXTTO2 = true;
												int helper23 = 10;
												if(temp3.bUndead == true)
												{
													helper23 = 8;
												}
												if(temp3.bHuman == true)
												{
													helper23 = 12;
												}
												if(temp3.bBoss == true)
												{
													helper23 = 14;
												}
												if((Round -HelpCtr)%helper23 < 2)
												{
													bNEXTTO2 = false;
												}
												// Archers also get false while any Modus 3 player is
												// within 10 tiles of Manhattan distance.
												if(temp3.bArcher == true)
												{
													for(int helper = 0; helper < PlayerMax; helper++)
													{
														PlayerTyp plr=(PlayerTyp)Player[helper];
														if(plr.Modus == 3)
														{
															if(Math.Abs(temp2.x -plr.x)+Math.Abs(temp2.y -plr.y)  < 10)
															{
																bNEXTTO2 = false;
															}
														}
													}
												}
												// On entering a new tile, a non-trap monster picks a
												// new direction when RandNext(2) is 0. If the result
												// is the exact reverse of OldDir ((OldDir+4)%8 over
												// the eight directions 0..7), a non-undead monster
												// picks again without the bNEXTTO2 argument. Ball
												// traps keep their direction here.
												if(temp2.dx >=32)
												{
													temp2.dx = 0;
													temp2.x++;
													if(temp3.bBallTrap == false)
													{
														if(RandNext(2) == 0)
														{
															temp2.dir = GetFreeDir(temp2.x ,temp2.y ,bNEXTTO2);
														}
														if((temp2.OldDir +4)%8 == temp2.dir && temp3.bUndead == false)
														{
															temp2.dir = GetFreeDir(temp2.x ,temp2.y);
														}
													}
												}
												if(temp2.dx <=-32)
												{
													temp2.dx = 0;
													temp2.x--;
													if(temp3.bBallTrap == false)
													{
														if(RandNext(2) == 0)
														{
															temp2.dir = GetFreeDir(temp2.x ,temp2.y ,bNEXTTO2);
														}
														if((temp2.OldDir +4)%8 == temp2.dir && temp3.bUndead == false)
														{
															temp2.dir = GetFreeDir(temp2.x ,temp2.y);
														}
													}
												}
												if(temp2.dy >=32)
												{
													temp2.dy = 0;
													temp2.y++;
													if(temp3.bBallTrap == false)
													{
														if(RandNext(2) == 0)
														{
															temp2.dir = GetFreeDir(temp2.x ,temp2.y ,bNEXTTO2);
														}
														if((temp2.OldDir +4)%8 == temp2.dir && temp3.bUndead == false)
														{
															temp2.dir = GetFreeDir(temp2.x ,temp2.y);
														}
													}
												}
												if(temp2.dy <=-32)
												{
													temp2.dy = 0;
													temp2.y--;
													if(temp3.bBallTrap  == false)
													{
														if(RandNext(2) == 0)
														{
															temp2.dir = GetFreeDir(temp2.x ,temp2.y ,bNEXTTO2);
														}
														if((temp2.OldDir +4)%8 == temp2.dir && temp3.bUndead == false)
														{
															temp2.dir = GetFreeDir(temp2.x ,temp2.y);
														}
													}
												}
											}
											else
											{
												// Blocked by a tile: pick a new direction, passing
												// true for immobile types and false for the rest.
												if(temp3.bImmobile == true)
												{
													temp2.dir = GetFreeDir(temp2.x ,temp2.y ,true);
												}
												else
												{
													temp2.dir = GetFreeDir(temp2.x ,temp2.y ,false);
												}
											}
											// OldDir is stored after the step, so the reverse test
											// on the next tile change compares against the
											// direction of this step.
											temp2.OldDir = temp2.dir;
											// The R_ tiles in the Middle layer fall back one stage
											// per step: R_vert to R_acro to R_horiz to R_from_left
											// to None. The checks run from the last stage to the
											// first, so a tile changes once per step; in the other
											// order an R_vert would reach None at once. Any change
											// sends the monster to Modus 11 with a sound of
											// 74+RandNext(2).
											bool bConveyor2 = false;
											if(gameBoard[temp2.x ,temp2.y ].Middle == TileIndex.R_from_left)
											{
												gameBoard[temp2.x ,temp2.y ].Middle = TileIndex.None;
												bConveyor2 = true;
											}
											if(gameBoard[temp2.x ,temp2.y ].Middle == TileIndex.R_horiz)
											{
												gameBoard[temp2.x ,temp2.y ].Middle = TileIndex.R_from_left;
												bConveyor2 = true;
											}
											if(gameBoard[temp2.x ,temp2.y ].Middle == TileIndex.R_acro)
											{
												gameBoard[temp2.x ,temp2.y ].Middle = TileIndex.R_horiz;
												bConveyor2 = true;
											}
											if(gameBoard[temp2.x ,temp2.y ].Middle == TileIndex.R_vert)
											{
												gameBoard[temp2.x ,temp2.y ].Middle = TileIndex.R_acro;
												bConveyor2 = true;
											}
											if(bConveyor2 == true)
											{
												temp2.Modus = 11;
												temp2.CountDown = 0;
												PlayFightSound(temp2.x ,temp2.y ,74+RandNext(2));
											}
											// A P_firetower_off tile becomes P_firetower, and a
											// P_firetower tile is cleared. Either one sets Modus
											// 11 with CountDown 1000, already past that mode's
											// threshold of 54, so the next call takes 4 Power at
											// once.
											if(gameBoard[temp2.x ,temp2.y ].Middle == TileIndex.P_firetower_off)
											{
												gameBoard[temp2.x ,temp2.y ].Middle = TileIndex.P_firetower;
												temp2.Modus = 11;
												temp2.CountDown = 1000;
												PlayFightSound(temp2.x ,temp2.y ,54);
											}
											else if(gameBoard[temp2.x ,temp2.y ].Middle == TileIndex.P_firetower)
											{
												gameBoard[temp2.x ,temp2.y ].Middle = TileIndex.None;
												temp2.Modus = 11;
												temp2.CountDown = 1000;
												PlayFightSound(temp2.x ,temp2.y ,54);
											}
											//////////////
											//Collision //
											//////////////
											int x1,x2,y1,y2;
											// Contact box: the pixel position (tile*32 plus
											// offset) inset to 3..28, or 7..57 for type 28, which
											// spans two tiles. It is tested with strict
											// inequalities against each player's 3..28 box, so
											// boxes that only touch do not count. Only Modus 3
											// players with MonsterImunCtr 0 are checked.
											x1 = temp2.x *32+temp2.dx+3;
											x2 = temp2.x *32+temp2.dx +28;
											y1 = temp2.y *32+temp2.dy +3;
											y2 = temp2.y *32+temp2.dy +28;
											if(temp2.Typ == 28)
											{
												x1 = temp2.x *32+temp2.dx +7;
												x2 = temp2.x *32+temp2.dx +57;
												y1 = temp2.y *32+temp2.dy +7;
												y2 = temp2.y *32+temp2.dy +57;
											}
											for(int helper = 0; helper < PlayerMax; helper++)
											{
												PlayerTyp plr=(PlayerTyp)Player[helper];
												if(plr.Modus == 3 && plr.MonsterImunCtr == 0)
												{
													int x12,x22,y12,y22;
													x12 = plr.x *32+plr.dx +3;
													x22 = plr.x *32+plr.dx +28;
													y12 = plr.y *32+plr.dy +3;
													y22 = plr.y *32+plr.dy +28;
													if(x1 < x22 && x2 > x12 && y1 < y22 && y2 > y12)
													{
														// Each touching player takes the type's Damage. When
														// RandNext(VampireMorph) is 0, the monster turns
														// into type 21 with that type's Live, Aggro equal to
														// Dungeon, and Modus 6. temp3 keeps the old type's
														// data for the rest of this call.
														HitPlayer(helper ,temp3.Damage );
														if(temp3.VampireMorph > 0)
														{
															if(RandNext(temp3.VampireMorph) == 0)
															{
																temp2.Typ = 21;
																TMonsterTyp temp4 = (TMonsterTyp)MT[temp2.Typ];
																temp2.Modus = 6;
																temp2.CountDown = 0;
																temp2.Aggro = Dungeon;
																temp2.Power = temp4.Live;
																PlayFightSound(temp2.x ,temp2.y ,41);
															}
														}
														// Every contact costs the monster 1 Power. A
														// bLifeLeech type first gains 1, so its Power stays
														// the same while its Aggro drops to 0. Power below 1
														// starts Modus 1, or the Modus 8 blast for types 20
														// and 11; bBite is set when the type has Damage.
														if(temp3.bLifeLeech == true)
														{
															temp2.Power ++;
															temp2.Aggro = 0;
														}
														temp2.Power--;
														if(temp2.Power <1)
														{
															if(temp3.Damage >0)
															{
																temp2.bBite =true;
															}
															temp2.Modus = 1;
															PlayFightSound(temp2.x ,temp2.y ,4);
															if(temp2.Typ == 20 || temp2.Typ == 11)
															{
																temp2.Modus = 8;
															}
														}
														// Type 3 touching a player leaves as in the
														// tile-ahead case, but writes 250..254 into
														// RadarHeader[0..4,0] instead of changing board row
														// 7.
														if(temp2.Typ == 3)
														{
															if(TEST>0){Report("Escaped");}
															for(int helper23 = 0; helper23<5;helper23++)
															{
																RadarHeader[helper23,0] = 250+helper23;
															}

															temp2.CountDown = 100;
															temp2.Modus = 4;
															if(WorlukSound >=0)
															{
																if(GetSoundlistCount() > WorlukSound)
																{
																	StopSound(WorlukSound);
																	WorlukSound = -1;
																}
															}
															PlayFightSound(temp2.x ,temp2.y ,17);
															bDSD = false;
															if(Dungeon > 1)
															{
																if(RandNext(2) == 0 || Dungeon == 2 || Dungeon == 19)
																{
																	bWizard = true;
																	temp2.Modus = 2;
																	temp2.CountDown  = 0;
																}
															}
														}
														// Type 4 touching a player leaves:
														// RadarHeader[0..4,0] get 196..200, bEscaped and
														// iDoubleScore 150 are set, and it waits 100 in
														// Modus 4. Case 2 reads bEscaped and iDoubleScore
														// when deciding whether the dungeon goes on.
														if(temp2.Typ == 4)
														{
															if(TEST>0){Report("Wizard Escaped");}
															for(int helper23 = 0; helper23<5;helper23++)
															{
																RadarHeader[helper23,0] = 196+helper23;
															}
															temp2.CountDown = 100;
															bEscaped = true;
															temp2.Modus = 4;
															PlayFightSound(temp2.x ,temp2.y ,19);
															iDoubleScore = 150;
														}
													}
												}
											}
											// StealthCtr falls by one per step. At 0, a type with
											// StealthTimer hides again if RandNext(StealthTimer)
											// is at most Dungeon/2+3 and no Modus 3 player lies
											// within 80 pixels of the monster's tile origin on
											// both axes. It then stays hidden for
											// RandNext(50+Dungeon*3) steps.
											if(temp2.StealthCtr >0)
											{
												temp2.StealthCtr--;
											}
											if(temp2.StealthCtr == 0 && temp3.StealthTimer > 0)
											{
												if(RandNext(temp3.StealthTimer) <= (Dungeon/2)+3)
												{
													bool bOK22 = true;
													for(int helper = 0; helper < PlayerMax; helper++)
													{
														PlayerTyp plr=(PlayerTyp)Player[helper];
														if(plr.Modus == 3)
														{
															if(temp2.x*32 >= (plr.x *32+plr.dx-80) && temp2.x*32 <= (plr.x *32+plr.dx+80) &&
																temp2.y*32 >= (plr.y *32+plr.dy-80) && temp2.y*32 <= (plr.y *32+plr.dy+80))
															{
																bOK22 = false;
															}
														}
													}
													if(bOK22 == true)
													{
														temp2.StealthCtr = RandNext(50+Dungeon*3);
													}
												}
											}
											// Teleporting types only act beyond MAXX or MAXY. When
											// RandNext(TeleportTimer) is 0, they pick a random
											// tile in the same MAXX-by-MAXY block: x/MAXX*MAXX is
											// its origin, so with MAXX 16, x 37 gives 32. The tile
											// must be empty in all layers and pass the 80-pixel
											// player test. After at most 98 tries, success clears
											// the offsets and sets Modus 6.
											if(temp3.TeleportTimer > 0)
											{
												if(temp2.x > MAXX || temp2.y > MAXY)
												{
													if(RandNext(temp3.TeleportTimer) == 0)
													{
														bool bOK22=false;
														int help22=temp2.x /MAXX*MAXX;
														int help23=temp2.y /MAXY*MAXY;
														int help33=temp2.x;
														int help34=temp2.y;
														int helper=0;
														while(!bOK22 && ++helper < 99)
														{
															help33 =help22+RandNext(1,MAXX-1);
															help34 =help23+RandNext(1,MAXY-1);
															bOK22=true;
															if(gameBoard[help33,help34].Ground != TileIndex.None)
															{
																bOK22=false;
															}
															if(gameBoard[help33,help34].Middle != TileIndex.None)
															{
																bOK22=false;
															}
															if(gameBoard[help33,help34].Foreground != TileIndex.None)
															{
																bOK22=false;
															}
															for(int helper22 = 0; helper22 < PlayerMax; helper22++)
															{
																PlayerTyp plr=(PlayerTyp)Player[helper22];
																if(plr.Modus == 3)
																{
																	if(help33*32 >= (plr.x *32+plr.dx-80) && help33*32 <= (plr.x *32+plr.dx+80) &&
																		help34*32 >= (plr.y *32+plr.dy-80) && help34*32 <= (plr.y *32+plr.dy+80))
																	{
																		bOK22 = false;
																	}
																}
															}
														}

														if(bOK22)
														{
															temp2.dx = 0;
															temp2.dy =0;
															temp2.x = help33;
															temp2.y = help34;
															temp2.Modus = 6;
														}
													}
												}
											}
											// Type 4 summons a type 14 on its own tile when
											// RandNext(320-Dungeon*10) is 0. The new monster
											// starts in Modus 6 with Power 1, Aggro 32 and Spawned
											// 1, on the same lvl.
											if(temp2.Typ == 4)
											{
												if(RandNext(320-Dungeon*10) == 0)
												{
													MonsterTyp help33=new MonsterTyp();
													help33.x =temp2.x ;
													help33.y =temp2.y ;
													help33.Modus =6;
													help33.Power =1;
													help33.Typ =14;
													help33.dir =GetFreeDir(temp2.x ,temp2.y);
													help33.CountDown =0;
													help33.Aggro =32;
													help33.Spawned =1;
													help33.lvl =temp2.lvl ;
													Monster.Add(help33);
													PlayFightSound(temp2.x ,temp2.y ,46);
												}
											}
											// A bAE type, when RandNext(32) is 0 and a Modus 3
											// player is within 100 pixels, switches to Modus 8.
											// That sequence hurts nearby players on its second
											// tick and, for bAE types, returns to Modus 3 on the
											// seventh.
											if(temp3.bAE == true)
											{
												if(RandNext(32) == 0)
												{
													bool bOK22 = false;
													for(int helper = 0; helper < PlayerMax; helper++)
													{
														PlayerTyp plr=(PlayerTyp)Player[helper];
														if(plr.Modus == 3)
														{
															int nr23 = 100;
															if(temp2.x*32 >= (plr.x *32+plr.dx-nr23) && temp2.x*32 <= (plr.x *32+plr.dx+nr23) &&
																temp2.y*32 >= (plr.y *32+plr.dy-nr23) && temp2.y*32 <= (plr.y *32+plr.dy+nr23))
															{
																bOK22 = true;
															}
														}
													}
													if(bOK22 == true)
													{
														temp2.Modus = 8;
													}
												}
											}
											// A hidden monster is revealed, with sound 12, as soon
											// as a Modus 3 player comes within 120-Dungeon*2
											// pixels, e.g. 110 at Dungeon 5.
											if(temp2.StealthCtr > 0)
											{
												bool bOK22= true;
												int nr =120 -Dungeon*2;
												for(int helper = 0; helper < PlayerMax; helper++)
												{
													PlayerTyp plr=(PlayerTyp)Player[helper];
													if(plr.Modus == 3)
													{
														if(temp2.x*32 >= (plr.x *32+plr.dx-nr) && temp2.x*32 <= (plr.x *32+plr.dx+nr) &&
															temp2.y*32 >= (plr.y *32+plr.dy-nr) && temp2.y*32 <= (plr.y *32+plr.dy+nr))
														{
															bOK22 = false;
														}
													}
												}
												if(bOK22 == false)
												{
													temp2.StealthCtr = 0;
													if(temp2.StealthCtr == 0)
													{
														PlayFightSound(temp2.x ,temp2.y ,12);
													}
												}
											}
										}
										else if(temp3.bBallTrap == true)
										{
											// The tile ahead holds a monster: a ball trap takes a
											// new direction from GetBallDir, or comes to rest with
											// CountDown 0.
											int dir1 = GetBallDir(temp2.x ,temp2.y);
											if(dir1 > 0)
											{
												temp2.CountDown = 1;
												temp2.dir = dir1;
											}
											else
											{
												temp2.CountDown = 0;
											}
										}
										else
										{
											///////////////
											//Next To Player
											///////////////
											bool bNEXTTO2 = true;
											// Blocked by another monster: a new direction is
											// picked with the same per-type period as above. Here
											// bNEXTTO2 is false on 3 rounds of each period instead
											// of 2, and archers get no extra rule.
											int helper23 = 10;
											if(temp3.bUndead == true)
											{
												helper23 = 8;
											}
											if(temp3.bHuman == true)
											{
												helper23 = 12;
											}
											if(temp3.bBoss == true)
											{
												helper23 = 14;
											}
											if((Round -HelpCtr)%helper23 < 3)
											{
												bNEXTTO2 = false;
											}
											///////////////
											// Next
											//////////////
											temp2.dir = GetFreeDir(temp2.x ,temp2.y ,bNEXTTO2);
										}
										// Walk frame from the pixel position. With Step 8, x 5, dx
										// 16, y 3 and dy 0 the value is (160+16)/8 + 96 + 0 = 118,
										// and 118 % 4 = 2. A remainder of 3 shows frame 1, so
										// frames cycle 0, 1, 2, 1. Only the x part and dy are
										// divided by Step.
										int animCtr = (((temp2.x *32)+Math.Abs(temp2.dx))/Step+(temp2.y *32)+Math.Abs(temp2.dy)/Step)%4;
										if(animCtr < 3)
										{
											temp2.Animat = animCtr;
										}
										else
										{
											temp2.Animat = 1;
										}
									}
									else if(temp3.bBallTrap == true)
									{
										// The current-tile test was not Empty: a ball trap comes
										// to rest, and any other mobile monster takes a new
										// direction.
										temp2.CountDown = 0;
									}
									else
									{
										if(temp3.bImmobile== false)
										{
											temp2.dir = GetFreeDir(temp2.x ,temp2.y);
										}
									}
								}
								// Spawners (bSpawn, or bSpawnOnDamage once below full Live) lower
								// FireCtr by one every call, apart from MoveCtr. At 0 or below,
								// with a Modus 3 player within 500 pixels, they try to place
								// SpawnAmount children (1 if unset) on neighbouring tiles. With no
								// player that close they retry after 10 calls.
								if(temp3.bSpawn == true || (temp2.Power < temp3.Live && temp3.bSpawnOnDamage == true))
								{
									temp2.FireCtr--;
									if(temp2.FireCtr <= 0)
									{
										bool bOK22 = false;
										for(int helper = 0; helper < PlayerMax; helper++)
										{
											PlayerTyp plr=(PlayerTyp)Player[helper];
											if(plr.Modus == 3)
											{
												int nr23 = 500;
												if(temp2.x*32 >= (plr.x *32+plr.dx-nr23) && temp2.x*32 <= (plr.x *32+plr.dx+nr23) &&
													temp2.y*32 >= (plr.y *32+plr.dy-nr23) && temp2.y*32 <= (plr.y *32+plr.dy+nr23))
												{
													bOK22 = true;
												}
											}
										}
										if(bOK22 == true)
										{
											int summon =1;
											if(temp3.SpawnAmount > 0)
											{
												summon = temp3.SpawnAmount;
											}
											int flag = 0;
											for(int help = 0; help < summon; help++)
											{
												// Each attempt picks one of the eight directions.
												// The tile there needs Ground and Middle equal to 0
												// and no monster, or the attempt is lost. Only a
												// placed child resets FireCtr, so if none are placed
												// the spawner tries again next call.
												int dir22 = RandNext(8);
												if((int)gameBoard[ temp2.x +dirx[dir22],temp2.y +diry[dir22]].Ground == 0 &&
													(int)gameBoard[ temp2.x +dirx[dir22],temp2.y +diry[dir22]].Middle == 0)
												{
													MonsterTyp temp4=new MonsterTyp();
													temp4.Typ =temp3.SpawnTyp ;
													TMonsterTyp temp5 = (TMonsterTyp)MT[temp4.Typ];
													// Child Aggro is 4+SuperAggro+Dungeon, capped at 64
													// before the type's StartAggro is added, so the
													// total can exceed 64. Children start in Modus 6
													// with full Live and Spawned 1.
													temp4.Aggro =4+SuperAggro+Dungeon;
													if(temp4.Aggro > 64)
													{
														temp4.Aggro =64;
													}
													temp4.OldDir =temp4.dir =dir22;
													temp4.x =temp2.x +dirx[dir22];
													temp4.y =temp2.y +diry[dir22];
													temp4.dy =temp4.dx =0;
													temp4.Power =temp5.Live ;
													temp4.Aggro +=temp5.StartAggro ;

													temp4.RebirthCtr =temp5.RebirthCtr ;
													temp4.Modus =6;
													temp4.CountDown =0;
													temp4.Spawned =1;
													temp4.lvl =temp2.lvl ;
													if(NoMonster(temp4.x, temp4.y))
													{
														// The index returned by Add is handed to CheckMob.
														int id = Monster.Add(temp4);
														CheckMob(id);
														// Next delay: SpawnTimer, replaced by 150 with a
														// report if below 110, minus Dungeon*5, halved while
														// the spawner's Power is under half the child type's
														// Live, and at least 32. E.g. SpawnTimer 200 at
														// Dungeon 4 gives 180, or 90 when halved. It is
														// recomputed after every placed child.
														int help24 = temp3.SpawnTimer;
														if(help24 < 110)
														{
															Report("SpawnTime!");
															help24 = 150;
														}
														temp2.FireCtr = help24-Dungeon*5;
														if(temp2.Power < temp5.Live/2)
														{
															temp2.FireCtr = temp2.FireCtr/2;
														}
														if(temp2.FireCtr <32)
														{
															temp2.FireCtr =32;
														}
														// The spawn sound plays once per batch, for the
														// first child placed, chosen by spawner and child
														// type.
														flag++;
														if(flag==1)
														{
															if(temp2.Typ == (int)Monsters.Fireball)
															{
																PlayFightSound(temp2.x ,temp2.y ,(int)SoundFile.KK_Thunder);
															}
															else if(temp2.Typ == (int)Monsters.Bubble)
															{
																PlayFightSound(temp2.x ,temp2.y ,45);
															}
															else if(temp5.bUndead == true)
															{
																PlayFightSound(temp2.x ,temp2.y ,47);
															}
															else if(temp5.bHuman == true)
															{
																PlayFightSound(temp2.x ,temp2.y ,79);
															}
															else if(temp5.Live >1 || summon > 2)
															{
																PlayFightSound(temp2.x ,temp2.y ,57);
															}
															else if(summon > 4)
															{
																PlayFightSound(temp2.x ,temp2.y ,95);
															}
															else
															{
																PlayFightSound(temp2.x ,temp2.y ,90);
															}
														}
													}
												}
											}
										}
										else
										{
											temp2.FireCtr = 10;
										}
									}
								}
								// Everything below runs only on every eighth Round; this break
								// leaves the Modus switch, not the monster loop.
								if(Round%8 != 0)
								{
									break;
								}
								// fmode is 0 when idle, positive while a shot flies (counting up
								// each shot tick), and negative while fading back to 0. flen
								// counts shot ticks, and past the range (75, or 100 for two-wide
								// non-buildings) fmode is set to -1, which the increment below
								// lifts straight back to 0.
								if(temp2.fmode >0)
								{
									int range = 75;
									if(temp3.w== 2 && temp3.bBuilding == false)
									{
										range = 100;
									}
									temp2.flen++;
									if(temp2.flen > range)
									{
										temp2.fmode = -1;
									}
									temp2.fmode++;
									// The shot flies on while FreeWay8 gives 0 for its own tile
									// and less than 2 for the next one. It moves speed pixels per
									// tick and changes tile on reaching ±32.
									int helper20 = FreeWay8(temp2.fx ,temp2.fy ,temp2.fdir, false);
									if(helper20 == 0)
									{
										int helperNext = FreeWay8(temp2.fx +dirx[temp2.fdir],temp2.fy +diry[temp2.fdir],temp2.fdir, false);
										if(helperNext < 2)
										{
											int speed = 4;
											if(temp3.ShotSpeed > 0)
											{
												speed = temp3.ShotSpeed;
											}
											temp2.fdx += dirx[temp2.fdir]*(speed);
											temp2.fdy += diry[temp2.fdir]*(speed);
											///////////
											// MOVIN //
											///////////
											if(temp2.fdx >=32)
											{
												temp2.fdx = 0;
												temp2.fx++;
											}
											if(temp2.fdx <=-32)
											{
												temp2.fdx = 0;
												temp2.fx--;
											}
											if(temp2.fdy >= 32)
											{
												temp2.fdy = 0;
												temp2.fy++;
											}
											if(temp2.fdy <=-32)
											{
												temp2.fdy = 0;
												temp2.fy--;
											}
											// Hit box by flight direction, in pixels from the
											// shot's tile origin: 0 is 15..17 by 4..15, 2 is
											// 16..27 by 12..15, 4 is 15..17 by 17..27, and 6 is
											// 4..21 by 12..15. Diagonals use 4..28 on both axes.
											int x1=0, x2=0, y1=0, y2=0;
											x1 = x2 =temp2.fx *32+temp2.fdx ;
											y1 = y2 =temp2.fy *32+temp2.fdy ;
											switch(temp2.fdir )
											{
												case 0:
												{
													x1 +=15;
													x2 +=17;
													y1 +=4;
													y2 +=15;
													break;
												}
												case 2:
												{
													x1 +=16;
													x2 +=27;
													y1 +=12;
													y2 +=15;
													break;
												}
												case 4:
												{
													x1 +=15;
													x2 +=17;
													y1 +=17;
													y2 +=27;
													break;
												}
												case 6:
												{
													x1 +=4;
													x2 +=21;
													y1 +=12;
													y2 +=15;
													break;
												}
												default:
												{
													x1 +=4;
													x2 +=28;
													y1 +=4;
													y2 +=28;
													break;
												}
											}
											// Inclusive overlap against each player box of 3..29.
											// A hit ends the shot (fmode 0) and deals
											// RangedDamage. The continue only moves on to the next
											// player, so a second overlapping player can be hit in
											// the same tick.
											for(int helper = 0; helper < PlayerMax; helper++)
											{
												PlayerTyp plr=(PlayerTyp)Player[helper];
												if(plr.Modus == 3 && plr.MonsterImunCtr == 0)
												{
													int x12=0, x22=0, y12=0, y22=0;
													x12 = plr.x *32+plr.dx +3;
													x22 = plr.x *32+plr.dx +29;
													y12 = plr.y *32+plr.dy +3;
													y22 = plr.y *32+plr.dy +29;
													if(x1 <= x22 && x2 >= x12 && y1 <= y22 && y2 >= y12)
													{
														temp2.fmode = 0;
														int damage = temp3.RangedDamage ;
														HitPlayer(helper ,damage);
														// A type 4 shot that leaves the player with Power
														// below 1 counts as its escape, as on contact, but
														// with a wait of 150 in Modus 4.
														if(temp2.Typ == 4)
														{
															PlayerTyp temp4 = (PlayerTyp)Player[helper];
															if(temp4.Power < 1)
															{
																if(TEST>0){Report("Wizard Escaped");}
																for(int helper23= 0; helper23<5;helper23++)
																{
																	RadarHeader[helper23,0] = 196+helper23;
																}
																temp2.CountDown = 150;
																bEscaped = true;
																temp2.Modus = 4;
																PlayFightSound(temp2.x ,temp2.y ,19);
																iDoubleScore = 150;
															}
														}
														continue;
													}
												}
											}
										}
										else
										{
											// Blocked shot: with RangedDamage 3 or more it fades
											// from -1 over four shot ticks; weaker shots start at
											// -4 and clear on the next tick.
											if(temp3.RangedDamage >= 3)
											{
												temp2.fmode = -1;
											}
											else
											{
												temp2.fmode = -4;
											}
										}
									}
									else
									{
										if(temp3.RangedDamage >= 3)
										{
											temp2.fmode = -1;
										}
										else
										{
											temp2.fmode = -4;
										}
									}
								}
								else if(temp2.fmode <0)
								{
									// Every eighth Round moves a negative fmode down by one. Below
									// -4 it returns to 0, which lets the next shot start.
									temp2.fmode--;
									if(temp2.fmode < -4)
									{
										temp2.fmode = 0;
									}
								}
								break;
							}
							case 1:
							{
								// Death countdown. With timer 1 the Round test always passes, so
								// CountDown rises every call until 55; from 0 that takes 55 calls.
								// Coming from Modus 11, CountDown is already 54 or more, so it
								// finishes on the next call.
								int timer = 1;
								int Counter = 55;
								if(temp3.bDecrement  == false)
								{
									if(Round%timer == 0)
									{
										temp2.CountDown++;
										if(temp2.CountDown >= Counter)
										{
											// On death the slot moves to Modus 2 with CountDown
											// 50-Dungeon*2 (e.g. 40 at Dungeon 5) before revival
											// is tried. A boss calls AlarmMobs five times, and
											// type 79 switches the alarm off.
											temp2.Modus = 2;
											temp2.CountDown = 50-Dungeon*2;
											if(temp3.bBoss == true)
											{
												for(int helper = 0; helper < 5; helper++)
												{
													AlarmMobs(temp2.x ,temp2.y ,temp2.lvl);
												}
											}
											if(temp2.Typ == 79)
											{
												bAlarm = false;
											}
											if(DETAIL > 0)
											{
												Report("Monster "+HelpCtr+" explosion");
											}
											// Drops: the slot at QuestItemMonster leaves the
											// current Dungeon's quest item on the Middle layer
											// when Q has an entry for it. Otherwise, while bRedKey
											// is set, RedKeyMonster leaves St1_r and clears
											// bRedKey. Otherwise the remains handling below runs.
											if(HelpCtr == QuestItemMonster)
											{
												if(Q.Count > Dungeon)
												{
													Quest temp78 = (Quest)Q[Dungeon];
													gameBoard[temp2.x ,temp2.y ].Middle = (TileIndex)(temp78.ItemAnimation+1);
													if(DETAIL > 0)
													{
														Report("Item dropped");
													}
												}
											}
											else if(bRedKey == true && HelpCtr == RedKeyMonster)
											{
												gameBoard[temp2.x ,temp2.y ].Foreground = TileIndex.St1_r;
												if(DETAIL > 0)
												{
													Report("Redkeydropped");
												}
												bRedKey = false;
											}
											/////////////
											///Splutter//
											/////////////
											else
											{
												// When RandNext(8) is 0, a crater of size
												// RandNext(3)+1 appears at x-1, y-1. Some kinds come
												// back changed, each on its own RandNext chance.
												// Humans return as Banshee in Modus 7, and skeletons
												// as type 70, walking at once. Carrier returns as
												// Flappy in Modus 7 from Dungeon 1, and type 21 as
												// Wraith in Modus 7. These override the Modus 2 set
												// above.
												if(RandNext(8) == 0)
												{
													Crater(temp2.x -1,temp2.y -1,RandNext(3)+1);
												}
												if(temp3.bHuman == true)
												{
													if(RandNext(50-Dungeon)== 0)
													{
														temp2.CountDown = 0;
														temp2.Typ = (int)Monsters.Banshee;
														temp2.Modus = 7;
														temp2.Power = 2;
														PlayFightSound(temp2.x ,temp2.y ,41);
													}
												}
												if(temp3.bSkelleton == true)
												{
													if(RandNext(20) == 0)
													{
														temp2.CountDown = 0;
														temp2.Typ = 70;
														temp2.Modus = 0;
														temp2.Power = 1;
														temp2.dx =0;
														temp2.dy = 0;
														temp2.FireCtr = 50;
														PlayFightSound(temp2.x ,temp2.y ,56);
													}
												}
												if(temp2.Typ == (int)Monsters.Carrier)
												{
													if(RandNext(15) == 0 && Dungeon > 0)
													{
														temp2.CountDown = 0;
														temp2.Typ = (int)Monsters.Flappy;
														temp2.Modus = 7;
														temp2.Power = 4;
														temp2.dx =0;
														temp2.dy = 0;
														temp2.FireCtr = 50;
													}
												}
												if(temp2.Typ == 21)
												{
													if(RandNext(5) == 0)
													{
														temp2.CountDown = 0;
														temp2.Typ = (int)Monsters.Wraith;
														temp2.Modus = 7;
														temp2.Power = 1;
														temp2.dx =0;
														temp2.dy = 0;
														temp2.FireCtr = 50;
														PlayFightSound(temp2.x ,temp2.y ,55);
													}
												}
											}
										}
									}
								}
								else
								{
									// bDecrement types do not die here. They take the type index
									// one lower and walk again with that type's Live and
									// StartAggro+Dungeon.
									temp2.Typ--;
									temp2.Modus = 0;
									TMonsterTyp temp4 = (TMonsterTyp)MT[temp2.Typ];
									temp2.Power = temp4.Live ;
									temp2.Aggro = temp4.StartAggro +Dungeon ;
								}
								break;
							}
							// Revival, only on levels above 0 once CountDown has run out: the slot
							// is reused for the next type the dungeon still owes.
							// MonsterInDungeon[Dungeon,0..2] holds the quotas for types 0, 1 and
							// 2, filled in that order and tracked in Burwor, Garwor and Tohrwor.
							case 2 :
							{
								////NewWave//
								/////////
								if(temp2.CountDown <=0 && temp2.lvl > 0)
								{
									bool bOK2 = true;
									int nr=-1;

									if(Burwor < MonsterInDungeon[Dungeon,0])
									{
										bOK2 = true;
										nr=0;
										Burwor++;
									}
									else if(Garwor < MonsterInDungeon[Dungeon,1])
									{
										bOK2 = true;
										nr=1;
										Garwor++;
									}
									else if(Tohrwor < MonsterInDungeon[Dungeon,2])
									{
										bOK2 = true;
										nr=2;
										Tohrwor++;
									}
									else
									{
										bOK2 = false;
									}

									// Quotas used up: the shop tile flips from Coin_1 to Coin_2,
									// and bOK from the first pass decides whether the wave still
									// runs. If not, Dungeon 0 ends. Otherwise type 3 comes next
									// with neither flag set; from Dungeon 2 with both set, type 4
									// follows with iDoubleScore 150. With one flag the dungeon
									// lasts while iDoubleScore is above 0, and always with bWizard
									// alone unless bWorlord or bEscaped is set.
									if(!bOK2)
									{
										if(gameBoard[shopx,shopy].Ground==TileIndex.Coin_1)
										{
											gameBoard[shopx,shopy].Ground=TileIndex.Coin_2;
											PlayFightSound(temp2.x ,temp2.y ,(int)SoundFile.KK_Shield);
										}
										bOK2 = bOK;
										if(!bOK2)
										{
											if(Dungeon > 0)
											{
												if(!bWorluk && !bWizard)   
												{
													nr=3;
													bWorluk =true;
													bOK2 = true;
												}
												else if(Dungeon > 1)
												{
													if(bWorluk && bWizard)
													{
														iDoubleScore = 150;
														nr=4;
														bWorluk =false;
														bOK2 = true;
													}
													else if(bWizard)
													{
														if(bWorlord || bEscaped)
														{    
															bOK2 = (iDoubleScore > 0);
														}
														else
														{
															bOK2 = true;
														}
													}
													else
													{
														bOK2 = (iDoubleScore > 0);
													}
   												}
												else
												{
													bOK2 = false;
												}
							   			    }
											// Dungeon over: Phase 11. After the last dungeon
											// (MAXDUNGEON-1), play wraps to Dungeon 0 with
											// DungeonsDone 0..14 cleared except 3 and 12,
											// SuperAggro raised by 4 and Difficulty by 1.
											if(!bOK2)
											{
												if(Dungeon < MAXDUNGEON-1)
												{
													Phase = 11;
												}
												else
												{
													Dungeon = 0;
													for(int ii= 0; ii < 15;ii++)
													{
														DungeonsDone[ii] = false;
													}
													DungeonsDone[3] = true;
													DungeonsDone[12] = true;
													Phase = 11;
													SuperAggro+=4;
													Difficulty++; 
												}
											}
										}
									}

									// A monster is placed. Setting bOK here makes later slots in
									// the same call see the wave as running, so they skip the
									// end-of-wave steps above.
									if(nr >=0)
									{
										bool bOK22 = false;
										int distance=100;
										bOK = true;
										int helper=0;
										// Random tile: types 3 and 4 in a block offset by wcx and
										// wcy, others in a fixed top-left area. Ground must be
										// None or 3..16, and Foreground must be None. The tile
										// must also lie outside ±distance pixels of every Modus 3
										// player, where distance starts at 100 and shrinks by one
										// per failure down to 50. At most 998 tries.
										int	x=RandNext(2, 13);
										int	y=RandNext(1,  7);
											
										while(!bOK22 && ++helper < 999)
										{
											if(nr>2)
											{
												x=RandNext(2, 15);
												y=RandNext(2, 15);
												x+=wcx;
												y+=wcy;
											}
											else
											{
												x=RandNext(2, 13);
												y=RandNext(1,  7);
											}
											bOK22 = true;
											if(gameBoard[x ,y ].Ground !=TileIndex.None)
											{
												if((int)gameBoard[x ,y ].Ground  <=2 || (int)gameBoard[x ,y ].Ground  >=17)
												{
													bOK22 = false;
												}
											}
											if(gameBoard[x ,y ].Foreground !=TileIndex.None)
											{
												bOK22 = false;
											}
											for(int helper22 = 0; helper22 < PlayerMax; helper22++)
											{
												if(bOK22)
												{
													PlayerTyp plr=(PlayerTyp)Player[helper22];
													if(plr.Modus == 3)
													{
															if(x*32 >= (plr.x *32+plr.dx-distance) && x*32 <= (plr.x *32+plr.dx+distance) &&
																y*32 >= (plr.y *32+plr.dy-distance) && y*32 <= (plr.y *32+plr.dy+distance))
															{
															bOK22 = false;
														}
													}
												}
											}
											if(bOK22 == false)
											{
												if(distance > 50)
												{
													distance --;
												}
											}
										}
										// The slot becomes type nr in Modus 3, facing direction 3,
										// with CountDown 64. temp3 is re-read so Power and Aggro
										// come from the new type. Type 4 gets Power 1+Dungeon,
										// Aggro is StartAggro+Dungeon*2, and Spawned 0 lets a
										// LevelTyp 0 type count in the first pass again.
										temp2.MoveCtr  =0;
										temp2.x  =x;
										temp2.y  =y;
										temp2.dx  =0;
										temp2.dy  =0;
										temp2.Typ  =nr;
										temp2.dir  =3;
										temp2.Modus  =3;
										temp2.CountDown  =64;
										temp2.StealthCtr  =0;
										temp2.fmode=0;
										temp2.RebirthCtr  =0;
										temp3  = (TMonsterTyp)MT[temp2.Typ];
										temp2.Power =temp3.Live ;
										if(temp2.Typ == 4)
										{
											temp2.Power = 1+Dungeon ;
										}
										temp2.Spawned =0;
										temp2.HittedCtr =0;
										temp2.Aggro = temp3.StartAggro +Dungeon*2 ;
										// While bWorluk is set, the monster waits only 16
										// countdown steps in Modus 3, RadarHeader[0..4,0] become
										// 230..234 (35+0+195 for the first), and CloseGates runs.
										if(bWorluk == true)
										{
											PlayFightSound(temp2.x ,temp2.y ,8);
											temp2.CountDown = 16;
											for(int ii= 0; ii<5;ii++)
											{
												RadarHeader[ii,0] = 35+ii+195;
											}
											CloseGates();
											if(TEST>0){Report("Worluk Gates closed");}
										}
										// With bWizard set: CountDown 8, and Pit_f9 at (1,3) and
										// Pit_fb at (13,3), the tiles the Player and Horizontal
										// scans in case 0 look for. Row 7 tiles 5..9 and
										// RadarHeader[0..4,0] get 191..195.
										if(bWizard == true)
										{
											temp2.CountDown =8;
											gameBoard[1 ,3 ].Ground =TileIndex.Pit_f9 ;
											gameBoard[13 ,3 ].Ground =TileIndex.Pit_fb ;
											for(int ii= 0; ii<5;ii++)
											{
												RadarHeader[ii,0] = 191+ii;
												gameBoard[5+ii, 7].Ground = (TileIndex)(191+ii);
											}
											if(TEST>0){Report("Wizard Gates opened");}
										}
									}
									else
									{
										// Nothing owed: the slot stays dead. RebirthCtr counts up
										// once per call while no Modus 3, activated, living player
										// among the first four Player entries lies within
										// Manhattan distance 4. When its old value exceeds
										// DungeonTime the slot is reborn, and sound 61 plays once,
										// guarded by bBell.
										bool bNearby = false;
										for(int helper = 0; helper <4;helper++)
										{
											PlayerTyp temp5=(PlayerTyp)(Player[helper]);
											if(	temp5.Modus == 3 && temp5.bActivated == true && temp5.Live > 0)
											{
												if(Math.Abs(temp5.x -temp2.x )+Math.Abs(temp5.y -temp2.y ) < 4)
												{
													bNearby = true;
												}
											}
										}
										if(bNearby == false)
										{
											if(temp2.RebirthCtr++ > DungeonTime)
											{
												if(bBell == false)
												{
													bBell = true;
													PlayLobbySound(61);
												}
												// Humans return as a type from GetMonsterTyp at the
												// middle of their level range, or a boss as type 35
												// with Power 3. LevelTyp 1 types do the same, except
												// type 21, which stays and gets Power 2. Both use
												// Modus 6, Aggro 1+Dungeon and Spawned 2, so reborn
												// LevelTyp 0 monsters do not count in the first
												// pass.
												if(temp3.bHuman == true)
												{
													temp2.Typ = GetMonsterTyp(2 ,(temp3.LevelMin +temp3.LevelMax)/2);
													TMonsterTyp temp5 = (TMonsterTyp)MT[temp2.Typ];
													temp2.Power = temp5.Live;
													if(temp3.bBoss == true)
													{
														temp2.Typ = 35;
														temp2.Power = 3;
													}
													temp2.Aggro =1+Dungeon;
													temp2.RebirthCtr = temp5.RebirthCtr ;
													temp2.Modus = 6;
													temp2.dy = temp2.dx = 0;
													temp2.CountDown = 0;
													temp2.StealthCtr = 0;
													temp2.fmode=0;
													temp2.Spawned =2;
												}
												else if(temp3.LevelTyp == 1)
												{
													temp2.RebirthCtr = 0;
													temp2.Modus = 6;
													temp2.dy = temp2.dx = 0;
													temp2.CountDown = 0;
													temp2.StealthCtr = 0;
													temp2.fmode=0;
													temp2.Spawned =2;
													if(temp2.Typ != 21)
													{
														temp2.Typ = GetMonsterTyp(2 ,(temp3.LevelMin +temp3.LevelMax)/2);
														TMonsterTyp temp5 = (TMonsterTyp)MT[temp2.Typ];
														temp2.Power = temp5.Live;
														temp2.RebirthCtr = temp5.RebirthCtr ;
													}
													else
													{
														temp2.Power = 2;
													}
													temp2.Aggro =1+Dungeon;
												}
											}
										}
									}
								}
								else
								{
									// CountDown falls by one per call before revival is
									// considered.
									temp2.CountDown--;
								}
								break;
							}
							case 3 :
							{
								// Every fourth Round CountDown falls by one; at 0 the monster
								// walks, and type 3 starts its loop sound, whose handle goes into
								// WorlukSound. A Modus 3 player within 80 pixels ends the wait
								// early with sound 12. CountDown 64 from case 2 lasts at most 64
								// such Rounds, 256 Rounds.
								if(Round%4 == 0)
								{
									if(temp2.CountDown <= 0)
									{
										temp2.Modus  = 0;
										if(temp2.Typ == 3)
										{
											WorlukSound = PlayLoopSound(temp2.x ,temp2.y ,9);
										}
									}
									else
									{
										temp2.CountDown --;
										bool bOK2 = true;
										for(int helper = 0; helper < PlayerMax; helper++)
										{
											PlayerTyp plr=(PlayerTyp)Player[helper];
											if(plr.Modus == 3)
											{
												if(temp2.x*32 >= (plr.x *32+plr.dx-80) && temp2.x*32 <= (plr.x *32+plr.dx+80) &&
													temp2.y*32 >= (plr.y *32+plr.dy-80) && temp2.y*32 <= (plr.y *32+plr.dy+80))
												{
													bOK2 = false;
												}
											}
										}
										if(bOK2 == false)
										{
											temp2.Modus  = 0;
											PlayFightSound(temp2.x ,temp2.y ,12);
										}
									}
								}
								break;
							}
							case 4 :
							{
								// Every fourth Round CountDown falls; at 0 the slot goes to Modus
								// 2 for revival, so 100 lasts about 400 Rounds.
								if(Round%4 == 0)
								{
									if(temp2.CountDown <= 0)
									{
										temp2.Modus  = 2;
									}
									else
									{
										temp2.CountDown --;
									}
								}
								break;
							}
							case 6 :
							{
								// Every eighth Round CountDown rises until it exceeds the morph
								// length (at least 8). From 0 with length 8 it reaches 9 after
								// nine such Rounds, and walking begins on the tenth.
								if(Round%8==0)
								{
									int timer = 8;
									if(temp3.AnimationMorphLength >=8)
									{
										timer = temp3.AnimationMorphLength;
									}
									if(temp2.CountDown > timer)
									{
										temp2.Modus = 0;
									}
									else
									{
										temp2.CountDown ++;
									}
								}
								break;
							}
							case 7 :

							{
								// Every eighth Round the hidden monster checks for a Modus 3
								// player within HiddenRange pixels (200 if unset). A ball trap
								// only leaves hiding if GetBallDir gives a direction; others go to
								// Modus 6 with a type sound. Thorwor also turns the alarm on at
								// AlarmAggro 8, feeding the escalation at the top. Diablo becomes
								// type 17 when RandNext(3) is 0.
								if(Round%8 ==0)
								{
									bool bOK22 = true;
									for(int helper = 0; helper < PlayerMax; helper++)
									{
										PlayerTyp plr=(PlayerTyp)(Player[helper]);
										if(plr.Modus == 3)
										{
											int nr23 = 200;
											if(temp3.HiddenRange > 0)
											{
												nr23 = temp3.HiddenRange;
											}
											if(temp2.x*32 >= (plr.x *32+plr.dx-nr23) && temp2.x*32 <= (plr.x *32+plr.dx+nr23) &&
												temp2.y*32 >= (plr.y *32+plr.dy-nr23) && temp2.y*32 <= (plr.y *32+plr.dy+nr23))
											{
												bOK22 = false;
											}
										}
									}
									if(bOK22 == false)
									{
										if(temp3.bBallTrap == true)
										{
											int dir1 = GetBallDir(temp2.x ,temp2.y);
											if(dir1 > 0)
											{
												temp2.CountDown = 1;
												temp2.dir = dir1;
												temp2.Modus = 6;
											}
											else
											{
												temp2.CountDown = 0;
											}
										}
										else
										{
											temp2.Modus = 6;
										}
										if(temp2.Typ == 14)
										{
											PlayFightSound(temp2.x ,temp2.y ,46);
										}
										if(temp2.Typ == 23)
										{
											PlayFightSound(temp2.x ,temp2.y ,47);
										}
										if(temp2.Typ == 29)
										{
											PlayFightSound(temp2.x ,temp2.y ,(int)SoundFile.KK_Thunder);
										}
										if(temp2.Typ == (int)Monsters.Diablo)
										{
											PlayFightSound(temp2.x ,temp2.y ,47);
											if(RandNext(3)==0)
											{
												temp2.Typ = 17;
											}
										}
										if(temp2.Typ == (int)Monsters.Thorwor)
										{
											bAlarm= true;
											PlayLobbySound(73);
											AlarmAggro = 8;
											AlarmCtr = 0;
										}
										if(temp2.Typ == 14)
										{
											PlayFightSound(temp2.x ,temp2.y ,46);
										}
										if(temp2.Typ == 81)
										{
											PlayFightSound(temp2.x ,temp2.y ,57);
										}
									}
								}
								break;
							}
							case 8 :
							{
								if(Round%8 ==0)
								{
									// One blast tick per eighth Round. Tick 1 plays a sound, and
									// for buildings sets each of the w by h Middle tiles to
									// AnimationWalk+w+column+row*15+1; with w 2, column 1, row 1
									// gets AnimationWalk+19. Tick 2 deals 3 to each Modus 3 player
									// within 70 pixels. Tick 7 sets Modus 1 with a crater, or
									// Modus 3 with CountDown 7 for bAE.
									temp2.CountDown ++;
									switch(temp2.CountDown )
									{
										case 1:
										{
											if(temp2.Typ == (int)Monsters.Hellhound)
											{
												PlayFightSound(temp2.x ,temp2.y ,41);
											}
											else
											{
												PlayFightSound(temp2.x ,temp2.y ,42);
												if(temp3.bBuilding == true)
												{
													for(int help34=0;help34 <temp3.w;help34++)
													{
														for(int help35=0;help35 <temp3.h;help35++)
														{
															gameBoard[temp2.x +help34, temp2.y +help35].Middle =(TileIndex)temp3.AnimationWalk+temp3.w+help34+help35*15+1;
														}
													}
												}
											}
											break;
										}
										case 2:
										{
											for(int helper = 0; helper < PlayerMax; helper++)
											{
												PlayerTyp plr=(PlayerTyp)Player[helper];
												if(plr.Modus == 3)
												{
													if(temp2.x*32 >= (plr.x *32+plr.dx-70) && temp2.x*32 <= (plr.x *32+plr.dx+70) &&
														temp2.y*32 >= (plr.y *32+plr.dy-70) && temp2.y*32 <= (plr.y *32+plr.dy+70))
													{
														HitPlayer(helper , 3);
													}
												}
											}
											break;
										}
										case 7:
										{
											if(temp3.bAE == false)
											{
												temp2.Modus = 1;
												Crater(temp2.x-1 ,temp2.y-1,3);
											}
											else
											{
												temp2.Modus = 3;
											}
											break;
										}
										default:
										{
											break;
										}
									}
								}
								break;
							}
							case 9 :
							{
								// Only for types with RebirthCtr: every eighth Round CountDown
								// rises, and past 50 the monster walks again with Aggro
								// 4+Dungeon+StartAggro. The sound plays only on Rounds divisible
								// by 16.
								if(Round%8 ==0 && temp3.RebirthCtr > 0)
								{
									temp2.CountDown ++;
									if(temp2.CountDown > 50)
									{
										temp2.Modus = 0;
										temp2.Aggro = 4+Dungeon+temp3.StartAggro ;
										if(Round%16 == 0)
										{
											PlayFightSound(temp2.x ,temp2.y ,47);
										}
									}
								}
								break;
							}
							case 10:
							{
                                // Every call, a contact box of 7..24 by 0..32 pixels hurts each
                                // overlapping Modus 3 player by 1, without the MonsterImunCtr test
                                // used elsewhere.
                                int x1, x2, y1, y2;
                                x1 = temp2.x * 32 + temp2.dx + 7;
                                x2 = temp2.x * 32 + temp2.dx + 24;
                                y1 = temp2.y * 32 + temp2.dy + 0;
                                y2 = temp2.y * 32 + temp2.dy + 32;
                                for (int helper = 0; helper < PlayerMax; helper++)
                                {
                                    PlayerTyp plr = (PlayerTyp)Player[helper];
                                    if (plr.Modus == 3)
                                    {
                                        int x12, x22, y12, y22;
                                        x12 = plr.x * 32 + plr.dx + 3;
                                        x22 = plr.x * 32 + plr.dx + 28;
                                        y12 = plr.y * 32 + plr.dy + 3;
                                        y22 = plr.y * 32 + plr.dy + 28;
                                        if (x1 < x22 && x2 > x12 && y1 < y22 && y2 > y12)
                                        {
                                            HitPlayer(helper, 1);
                                        }
                                    }
                                }

								// Moving (CountDown 0): one pixel per call along dir 0, 2, 4 or 6
								// while FreeWayM gives 0, changing tile at ±32 within 0..127. When
								// blocked, the monster is pushed one tile back against its
								// direction and pauses with CountDown 1.
								if(temp2.CountDown == 0)
								{
									int x=temp2.x;
									int y=temp2.y;
									if(temp2.dir == 0)
									{
										if(FreeWayM(x ,y ,0, false) == 0)
										{
											temp2.dy--;
											if(temp2.dy <=-32)
											{
												temp2.dy = 0;
												if(temp2.y > 0)
												{
													temp2.y--;
												}
											}
										}
										else
										{
											temp2.y++;
											temp2.CountDown = 1;
										}
									}
									if(temp2.dir == 4)
									{
										if(FreeWayM(x ,y ,4, false) == 0)
										{
											temp2.dy++;
											if(temp2.dy >=32)
											{
												temp2.dy = 0;
												if(temp2.y < 127)
												{
													temp2.y++;
												}
											}
										}
										else
										{
											temp2.y--;
											temp2.CountDown = 1;
										}
									}
									if(temp2.dir == 2)
									{
										if(FreeWayM(x ,y ,2, false) == 0)
										{
											temp2.dx++;
											if(temp2.dx >=32)
											{
												temp2.dx = 0;
												if(temp2.x < 127)
												{
													temp2.x++;
												}
											}
										}
										else
										{
											temp2.x--;
											temp2.CountDown = 1;
										}
									}
									if(temp2.dir == 6)
									{
										if(FreeWayM(x ,y ,6, false) == 0)
										{
											temp2.dx--;
											if(temp2.dx <=-32)
											{
												temp2.dx = 0;
												if(temp2.x > 0)
												{
													temp2.x--;
												}
											}
										}
										else
										{
											temp2.x++;
											temp2.CountDown = 1;
										}
									}
								}
								else
								{
									// While paused, CountDown rises each call, and past
									// 100-Dungeon the monster reverses with (dir+4)%8 and plays
									// sound 52. At Dungeon 5 the pause lasts 95 calls.
									temp2.CountDown++;
									if(temp2.CountDown > 100-Dungeon)
									{
										temp2.CountDown = 0;
										temp2.dir = (temp2.dir+4)%8;
										PlayFightSound(temp2.x ,temp2.y ,52);
									}
								}
								break;
							}
							case 11:
							{
								// CountDown rises every call. At 54 the monster loses 4 Power; if
								// that takes Power below 0, it is set to 0 and types 3 and 4
								// trigger their results below. Either way Modus becomes 1, whose
								// countdown starts from this CountDown and finishes on the next
								// call.
								temp2.CountDown++;
								if(temp2.CountDown >= 54)
								{
									temp2.Power-=4;

									if(temp2.Power<0)
									{
										temp2.Power = 0;
										switch(temp2.Typ)
										{
											// Type 3 brought to 0: its loop sound stops, sound 10
											// plays, RadarHeader[0..4,0] become 245..249, and
											// iDoubleScore 120 and bDSD are set. From Dungeon 2,
											// bWizard may be set as on its escape.
											case 3:
											{
												if(WorlukSound >=0)
												{
													if(GetSoundlistCount() > WorlukSound)
													{
														StopSound(WorlukSound);
														WorlukSound = -1;
													}
												}
												PlayFightSound(temp2.x ,temp2.y ,10);
												if(TEST > 0) { Report("Double Score"); }
												for(int helper23= 0; helper23<5;helper23++)
												{
													RadarHeader[helper23,0] = 245+helper23;
												}
												iDoubleScore = 120;
												bDSD = true;
												temp2.CountDown = 100;
												temp2.Modus = 4;
												if(Dungeon > 1)
												{
													if(RandNext(2) == 0 || Dungeon == 2 || Dungeon == 19)
													{
														bWizard = true;
														temp2.Modus = 2;
														temp2.CountDown  = 0;
													}
												}
												break;
											}
											// Type 4 brought to 0: row 7 tiles 5..9 get ground
											// 276..280, and iDoubleScore 180 and bWorlord are set.
											// Case 2 checks bWorlord when deciding whether the
											// dungeon goes on.
											case 4:
											{
												PlayFightSound(temp2.x ,temp2.y ,19);
												for(int helpers= 0; helpers<5;helpers++)
												{
													gameBoard[5+helpers, 7].Ground  = (TileIndex)(276+helpers);
												}
												iDoubleScore = 180;
												bWorlord = true;
												temp2.CountDown = 100;
												temp2.Modus = 4;
												break;
											}
											default:
											{
												break;
											}
										}
									}
									temp2.Modus = 1;
								}
								break;
							}
							default: //Nothing
							{
								break;
							}
						}
					}
				}
				// temp2 is written back into its slot on every iteration, including those where
				// the level or bounds checks skipped the state machine.
				Monster[HelpCtr] = temp2;
			}
/////////////
// SOUND //
///////////////////
			if(bWorluk == false && bWizard == false)
			{
				// Only outside the type 3 and 4 phases, and only if a monster was found within 30
				// tiles. Its Aggro, capped at 63, sets MonsterStep = 2^(1+Aggro/16) and
				// MonsterRound = 31-Aggro%16. The sound plays when Round is a multiple of
				// MonsterRound*16/MonsterStep, at rate 48000 plus 100 times that period. Aggro 20:
				// period 108, rate 58800; Aggro 63: period 16, rate 49600.
				if(MinDis < 30)
				{
					if(SixtyFourCtr > 63)
					{
						SixtyFourCtr = 63;
					}
					MonsterStep = (int)Math.Pow(2, (1+SixtyFourCtr/16));
					MonsterRound = 31-SixtyFourCtr%16;
					if((Round%(MonsterRound *16/MonsterStep)) == 0)
					{
						int x=SoundMonsterx ;
						int y=SoundMONSTERY ;
						int monsound = 20;
						// SoundCtr rotates the clip through 20, 21 and 22 on successive plays.
						SoundCtr++;
						PlayFrequencySoundSilent(x ,y ,monsound+SoundCtr%3 ,48000+(MonsterRound *16/MonsterStep)*100);
					}
				}
			}
		}
	}
}
