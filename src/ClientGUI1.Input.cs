/*
 * Reads keyboard and joystick input on each call and turns it into changes to the players, the
 * game phase and the high-score table, depending on which screen is active. ReadUserInput,
 * ReadLobbyInput and ReadHiScoreInput choose a reader by bQuartett and bNetwork. Each reader first
 * calls ReadImmediateData, then tests keys with CheckKey and sticks with ReadJoyStick and its
 * getters. Per-player detrigger counters throttle repeated actions across calls, and each edited
 * PlayerTyp is written back into Player. GetLevel and SetLevel copy tile layers between Lab and
 * gameBoard, and IsLava tests a cell's floor.
 */
using System;
using System.Drawing.Drawing2D;
using System.Windows.Forms;
using System.Threading;

namespace Tribes {
	public partial class ClientGUI1 : System.Windows.Forms.Form {
		// Game Controlling
		// ============================================
		private void ReadUserInputDuo() {
			// Handles steering and firing for up to two local players during play. Input is
			// refreshed first so the key checks below see the current state. Player 1 uses its
			// keys and joystick 0, and player 2 is handled only when PlayerMax is 2.
			ReadImmediateData();

			if (CheckKey(61))
			{
				// Toggles pause, then blocks this thread for a second so that a key still held on
				// the next poll does not toggle it straight back.
				bPause = !bPause;
				Thread.Sleep(1000);
			}

			if (CheckKey(62)) {
			  // During play this only switches death match on, never off, and the one-second sleep
			  // again keeps a held key from repeating.
			  bDeathMatch = true;
			  Thread.Sleep(1000);
			}

			// Joystick Player 1
			bool bMvUp = false;
			bool bMvRi = false;
			bool bMvDn = false;
			bool bMvLe = false;
			bool bFire1 = false;
			bool bFire2 = false;

			int joyx;
			int joyy;

			// Joystick 0 is read only when JoyStickMax is at least 1. Each axis is compared with
			// the dead zone joymin, so a diagonal past it sets two flags; for example, joyx and
			// joyy both below -joymin set bMvLe and bMvUp.
			if (JoyStickMax > 0) {
				// x Achse Joy2
				ReadJoyStick(0);

				joyx = GetJoyX(0);
				joyy = GetJoyY(0);

				if (joyy < -joymin) bMvUp = true;
				if (joyy >  joymin) bMvDn = true;
				if (joyx < -joymin) bMvLe = true;
				if (joyx >  joymin) bMvRi = true;

				bFire1 = GetJoyFire1(0);
				bFire2 = GetJoyFire2(0);
			} 

			// bNotValid becomes true when the pressed direction equals the current facing and ends
			// up in p.bMove. bInvalid skips the later direction checks once a joystick direction
			// has been handled, so the stick yields at most one direction per call.
			bool bNotValid = false;
			bool bInvalid = false;
			// detrigger1 counts down once per call and is shared by steering and firing for player
			// 1. Any action reloads it to MaxTrigger, so a turn made in this call also blocks a
			// shot until the counter runs out.
			if (detrigger1 > 0) detrigger1--;
			PlayerTyp p = (PlayerTyp)Player[0];
			if ((CheckKey(200))||(CheckKey(72))||bMvUp) {
				// Pressing up is the only input that moves a player from Modus 0 to Modus 1;
				// steering and firing need Modus 3.
				if (p.Modus == 0) p.Modus = 1;
				if (p.Modus == 3) 
					if (detrigger1 == 0) {
					  if (bMvUp) bInvalid = true;
					  // Pressing toward the current facing requests forward motion. Any other
					  // direction queues a turn in dir2 instead.
					  if (p.dir == 0) {
						bNotValid = true;
					  } else {
						// New Rotate
						p.dir2 = 0;
  					    detrigger1 = MaxTrigger;
					  }
				 }
			}
			if (!bInvalid) {
				if ((CheckKey(205))||(CheckKey(77))||bMvRi) {
					if (p.Modus == 3)
						if (detrigger1 == 0) {
						  if (bMvRi) bInvalid = true;
						  if (p.dir == 1) {
							bNotValid = true;
						  } else {
							// New Rotate
							p.dir2 = 1;
							detrigger1 = MaxTrigger;
						  }
					  }
				 }
			}
			if (!bInvalid) {
				if ((CheckKey(208))||(CheckKey(80))||bMvDn) {
					if (p.Modus == 3) 
						if (detrigger1 == 0) {
						  if (bMvDn) bInvalid = true;
						  if (p.dir == 2) {
							bNotValid = true;
						  } else {
							// New Rotate
							if (p.dir2 == -1) p.dir2 = 2;
							detrigger1 = MaxTrigger;
						  }
					  }
				 }
			}
			if (!bInvalid) {
				if ((CheckKey(203))||(CheckKey(75))||bMvLe) {
					if (p.Modus == 3) 
						if (detrigger1 == 0) {
						  if (bMvLe) bInvalid = true;
						  if (p.dir == 3) {
							bNotValid = true;
						  } else {
							// New Rorate
							if (p.dir2 == -1) p.dir2 = 3;
							detrigger1 = MaxTrigger;
						  }
					  }
				 }
			}
			// A turn alone leaves bMove false, so the player rotates without moving in that call.
			p.bMove = bNotValid;

			// A shot needs Modus 3, no shot already in flight (fmode 0), FireCtr at zero and the
			// shared detrigger expired.
			if ((CheckKey(157))||(CheckKey(156))||bFire1||bFire2) {
				if ((p.Modus == 3)&&(p.fmode == 0)&&(p.FireCtr == 0)) 
					if (detrigger1 == 0) {
					// FireCtr 5 is the normal cooldown; the overheat branch below raises it to 25.
					p.FireCtr = 5;
					detrigger1 = MaxTrigger;
					if (p.ShoundSound == -1) {
						// The pitch is taken from ShotReload before it is raised; for example,
						// ShotReload 100 gives 100*100+48000 = 58000. A new sound is started only
						// when ShoundSound is -1.
						p.ShotFrequency = p.ShotReload*100 + 48000;
						p.ShoundSound = PlayFrequencySound(p.x, p.y, 11, p.ShotFrequency);
					}
					// Each shot adds 15 plus 5 per Multishot. With Multishot 1 each shot adds 20,
					// so starting from 100 the fifth shot reaches exactly 200 and the sixth
					// reaches 220, which resets ShotReload to 100, sets the 25-step cooldown and
					// plays fight sound 5.
					p.ShotReload = p.ShotReload + (15+(p.Multishot)*5);
					if (p.ShotReload>200) {
						p.ShotReload = 100;
						p.FireCtr = 25;
						PlayFightSound(p.x, p.y, 5);
					}
					if (DETAIL > 2) Report("Fire 1:" +Convert.ToString(p.ShotReload));

					// Schuss bereit 
					p.fmode = 1;
					// The shot starts at the player's position and facing. fdx and fdy are dx and
					// dy divided and then multiplied by 8; for integer values this truncates
					// toward zero to a multiple of 8, so 13 gives 8 and -13 gives -8.
					p.fx = p.x;
					p.fy = p.y;
					p.fdx = p.dx/8*8;
					p.fdy = p.dy/8*8;
					p.fdir = p.dir;
				  }
			 }
			
			// All changes made to p for player 1 are stored back into Player[0] before player 2 is
			// handled.
			Player[0] = p;
			
			if (PlayerMax == 2) {
				// Joystick Player 2
				bMvUp = false;
				bMvRi = false;
				bMvDn = false;
				bMvLe = false;
				bFire1 = false;
				bFire2 = false;
				bInvalid = false;

				// Player 2's stick is joystick 1, read only when at least two joysticks exist.
				if (JoyStickMax > 1) {
					// x Achse Joy2
					ReadJoyStick(1);

					joyx = GetJoyX(1);
					joyy = GetJoyY(1);

					if (joyy < -joymin) bMvUp = true;
					if (joyy >  joymin) bMvDn = true;
					if (joyx < -joymin) bMvLe = true;
					if (joyx >  joymin) bMvRi = true;

					bFire1 = GetJoyFire1(1);
					bFire2 = GetJoyFire2(1);
				} 

				p = (PlayerTyp)Player[1];
				if (detrigger2 > 0) detrigger2--;
				// Player 2 checks fire before steering, the reverse of player 1's order, so with
				// detrigger2 shared, a shot in this call blocks a turn in the same call. FireCtr
				// is accepted at zero or below here.
				if ((CheckKey(57))||(CheckKey(29))||bFire1||bFire2) {
					if ((p.Modus == 3)&&(p.fmode == 0)&&(p.FireCtr <= 0)) 
						if (detrigger2 == 0) {
						p.FireCtr = 5;
						detrigger2 = MaxTrigger;
						if (p.ShoundSound == -1) {
							p.ShotFrequency = p.ShotReload*100 + 48000;
							p.ShoundSound = PlayFrequencySound(p.x, p.y, 23, p.ShotFrequency);
						}
						p.ShotReload = p.ShotReload + (15+(p.Multishot)*5);
						if (p.ShotReload>200) {
							p.ShotReload = 100;
							p.FireCtr = 25;
							PlayFightSound(p.x, p.y, 5);
						}
						if (DETAIL > 2) Report("Fire 2:" +Convert.ToString(p.ShotFrequency));
						
						p.fmode = 1;
						p.fx = p.x;
						p.fy = p.y;
						p.fdx = p.dx/8*8;
						p.fdy = p.dy/8*8;
						p.fdir = p.dir;
					  }
				 }
				 bNotValid = false;
				 bInvalid = false;
				 if ((CheckKey(17))||(bMvUp)) {
					if (p.Modus == 0) p.Modus = 1;
					if (p.Modus == 3) 
						if (detrigger2 == 0) {
						  if (bMvUp) bInvalid = true;
						  if (p.dir == 0) {
							bNotValid = true;
						  } else {
							// New Rotate
							p.dir2 = 0;
							detrigger2 = MaxTrigger;
						  }
					  }
				 }
				 if (!bInvalid) {
					 if ((CheckKey(32))||(bMvRi)) {
						 // Here bInvalid is set as soon as the stick points right, before Modus
						 // and detrigger2 are checked, so the down and left checks are skipped
						 // even when the turn is refused.
						 if (bMvRi) bInvalid = true;
						 if (p.Modus == 3)
							 if (detrigger2 == 0) {
								 if (p.dir == 1) {
									 bNotValid = true;
								 } else {
									 // New Rotate
									 p.dir2 = 1;
									 detrigger2 = MaxTrigger;
								 }
							 }
					 }
				 }
				 if (!bInvalid) {
					 if ((CheckKey(31))||(bMvDn)) {
						 if (bMvDn) bInvalid = true;
						 if (p.Modus == 3) 
							 if (detrigger2 == 0) {
								 if (p.dir == 2) {
									 bNotValid = true;
								 } else {
									 // New Rotate
									 p.dir2 = 2;
									 detrigger2 = MaxTrigger;
								 }
							 }
					 }
				 }
				 if (!bInvalid) {
					 if ((CheckKey(30))||(bMvLe)) {
						 if (bMvLe) bInvalid = true;
						 if (p.Modus == 3) 
							 if (detrigger2 == 0) {
								 if (p.dir == 3) {
									 bNotValid = true;
								 } else {
									 // New Rorate
									 p.dir2 = 3;
									 detrigger2 = MaxTrigger;
								 }
							 }
					 }
				 }
				 p.bMove = bNotValid;
				 Player[1] = p;
			}

			// Key 1 switches to phase 14 and key 59 to phase 17. Both are checked after the
			// players, so the input above still takes effect in this call.
			if (CheckKey(1))	Phase = 14;
			if (CheckKey(59))	Phase = 17;
		}

