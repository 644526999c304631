/*
 * Turns each of four players' per-call input flags in Input3 into game actions, working on a local
 * copy of the player and storing it back into Player at the end of each pass. The player's Modus
 * decides what the buttons do. In modes 0 and -2 they join the game or pick a character type. In
 * mode 8 they move a shop cursor (shoprow, shopcol) and spend Score. In mode 3 they turn, move,
 * fire, use potions, cast magic and drop mines. detrigger[i] is a per-player cooldown that drops
 * by one per call; most actions need it at zero and then set it again, so a held button repeats
 * only every few calls. After the loop, two global keys can change Phase, and any exception is
 * caught and reported.
 */
using System;
using System.Windows.Forms;

namespace Tribes
{
	/// <summary>
	/// Summary description for ClientGUI1.
	/// </summary>
	public partial class ClientGUI1 : System.Windows.Forms.Form
	{
		/// <summary>
		/// Input3 columns: 0 right, 1 up, 2 left, 3 down, 4 defense/fire/buy, 5 mana potion, 6
		/// mine, 7 magic, 8 to 11 redirect an active mana shot. The column roles follow the
		/// existing comments and branches.
		/// </summary>
		private void InterpreteUserInputNetwork()
		{
			// WORLD
			try
			{
			// The player count is fixed at four, so Player, detrigger and Input3 must each have at
			// least four rows.
			for (int i=0; i<4 ; i++) {
				// bMove becomes true only when the pressed direction equals the current dir.
				// Otherwise dir2 records the wanted facing, so the first press turns the player
				// and a held press moves them.
				bool bMove = false;
				// Once a mode-3 direction is handled, the later direction blocks are skipped.
				// Right therefore wins over left, left over up, and up over down.
				bool bBreakAfter = false;
				if (detrigger[i]>0) detrigger[i]--;
			
				PlayerTyp aPlayer = (PlayerTyp)Player[i];
         
				// PT holds per-type limits such as MaxLive, MaxTrap, MaxScroll and DeltaShot,
				// indexed by the player's Typ.
				TPlayerTyp aPT = (TPlayerTyp)PT[aPlayer.Typ];

				// Diagonal directions are chosen only when the tile under the player has no
				// Ground. On any other tile, right or left with up or down falls back to the plain
				// horizontal direction.
				bool free = gameBoard[aPlayer.x,aPlayer.y].Ground==TileIndex.None;

				// RECHTS UND
				if (Input3[i,0])
				{

				// A direction press activates a waiting player of Typ 0 to 2 into mode 1. Players
				// of Typ 3 or more can only join through the defense button further down.
				if (aPlayer.Modus==0 && detrigger[i]==0 && aPlayer.Typ < 3) { 
					aPlayer.Modus=1;
					aPlayer.bActivated=true;
					aPlayer.IdleCtr2=1000;
					aPlayer.IdleAnimat2=1;
				}

				// In the shop, right moves shoprow down through 0..6 with wrap-around (0 becomes
				// 6); left moves it up (6 becomes 0).
				if (aPlayer.Modus == 8 && detrigger[i]==0) {detrigger[i]=MaxTrigger; if(shoprow>0) shoprow--; else shoprow=6;}
		
				// Directions used here: 0 right, 1 right+up, 7 right+down. The left branch uses 4,
				// 3 and 5, up is 2 and down is 6.
				if (aPlayer.Modus==3 && detrigger[i]==0) 
				{
					bBreakAfter=true;
					if (Input3[i,1] && free)
					{
						if (aPlayer.dir==1) bMove=true; else aPlayer.dir2=1;
					}
					else if (Input3[i,3] && free) //3=UNTEN
					{
						if (aPlayer.dir==7) bMove=true; else aPlayer.dir2=7;

					} 
					else {

						if (aPlayer.dir==0) bMove=true; else aPlayer.dir2=0;
            
					}
				}

				}//right
			
				// LEFT AND DOWN
				if (!bBreakAfter && Input3[i,2])
				{
					if (aPlayer.Modus==0 && detrigger[i]==0 && aPlayer.Typ < 3) { 
						aPlayer.Modus=1;
						aPlayer.bActivated=true;
						aPlayer.IdleCtr2=1000;
						aPlayer.IdleAnimat2=1;
					}
				
					if (aPlayer.Modus == 8 && detrigger[i]==0) {detrigger[i]=MaxTrigger; 
						if(shoprow<6) shoprow++; else shoprow=0;
					}
					if (aPlayer.Modus==3 && detrigger[i]==0) 
					{
						bBreakAfter=true;
						if (Input3[i,1] && free)
						{
							if (aPlayer.dir==3) bMove=true; else aPlayer.dir2=3;
						} else if (Input3[i,3] && free)
						{
							if (aPlayer.dir==5) bMove=true; else aPlayer.dir2=5;
						} 
						else {
							if (aPlayer.dir==4) bMove=true; else aPlayer.dir2=4;
						}
		    
					}
				}
			
				// UP
				if (!bBreakAfter && Input3[i,1])
				{
					// During type selection, up steps Typ forward through 0..2. Down adds 2 mod 3,
					// which steps it back, so 0 becomes 2.
					if (aPlayer.Modus==-2 && detrigger[i]==0) { detrigger[i]=MaxTrigger; aPlayer.Typ=(aPlayer.Typ+1)%3;}
					if (aPlayer.Modus == 8 && detrigger[i]==0) {detrigger[i]=MaxTrigger; 
						// Up and down move shopcol through 0..9 with wrap-around.
						if(shopcol<9) shopcol++; else shopcol=0;
					}
					if (aPlayer.Modus==3 && detrigger[i]==0)  {
						bBreakAfter=true;
						if (aPlayer.dir==2) bMove=true; else {
							aPlayer.dir2=2;
			    
			    // Turning to face up sets only half the cooldown, so a held up button reaches the
			    // move sooner.
			    detrigger[i]=MaxTrigger/2;
						}
					}
				}
			
				// DOWN
				if (!bBreakAfter && Input3[i,3])
				{
					if (aPlayer.Modus==-2 && detrigger[i]==0) { detrigger[i]=MaxTrigger; aPlayer.Typ=(aPlayer.Typ+2)%3;}
					if (aPlayer.Modus == 8 && detrigger[i]==0) {detrigger[i]=MaxTrigger; 
						if(shopcol>0) shopcol--; else shopcol=9;
					}
						if (aPlayer.Modus==3 && detrigger[i]==0 )
						{
						bBreakAfter=true;
						if (aPlayer.dir==6) bMove=true; else aPlayer.dir2=6; 
						}

				}

				// This is written every call, so releasing the direction stops movement.
				aPlayer.bMove=bMove;
			
				// DEFENSE
				if (Input3[i,4])
				{

					// Defense in the shop buys the item at (shoprow, shopcol). Any break inside
					// these branches leaves the switch before Score is reduced, which cancels the
					// purchase.
					if (aPlayer.Modus==8 && detrigger[i]==0) {	
						
						
						detrigger[i]=MaxTrigger;
						switch (shoprow) {
							case 0:
								//Bye
								if (shopcol==0) {
									// Column 0 of row 0 leaves the shop. The player returns to
									// mode 3 one tile left of shopx/shopy, facing 6, with no
									// pending turn, and shoppl is cleared.
									aPlayer.Modus=3;
									shoppl=-1;
									aPlayer.bMove=false;
									aPlayer.dx=0;
									aPlayer.dy=0;
									aPlayer.x=shopx-1;
									aPlayer.y=shopy;
									aPlayer.dir=6;
									aPlayer.dir2=-1;

								}
								else { 
									// Columns 1..9 add that much Power. A column is offered while
									// shopcol-1 < 1+Dungeon, capped at 9. Price is
									// shopcol*(100-(shopcol-1)*5); for example, column 3 costs
									// 3*90 = 270.
									int maxpower=1+Dungeon;
									if (maxpower>9) maxpower=9;

									if (shopcol-1<maxpower && aPlayer.Score >= shopcol*(100-(shopcol-1)*5)) {
										aPlayer.Score=aPlayer.Score-shopcol*(100-(shopcol-1)*5);
										aPlayer.Power=aPlayer.Power+shopcol;
										// Power never exceeds MaxLive + Armor + Rank after a
										// purchase.
										if (aPlayer.Power>aPT.MaxLive+aPlayer.Armor+aPlayer.Rank) aPlayer.Power=aPT.MaxLive+aPlayer.Armor+aPlayer.Rank;
										PlayFightSound(aPlayer.x,aPlayer.y,40); //fire
									}
					 
								}
								break;
							case 1:
								if (shopcol<2) {

									// Mines: column 0 gives 4 for 25 and column 1 gives 10 for 50.
									// Column 1 unlocks once Dungeon/5 is at least 1. The total is
									// clamped to the type's MaxTrap.
									int maxmines=1+Dungeon/5; if (maxmines>2) maxmines=2;
									if (shopcol>=maxmines) break;
				 
									int price=(1+shopcol)*25;
									if (aPlayer.Score < price) break;
									aPlayer.Score=aPlayer.Score-price;
									if (shopcol==0) aPlayer.Mines=aPlayer.Mines+4; else aPlayer.Mines=aPlayer.Mines+10;
									if (aPlayer.Mines>aPT.MaxTrap) aPlayer.Mines=aPT.MaxTrap;
									PlayFightSound(aPlayer.x,aPlayer.y,40); //fire
								}
								else if (shopcol<6) {
									// Mana potions in columns 2..5 give shopcol-1 potions each.
									// Price is shopcol*(50-(shopcol-2)*2); for example, column 3
									// costs 3*48 = 144. The unlock count is 1+Dungeon/4, capped at
									// 4.
									int maxpot = 1+Dungeon/4;if (maxpot>4) maxpot=4;
									if (shopcol-2>= maxpot) break;

									int price=shopcol*(50-(shopcol-2)*2);

									if (aPlayer.Score < price) break;
									aPlayer.Score=aPlayer.Score-price;
									aPlayer.ManaPotions=aPlayer.ManaPotions+(shopcol-1);
									if (aPlayer.ManaPotions>20) aPlayer.ManaPotions=20;
									PlayFightSound(aPlayer.x,aPlayer.y,40); //fire
								}
								else {
									int maxpot = 1+Dungeon/4;if (maxpot>4) maxpot=4;
									if (shopcol-6>= maxpot) break;

									// Heal potions in columns 6..9 give shopcol-5 potions. Price
									// is (shopcol-5)*(200-(shopcol-6)*10); for example, column 7
									// costs 2*190 = 380.
									int price=(shopcol-5)*(200-(shopcol-6)*10);

									if (aPlayer.Score < price) break;
									aPlayer.Score=aPlayer.Score-price;
									aPlayer.HealPotions=aPlayer.HealPotions+(shopcol-5);
									if (aPlayer.HealPotions>10) aPlayer.HealPotions=10;
									PlayFightSound(aPlayer.x,aPlayer.y,40); //fire
								}
								break;
							case 2:
								// Shield weapon in columns 0..4 sets the level to shopcol+1 rather
								// than adding to it, at (shopcol+1)*2000. The limit is the smaller
								// of 1+Dungeon/3 (capped at 5) and the type's MaxShieldWeapon.
								if (shopcol<5) {
									int maxself = 1+Dungeon/3; if (maxself>5) maxself=5;
									if (maxself>aPT.MaxShieldWeapon) maxself=aPT.MaxShieldWeapon;

									if (shopcol>=maxself) break;
									int price=(shopcol+1)*2000;

									if (aPlayer.Score < price) break;
									aPlayer.Score=aPlayer.Score-price;
									aPlayer.ShieldWeapon=shopcol+1;
									PlayFightSound(aPlayer.x,aPlayer.y,44); //fire
								}
								else {
									// Chest armor in columns 5..9 sets level shopcol-4 at
									// (shopcol-4)*2000, limited the same way by MaxArmorChest.
									int maxc=1+Dungeon/3; if (maxc>5) maxc=5;
									if (maxc>aPT.MaxArmorChest) maxc=aPT.MaxArmorChest;
				 
									if (shopcol-5>=maxc) break;
									int cost=(shopcol+1-5)*2000;

									if (aPlayer.Score < cost) break;
									aPlayer.Score=aPlayer.Score-cost;
									aPlayer.ArmorChest=shopcol-4;
									PlayFightSound(aPlayer.x,aPlayer.y,(int)SoundFile.KK_Shield); 
								}
								break;
							case 3:
								if (shopcol<8) {
									// Weapons in columns 0..7 unlock with 1+Dungeon/2. Price grows
									// with Typ; for example, column 2 at Typ 1 costs 3*1500 =
									// 4500. A weapon at or below the current level is refused
									// before charging.
									int maxw = 1+Dungeon/2; if (maxw>8) maxw=8;
								
									if (shopcol>=maxw) break;
									int wc=(shopcol+1)*(1000+500*aPlayer.Typ);
				 
									if (aPlayer.Score < wc) break;
									if (aPlayer.Weapon>=shopcol+1) break;
									aPlayer.Score=aPlayer.Score-wc;
									int wn=shopcol+1;
									if (aPlayer.Weapon<wn) {
										Report("New Weapon:"+wn);
										aPlayer.Weapon=wn;
										if (aPlayer.Typ==0) {
											
											// Typ 0 players get a weapon sound slot picked by
											// player index (11 for player 0; 23, 26 or 27 for
											// players 1 to 3). That slot is replaced for the new
											// weapon level.
											int ws=11;
											switch (i) {case 1: ws=23; break;case 2: ws=26;break;case 3:ws=27;break;}

											ReplaceSound(ws,aPlayer.Weapon);
										}
										else {
							
											PlayFightSound(aPlayer.x,aPlayer.y,(int)SoundFile.KK_Shield); //shield
											
										}
									}
								}
								else if (shopcol==8) {
									

									// A torch costs 500 and is refused once the player holds 3.
									int tc=500;
				 
				
									if (aPlayer.Score < tc) break;
									if (aPlayer.Torches>=3) break;
									aPlayer.Torches=aPlayer.Torches+1;
									aPlayer.Score=aPlayer.Score-tc;
									
								
								}

								break;
							case 4:
								// Multishot in columns 0..3 sets Multishot to shopcol+2 at
								// (shopcol+1)*3000, unlocked by 1+Dungeon/4.
								if (shopcol<4) {
									int maxmulti = 1+Dungeon/4; if (maxmulti>4) maxmulti=4;
									if (shopcol>=maxmulti) break;
				
									int mc=(shopcol+1)*3000;
									if (aPlayer.Score < mc) break;
									
									aPlayer.Score=aPlayer.Score-mc;
									aPlayer.Multishot=shopcol+2;
									
									PlayFightSound(aPlayer.x,aPlayer.y,40); //fire
								}
								else if (shopcol<7) {
									
											// A break in this inner switch only leaves the inner
											// switch; the outer case then ends at its own break
											// below.
											switch (shopcol) {
												case 4:
													int cs=5000;
				 
				
													if (aPlayer.Score < cs) break;
													if (aPlayer.Scrolls>=aPT.MaxScroll) break;
													aPlayer.Scrolls=aPlayer.Scrolls+1;
													aPlayer.Score=aPlayer.Score-cs;
													if (aPlayer.Scrolls>aPT.MaxScroll) aPlayer.Scrolls=aPT.MaxScroll;
													PlayFightSound(aPlayer.x,aPlayer.y,40); //fire

													break;
												case 5:
													// A key costs 1000; the count is clamped to 5.
													int ck=1000;
				 
				
													if (aPlayer.Score < ck) break;
													aPlayer.Score=aPlayer.Score-ck;
													aPlayer.Keys=aPlayer.Keys+1;
													if (aPlayer.Keys>5) aPlayer.Keys=5;
													PlayFightSound(aPlayer.x,aPlayer.y,33); //axe

													break;
												case 6: //GREEN KEY
													// Green keys cost 2500 and have no cap here.
													int cgk=2500;
				 
				
													if (aPlayer.Score < cgk) break;
													aPlayer.Score=aPlayer.Score-cgk;
													aPlayer.GreenKeys=aPlayer.GreenKeys+1;
													PlayFightSound(aPlayer.x,aPlayer.y,33); //axe

													break;
												
												

											}
								}
								else {
									// Column 7 buys one book, column 8 buys three books only when
									// Dungeon is above 9, and column 9 buys an extra life up to 4,
									// refreshing the warrior display through ShowWorriors.
									switch (shopcol) {
										case 7:
											int cb=2500;
										
											if (aPlayer.Score < cb) break;
											if (aPlayer.Books>=aPT.MaxBooks) break;
											aPlayer.Books=aPlayer.Books+1;
											aPlayer.Score=aPlayer.Score-cb;
											if (aPlayer.Books>aPT.MaxScroll) aPlayer.Books=aPT.MaxScroll;
											PlayFightSound(aPlayer.x,aPlayer.y,40); //fire

											break;
										case 8:
											if(Dungeon>9) {

											int bc=5000;
										
											if (aPlayer.Score < bc) break;
											if (aPlayer.Books>=aPT.MaxScroll) break;
											aPlayer.Books=aPlayer.Books+3;
											aPlayer.Score=aPlayer.Score-bc;
											if (aPlayer.Books>9) aPlayer.Books=9;
											PlayFightSound(aPlayer.x,aPlayer.y,40); //fire

												}
											break;
										case 9:
											int lc=10000;
										
											if (aPlayer.Score < lc) break;
											if (aPlayer.Live>=4) break;
											aPlayer.Score=aPlayer.Score-lc;
											aPlayer.Live=aPlayer.Live+1;
											if (aPlayer.Live>4) aPlayer.Live=4;
											ShowWorriors(i);
											PlayFightSound(aPlayer.x,aPlayer.y,40); //fire

											break;

									}
								}


									break;
							
							
							case 5: //HELM

									// Helm in columns 0..4 sets level shopcol+2 at
									// (shopcol+1)*1000+1000; for example, column 0 gives level 2
									// for 2000. The column must be below the limit minus one.
									if (shopcol<5) {
									int maxc=1+Dungeon/3; if (maxc>5) maxc=5;
									if (maxc>aPT.MaxArmorHelm) maxc=aPT.MaxArmorHelm;
				 
									if (shopcol>=maxc-1) break;
									int cost=(shopcol+1)*1000+1000;

									if (aPlayer.Score < cost) break;
									aPlayer.Score=aPlayer.Score-cost;
									aPlayer.ArmorHelm=shopcol+2;
									PlayFightSound(aPlayer.x,aPlayer.y,44); 
								}
								else {
									// Pants in columns 5..9 set level shopcol-4 at
									// (shopcol-4)*1000, limited by MaxArmorPants.
									int maxc=1+Dungeon/3; if (maxc>5) maxc=5;
									if (maxc>aPT.MaxArmorPants) maxc=aPT.MaxArmorPants;
				 
									if (shopcol-5>=maxc) break;
									int cost=(shopcol+1-5)*1000;

									if (aPlayer.Score < cost) break;
									aPlayer.Score=aPlayer.Score-cost;
									aPlayer.ArmorPants=shopcol-4;
									PlayFightSound(aPlayer.x,aPlayer.y,(int)SoundFile.KK_Shield); 
								}




								break;
							case 6:

								// Shoes use columns 0..4 at level shopcol+1; gauntlets use columns
								// 5..9 at level shopcol-4. Both cost 1000 per level.
								if (shopcol<5) {
									int maxc=1+Dungeon/3; if (maxc>5) maxc=5;
									if (maxc>aPT.MaxArmorShoes) maxc=aPT.MaxArmorShoes;
				 
									if (shopcol>=maxc) break;
									int cost=(shopcol+1)*1000;

									if (aPlayer.Score < cost) break;
									aPlayer.Score=aPlayer.Score-cost;
									aPlayer.ArmorShoes=shopcol+1;
									PlayFightSound(aPlayer.x,aPlayer.y,44); 
								}
								else {
									int maxc=1+Dungeon/3; if (maxc>5) maxc=5;
									if (maxc>aPT.MaxArmorGauntlets) maxc=aPT.MaxArmorGauntlets;
				 
									if (shopcol-5>=maxc) break;
									int cost=(shopcol+1-5)*1000;

									if (aPlayer.Score < cost) break;
									aPlayer.Score=aPlayer.Score-cost;
									aPlayer.ArmorGauntlets=shopcol-4;
									PlayFightSound(aPlayer.x,aPlayer.y,(int)SoundFile.KK_Shield); 
								}
								break;
						}
					}

					// Defense while waiting: Typ 0..2 joins at once. Higher types enter selection
					// mode -2 with Typ reset to 0 and a double cooldown. Defense in mode -2 then
					// confirms the choice and joins.
					if (aPlayer.Modus==0 && detrigger[i]==0) 
					{
						if (aPlayer.Typ<3) {
						aPlayer.Modus=1;
						aPlayer.bActivated=true;
						aPlayer.IdleCtr2=1000;
						aPlayer.IdleAnimat2=1;
	
						}
						else {
							detrigger[i]=MaxTrigger*2;
							aPlayer.Modus=-2; aPlayer.Typ=0;PlayLobbySound(7);
						}    
					
					
          
					}
					else if (aPlayer.Modus==-2 && detrigger[i]==0) 
					{
						detrigger[i]=MaxTrigger;
						aPlayer.Modus=1;
						aPlayer.bActivated=true; //Triggersound
						aPlayer.IdleCtr2=1000;
						aPlayer.IdleAnimat2=1;
						ShowWorriors(i);
				 

					} 

					if (aPlayer.Modus==3) 
					{
						// The first defense after activation plays the defense sound once and
						// clears the idle animation.
						if (aPlayer.IdleAnimat2>0) {
							PlayFightSound(aPlayer.x,aPlayer.y,88); //defense
              aPlayer.IdleAnimat2=0;
						}
						aPlayer.IdleCtr2=0;

						//try to fire but only one shot per input and within reload time. Use anim to indicated failed reload.
						if (aPlayer.fmode==0 && aPlayer.FireCtr==0 && detrigger[i]==0) 
						{
							// SpeedFactor uses integer division. For example, SpeedFactor 2 gives
							// FireCtr 2 and a cooldown of MaxTrigger/4.
							aPlayer.FireCtr=4/SpeedFactor; 
							detrigger[i]=MaxTrigger/(2*SpeedFactor);

							// A new shot sound starts only when none is recorded (-1). Its
							// frequency is 48000 + ShotReload*100, so the pitch rises as reload
							// builds up. Typ 1 lowers it by 1000 per weapon level and Typ 2 raises
							// it by 2000.
							if (aPlayer.ShoundSound==-1) {
								aPlayer.ShotFrequency=aPlayer.ShotReload*100+48000;
									switch (aPlayer.Typ) {
										case 0:   aPlayer.ShoundSound= PlayFrequencySound(aPlayer.x,aPlayer.y,ShotPl[i],aPlayer.ShotFrequency);break;
										case 1:   aPlayer.ShoundSound= PlayFrequencySound(aPlayer.x,aPlayer.y,82,aPlayer.ShotFrequency-1000*aPlayer.Weapon);break; //W WOOooo
										case 2:   aPlayer.ShoundSound= PlayFrequencySound(aPlayer.x,aPlayer.y,42,aPlayer.ShotFrequency+2000*aPlayer.Weapon);break;
									}
							
							}
							// Each shot adds 15 + Multishot*DeltaShot. For example, with MaxLive
							// 5, Rank 0 and Multishot 0, the limit is 100 and the seventh shot
							// reaches 105.
							aPlayer.ShotReload=aPlayer.ShotReload+(15+aPlayer.Multishot*aPT.DeltaShot);
							if (aPlayer.ShotReload>(20*(aPT.MaxLive+aPlayer.Rank))) {
								// Past the limit, an endurance potion clears reload fully. Without
								// one, reload is halved and FireCtr 50 blocks further fire.
								if (aPlayer.EnduPotions>0) {
									aPlayer.ShotReload=0;
									aPlayer.HealCtr=60;
									aPlayer.EnduPotions=aPlayer.EnduPotions-1;
									PlayFightSound(aPlayer.x,aPlayer.y,68);
					
								}
								else {
									aPlayer.ShotReload=aPlayer.ShotReload/2;
									aPlayer.FireCtr=50; 
									// Round/4%3 cycles the Typ 2 failure sound through 48, 49 and
									// 50.
									if (aPlayer.Typ==2) PlayFightSound(aPlayer.x,aPlayer.y,48+Round/4%3);
										else	PlayFightSound(aPlayer.x,aPlayer.y,5); //error
								}
							}
              
							if (DETAIL>2) Report("Fire 1:"+aPlayer.ShotReload);
							aPlayer.fmode=1;
							aPlayer.fx=aPlayer.x;
							aPlayer.fy=aPlayer.y;
							// Integer division truncates toward zero, so the offset becomes a
							// multiple of 8: 13 becomes 8 and -13 becomes -8.
							aPlayer.fdx=aPlayer.dx/8*8;
							aPlayer.fdy=aPlayer.dy/8*8;
							aPlayer.fdir=aPlayer.dir;
							// A pending turn in dir2 takes precedence over the current facing for
							// the shot direction.
							if (aPlayer.dir2>=0) aPlayer.fdir=aPlayer.dir2;
							aPlayer.flen=0;

							aPlayer.FireAnimat=1; // Trigger Weapon Anim
							aPlayer.HitAnimat=0;
							aPlayer.IdleCtr=0;
						}
					}
				}
			
				// MAGIC
				if (Input3[i,7] && aPlayer.Modus==3 && aPlayer.Scrolls>0 && detrigger[i]==0)
				{
					// Magic uses one scroll and sets a double cooldown before DoMagic runs at the
					// player's position.
					detrigger[i]=MaxTrigger*2;
					if (DETAIL>2) Report("Magic1");
					aPlayer.Scrolls=aPlayer.Scrolls-1;
					DoMagic(aPlayer.x,aPlayer.y);
					aPlayer.MagicAnimat=1;
				}
			
			
				// ITEMS
				if (Input3[i,5] && aPlayer.Modus==3) //MANA POTIONS
				{
					if (aPlayer.IdleAnimat2>0) {
						PlayFightSound(aPlayer.x,aPlayer.y,88); //defense
						aPlayer.IdleCtr2=0;
						aPlayer.IdleAnimat2=0;
					}
					
					// A mana potion launches the r-projectile the same way a shot launches the
					// f-projectile. It needs no active r-projectile and BooksCtr at zero.
					if (aPlayer.rmode==0 && aPlayer.BooksCtr==0 && detrigger[i]==0)
					{
						if (aPlayer.ManaPotions>0) {

						aPlayer.ManaPotions=aPlayer.ManaPotions-1;
						aPlayer.BooksCtr=15;
						detrigger[i]=MaxTrigger;
						switch (aPlayer.Typ) {
						case 0: PlayFightSound(aPlayer.x,aPlayer.y,81); break; //M Me
						case 1: PlayFightSound(aPlayer.x,aPlayer.y,90); break; //W Wooo
						case 2: PlayFightSound(aPlayer.x,aPlayer.y,81); break; //A Mee
						}

						if (DETAIL>2) Report("Mana Potions:"+aPlayer.ManaPotions);
						aPlayer.rmode=1;
						aPlayer.rx=aPlayer.x;
						aPlayer.ry=aPlayer.y;
						aPlayer.rdx=aPlayer.dx/8*8;
						aPlayer.rdy=aPlayer.dy/8*8;
						aPlayer.rdir=aPlayer.dir;
						if (aPlayer.dir2>=0) aPlayer.rdir=aPlayer.dir2;
						aPlayer.rlen=0;

						aPlayer.FireAnimat=1; // Trigger Weapon Anim
						aPlayer.HitAnimat=0;
						aPlayer.IdleCtr=0;
					}
					else {
						PlayFightSound(aPlayer.x,aPlayer.y,43); //error
					}
					}
				}
			
				if (Input3[i,6] && aPlayer.Modus==3 && detrigger[i]==0) //KEY
				{
					//MINES
					if (aPlayer.Mines>0) {//Placed!
						aPlayer.Mines=aPlayer.Mines-1;
						detrigger[i]=MaxTrigger;

						//DropMine
						Player[i]=aPlayer;
						DropMine(aPlayer.Typ,aPlayer.dir,aPlayer.x,aPlayer.y,i);
						aPlayer=(PlayerTyp) Player[i];
						aPlayer.MagicAnimat=1;

						if (DETAIL>2) Report("Mine 1:"+aPlayer.Mines);
					} else {
						PlayFightSound(aPlayer.x,aPlayer.y,43); //error
					}
				}
				// DO MAGIC SPECIAL DIR
				if (Input3[i,8] && aPlayer.Modus==3 && aPlayer.rmode !=0) //extra
				{ aPlayer.rdir=0;

				}
				// Columns 8 to 11 each set an active r-projectile's direction to 0, 2, 4 or 6.
				// These do not depend on the cooldown.
				if (Input3[i,9] && aPlayer.Modus==3 && aPlayer.rmode !=0) //extra
				{ aPlayer.rdir=2;

				}
				if (Input3[i,10] && aPlayer.Modus==3 && aPlayer.rmode !=0) //extra
				{ aPlayer.rdir=4;

				}
				if (Input3[i,11] && aPlayer.Modus==3 && aPlayer.rmode !=0) //extra
				{ aPlayer.rdir=6;

				}
				// This store-back is what makes every change made during this pass persist.
				Player[i] = aPlayer;
			}


			//------- GLOBAL FUNCS

				if (CheckKey(1)) Phase=14;
				// Global keys are checked once per call, outside the player loop. Key 1 sets Phase
				// 14 and key 59 sets Phase 17, with the later check winning if both are down.
				if (CheckKey(59)) Phase=17;
		}
		catch ( Exception ut ) { if (DETAIL>0) Report("ReadUserInput:"+ut.Message);}


		}

	}
}
