/*
 * Advances every active player's shot by one step per call: it moves the shot across a grid of
 * 32-pixel tiles, lets it alter or clear foreground tiles it enters, and tests it against other
 * players' shots, other players' bodies and the monsters on the current level. When FreeWay8
 * reports the way blocked, the shot ends against that tile, where it may open doors, fell trees,
 * crack ground tiles and drop loot, gold or monsters. All shot state lives in the player record:
 * fmode is positive while flying, zero when idle and negative during a countdown after impact.
 * fx/fy hold the tile, fdx/fdy the pixel offset inside it and flen the distance flown. Players and
 * monsters are read into locals, and each changed record is stored back into Player or Monster.
 * The shot's sound is repositioned while it flies and stopped a few calls after it ends.
 */
using System;
using System.Drawing.Printing;
using System.Net.Sockets;
using System.Windows.Forms;
using Microsoft.Win32;

namespace Tribes {
  public partial class ClientGUI1 : System.Windows.Forms.Form {
		public void WorkLaser() {
			int j, k, l, i, n, px2, py2, tx, ty;
			int sx1, sx2, sy1, sy2, ox1, ox2, oy1, oy2, dmg;
			PlayerTyp ki, kp;
			TPlayerTyp kit;
			MonsterTyp km;
			// Players are handled in index order, so a test against player i sees i's state as
			// already updated in this call when i < j, and as left by the previous call when i >
			// j.
			for (j = 0; j < PlayerMax; j++) {
				ki = (PlayerTyp) Player[j];
				kit = ((TPlayerTyp) PT[((PlayerTyp) Player[j]).Typ]);
				// Only players in Modus 3 move or count down their shot; any other player is
				// stored back unchanged at the end of the loop.
				if (ki.Modus == 3) {
					// fmode above zero means a shot in flight; zero is idle, and negative values
					// are the after-impact countdown handled in the else branch near the end.
					if (ki.fmode > 0) {
						// flen counts the steps since firing. Past ShotLen the shot is reset to
						// idle, but movement and tile effects below still run once for this step;
						// the player and monster hit tests need fmode 1, so they skip it.
						if (++ki.flen > kit.ShotLen) {
							ki.flen = 0;
							ki.fmode = 0;
							if (TEST > 0)
								Report("Shot len 48 stop");
						}
						// If FreeWay8 is nonzero for the shot's own tile, the far else below ends
						// the shot there and tries to open doors. If it is 0 here but 2 or more
						// one tile ahead, the nearer else ends the shot against that next tile.
						if (FreeWay8(ki.fx, ki.fy, ki.fdir, false) == 0) {
							if (FreeWay8(ki.fx + dirx[ki.fdir], ki.fy + diry[ki.fdir], ki.fdir, false) < 2) {
								// The pixel offset grows by direction times speed; for example
								// ShotSpeed 8 and SpeedFactor 1 give fdx 8, 16, 24, 32, and on the
								// fourth step fx moves one tile and fdx returns to 0.
								ki.fdx += ((dirx[ki.fdir] * kit.ShotSpeed) * SpeedFactor);
								ki.fdy += ((diry[ki.fdir] * kit.ShotSpeed) * SpeedFactor);
								// A crossing resets the offset to 0 instead of keeping the
								// remainder, so the shot always sits exactly on a tile edge after
								// moving a whole tile; the tile-entry test and the sound update
								// below depend on fdx and fdy both being 0.
								if (ki.fdx >= 32) {
									ki.fdx = 0;
									ki.fx++;
								}
								if (ki.fdx <= 32 * -1) {
									ki.fdx = 0;
									ki.fx--;
								}
								if (ki.fdy >= 32) {
									ki.fdy = 0;
									ki.fy++;
								}
								if (ki.fdy <= 32 * -1) {
									ki.fdy = 0;
									ki.fy--;
								}
								// Runs only when the shot has just arrived on a tile whose
								// foreground is nonzero and not the Idol. The four named tiles are
								// swapped for their CircleShotY variants and the shot flies on.
								if (ki.fdx == 0 && ki.fdy == 0 && ((int)gameBoard[ki.fx, ki.fy].Foreground > 0) && (gameBoard[ki.fx, ki.fy].Foreground != TileIndex.Idol)) {
									if (gameBoard[ki.fx, ki.fy].Foreground == TileIndex.Bars) {
										gameBoard[ki.fx, ki.fy].Foreground = TileIndex.BarsCircleShotY;
									} else if (gameBoard[ki.fx, ki.fy].Foreground == TileIndex.Stone3) {
										gameBoard[ki.fx, ki.fy].Foreground = TileIndex.Stone3CircleShotY;
									} else if (gameBoard[ki.fx, ki.fy].Foreground == TileIndex.Stone5) {
										gameBoard[ki.fx, ki.fy].Foreground = TileIndex.Stone5CircleShotY;
									} else if (gameBoard[ki.fx, ki.fy].Foreground == TileIndex.Earth) {
										gameBoard[ki.fx, ki.fy].Foreground = TileIndex.EarthCircleShotY;
									} else if (((int)gameBoard[ki.fx, ki.fy].Foreground < 2626) || ((int)gameBoard[ki.fx, ki.fy].Foreground > 2700)) {
										if (((int)gameBoard[ki.fx, ki.fy].Foreground < 526) || ((int)gameBoard[ki.fx, ki.fy].Foreground > 594)) {
											if (((int)gameBoard[ki.fx, ki.fy].Foreground < 3961) || ((int)gameBoard[ki.fx, ki.fy].Foreground > 4050)) {
												// Any other foreground is cleared and the shot ends
												// with fmode -1.
												ki.fmode = -1;
												// Values 353 to 364 also play a hint sound, once
												// only, because bShootHint is cleared.
												if ((((int)gameBoard[ki.fx, ki.fy].Foreground > 352) && ((int)gameBoard[ki.fx, ki.fy].Foreground < 365)) && bShootHint) {
													bShootHint = false;
													PlayFightSound(ki.x, ki.y, 34);
												}
												gameBoard[ki.fx, ki.fy].Foreground = TileIndex.None;
											}
										}
									}
								}
								// Builds the shot's hit box in board pixels as tile * 32 + offset,
								// inset by direction. For example fx 3, fdx 8 and fdir 0 give sx1
								// = 96 + 8 + 15 = 119 and sx2 = 121.
								sx1 = sx2 = sy1 = sy2 = 0;
								sx1 = sx2 = ki.fx * 32 + ki.fdx;
								sy1 = sy2 = ki.fy * 32 + ki.fdy;
								// Directions 0, 2, 4 and 6 get a narrow box along the line of
								// travel; every other fdir value uses the square from +4 to +28 on
								// both axes.
								switch (ki.fdir) {
									case 0:
										sx1 = sx1 + 15;
										sx2 = sx2 + 17;
										sy1 = sy1 + 4;
										sy2 = sy2 + 15;
										break;
									case 2:
										sx1 = sx1 + 16;
										sx2 = sx2 + 27;
										sy1 = sy1 + 12;
										sy2 = sy2 + 15;
										break;
									case 4:
										sx1 = sx1 + 15;
										sx2 = sx2 + 17;
										sy1 = sy1 + 17;
										sy2 = sy2 + 27;
										break;
									case 6:
										sx1 = sx1 + 4;
										sx2 = sx2 + 21;
										sy1 = sy1 + 12;
										sy2 = sy2 + 15;
										break;
									default:
										sx1 = sx1 + 4;
										sx2 = sx2 + 28;
										sy1 = sy1 + 4;
										sy2 = sy2 + 28;
										break;
								}
								// Player-against-player tests run in deathmatch, or while
								// bDeathMatchHint is set so that the first hit can start
								// deathmatch.
								if (bDeathMatch || bDeathMatchHint) {
									for (i = 0; i < PlayerMax; i++) {
										if (i != j) {
											kp = (PlayerTyp) Player[i];
											if (kp.Modus == 3) {
												if (kp.fmode == 1) {
													// Builds the other player's shot box the same way as
													// this one, except that direction 6 spans +4 to +13
													// in x and +14 to +15 in y.
													ox1 = ox2 = oy1 = oy2 = 0;
													ox1 = ox2 = kp.fx * 32 + kp.fdx;
													oy1 = oy2 = kp.fy * 32 + kp.fdy;
													switch (kp.fdir) {
														case 0:
															ox1 = ox1 + 15;
															ox2 = ox2 + 17;
															oy1 = oy1 + 4;
															oy2 = oy2 + 15;
															break;
														case 2:
															ox1 = ox1 + 16;
															ox2 = ox2 + 27;
															oy1 = oy1 + 12;
															oy2 = oy2 + 15;
															break;
														case 4:
															ox1 = ox1 + 15;
															ox2 = ox2 + 17;
															oy1 = oy1 + 17;
															oy2 = oy2 + 27;
															break;
														case 6:
															ox1 = ox1 + 4;
															ox2 = ox2 + 13;
															oy1 = oy1 + 14;
															oy2 = oy2 + 15;
															break;
														default:
															ox1 = ox1 + 4;
															ox2 = ox2 + 28;
															oy1 = oy1 + 4;
															oy2 = oy2 + 28;
															break;
													}
													// The boxes overlap when neither lies wholly left,
													// right, above or below the other, with touching
													// edges counting; x spans 119–121 and 121–130
													// overlap.
													if (sx1 <= ox2 && sx2 >= ox1 && sy2 >= oy1 && sy1 <= oy2) {
														// A duel ends both shots. It also stops the other
														// player's shot sound, and a failure while stopping
														// only drops the sound handle.
														ki.fmode = -1;
														kp.fmode = -1;
														if (TEST > 0)
															Report("DuelShot!");
														try {
															if ((kp.ShoundSound >= 0) && (GetSoundlistCount() > kp.ShoundSound)) {
																StopSound(kp.ShoundSound);
																kp.ShoundSound = -1;
															}
														} catch {
															kp.ShoundSound = -1;
														}
														Player[i] = kp;
													}
												}
												// The other player's second projectile (rx/ry, live
												// while rmode is 1) is tested the same way; its box
												// shape follows kp.fdir, and a collision ends both
												// projectiles.
												if (kp.rmode == 1) {
													ox1 = ox2 = oy1 = oy2 = 0;
													ox1 = ox2 = kp.rx * 32 + kp.rdx;
													oy1 = oy2 = kp.ry * 32 + kp.rdy;
													switch (kp.fdir) {
														case 0:
															ox1 = ox1 + 15;
															ox2 = ox2 + 17;
															oy1 = oy1 + 4;
															oy2 = oy2 + 15;
															break;
														case 2:
															ox1 = ox1 + 16;
															ox2 = ox2 + 27;
															oy1 = oy1 + 12;
															oy2 = oy2 + 15;
															break;
														case 4:
															ox1 = ox1 + 15;
															ox2 = ox2 + 17;
															oy1 = oy1 + 17;
															oy2 = oy2 + 27;
															break;
														case 6:
															ox1 = ox1 + 4;
															ox2 = ox2 + 13;
															oy1 = oy1 + 14;
															oy2 = oy2 + 15;
															break;
														default:
															ox1 = ox1 + 4;
															ox2 = ox2 + 28;
															oy1 = oy1 + 4;
															oy2 = oy2 + 28;
															break;
													}
													if (sx1 <= ox2 && sx2 >= ox1 && sy2 >= oy1 && sy1 <= oy2) {
														ki.fmode = -1;
														kp.rmode = -1;
														if (TEST > 0)
															Report("FlakShot!");
														Player[i] = kp;
													}
												}
												// The hit on the other player's body is tested only
												// while this shot is still live, so a duel or flak
												// collision just above, which set fmode to -1,
												// prevents it.
												if (ki.fmode == 1) {
													// The body box is the other player's tile inset by 3
													// pixels on each side, from +3 to +28.
													ox1 = kp.x * 32 + kp.dx + 3;
													ox2 = kp.x * 32 + kp.dx + 28;
													oy1 = kp.y * 32 + kp.dy + 3;
													oy2 = kp.y * 32 + kp.dy + 28;
													if (sx1 <= ox2 && sx2 >= ox1 && sy1 <= oy2 && sy2 >= oy1) {
														ki.fmode = -1;
														// In hint mode the first body hit starts deathmatch:
														// it sets DeathMatchCtr to 500 and clears the hint.
														// Damage below still needs bDeathMatch, so this hit
														// does none.
														if (bDeathMatchHint && !bDeathMatch) {
															DeathMatchCtr = 500;
															bDeathMatchHint = false;
															PlayFightSound(kp.x, kp.y, 93);
														}
														// Damage applies only in deathmatch and when the
														// target's PvsPImunCtr is 0 or less; otherwise a
														// different sound plays and, in test mode, the
														// immunity counter is reported.
														if ((kp.PvsPImunCtr <= 0) && bDeathMatch) {
															// A life is lost only when a hit lands while Power
															// is already 0 or less; the hit that lowers Power to
															// 0 or below only deals damage.
															if (kp.Power > 0) {
																// For example Weapon 1, BaseDamage 2 and Multishot 1
																// give (1 + 1) * 2 * 1 = 4.
																dmg = ((1 + ki.Weapon) * kit.BaseDamage) * ki.Multishot;
																// The shield absorbs first: ShieldPower 3 against
																// dmg 4 leaves ShieldPower 0 and dmg 1, while
																// ShieldPower 6 would drop to 2 and take all of it.
																// The shield sound plays only when ShieldCtr was 0.
																if (kp.ShieldPower > 0) {
																	if (kp.ShieldPower >= dmg) {
																		kp.ShieldPower -= dmg;
																		dmg = 0;
																	} else {
																		dmg -= kp.ShieldPower;
																		kp.ShieldPower = 0;
																	}
																	if (kp.ShieldCtr == 0) {
																		PlayFightSound(kp.x, kp.y, 44);
																	}
																	kp.ShieldCtr = 1;
																	kp.ShieldDir = kp.dir;
																}
																if (dmg > 0) {
																	kp.HitAnimat = 1;
																	kp.Power -= dmg;
																	// Power modulo 3 picks one of three hit sounds. Once
																	// Power is negative, C# gives a remainder of -1 or
																	// -2, no case matches and no sound plays.
																	switch (kp.Power % 3) {
																		case 0:
																			PlayFightSound(kp.x, kp.y, 30);
																			break;
																		case 1:
																			PlayFightSound(kp.x, kp.y, 38);
																			break;
																		case 2:
																			PlayFightSound(kp.x, kp.y, 39);
																			break;
																	}
																	// The low-health sound plays once, when Power falls
																	// below 3 while bLowHealthHint is still set.
																	if ((kp.Power < 3) && kp.bLowHealthHint) {
																		kp.bLowHealthHint = false;
																		PlayFightSound(kp.x, kp.y, 35);
																	}
																}
																Player[i] = kp;
															} else {
																// Death: the player gets Modus 4 and Power 10 and
																// loses one Live, and ShowWorriors is told about it.
																PlayFightSound(kp.x, kp.y, 78);
																kp.Modus = 4;
																kp.Power = 10;
																kp.Live--;
																ShowWorriors(i);
																// Held keys are dropped as one foreground tile, but
																// only onto an empty tile. For example Keys 7 writes
																// 2632 and leaves Keys 2; Keys 4 writes 2629 and
																// leaves 0.
																if ((kp.Keys > 0) && (gameBoard[kp.x, kp.y].Foreground == TileIndex.None)) {
																	gameBoard[kp.x, kp.y].Foreground = (ClientGUI1.TileIndex) (2625 + kp.Keys);
																	// Plays one sound for each key dropped.
																	for (l = 0; l < kp.Keys; l++) {
																		PlayFightSound(kp.x, kp.y, 31);
																	}
																	if (kp.Keys > 5) {
																		kp.Keys -= 5;
																	} else {
																		kp.Keys = 0;
																	}
																}
																// With lives left and a stored point (wpx and wpy
																// both above 0), the player reappears there with
																// zero offsets and Modus 3; otherwise Modus stays 4.
																if (((kp.Live > 0) && (kp.wpx > 0)) && (kp.wpy > 0)) {
																	kp.x = kp.wpx;
																	kp.y = kp.wpy;
																	kp.dx = 0;
																	kp.dy = 0;
																	kp.Modus = 3;
																	Report("Multiplayer");
																}
																// The victim's shot and CountDown are reset whether
																// or not they respawn.
																kp.fmode = 0;
																kp.CountDown = 0;
																if (TEST > 0) {
																	Report("Player " + (i + 1) + " hit");
																}
																PlayFightSound(kp.x, kp.y, 6);
																Player[i] = kp;
															}
														} else {
															if (TEST > 0) {
																Report("Player " + (i + 1) + " Imun:" + kp.PvsPImunCtr);
															}
															PlayFightSound(kp.x, kp.y, 5);
														}
													}
												}
											}
										}
									}
								}
								// Monster hits are tested only if the shot is still live after the
								// player checks. The loop does not stop when fmode becomes -1 on a
								// hit, so every monster whose box overlaps the shot in this step
								// is hit, and k counts those killed.
								if (ki.fmode == 1) {
									k = 0;
									for (l = 0; l < MonsterMax; l++) {
										km = (MonsterTyp) Monster[l];
										// Only monsters on the current Level and in Modus 0 or 11
										// can be hit.
										if (km.lvl == Level) {
											if ((km.Modus == 0) || (km.Modus == 11)) {
												TMonsterTyp kpt = ((TMonsterTyp) MT[km.Typ]);
												ox1 = km.x * 32 + km.dx + 3;
												ox2 = km.x * 32 + km.dx + 28;
												oy1 = km.y * 32 + km.dy + 3;
												oy2 = km.y * 32 + km.dy + 28;
												// Monster types two tiles tall or wide get their box
												// stretched by 32 pixels downward or rightward.
												if (kpt.h == 2) {
													oy2 += 32;
												}
												if (kpt.w == 2) {
													ox2 += 32;
												}
												if (sx1 <= ox2 && sx2 >= ox1 && sy1 <= oy2 && sy2 >= oy1) {
													km.StealthCtr = 0;
													// Armor is subtracted before Multishot, and the
													// result is at least 1. For example Weapon 0,
													// BaseDamage 2 and Armor 5 give 2 - 5 = -3, which is
													// raised to 1.
													dmg = ((ki.Weapon + 1) * (kit.BaseDamage) - kpt.Armor) * ki.Multishot;
													if (dmg < 1) {
														dmg = 1;
													}
													km.Power = (km.Power - dmg);
													// Aggro grows by an amount chosen by LevelTyp;
													// LevelTyp 2 and any type without a case add
													// nothing. The result is then capped at Dungeon +
													// 43, so in Dungeon 5 the cap is 48.
													switch (kpt.LevelTyp) {
														case 1:
															km.Aggro = (km.Aggro + 1);
															break;
														case 2:
															km.Aggro = (km.Aggro + 0);
															break;
														case 3:
															km.Aggro = (km.Aggro + 2);
															break;
														case 4:
															km.Aggro = (km.Aggro + 3);
															break;
														case 5:
															km.Aggro = (km.Aggro + 5);
															break;
														case 7:
															km.Aggro = (km.Aggro + 4);
															break;
													}
													if (km.Aggro > Dungeon + 43) {
														km.Aggro = Dungeon + 43;
													}
													ki.fmode = -1;
													// A monster with rebirths left is restored to its
													// type's Live and put in Modus 9. When that Live is
													// at least 1, the death block below is skipped.
													if ((km.Power < 1) && (km.RebirthCtr > 0)) {
														km.Power = (kpt.Live);
														km.RebirthCtr = (km.RebirthCtr - 1);
														km.CountDown = 0;
														km.Modus = 9;
														PlayFightSound(km.x, km.y, 47);
													}
													// Death: Modus 1, or Modus 8 for types that
													// detonate, with power, bite and CountDown cleared.
													if (km.Power < 1) {
														bool bGold = false;
														km.Power = 0;
														km.Modus = 1;
														km.bBite = false;
														km.CountDown = 0;
														if (kpt.bDetonation) {
															km.CountDown = 0;
															km.Modus = 8;
														}
														// LevelTyp 4 monsters other than type 147 may leave
														// a gold tile; the roll happens in the drop block
														// below.
														if ((kpt.LevelTyp == 4) && (km.Typ != 147)) {
															bGold = true;
														}
														// Type 3 stops its looping sound and sets double
														// score for 120. From Dungeon 2 on, a coin flip
														// (always in Dungeon 2 and 19) raises bWizard and
														// moves it to Modus 2 instead of Modus 4.
														switch (km.Typ) {
															case 3:
																bGold = true;
																if ((WorlukSound >= 0) && (GetSoundlistCount() > WorlukSound)) {
																	StopSound(WorlukSound);
																	WorlukSound = -1;
																}
																PlayFightSound(km.x, km.y, 10);
																if (TEST > 0) {
																	Report("Double Score");
																}
																for (n = 0; n < 5; n++) {
																	RadarHeader[n, 0] = (245 + n);
																}
																iDoubleScore = 120;
																bDSD = true;
																km.CountDown = 100;
																km.Modus = 4;
																if (Dungeon > 1) {
																	if (((RandNext(2)) == 0) || (Dungeon == 2) || (Dungeon == 19)) {
																		bWizard = true;
																		km.Modus = 2;
																		km.CountDown = 0;
																	}
																}
																break;
															// Type 4 rewrites the ground tiles at x 5 to 9 on
															// row 7 with 276 to 280 and sets double score for
															// 180.
															case 4:
																bGold = true;
																PlayFightSound(km.x, km.y, 19);
																for (n = 0; n < 5; n++) {
																	gameBoard[5 + n, 7].Ground = (TileIndex) (276 + n);
																}
																iDoubleScore = 180;
																bWorlord = true;
																km.CountDown = 100;
																km.Modus = 4;
																break;
														}
														// The high-score event fires when the shooter's
														// score passes a positive HiScoreEntry. Setting
														// HiScoreEntry to -1 keeps it from firing again.
														if ((ki.Score > HiScoreEntry) && (HiScoreEntry > 0)) {
															PlayFightSound(ki.x, ki.y, (int)SoundFile.KK_Shield);
															HiScoreEntry = -1;
															bHighScoreReached = true;
															HighScoreReachedCtr = 1;
															HighScoreReachedPl = j;
															PlayFightSound(ki.x, ki.y, (int)SoundFile.KK_Shield);
														}
														// Monsters created by spawning give no experience
														// and, further down, no drops.
														if (km.Spawned == 0) {
															ki.xp = (ki.xp + GetXP(ki.Rank, kpt.LevelMin, kpt.LevelTyp));
														}
														km.fmode = -1;
														MonsterCtr++;
														k++;
														if (DETAIL > 2) {
															Report(MonsterCtr + ". Monster hit.");
														}
														PlayFightSound(km.x, km.y, 4);
														if (kpt.bBoss) {
															PlayFightSound(km.x, km.y, 78);
														}
														// A spawner's FireCtr is decremented on death, and
														// it spawns only when FireCtr reaches 0 or less.
														if (kpt.bSpawnOnDamage) {
															if (((km.FireCtr = km.FireCtr - 1)) <= 0) {
																MonsterTyp NewMonster;
																TMonsterTyp nmpt;
																int ia, jn, rd, pc, ni, st;
																// At least one attempt is made; SpawnAmount sets the
																// number of attempts when positive.
																ia = 1;
																if (kpt.SpawnAmount > 0) {
																	ia = kpt.SpawnAmount;
																}
																jn = 0;
																for (rd = 0; rd < ia; rd++) {
																	pc = RandNext(8);
																	// Each attempt picks one random neighbouring
																	// direction and needs that cell's Ground and Middle
																	// to be 0 and no monster there. A failed attempt is
																	// used up and not retried.
																	if ((gameBoard[km.x + dirx[pc], km.y + diry[pc]].Ground == 0) && (gameBoard[km.x + dirx[pc], km.y + diry[pc]].Middle == 0)) {
																		NewMonster = new MonsterTyp();
																		NewMonster.Typ = (kpt.SpawnTyp);
																		nmpt = ((TMonsterTyp) MT[NewMonster.Typ]);
																		// Starting aggro is 4 + SuperAggro + Dungeon, capped
																		// at 64 before StartAggro is added, so the final
																		// value can exceed 64. For example SuperAggro 0 and
																		// Dungeon 5 give 9 plus StartAggro.
																		NewMonster.Aggro = (4 + SuperAggro + Dungeon);
																		if (NewMonster.Aggro > 64) {
																			NewMonster.Aggro = 64;
																		}
																		NewMonster.OldDir = pc;
																		NewMonster.dir = pc;
																		NewMonster.x = (km.x + dirx[pc]);
																		NewMonster.y = (km.y + diry[pc]);
																		NewMonster.dy = NewMonster.dx = 0;
																		NewMonster.Power = (nmpt.Live);
																		NewMonster.Aggro = (NewMonster.Aggro + nmpt.StartAggro);
																		NewMonster.RebirthCtr = nmpt.RebirthCtr;
																		NewMonster.Modus = 6;
																		NewMonster.CountDown = 0;
																		NewMonster.Spawned = 1;
																		if (NoMonster(NewMonster.x, NewMonster.y)) {
																			NewMonster.lvl = Level;
																			ni = Monster.Add(NewMonster);
																			CheckMob(ni);
																			if (DETAIL > 0) {
																				Report("Spawn");
																			}
																			// Spawn delay: a SpawnTimer under 110 is replaced by
																			// 150, and then Dungeon * 5 is subtracted. It is
																			// halved when km.Power is below half the spawned
																			// type's Live, and it never goes below 32. For
																			// example SpawnTimer 200 in Dungeon 4 gives 180, or
																			// 90 when halved.
																			st = kpt.SpawnTimer;
																			if (st < 110) {
																				Report("SpawnTime!");
																				st = 150;
																			}
																			km.FireCtr = st - (Dungeon * 5);
																			if (km.Power < nmpt.Live / 2) {
																				km.FireCtr = km.FireCtr / 2;
																			}
																			if (km.FireCtr < 32) {
																				km.FireCtr = 32;
																			}
																			// Only the first successful spawn of a batch plays a
																			// sound, chosen by the spawner's type or by the
																			// traits of the spawned type.
																			if (++jn == 1) {
																				if (km.Typ == 29) {
																					PlayFightSound(km.x, km.y, (int)SoundFile.KK_Thunder);
																				} else if (km.Typ == 25) {
																					PlayFightSound(km.x, km.y, 45);
																				} else if (nmpt.bUndead) {
																					PlayFightSound(km.x, km.y, 47);
																				} else if (nmpt.bHuman) {
																					PlayFightSound(km.x, km.y, 79);
																				} else if ((nmpt.Live > 1) || (ia > 2)) {
																					PlayFightSound(km.x, km.y, 57);
																				} else {
																					PlayFightSound(km.x, km.y, 90);
																				}
																			}
																		}
																	}
																}
															}
														}
														// Drops are skipped for the monsters whose indices
														// are stored as RedKeyMonster and QuestItemMonster.
														if ((l != RedKeyMonster) && (l != QuestItemMonster)) {
															// A non-spawned monster with a DropRate rolls 0 in
															// DropRate for loot. Loot lands only if the tile's
															// foreground is empty or a health, mana or flak pot.
															// A failed roll gives gold, except for buildings and
															// ball traps.
															if ((km.Spawned == 0) && kpt.DropRate > 0 && (0 == (RandNext(kpt.DropRate)))) {
																px2 = km.x;
																py2 = km.y;
																if (
																    ((gameBoard[px2, py2].Foreground == 0)
								  || gameBoard[px2, py2].Foreground == TileIndex.HealthPot
								  || gameBoard[px2, py2].Foreground == TileIndex.ManaPot
								  || gameBoard[px2, py2].Foreground == TileIndex.FlakPot
								  ) ) {
																	DropLoot(px2, py2);
																}
															} else if (km.Spawned == 0 && (kpt.DropRate > 0 && (!kpt.bBuilding && !kpt.bBallTrap))) {
																DropGold(kpt.Score, km.x, km.y);
															}
															// Type 73 also has a 1-in-4 RandNext roll to leave
															// foreground 414 on its tile.
															if (km.Typ == 73) {
																if ((0 == RandNext(4))) {
																	gameBoard[km.x, km.y].Foreground = (TileIndex) 414;
																}
															}
															// The gold roll uses RandNext(2) for type 3 and
															// RandNext(5) otherwise, and the tile is placed only
															// if the Middle layer is empty.
															if (bGold) {
																px2 = km.x;
																py2 = km.y;
																if (km.Typ == 3) {
																	bGold = (0 == RandNext(2));
																} else {
																	bGold = (0 == RandNext(5));
																}
																if (bGold && (gameBoard[px2, py2].Middle == 0)) {
																	gameBoard[px2, py2].Middle = (TileIndex) 594;
																}
															}
														}
													} else {
														// A monster that survives gets its hit animation if
														// its type has one, plus a sound chosen by LevelTyp.
														// For LevelTyp 1 to 3 the sound varies with the
														// monster's index l.
														if (kpt.AnimationHitLength > 0) {
															km.HittedCtr = 1;
														}
														if ((kpt.LevelTyp == 4)) {
															switch ((km.Power + l) % 3) {
																case 0:
																	PlayFightSound(km.x, km.y, 30);
																	break;
																case 1:
																	PlayFightSound(km.x, km.y, 38);
																	break;
																case 2:
																	PlayFightSound(km.x, km.y, 39);
																	break;
															}
														}
														if ((kpt.LevelTyp == 1)) {
															PlayFightSound(km.x, km.y, 62 + (l % 4));
														}
														if (((kpt.LevelTyp == 2) && kpt.bSkelleton)) {
															PlayFightSound(km.x, km.y, 62 + (l % 4));
														}
														if ((kpt.LevelTyp == 3)) {
															PlayFightSound(km.x, km.y, 62 + (l % 3));
														}
														if ((kpt.LevelTyp == 5)) {
															PlayFightSound(km.x, km.y, 43);
														}
													}
													// The monster is stored back after every hit, and
													// nearby monsters on its level are alarmed whether
													// it died or not.
													Monster[l] = km;
													AlarmMobs(km.x, km.y, km.lvl);
												}
											}
										}
									}
									// k kills in one step: 2 makes a size-1 crater, 3 or 4 a
									// size-2 crater, 5 to 7 a size-3 crater; 8 or more only plays
									// a sound, and a single kill does nothing here.
									if (k == 2) {
										PlayFightSound(ki.fx, ki.fy, 2);
										Crater(ki.fx, ki.fy, 1);
									}
									if (((k > 2) && (k <= 4))) {
										PlayFightSound(ki.fx, ki.fy, 14);
										Crater(ki.fx, ki.fy, 2);
									}
									if (k >= 8) {
										PlayFightSound(ki.fx, ki.fy, 15);
									} else if (k >= 5) {
										PlayFightSound(ki.fx, ki.fy, 79);
										Crater(ki.fx, ki.fy, 3);
									}
								}
								// While the shot flies, its sound follows it only when it sits
								// exactly on a tile. A stale handle is dropped, and so is one
								// whose update throws.
								if (ki.fmode == 1) {
									try {
										if ((ki.fdx == 0) && (ki.fdy == 0)) {
											if ((ki.ShoundSound >= 0) && (GetSoundlistCount() > ki.ShoundSound)) {
												ControlSound(ki.fx, ki.fy, ki.ShoundSound, ki.ShotFrequency);
											} else {
												ki.ShoundSound = -1;
											}
										}
									} catch {
										ki.ShoundSound = -1;
										if (TEST > 0) {
											Report("Exception Sound Effect");
										}
									}
								}
							} else {
								// The way ahead is blocked: the shot ends, and the cell one step
								// ahead is checked for breakable tiles.
								ki.fmode = -1;
								if (((ki.fx + dirx[ki.fdir]) >= 0) && ((ki.fy + diry[ki.fdir]) >= 0) && ((ki.fx + dirx[ki.fdir]) < MAX_Lab) && ((ki.fy + diry[ki.fdir]) < MAX_Lab)) {
									if (gameBoard[ki.fx + dirx[ki.fdir], ki.fy + diry[ki.fdir]].Middle == TileIndex.DoorGreyS) {
										Report("Grey Door shot");
										tx = ki.fx + dirx[ki.fdir];
										ty = ki.fy + diry[ki.fdir];
										// Walks left to the first cell of the horizontal grey door
										// and then clears rightward to its end, so hitting any
										// cell opens the whole door.
										for (; gameBoard[tx - 1, ty].Middle == TileIndex.DoorGreyS; tx--)
											;
										for (; gameBoard[tx, ty].Middle == TileIndex.DoorGreyS; tx++) {
											gameBoard[tx, ty].Middle = TileIndex.None;
										}
										PlayFightSound(ki.fx, ki.fy, 32);
									}
									// Same for a vertical grey door: walk up to its top, then
									// clear downward.
									if (gameBoard[ki.fx + dirx[ki.fdir], ki.fy + diry[ki.fdir]].Middle == TileIndex.DoorGreyN) {
										Report("Grey Door2 shot");
										tx = ki.fx + dirx[ki.fdir];
										ty = ki.fy + diry[ki.fdir];
										for (; gameBoard[tx, ty - 1].Middle == TileIndex.DoorGreyN; ty--)
											;
										for (; gameBoard[tx, ty].Middle == TileIndex.DoorGreyN; ty++) {
											gameBoard[tx, ty].Middle = TileIndex.None;
										}
										PlayFightSound(ki.fx, ki.fy, 32);
									}
								}
								if (((ki.fx + dirx[ki.fdir]) >= 0) && ((ki.fy + diry[ki.fdir]) >= 0) && ((ki.fx + dirx[ki.fdir]) < MAX_Lab) && ((ki.fy + diry[ki.fdir]) < MAX_Lab)) {
									// Green doors open the same way but need GreenKeys, and one
									// key is used per door opened.
									if (gameBoard[ki.fx + dirx[ki.fdir], ki.fy + diry[ki.fdir]].Middle == TileIndex.DoorGreenS && ki.GreenKeys > 0) {
										Report("Green Door shot");
										tx = ki.fx + dirx[ki.fdir];
										ty = ki.fy + diry[ki.fdir];
										for (; gameBoard[tx - 1, ty].Middle == TileIndex.DoorGreenS; tx--)
											;
										for (; gameBoard[tx, ty].Middle == TileIndex.DoorGreenS; tx++) {
											gameBoard[tx, ty].Middle = TileIndex.None;
										}
										PlayFightSound(ki.fx, ki.fy, 32);
										ki.GreenKeys--;
									}
									if (gameBoard[ki.fx + dirx[ki.fdir], ki.fy + diry[ki.fdir]].Middle == TileIndex.DoorGreenN && ki.GreenKeys > 0) {
										Report("Green Door2 shot");
										tx = ki.fx + dirx[ki.fdir];
										ty = ki.fy + diry[ki.fdir];
										for (; gameBoard[tx, ty - 1].Middle == TileIndex.DoorGreenN; ty--)
											;
										for (; gameBoard[tx, ty].Middle == TileIndex.DoorGreenN; ty++) {
											gameBoard[tx, ty].Middle = TileIndex.None;
										}
										PlayFightSound(ki.fx, ki.fy, 32);
										ki.GreenKeys--;
									}
								}
								// Each breakable tile below is removed and sets fmode -3, which
								// starts a longer countdown. The shot is moved onto the broken
								// tile, so the ending is shown there.
								if (((ki.fx + dirx[ki.fdir]) >= 0) && ((ki.fy + diry[ki.fdir]) >= 0)) {
									if ((gameBoard[ki.fx + dirx[ki.fdir], ki.fy + diry[ki.fdir]].Middle == TileIndex.LogN) || (gameBoard[ki.fx + dirx[ki.fdir], ki.fy + diry[ki.fdir]].Middle == TileIndex.LogS)) {
										PlayFightSound(ki.fx, ki.fy, 43);
										px2 = (ki.fx + dirx[ki.fdir]);
										py2 = (ki.fy + diry[ki.fdir]);
										gameBoard[px2, py2].Middle = TileIndex.None;
										ki.fmode = -3;
										ki.fx = (px2);
										ki.fdx = 0;
										ki.fy = (py2);
										ki.fdy = 0;
										// Chance chain: loot on 1 in 5; if that fails, gold on 1
										// in 5; if that also fails, a monster on 1 in 5.
										if ((0 == RandNext(5))) {
											DropLoot(px2, py2);
										} else if ((0 == RandNext(5))) {
											DropGold(RandNext(50), px2, py2);
										} else if ((0 == RandNext(5))) {
											MonsterTyp Monst = new MonsterTyp();
											// The type alternates every four rounds: Round 0–3
											// gives 17, Round 4–7 gives 18.
											Monst.Typ = 17 + ((Round / 4) % 2);
											Monst.x = px2;
											Monst.y = py2;
											// Adding 4 modulo 8 turns the shot's direction around,
											// so the new monster faces back along the shot's path;
											// fdir 2 gives 6.
											Monst.dir = (ki.fdir + 4) % 8;
											Monst.Modus = 7;
											Monst.Power = 2;
											Monst.lvl = Level;
											Monst.Aggro = Dungeon * 2 + 1;
											Monster.Add(Monst);
										}
									}
									// Skull stones follow the same pattern as logs with 1-in-4
									// rolls and a fixed monster type.
									if (gameBoard[ki.fx + dirx[ki.fdir], ki.fy + diry[ki.fdir]].Middle == TileIndex.SkullStoneN) {
										PlayFightSound(ki.fx, ki.fy, 43);
										px2 = (ki.fx + dirx[ki.fdir]);
										py2 = (ki.fy + diry[ki.fdir]);
										gameBoard[px2, py2].Middle = TileIndex.None;
										ki.fmode = -3;
										ki.fx = (px2);
										ki.fdx = 0;
										ki.fy = (py2);
										ki.fdy = 0;
										if ((0 == RandNext(4))) {
											DropLoot(px2, py2);
										} else if ((0 == RandNext(4))) {
											DropGold(RandNext(10), px2, py2);
										} else if ((0 == RandNext(4))) {
											MonsterTyp Monst = new MonsterTyp();
											Monst.Typ = 46;
											Monst.x = px2;
											Monst.y = py2;
											Monst.dir = (ki.fdir + 4) % 8;
											Monst.Modus = 7;
											Monst.Power = 2;
											Monst.lvl = Level;
											Monst.Aggro = Dungeon * 2 + 2;
											Monster.Add(Monst);
										}
									}
									// The three stone-bridge tiles give only gold, with the
									// RandNext bound rising from 20 to 30 to 50.
									if (gameBoard[ki.fx + dirx[ki.fdir], ki.fy + diry[ki.fdir]].Middle == TileIndex.StoneBridgeW1) {
										PlayFightSound(ki.fx, ki.fy, 43);
										px2 = (ki.fx + dirx[ki.fdir]);
										py2 = (ki.fy + diry[ki.fdir]);
										gameBoard[px2, py2].Middle = TileIndex.None;
										ki.fmode = -3;
										ki.fx = (px2);
										ki.fdx = 0;
										ki.fy = (py2);
										ki.fdy = 0;
										DropGold(RandNext(20), px2, py2);
									}
									if (gameBoard[ki.fx + dirx[ki.fdir], ki.fy + diry[ki.fdir]].Middle == TileIndex.StoneBridgeW2) {
										PlayFightSound(ki.fx, ki.fy, 43);
										px2 = (ki.fx + dirx[ki.fdir]);
										py2 = (ki.fy + diry[ki.fdir]);
										gameBoard[px2, py2].Middle = TileIndex.None;
										ki.fmode = -3;
										ki.fx = (px2);
										ki.fdx = 0;
										ki.fy = (py2);
										ki.fdy = 0;
										DropGold(RandNext(30), px2, py2);
									}
									if (gameBoard[ki.fx + dirx[ki.fdir], ki.fy + diry[ki.fdir]].Middle == TileIndex.StoneBridgeW3) {
										PlayFightSound(ki.fx, ki.fy, 43);
										px2 = (ki.fx + dirx[ki.fdir]);
										py2 = (ki.fy + diry[ki.fdir]);
										gameBoard[px2, py2].Middle = TileIndex.None;
										ki.fmode = -3;
										ki.fx = (px2);
										ki.fdx = 0;
										ki.fy = (py2);
										ki.fdy = 0;
										DropGold(RandNext(50), px2, py2);
									}
									// Pinewood and ironwood clear the foreground layer, not
									// Middle, and roll loot, gold, then a 1-in-10 monster of one
									// of three types.
									if (gameBoard[ki.fx + dirx[ki.fdir], ki.fy + diry[ki.fdir]].Foreground == TileIndex.PinewoodN) {
										PlayFightSound(ki.fx, ki.fy, 43);
										px2 = (ki.fx + dirx[ki.fdir]);
										py2 = (ki.fy + diry[ki.fdir]);
										gameBoard[px2, py2].Foreground = TileIndex.None;
										ki.fmode = -3;
										ki.fx = (px2);
										ki.fdx = 0;
										ki.fy = (py2);
										ki.fdy = 0;
										if ((0 == RandNext(3))) {
											DropLoot(px2, py2);
										} else if ((0 == RandNext(3))) {
											DropGold(RandNext(20), px2, py2);
										} else if ((0 == RandNext(10))) {
											MonsterTyp Monst = new MonsterTyp();
											switch (RandNext(3)) {
												case 0:
													Monst.Typ = 46;
													break;
												case 1:
													Monst.Typ = 14;
													break;
												case 2:
													Monst.Typ = 47;
													break;
											}
											Monst.x = px2;
											Monst.y = py2;
											Monst.dir = (ki.fdir + 4) % 8;
											Monst.Modus = 7;
											Monst.Power = 2;
											Monst.lvl = Level;
											Monst.Aggro = Dungeon * 2 + 4;
											Monster.Add(Monst);
										}
									}
									if (gameBoard[ki.fx + dirx[ki.fdir], ki.fy + diry[ki.fdir]].Foreground == TileIndex.IronwoodN) {
										PlayFightSound(ki.fx, ki.fy, 43);
										px2 = (ki.fx + dirx[ki.fdir]);
										py2 = (ki.fy + diry[ki.fdir]);
										gameBoard[px2, py2].Foreground = TileIndex.None;
										ki.fmode = -3;
										ki.fx = (px2);
										ki.fdx = 0;
										ki.fy = (py2);
										ki.fdy = 0;
										if ((0 == RandNext(2))) {
											DropLoot(px2, py2);
										} else if ((0 == RandNext(2))) {
											DropGold(RandNext(10), px2, py2);
										} else if ((0 == RandNext(10))) {
											MonsterTyp Monst = new MonsterTyp();
											switch (RandNext(3)) {
												case 0:
													Monst.Typ = 46;
													break;
												case 1:
													Monst.Typ = 14;
													break;
												case 2:
													Monst.Typ = 52 + (Dungeon / 5);
													break;
											}
											Monst.x = px2;
											Monst.y = py2;
											Monst.dir = (ki.fdir + 4) % 8;
											Monst.Modus = 7;
											Monst.Power = 2;
											Monst.lvl = Level;
											Monst.Aggro = Dungeon * 2 + 4;
											Monster.Add(Monst);
										}
									}
									// This tree is two tiles wide, from the hit cell to its right;
									// fdx 16 places the shot between the two cells, and each cell
									// rolls its own drop.
									if (gameBoard[ki.fx + dirx[ki.fdir], ki.fy + diry[ki.fdir]].Foreground == TileIndex.GoldenoakWS) {
										PlayFightSound(ki.fx, ki.fy, 43);
										px2 = (ki.fx + dirx[ki.fdir]);
										py2 = (ki.fy + diry[ki.fdir]);
										ki.fmode = -3;
										ki.fx = (px2);
										ki.fdx = 16;
										ki.fy = (py2);
										ki.fdy = 0;
										gameBoard[px2, py2].Foreground = TileIndex.None;
										gameBoard[px2 + 1, py2].Foreground = TileIndex.None;
										if ((0 == RandNext(2))) {
											DropLoot(px2, py2);
										} else if ((0 == RandNext(2))) {
											DropGold(RandNext(10), px2, py2);
										}
										if ((0 == RandNext(2))) {
											DropLoot(px2 + 1, py2);
										} else if ((0 == RandNext(3))) {
											DropGold(RandNext(20), px2 + 1, py2);
										}
									}
									// For this tile the hit cell is the right half, so the shot
									// and the second cleared cell are one tile to the left.
									if (gameBoard[ki.fx + dirx[ki.fdir], ki.fy + diry[ki.fdir]].Foreground == TileIndex.GoldenoakSE) {
										PlayFightSound(ki.fx, ki.fy, 43);
										px2 = (ki.fx + dirx[ki.fdir]);
										py2 = (ki.fy + diry[ki.fdir]);
										gameBoard[px2, py2].Foreground = TileIndex.None;
										ki.fmode = -3;
										ki.fx = (px2 - 1);
										ki.fdx = 16;
										ki.fy = (py2);
										ki.fdy = 0;
										gameBoard[px2 - 1, py2].Foreground = TileIndex.None;
										if ((0 == RandNext(2))) {
											DropLoot(px2, py2);
										} else if ((0 == RandNext(5))) {
											DropGold(RandNext(20), px2, py2);
										}
										if ((0 == RandNext(2))) {
											DropLoot(px2 - 1, py2);
										} else if ((0 == RandNext(2))) {
											DropGold(RandNext(10), px2 - 1, py2);
										}
									}
									// A 2×2 block anchored at the hit cell is cleared. The shot is
									// centred with fdx and fdy 16, each of the four cells may drop
									// loot, and a monster appears on 1 in 5.
									if (gameBoard[ki.fx + dirx[ki.fdir], ki.fy + diry[ki.fdir]].Foreground == TileIndex.GoldenoakOrever) {
										PlayFightSound(ki.fx, ki.fy, 43);
										px2 = (ki.fx + dirx[ki.fdir]);
										py2 = (ki.fy + diry[ki.fdir]);
										gameBoard[px2, py2].Foreground = TileIndex.None;
										gameBoard[px2 + 1, py2].Foreground = TileIndex.None;
										gameBoard[px2, py2 + 1].Foreground = TileIndex.None;
										gameBoard[px2 + 1, py2 + 1].Foreground = TileIndex.None;
										ki.fmode = -3;
										ki.fx = (px2);
										ki.fdx = 16;
										ki.fy = (py2);
										ki.fdy = 16;
										if ((0 == RandNext(2))) {
											DropLoot(px2, py2);
										} else if ((0 == RandNext(2))) {
											DropGold(RandNext(50), px2, py2);
										}
										if ((0 == RandNext(2))) {
											DropLoot(px2 + 1, py2);
										}
										if ((0 == RandNext(2))) {
											DropLoot(px2, py2 + 1);
										}
										if ((0 == RandNext(2))) {
											DropLoot(px2 + 1, py2 + 1);
										}
										if ((0 == RandNext(5))) {
											MonsterTyp Monst = new MonsterTyp();
											switch (RandNext(3)) {
												case 0:
													Monst.Typ = 46;
													break;
												case 1:
													Monst.Typ = 14;
													break;
												case 2:
													Monst.Typ = 83;
													break;
											}
											Monst.x = px2;
											Monst.y = py2;
											Monst.dir = (ki.fdir + 4) % 8;
											Monst.Modus = 7;
											Monst.Power = 2;
											Monst.lvl = Level;
											Monst.Aggro = Dungeon * 2 + 4;
											Monster.Add(Monst);
										}
									}
									// The hit cell is the top-right of the 2×2 block, so the
									// anchor moves one tile left.
									if (gameBoard[ki.fx + dirx[ki.fdir], ki.fy + diry[ki.fdir]].Foreground == TileIndex.HollowoakSE) {
										PlayFightSound(ki.fx, ki.fy, 43);
										px2 = (ki.fx + dirx[ki.fdir]);
										py2 = (ki.fy + diry[ki.fdir]);
										px2--;
										gameBoard[px2, py2].Foreground = TileIndex.None;
										gameBoard[px2 + 1, py2].Foreground = TileIndex.None;
										gameBoard[px2, py2 + 1].Foreground = TileIndex.None;
										gameBoard[px2 + 1, py2 + 1].Foreground = TileIndex.None;
										ki.fmode = -3;
										ki.fx = (px2);
										ki.fdx = 16;
										ki.fy = (py2);
										ki.fdy = 16;
										if ((0 == RandNext(2))) {
											DropLoot(px2, py2);
										} else if ((0 == RandNext(2))) {
											DropGold(RandNext(50), px2, py2);
										}
										if ((0 == RandNext(2))) {
											DropLoot(px2 + 1, py2);
										}
										if ((0 == RandNext(2))) {
											DropLoot(px2, py2 + 1);
										}
										if ((0 == RandNext(2))) {
											DropLoot(px2 + 1, py2 + 1);
										}
									}
									// The hit cell is the bottom-left of the 2×2 block, so the
									// anchor moves one tile up.
									if (gameBoard[ki.fx + dirx[ki.fdir], ki.fy + diry[ki.fdir]].Foreground == TileIndex.WalnutoakSE) {
										PlayFightSound(ki.fx, ki.fy, 43);
										px2 = (ki.fx + dirx[ki.fdir]);
										py2 = (ki.fy + diry[ki.fdir]);
										py2--;
										gameBoard[px2, py2].Foreground = TileIndex.None;
										gameBoard[px2 + 1, py2].Foreground = TileIndex.None;
										gameBoard[px2, py2 + 1].Foreground = TileIndex.None;
										gameBoard[px2 + 1, py2 + 1].Foreground = TileIndex.None;
										ki.fmode = -3;
										ki.fx = (px2);
										ki.fdx = 16;
										ki.fy = (py2);
										ki.fdy = 16;
										if ((0 == RandNext(2))) {
											DropLoot(px2, py2);
										} else if ((0 == RandNext(2))) {
											DropGold(RandNext(50), px2, py2);
										}
										if ((0 == RandNext(2))) {
											DropLoot(px2 + 1, py2);
										}
										if ((0 == RandNext(2))) {
											DropLoot(px2, py2 + 1);
										}
										if ((0 == RandNext(2))) {
											DropLoot(px2 + 1, py2 + 1);
										}
									}
									// Foreground 1925 is treated as the bottom-right cell of a 2×2
									// block, so the anchor moves up and left.
									if (gameBoard[ki.fx + dirx[ki.fdir], ki.fy + diry[ki.fdir]].Foreground == (TileIndex) 1925) {
										PlayFightSound(ki.fx, ki.fy, 43);
										px2 = (ki.fx + dirx[ki.fdir]);
										py2 = (ki.fy + diry[ki.fdir]);
										py2--;
										px2--;
										gameBoard[px2, py2].Foreground = TileIndex.None;
										gameBoard[px2 + 1, py2].Foreground = TileIndex.None;
										gameBoard[px2, py2 + 1].Foreground = TileIndex.None;
										gameBoard[px2 + 1, py2 + 1].Foreground = TileIndex.None;
										ki.fmode = -3;
										ki.fx = (px2);
										ki.fdx = 16;
										ki.fy = (py2);
										ki.fdy = 16;
										if ((0 == RandNext(2))) {
											DropLoot(px2, py2);
										} else if ((0 == RandNext(2))) {
											DropGold(RandNext(50), px2, py2);
										}
										if ((0 == RandNext(2))) {
											DropLoot(px2 + 1, py2);
										}
										if ((0 == RandNext(2))) {
											DropLoot(px2, py2 + 1);
										}
										if ((0 == RandNext(2))) {
											DropLoot(px2 + 1, py2 + 1);
										}
									}
									// With Weapon 0 a tile goes through one step per shot, because
									// only one branch of this chain runs: IceS becomes VortexSW,
									// then VortexSE, then None, three shots in all. A stronger
									// weapon clears VortexSW at once.
									if (gameBoard[ki.fx + dirx[ki.fdir], ki.fy + diry[ki.fdir]].Foreground == TileIndex.VortexSW) {
										PlayFightSound(ki.fx, ki.fy, 43);
										px2 = (ki.fx + dirx[ki.fdir]);
										py2 = (ki.fy + diry[ki.fdir]);
										if ((ki.Weapon == 0)) {
											gameBoard[px2, py2].Foreground = TileIndex.VortexSE;
										} else {
											gameBoard[px2, py2].Foreground = TileIndex.None;
											ki.fmode = -3;
											ki.fx = (px2);
											ki.fdx = 0;
											ki.fy = (py2);
											ki.fdy = 0;
										}
									} else if (gameBoard[ki.fx + dirx[ki.fdir], ki.fy + diry[ki.fdir]].Foreground == TileIndex.VortexSE) {
										PlayFightSound(ki.fx, ki.fy, 43);
										px2 = (ki.fx + dirx[ki.fdir]);
										py2 = (ki.fy + diry[ki.fdir]);
										gameBoard[px2, py2].Foreground = TileIndex.None;
										ki.fmode = -3;
										ki.fx = (px2);
										ki.fdx = 0;
										ki.fy = (py2);
										ki.fdy = 0;
									} else if (((int)gameBoard[ki.fx + dirx[ki.fdir], ki.fy + diry[ki.fdir]].Middle >= 1741 && (int)gameBoard[ki.fx + dirx[ki.fdir], ki.fy + diry[ki.fdir]].Middle <= 1764) ||
										((int)gameBoard[ki.fx + dirx[ki.fdir], ki.fy + diry[ki.fdir]].Middle > 18390 && (int)gameBoard[ki.fx + dirx[ki.fdir], ki.fy + diry[ki.fdir]].Middle <= 18450)) {
										PlayFightSound(ki.fx, ki.fy, 43);
										px2 = (ki.fx + dirx[ki.fdir]);
										py2 = (ki.fy + diry[ki.fdir]);
										gameBoard[px2, py2].Middle = TileIndex.None;
										ki.fmode = -3;
										ki.fx = (px2);
										ki.fdx = 0;
										ki.fy = (py2);
										ki.fdy = 0;
									} else if (gameBoard[ki.fx + dirx[ki.fdir], ki.fy + diry[ki.fdir]].Foreground == TileIndex.IceS) {
										PlayFightSound(ki.fx, ki.fy, 43);
										px2 = (ki.fx + dirx[ki.fdir]);
										py2 = (ki.fy + diry[ki.fdir]);
										gameBoard[px2, py2].Foreground = TileIndex.VortexSW;
									}
								}
								// Checks ground values 2282, 2286 and 2290 and replaces a match
								// with base + 1 + RandNext(3). The new value is below the next
								// base, so a tile changes at most once per call.
								px2 = 2282;
								for (k = 0; k < 3; k++) {
									if (((ki.fx + dirx[ki.fdir]) >= 0) && ((ki.fy + diry[ki.fdir]) >= 0) && ((ki.fx + dirx[ki.fdir]) < MAX_Lab) && ((ki.fy + diry[ki.fdir]) < MAX_Lab)) {
										if ((((int) gameBoard[ki.fx + dirx[ki.fdir], ki.fy + diry[ki.fdir]].Ground) == px2)) {
											tx = (ki.fx + dirx[ki.fdir]);
											ty = (ki.fy + diry[ki.fdir]);
											gameBoard[tx, ty].Ground = ((TileIndex) (px2 + 1 + (RandNext(3))));
											PlayFightSound(ki.fx, ki.fy, 43);
										}
									}
									px2 += 4;
								}
								// Ground values 2237, 2239 and so on up to 2249 become the next
								// even value. The results are not in the list, so a tile advances
								// only one step per call.
								if (((ki.fx + dirx[ki.fdir]) >= 0) && ((ki.fy + diry[ki.fdir]) >= 0) && ((ki.fx + dirx[ki.fdir]) < MAX_Lab) && ((ki.fy + diry[ki.fdir]) < MAX_Lab)) {
									for (k = 0; k < 7; k++) {
										i = 2237 + k * 2;
										if ((((int) gameBoard[ki.fx + dirx[ki.fdir], ki.fy + diry[ki.fdir]].Ground) == i)) {
											tx = (ki.fx + dirx[ki.fdir]);
											ty = (ki.fy + diry[ki.fdir]);
											gameBoard[tx, ty].Ground = ((TileIndex) (i + 1));
											PlayFightSound(ki.fx, ki.fy, 43);
										}
									}
								}
								// Ground values 2130–2136 or 2233–2236 get a Middle tile of 15147
								// + fdir / 2; fdir 2 gives 15148.
								if ((((ki.fx + dirx[ki.fdir]) >= 0) && ((ki.fy + diry[ki.fdir]) >= 0) && ((ki.fx + dirx[ki.fdir]) < MAX_Lab) && ((ki.fy + diry[ki.fdir]) < MAX_Lab)) && ((((((int) gameBoard[ki.fx + dirx[ki.fdir], ki.fy + diry[ki.fdir]].Ground) >= 2130) && (((int) gameBoard[ki.fx + dirx[ki.fdir], ki.fy + diry[ki.fdir]].Ground) < 2137)) || (((((int) gameBoard[ki.fx + dirx[ki.fdir], ki.fy + diry[ki.fdir]].Ground) >= 2233) && (((int) gameBoard[ki.fx + dirx[ki.fdir], ki.fy + diry[ki.fdir]].Ground) < 2237)))))) {
									tx = (ki.fx + dirx[ki.fdir]);
									ty = (ki.fy + diry[ki.fdir]);
									gameBoard[tx, ty].Middle = ((TileIndex) ((15146 + 1 + (ki.fdir / 2))));
								}
							}
						} else {
							// The shot's own tile is blocked. Doors there open only if the shot
							// has flown fewer than 25 steps (flen / ShotSpeed < 25, so under 100
							// with ShotSpeed 4) and a key is available.
							ki.fmode = -1;
							if ((((ki.flen / kit.ShotSpeed) < 25) && (gameBoard[ki.fx, ki.fy].Middle == TileIndex.DoorN)) && ki.Keys > 0) {
								Report("Door");
								ki.Keys--;
								Report("Key:" + ki.Keys);
								PlayFightSound(ki.fx, ki.fy, 32);
								gameBoard[ki.fx, ki.fy].Middle = TileIndex.None;
								gameBoard[ki.fx + 1, ki.fy].Middle = TileIndex.None;
								// DoorN is two tiles wide. The clearing walks up (stopping at row
								// 0) and then down for as long as the column at fx still holds
								// DoorN.
								for (i = 1; ((((ki.fy) >= (i))) && ((gameBoard[(ki.fx), ki.fy - i].Middle == TileIndex.DoorN))); i++) {
									gameBoard[ki.fx, ki.fy - i].Middle = TileIndex.None;
									gameBoard[ki.fx + 1, ki.fy - i].Middle = TileIndex.None;
								}
								for (i = 1; ((gameBoard[(ki.fx), ki.fy + i].Middle == TileIndex.DoorN)); i++) {
									gameBoard[ki.fx, ki.fy + i].Middle = TileIndex.None;
									gameBoard[ki.fx + 1, ki.fy + i].Middle = TileIndex.None;
								}
							}
							// DoorDwarenS is anchored on the right cell, so the pair is fx - 1 and
							// fx, and the upward and downward walks look for DoorN in the left
							// column.
							if ((((ki.flen / kit.ShotSpeed) < 25) && (gameBoard[ki.fx, ki.fy].Middle == TileIndex.DoorDwarenS)) && ki.Keys > 0) {
								Report("Door");
								ki.Keys--;
								Report("Key:" + ki.Keys);
								gameBoard[ki.fx - 1, ki.fy].Middle = TileIndex.None;
								gameBoard[ki.fx, ki.fy].Middle = TileIndex.None;
								PlayFightSound(ki.fx, ki.fy, 32);
								for (i = 1; ((((ki.fy) >= (i))) && ((gameBoard[(ki.fx - 1), ki.fy - i].Middle == TileIndex.DoorN))); i++) {
									gameBoard[ki.fx - 1, ki.fy - i].Middle = TileIndex.None;
									gameBoard[ki.fx, ki.fy - i].Middle = TileIndex.None;
								}
								for (i = 1; ((gameBoard[(ki.fx - 1), ki.fy + i].Middle == TileIndex.DoorN)); i++) {
									gameBoard[ki.fx - 1, ki.fy + i].Middle = TileIndex.None;
									gameBoard[ki.fx, ki.fy + i].Middle = TileIndex.None;
								}
							}
							// A drawbridge is two tiles tall and spreads sideways. The walk goes
							// left (stopping at column 0) and then right while DrawbridgeE
							// continues; a key is used only when one is held.
							if (((ki.flen / kit.ShotSpeed) < 25) && (gameBoard[ki.fx, ki.fy].Middle == TileIndex.DrawbridgeE)) {
								Report("Door2");
								if (ki.Keys > 0) {
									ki.Keys--;
									Report("Key:" + ki.Keys);
									PlayFightSound(ki.fx, ki.fy, 32);
									gameBoard[ki.fx, ki.fy].Middle = TileIndex.None;
									gameBoard[ki.fx, ki.fy + 1].Middle = TileIndex.None;
									for (i = 1; ((((ki.fx) >= (i))) && ((gameBoard[(ki.fx - i), ki.fy].Middle == TileIndex.DrawbridgeE))); i++) {
										gameBoard[ki.fx - i, ki.fy].Middle = TileIndex.None;
										gameBoard[ki.fx - i, ki.fy + 1].Middle = TileIndex.None;
									}
									for (i = 1; ((gameBoard[(ki.fx + i), ki.fy].Middle == TileIndex.DrawbridgeE)); i++) {
										gameBoard[ki.fx + i, ki.fy].Middle = TileIndex.None;
										gameBoard[ki.fx + i, ki.fy + 1].Middle = TileIndex.None;
									}
								}
							}
							// The west drawbridge pairs each cell with the one above it instead of
							// below.
							if (((ki.flen / kit.ShotSpeed) < 25) && (gameBoard[ki.fx, ki.fy].Middle == TileIndex.DrawbridgeW)) {
								Report("Door2b");
								if (ki.Keys > 0) {
									ki.Keys--;
									Report("Key:" + ki.Keys);
									PlayFightSound(ki.fx, ki.fy, 32);
									gameBoard[ki.fx, ki.fy - 1].Middle = TileIndex.None;
									gameBoard[ki.fx, ki.fy].Middle = TileIndex.None;
									for (i = 1; ((((ki.fx) >= (i))) && ((gameBoard[(ki.fx - i), ki.fy].Middle == TileIndex.DrawbridgeW))); i++) {
										gameBoard[ki.fx - i, ki.fy - 1].Middle = TileIndex.None;
										gameBoard[ki.fx - i, ki.fy].Middle = TileIndex.None;
									}
									for (i = 1; ((gameBoard[(ki.fx + i), ki.fy].Middle == TileIndex.DrawbridgeW)); i++) {
										gameBoard[ki.fx + i, ki.fy - 1].Middle = TileIndex.None;
										gameBoard[ki.fx + i, ki.fy].Middle = TileIndex.None;
									}
								}
							}
						}
						// Sets the sound delay only in the step where the shot went idle while
						// FireCtr is positive; the decrement below runs in the same call, so the
						// sound stops three calls later.
						if (((ki.fmode == 0) && (ki.FireCtr > 0))) {
							ki.ShotSoundCtrCtr = 4;
						}
					} else {
						// Countdown: -1 waits one call at -2 and then returns to 0. The -2 test
						// comes first, so a shot at -1 is not cleared in the same call. From -3
						// the shot passes -4, -5 and -6 and resets on reaching -7, four calls in
						// all.
						if (ki.fmode == -2) {
							ki.fmode = 0;
						}
						if (ki.fmode == -1) {
							ki.fmode = -2;
						}
						if (ki.fmode < -2) {
							ki.fmode--;
							if (ki.fmode <= -7) {
								ki.fmode = 0;
							}
						}
					}
					if (ki.ShotSoundCtrCtr > 0) {
						ki.ShotSoundCtrCtr--;
					}
					// An idle shot with no pending delay stops its sound. A stale handle, or an
					// exception while stopping, only clears the handle.
					if ((ki.fmode == 0) && (ki.ShotSoundCtrCtr == 0)) {
						try {
							if ((ki.ShoundSound >= 0) && (GetSoundlistCount() > ki.ShoundSound)) {
								StopSound(ki.ShoundSound);
								ki.ShoundSound = -1;
							}
						} catch {
							ki.ShoundSound = -1;
							if (TEST > 0) {
								Report("Exception Sound Stop");
							}
						}
					}
				}
				// Stores this player's changes, including the shot fields and score, back into
				// Player.
				Player[j] = ki;
			}
		} /* WorkLaser */
}
}