		/// <summary>
		/// Four-player games go to the network or local quartett reader, and all other games go to
		/// the duo reader.
		/// </summary>
		private void ReadHiScoreInput()
		{
		  if (bQuartett) {
		      if (bNetwork) {
				  ReadHiScoreInputNetwork();
			  } else {
			      ReadHiScoreInputQuartett();
			  }
		  } else {
		      ReadHiScoreInputDuo();
		  }
		}

		private void ReadHiScoreInputQuartett()
		{
			// Lets up to four local players each enter three characters for their high-score
			// entry. Slots map to joysticks in reverse, from player 1 on joystick 3 down to player
			// 4 on joystick 0, and each player has its own detrigger counter.
			ReadImmediateData();
			
			bool bMvUp, bMvRi, bMvDn, bMvLe, bFire1, bFire2;
			int joyx, joyy;
			// Joystick Player 1
			bMvUp = false;
			bMvRi = false;
			bMvDn = false;
			bMvLe = false;
			bFire1 = false;
			bFire2 = false;

			if (JoyStickMax > 3) {
				// x Achse Joy2
				ReadJoyStick(3);

				joyx = GetJoyX(3);
				joyy = GetJoyY(3);

				if (joyy < -joymin) bMvUp = true;
				if (joyy >  joymin) bMvDn = true;
				if (joyx < -joymin) bMvLe = true;
				if (joyx >  joymin) bMvRi = true;

				bFire1 = GetJoyFire1(3);
				bFire2 = GetJoyFire2(3);
			} 

			PlayerTyp p;

			p = (PlayerTyp)Player[0];
			// A negative HiScoreRank means this player has no entry to edit, so its input is
			// ignored.
			if (p.HiScoreRank >= 0) {
				if (detrigger1 > 0) detrigger1--;

				if ((CheckKey(77))||(CheckKey(72))||bMvRi||bMvUp) {
				  if (detrigger1 == 0) {
					// The repeat delay for cycling characters is a fixed 5 calls, not MaxTrigger.
					detrigger1 = 5;
					p.HiScoreValue--;
					// HiScoreValue cycles through 30 values from 0 to 29: stepping down from 0
					// gives 29, and stepping up from 29 gives 0.
					if (p.HiScoreValue<0) p.HiScoreValue = 29; 

				  }
				  // Player[0] is written back on every press, even when detrigger1 blocked the
				  // change.
				  Player[0] = p;
				}
				if ((CheckKey(75))||(CheckKey(80))||bMvLe||bMvDn) {
					if (detrigger1 == 0) {
					  detrigger1 = 5;
					  p.HiScoreValue++;
					  if (p.HiScoreValue>29) p.HiScoreValue = 0; 
					}
					Player[0] = p;
				}
				
				if ((CheckKey(156))||bFire1||bFire2) {
					if (detrigger1 == 0) {
						detrigger1 = 5;
						// Check1
						PlayLobbySound(2); 
						HiScoreTyp hs = (HiScoreTyp)HiScore[p.HiScoreRank];
						// HiScorePos picks which of the three characters receives the confirmed
						// value, in both the player record (c1 to c3) and the HiScore entry.
						// Positions 0 and 1 reset the value to 0 for the next character, and
						// position 2 keeps it. Once HiScorePos reaches 3 no case matches, but the
						// sound still plays and the entry is stored unchanged.
						switch (p.HiScorePos) {
							case 0:
								p.c1 = hs.Char1 = p.HiScoreValue; 
								p.HiScoreValue = 0;
								p.HiScorePos++;
								break;
							case 1:
								p.c2 = hs.Char2 = p.HiScoreValue;
								p.HiScoreValue = 0;
								p.HiScorePos++;
								break;
							case 2:
								p.c3 = hs.Char3 = p.HiScoreValue;
								p.HiScorePos++;
								break;
						}
						// The edited entry is stored back under the player's rank.
						HiScore[p.HiScoreRank] = hs;
					}
					Player[0] = p;
				}
			}
			p = (PlayerTyp)Player[1];

			// Joystick Player 2
			if ((PlayerMax >= 2)&&(p.HiScoreRank >= 0)) {
				bMvUp = false;
				bMvRi = false;
				bMvDn = false;
				bMvLe = false;
				bFire1 = false;
				bFire2 = false;

				if (JoyStickMax > 2) {
					// x Achse Joy2
					ReadJoyStick(2);

					joyx = GetJoyX(2);
					joyy = GetJoyY(2);

					if (joyy < -joymin) bMvUp = true;
					if (joyy >  joymin) bMvDn = true;
					if (joyx < -joymin) bMvLe = true;
					if (joyx >  joymin) bMvRi = true;

					bFire1 = GetJoyFire1(2);
					bFire2 = GetJoyFire2(2);
				} 

				// Player2
				if (detrigger2 > 0) detrigger2--;

				// Player 2 confirms with key 29 or either fire button. Up or left step the value
				// down, and down or right step it up.
				if ((CheckKey(29))||(bFire1)|(bFire2)) {
					if (detrigger2 == 0) {
						PlayLobbySound(2);
						detrigger2 = 5;
						//Check1
						HiScoreTyp hs = (HiScoreTyp)HiScore[p.HiScoreRank];
						switch (p.HiScorePos) {
							case 0:
								p.c1 = hs.Char1 = p.HiScoreValue; 
								p.HiScoreValue = 0;
								p.HiScorePos++;
								break;
							case 1:
								p.c2 = hs.Char2 = p.HiScoreValue; 
								p.HiScoreValue = 0;
								p.HiScorePos++;
								break;
							case 2:
								p.c3 = hs.Char3 = p.HiScoreValue; 
								p.HiScorePos++;
								break;
						}
						HiScore[p.HiScoreRank] = hs;
					}
					Player[1] = p;
				}
				if ((CheckKey(17))||(CheckKey(32))||bMvUp||bMvLe) {
					if (detrigger2 == 0) {
						detrigger2 = 5;
						p.HiScoreValue--;
						if (p.HiScoreValue<0) p.HiScoreValue = 29; 
					}
					Player[1] = p;
				}
				if ((CheckKey(31))||(CheckKey(30))||bMvDn||bMvRi) {
					if (detrigger2 == 0) {
						detrigger2 = 5;
						p.HiScoreValue++;
						if (p.HiScoreValue>29) p.HiScoreValue = 0; 
					}
					Player[1] = p;
				}
			}
			
			if (bQuartett) {
			  p = (PlayerTyp)Player[2];

			  // Joystick Player 3
			  if ((PlayerMax >= 3)&&(p.HiScoreRank >= 0))   {
				  bMvUp = false;
				  bMvRi = false;
				  bMvDn = false;
				  bMvLe = false;
				  bFire1 = false;
				  bFire2 = false;

				  // Player 3 reads joystick 1.
				  if (JoyStickMax > 1) {
				      // x Achse Joy2
					  ReadJoyStick(1);

					  joyx = GetJoyX(1);
					  joyy = GetJoyY(1);

					  if (joyy < -joymin) bMvUp = true;
					  if (joyy >  joymin) bMvDn = true;
					  if (joyx < -joymin) bMvLe = true;
					  if (joyx >  joymin) bMvRi = true;

					  bFire1 = GetJoyFire1(1);
					  bFire2 = GetJoyFire2(1);
				  } 

				  // Player3
				  if (detrigger3 > 0) detrigger3--;

				  if ((CheckKey(57))||(bFire1)|(bFire2)) {
					  if (detrigger3 == 0) {
						  PlayLobbySound(2);
						  detrigger3 = 5;
						  HiScoreTyp hs = (HiScoreTyp)HiScore[p.HiScoreRank];
						  switch (p.HiScorePos) {
							  case 0:
								  p.c1 = hs.Char1 = p.HiScoreValue; 
								  p.HiScoreValue = 0;
								  p.HiScorePos++;
								  break;
							  case 1:
								  p.c2 = hs.Char2 = p.HiScoreValue; 
								  p.HiScoreValue = 0;
								  p.HiScorePos++;
								  break;
							  case 2:
								  p.c3 = hs.Char3 = p.HiScoreValue; 
								  p.HiScorePos++;
								  break;
						  }
						  HiScore[p.HiScoreRank] = hs;
					  }
					  Player[2] = p;
				  }
				  if ((CheckKey(23))||(CheckKey(38))||bMvUp||bMvLe) {
					  if (detrigger3 == 0) {
						  detrigger3 = 5;
						  p.HiScoreValue--;
						  if (p.HiScoreValue<0) p.HiScoreValue = 29; 
					  }
					  Player[2] = p;
				  }
				  if ((CheckKey(36))||(CheckKey(37))||bMvDn||bMvRi) {
					  if (detrigger3 == 0) {
						  detrigger3 = 5;
						  p.HiScoreValue++;
						  if (p.HiScoreValue>29) p.HiScoreValue = 0; 
					  }
					  Player[2] = p;
				  }
			  }
			  p = (PlayerTyp)Player[3];

			  // Joystick Player 4
			  if ((PlayerMax >= 4)&&(p.HiScoreRank >= 0))   {
				  bMvUp = false;
				  bMvRi = false;
				  bMvDn = false;
				  bMvLe = false;
				  bFire1 = false;
				  bFire2 = false;

				  // Player 4 reads joystick 0, the stick player 1 uses on the duo screens.
				  if (JoyStickMax > 0) {
				      // x Achse Joy2
					  ReadJoyStick(0);

					  joyx = GetJoyX(0);
					  joyy = GetJoyY(0);

					  if (joyy < -joymin) bMvUp = true;
					  if (joyy >  joymin) bMvDn = true;
					  if (joyx < -joymin) bMvLe = true;
					  if (joyx >  joymin) bMvRi = true;

					  bFire1 = GetJoyFire1(0);
					  bFire2 = GetJoyFire2(0);
				  } 

				  // Player4
				  if (detrigger4 > 0) detrigger4--;

				  if ((CheckKey(157))||(bFire1)|(bFire2)) {
					  if (detrigger4 == 0) {
						  PlayLobbySound(2);
						  detrigger4 = 5;
						  HiScoreTyp hs = (HiScoreTyp)HiScore[p.HiScoreRank];
						  switch (p.HiScorePos) {
							  case 0:
								  p.c1 = hs.Char1 = p.HiScoreValue; 
								  p.HiScoreValue = 0;
								  p.HiScorePos++;
								  break;
							  case 1:
								  p.c2 = hs.Char2 = p.HiScoreValue; 
								  p.HiScoreValue = 0;
								  p.HiScorePos++;
								  break;
							  case 2:
								  p.c3 = hs.Char3 = p.HiScoreValue; 
								  p.HiScorePos++;
								  break;
						  }
						  HiScore[p.HiScoreRank] = hs;
					  }
					  Player[3] = p;
				  }
				  if ((CheckKey(203))||(CheckKey(208))||bMvUp||bMvLe) {
					  if (detrigger4 == 0) {
						  detrigger4 = 5;
						  p.HiScoreValue--;
						  if (p.HiScoreValue<0) p.HiScoreValue = 29; 
					  }
					  Player[3] = p;
				  }
				  if ((CheckKey(200))||(CheckKey(205))||bMvDn||bMvRi) {
					  if (detrigger4 == 0) {
						  detrigger4 = 5;
						  p.HiScoreValue++;
						  if (p.HiScoreValue>29) p.HiScoreValue = 0; 
					  }
					  Player[3] = p;
				  }
			  }
			}
		}

		private void ReadHiScoreInputDuo()
		{
			// Handles duo high-score input: player 1 always, with no HiScoreRank check, and player
			// 2 only when PlayerMax is 2, on joysticks 0 and 1.
			ReadImmediateData();
			
			bool bMvUp, bMvRi, bMvDn, bMvLe, bFire1, bFire2;
			int joyx, joyy;
			// Joystick Player 1
			bMvUp = false;
			bMvRi = false;
			bMvDn = false;
			bMvLe = false;
			bFire1 = false;
			bFire2 = false;

			if (JoyStickMax > 0) {
				// x Achse Joy2
				ReadJoyStick(0);

				joyx = GetJoyX(0);
				joyy = GetJoyY(0);

				if (joyy < -joymin) bMvUp = true;
				if (joyy >  joymin) bMvDn = true;
				if (joyx < -joymin) bMvLe = true;
				if (joyx >  joymin) bMvRi = true;

				bFire1 = GetJoyFire1(0);
				bFire2 = GetJoyFire2(0);
			} 

			if (detrigger1 > 0) detrigger1--;

			// Each branch reads Player[0] again after the previous branch stored it. So when both
			// step directions are held in one call, the first branch changes the value and reloads
			// detrigger1, and the second is then blocked.
			if ((CheckKey(200))||(CheckKey(72))||(CheckKey(205))||(CheckKey(77))||bMvRi||bMvUp) {
				PlayerTyp p = (PlayerTyp)Player[0];
				if (detrigger1 == 0) {
					detrigger1 = 5;
					p.HiScoreValue--;
					if (p.HiScoreValue<0) p.HiScoreValue = 29; 
				}
				Player[0] = p;
			}
			if ((CheckKey(208))||(CheckKey(80))||(CheckKey(203))||(CheckKey(75))||bMvLe||bMvDn) {
				PlayerTyp p = (PlayerTyp)Player[0];
				if (detrigger1 == 0) {
					detrigger1 = 5;
					p.HiScoreValue++;
					if (p.HiScoreValue>29) p.HiScoreValue = 0; 
				}
				Player[0] = p;
			}
			
			if ((CheckKey(157))||(CheckKey(156))||bFire1||bFire2) {
				PlayerTyp p = (PlayerTyp)Player[0];
				if (detrigger1 == 0) {
					detrigger1 = 5;
					// Check1
					PlayLobbySound(2); 
					HiScoreTyp hs = (HiScoreTyp)HiScore[p.HiScoreRank];
					switch (p.HiScorePos) {
						case 0:
							p.c1 = hs.Char1 = p.HiScoreValue; 
							p.HiScoreValue = 0;
							p.HiScorePos++;
							break;
						case 1:
							p.c2 = hs.Char2 = p.HiScoreValue;
							p.HiScoreValue = 0;
							p.HiScorePos++;
							break;
						case 2:
							p.c3 = hs.Char3 = p.HiScoreValue;
							p.HiScorePos++;
							break;
					}
					HiScore[p.HiScoreRank] = hs;
				}
				Player[0] = p;
			}

			// Joystick Player 2
			if (PlayerMax == 2) {
				bMvUp = false;
				bMvRi = false;
				bMvDn = false;
				bMvLe = false;
				bFire1 = false;
				bFire2 = false;

				if (JoyStickMax > 1) {
					// x Achse Joy2
					ReadJoyStick(1);

					joyx = GetJoyX(1);
					joyy = GetJoyY(1);

					if (joyy < -joymin) bMvUp = true;
					if (joyy >  joymin) bMvDn = true;
					if (joyx < -joymin) bMvLe = true;
					if (joyx >  joymin) bMvRi = true;

					bFire1 = GetJoyFire1(1);
					bFire2 = GetJoyFire2(1);
				} 

				// Player2
				if (detrigger2 > 0) detrigger2--;

				if ((CheckKey(57))||(CheckKey(29))||(bFire1)|(bFire2)) {
					PlayerTyp p = (PlayerTyp)Player[1];
					if (detrigger2 == 0) {
						PlayLobbySound(2);
						detrigger2 = 5;
						//Check1
						HiScoreTyp hs = (HiScoreTyp)HiScore[p.HiScoreRank];
						switch (p.HiScorePos) {
							case 0:
								p.c1 = hs.Char1 = p.HiScoreValue; 
								p.HiScoreValue = 0;
								p.HiScorePos++;
								break;
							case 1:
								p.c2 = hs.Char2 = p.HiScoreValue; 
								p.HiScoreValue = 0;
								p.HiScorePos++;
								break;
							case 2:
								p.c3 = hs.Char3 = p.HiScoreValue; 
								p.HiScorePos++;
								break;
						}
						HiScore[p.HiScoreRank] = hs;
					}
					Player[1] = p;
				}
				if ((CheckKey(17))||(CheckKey(32))||bMvUp||bMvLe) {
					PlayerTyp p = (PlayerTyp)Player[1];
					if (detrigger2 == 0) {
						detrigger2 = 5;
						p.HiScoreValue--;
						if (p.HiScoreValue<0) p.HiScoreValue = 29; 
					}
					Player[1] = p;
				}
				if ((CheckKey(31))||(CheckKey(30))||bMvDn||bMvRi) {
					PlayerTyp p = (PlayerTyp)Player[1];
					if (detrigger2 == 0) {
						detrigger2 = 5;
						p.HiScoreValue++;
						if (p.HiScoreValue>29) p.HiScoreValue = 0; 
					}
					Player[1] = p;
				}
			}
		}

		private void ReadLobbyInput()
		{
		  // Chooses the lobby reader by the same bQuartett and bNetwork test as during play.
		  if (bQuartett) {
		      if (bNetwork) {
				  ReadLobbyInputQuartettNetwork();
			  } else {
			      ReadLobbyInputQuartett();
			  }
		  } else {
		      ReadLobbyInputDuo();
		  }
		}

		private void ReadLobbyInputQuartett()
		{
			// With the mouse enabled, button 1 also starts a four-player game. Every start input
			// on this screen sets the same state, Phase 6 with PlayerMax 4, whichever slot pressed
			// it.
			if (bMouse) {
				ReadImmediateMouseData();

			  if (GetMouseButton1()) {
				  bPause = false; Phase = 6;
				  PlayLobbySound(7);  
				  PlayerMax = 4;
				  if (DETAIL > 2) Report("Start Mouse Game");
				  ClearReport();FlushReport(0);
			  }
			}
			ReadImmediateData();
			
			// Joystick Player 1
			bool bFire1 = false;
			bool bFire2 = false;

			// Slot 1 uses joystick 3, which is read only when JoyStickMax exceeds 3.
			if (JoyStickMax > 3) {
				ReadJoyStick(3);

				bFire1 = GetJoyFire1(3);
				bFire2 = GetJoyFire2(3);
			} 

			if (CheckKey(156)||bFire1||bFire2)
				{ bPause = false; Phase = 6;
				PlayLobbySound(7);  
				PlayerMax = 4;
				if (DETAIL > 2) Report("Start 1 Player Game");
				ClearReport();FlushReport(0);
			}
			// Joystick Player 2
			bFire1 = false;
			bFire2 = false;

			if (JoyStickMax > 2) {
				ReadJoyStick(2);

				bFire1 = GetJoyFire1(2);
				bFire2 = GetJoyFire2(2);
			} 

			if (CheckKey(29)||bFire1||bFire2) 
				{ bPause = false; Phase = 6;
				PlayLobbySound(7);  
				PlayerMax = 4;ClearReport();FlushReport(0);
			    if (DETAIL > 2) Report("Start 2 Player Game");
			}
			// Joystick Player 3
			bFire1 = false;
			bFire2 = false;

			if (JoyStickMax > 1) {
				ReadJoyStick(1);

				bFire1 = GetJoyFire1(1);
				bFire2 = GetJoyFire2(1);
			} 

			if (CheckKey(57)||bFire1||bFire2) 
				{ bPause = false; Phase = 6;
				PlayLobbySound(7);  
				PlayerMax = 4;ClearReport();FlushReport(0);
			    if (DETAIL > 2) Report("Start 3 Player Game");
			}
			// Joystick Player 4
			bFire1 = false;
			bFire2 = false;

			if (JoyStickMax > 0) {
				ReadJoyStick(0);

				bFire1 = GetJoyFire1(0);
				bFire2 = GetJoyFire2(0);
			} 

			if (CheckKey(157)||bFire1||bFire2) 
				{ bPause = false; Phase = 6;
				PlayLobbySound(7);  
				PlayerMax = 4;ClearReport();FlushReport(0);
			    if (DETAIL > 2) Report("Start 4 Player Game");
			}
			// Key 1 only calls CloseGame here; the duo lobby also closes the form.
			if (CheckKey(1))	CloseGame();
			
			if (CheckKey(59)) Phase = 17;
			if (CheckKey(60)) {
				// The high-score download thread is started only when internet high scores are
				// enabled and neither loaded nor loading. The 250 ms sleep spaces out repeated
				// polls of a held key.
				if ((bInternetHiScore)&&(!bInternetHiScoreLoaded)&&(!bInternetHiScoreLoading)) {
					LobbyThread = new Thread(new ThreadStart(LobbyLooker));
					LobbyThread.Name = "Get HiScore Thread";
					LobbyThread.Start();
				}

				Thread.Sleep(250);
			}
			if (CheckKey(61)) {
				bPause = !bPause;
				Thread.Sleep(1000);
			}

			if (CheckKey(62)) {
				bDeathMatch = !bDeathMatch;
				Thread.Sleep(1000);
			}

			// Continuing is allowed only when neither game-over flag is set. It enters Phase 8
			// with bLoadLevel set, instead of the Phase 6 used for a fresh start.
			if ((CheckKey(63))&&(!bGameOver)&&(!bLoadedGameOver)) {
				bPause = false; 
				Phase = 8;
				bLoadLevel = true; 
				PlayerMax = 4;
				if (DETAIL > 2) Report("Continue 4 Player Game");
				ClearReport();FlushReport(0);
			}
		}

		private void ReadLobbyInputDuo()
		{
			// Player 1's inputs start a one-player game with sound 28, and player 2's start a
			// two-player game with sound 7 played twice, 50 ms apart. Both are checked in one
			// call, so if both fire, PlayerMax ends at 2.
			ReadImmediateData();
			
			// Joystick Player 1
			bool bFire1 = false;
			bool bFire2 = false;

			if (JoyStickMax > 0) {
				ReadJoyStick(0);

				bFire1 = GetJoyFire1(0);
				bFire2 = GetJoyFire2(0);
			} 

			if (CheckKey(156)||CheckKey(157)||bFire1||bFire2) 
				{ bPause = false; Phase = 6;
				PlayLobbySound(28);  
				PlayerMax = 1;
				if (DETAIL > 2) Report("Start 1 Player Game");
				ClearReport();FlushReport(0);
			}

			// Joystick Player 2
			bFire1 = false;
			bFire2 = false;

			if (JoyStickMax > 1) {
				ReadJoyStick(1);

				bFire1 = GetJoyFire1(1);
				bFire2 = GetJoyFire2(1);
			} 

			if (CheckKey(29)||CheckKey(57)||bFire1||bFire2) 
				{ bPause = false; Phase = 6;
				PlayLobbySound(7);  
				Thread.Sleep(50);
				PlayLobbySound(7);  
				PlayerMax = 2;ClearReport();FlushReport(0);
				if (DETAIL > 2) Report("Start 2 Player Game");
			}

			// Key 1 calls CloseGame and then closes this form.
			if (CheckKey(1)) {
				CloseGame();
				Close();
			}
			if (CheckKey(59)) Phase = 17;
			if (CheckKey(61)) {
				bPause = !bPause;
				Thread.Sleep(1000);
			}
			if (CheckKey(62)) {
				// In this lobby death match toggles without a delay, unlike the pause key above.
				bDeathMatch = !bDeathMatch;
			}
			if (CheckKey(60)) {
				if ((bInternetHiScore)&&(!bInternetHiScoreLoaded)&&(!bInternetHiScoreLoading)) {
					LobbyThread = new Thread(new ThreadStart(LobbyLooker));
					LobbyThread.Name = "Get HiScore Thread";
					LobbyThread.Start();
				}

				Thread.Sleep(250);
			}
		}

		private void ReadInterludeInput()
		{
			// Between levels only the phase, high-score download, pause and death-match keys are
			// handled; no player movement is read.
			ReadImmediateData();
			
			if (CheckKey(1))	Phase = 14;
			if (CheckKey(59))	Phase = 17;
			if (CheckKey(60)) {
				if ((bInternetHiScore)&&(!bInternetHiScoreLoaded)&&(!bInternetHiScoreLoading)) {
					LobbyThread = new Thread(new ThreadStart(LobbyLooker));
					LobbyThread.Name = "Get HiScore Thread";
					LobbyThread.Start();
				}

				Thread.Sleep(250);
			}
			if (CheckKey(61)) {
				bPause = !bPause;
				Thread.Sleep(1000);
			}

			if (CheckKey(62)) {
				bDeathMatch = true;
				Thread.Sleep(1000);
			}
		}

		private void ReadUserInput()
		{
		  // Chooses the in-game reader by the same bQuartett and bNetwork test.
		  if (bQuartett) {
		      if (bNetwork) {
				  ReadUserInputNetwork();
			  } else {
			      ReadUserInputQuartett();
			  }
		  } else {
		      ReadUserInputDuo();
		  }
		}

		public void GetLevel(int level)
		{
		  // Loads the given level from Lab into gameBoard by copying five layers of every cell in
		  // the MAX_Lab by MAX_Lab grid. Other cell fields keep their values, and level must be a
		  // valid first index of Lab.
		  for (int x=0;x<MAX_Lab;x++)
			for (int y=0;y<MAX_Lab;y++)
			  {
				gameBoard[x,y].Floor = Lab[level,x,y].Floor;
				gameBoard[x,y].Ground = Lab[level,x,y].Ground;
				gameBoard[x,y].Middle = Lab[level,x,y].Middle;
				gameBoard[x,y].Foreground = Lab[level,x,y].Foreground;
				gameBoard[x,y].FogOfWor = Lab[level,x,y].FogOfWor;
			}
		}

		public void SetLevel(int level)
		{
		  // Works as the inverse of GetLevel, saving the same five layers from gameBoard back into
		  // Lab at the given level.
		  for (int x=0;x<MAX_Lab;x++)
			for (int y=0;y<MAX_Lab;y++)
			  {
				Lab[level,x,y].Floor = gameBoard[x,y].Floor;
				Lab[level,x,y].Ground = gameBoard[x,y].Ground;
				Lab[level,x,y].Middle = gameBoard[x,y].Middle;
				Lab[level,x,y].Foreground = gameBoard[x,y].Foreground;
				Lab[level,x,y].FogOfWor = gameBoard[x,y].FogOfWor;
			}
		}

		public bool IsLava(int x, int y)
		{
		  // The result is true when the cell's Floor layer is any of the six lava tiles. Other
		  // layers are not checked, and x and y must lie inside gameBoard.
		  bool bLava = false;

		  if (gameBoard[x,y].Floor == TileIndex.lava_f) bLava = true;
		  if (gameBoard[x,y].Floor == TileIndex.lava_c) bLava = true;
		  if (gameBoard[x,y].Floor == TileIndex.lava_ci) bLava = true;
		  if (gameBoard[x,y].Floor == TileIndex.lava_ml) bLava = true;
		  if (gameBoard[x,y].Floor == TileIndex.lava_ms) bLava = true;
		  if (gameBoard[x,y].Floor == TileIndex.lava_mr) bLava = true;

		  return(bLava);
		}
	}
}
