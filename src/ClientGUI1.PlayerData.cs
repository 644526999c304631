/*
 * Draws three screens into a shared tile buffer and applies damage to players. The score table,
 * monster card and connection screens each fill visibleTiles (reallocated when TotalTiles changes)
 * with tile numbers and pixel positions, then call ClearTiles, AddTile with a centring offset, and
 * FlushTiles. UpdateCtr, incremented on each score table and monster card frame, drives sprite
 * animation. InitPlayerData builds the class table PT that HitPlayer indexes by each player's Typ,
 * so it must run before any hit. HitPlayer absorbs damage with shield and potions and, on death,
 * scatters equipment on neighbouring board cells and resets the player.
 */
using System;
using System.Collections;
using System.Windows.Forms;
using System.Media;
using Math = System.Math;
using System.Net.Sockets;

	namespace Tribes {

	public partial class ClientGUI1 : System.Windows.Forms.Form
	{

/// <summary>
/// Lays the score table out as a grid of 32-pixel cells, overlays status icons, then centres the
/// result for the window or video mode and flushes it; the table itself is a block of consecutive
/// tile numbers starting at 2700.
/// </summary>
private void UpdateScoreTable()
{
    try
    {
       float blockWidth = 32.0f * zoomFactor;
       float blockHeight = 32.0f * zoomFactor;
       int oldTotalTiles;

       oldTotalTiles = this.TotalTiles;

       // The buffer is reused across calls and reallocated only when TotalTiles changes; a reused
       // array keeps stale entries beyond visIndex, and only the first visIndex entries are sent
       // below.
       if (visibleTiles == null || oldTotalTiles != visibleTiles.Length)
           visibleTiles = new TileInstance[oldTotalTiles];

       int visIndex = 0;
        
       int visTileLength = visibleTiles.GetLength(0);

       // Rows run to three times the old screen height, so the table is taller than one screen;
       // ScoreTable, added to each y, shifts it vertically.
       int maxY=MAXY_OLD * 3;
       int minY = 0;
       UpdateCtr++;

       for (int dudeX = 0; dudeX < MAXX_OLD; dudeX++)
       {

	    for (int dudeY = minY; dudeY < maxY; dudeY++)
 	    {
		       int x = (int)(dudeX * blockWidth);
		       int y = (int)(dudeY * blockHeight)+ScoreTable;
		       float z = 0;
		       // The tile sheet has 15 tiles per row: column dudeX and row dudeY map to 2700 +
		       // dudeX + 15·dudeY, e.g. dudeX 3, dudeY 2 gives 2733.
		       int tile = 2700 + dudeX + dudeY * 15;

		       visibleTiles[visIndex].TileIndex = tile;
		       visibleTiles[visIndex].X = x;
		       visibleTiles[visIndex].Y = y;
		       visibleTiles[visIndex].Z = z;
		       visIndex++;
	    }
       }

       // Overlay icons sit on the top row at fixed pixel positions that zoomFactor does not scale;
       // pause uses tiles 300 and 301 at x 0 and 32.
       if(bPause){
             visibleTiles[visIndex].TileIndex = 300;
		       visibleTiles[visIndex].X = 0;
		       visibleTiles[visIndex].Y = 0;
		       visibleTiles[visIndex].Z = 0;
		       visIndex ++;
             visibleTiles[visIndex].TileIndex = 301;
		       visibleTiles[visIndex].X = 32;
		       visibleTiles[visIndex].Y = 0;
		       visibleTiles[visIndex].Z = 0;
		       visIndex ++;
       }
       // Four loading icons, tiles 304 to 307, at x 367, 399, 431 and 463.
       if(bInternetHiScoreLoading){
        for(int i=0;i<4;i++){
             visibleTiles[visIndex].TileIndex = 304+i;
		       visibleTiles[visIndex].X = 367+i*32;
		       visibleTiles[visIndex].Y = 0;
		       visibleTiles[visIndex].Z = 0;
		       visIndex ++;
        }
       }
       // Four death-match icons, tiles 437 to 440, starting at x 172 and 32 pixels apart.
       if(bDeathMatch){
       int ox=172;
        for(int i=0;i<4;i++){
             visibleTiles[visIndex].TileIndex = 437+i;
		       visibleTiles[visIndex].X = ox+i*32;
		       visibleTiles[visIndex].Y = 0;
		       visibleTiles[visIndex].Z = 0;
		       visIndex ++;
        }
       }



       // The tile list is emptied only after the layout is complete, then refilled below with the
       // offset positions.
       ClearTiles();

       int doubleOffsetY = 0;
       int doubleOffsetX = 0;
       // This 32-pixel offset survives only when neither branch below overwrites doubleOffsetY,
       // that is when the target is not larger than 480 by 320 in both dimensions.
       if(bQuartett){
		      doubleOffsetY = 32;
       }

       // bDoubleSize is recomputed on every call and handed to FlushTiles; it is set only when the
       // target is at least 960 by 640.
       bDoubleSize=false;
       int normWidth = 480;
       int normHeight = 320;
       if(!bFull){
       // Windowed: the surplus beyond the 960×640 area is divided by 4, e.g. a 1200×800 window
       // gives offsets 60 and 40; a window only larger than 480×320 is centred with half its
       // surplus.
       if ((D.Width >= 960) && (D.Height >= 640))
	 {
	    normHeight = 640;
            normWidth = 960;
	    bDoubleSize = true;

            doubleOffsetX=(D.Width - normWidth)/4;
            doubleOffsetY=(D.Height - normHeight)/4;
	 
	 }
	 else if ((D.Width > normWidth) && (D.Height > normHeight))
	 {
	    doubleOffsetX = (D.Width - normWidth) / 2;
	    doubleOffsetY = (D.Height - normHeight) / 2;
	 }

       }else{
            normWidth = 480;
            normHeight = 320;
         // Fullscreen reads the video mode into DW and DH, which UpdateBeastTable and
         // UpdateNetworkState use for their own centring without refreshing them.
         DW=GetVideoWidth();
		   DH=GetVideoHeight();
		   if ((DW > normWidth) && (DH > normHeight))
		   {
           int maxFactor=2;
		     if ((DW >= normWidth*2) && (DH >= normHeight*2))
		     {
				   maxFactor=4;
		       normHeight = normHeight*2;
		       normWidth = normWidth*2;
		       bDoubleSize = true;
		     }

		     // maxFactor is 2 for plain centring and 4 in double size; e.g. 1280×720 meets
		     // 960×640, so the offsets are (1280−960)/4 = 80 and (720−640)/4 = 20.
		     doubleOffsetX = (int)((DW - normWidth) /maxFactor);
		     doubleOffsetY = (int)((DH - normHeight) /maxFactor);
		   }
       }

       for (int i = 0; i < visIndex; i++)
		    AddTile(visibleTiles[i].X + doubleOffsetX, visibleTiles[i].Y + doubleOffsetY, visibleTiles[i].Z, visibleTiles[i].TileIndex);
        

       // FlushTiles returns a count, reported only when DETAIL is above 2.
       int num = FlushTiles(bDoubleSize);
				if(DETAIL>2)
		  	Report("Flush:" + num);



    }catch (Exception e){
	        // An exception ends the frame, with a report only when DETAIL is above 2 and TEST
	        // above 0; if it happens before FlushTiles, nothing from this call is flushed.
	        if(DETAIL>2)if(TEST>0)
	        Report("Ex  UpdVisTil:"+DebugPhase+":"+ e.Message);
		    }


}

/// <summary>
/// Draws the card for monster type nr from MT: its sprite, an optional shot sprite, text lines at x
/// 96 spaced 32 pixels apart, and for spawners the spawned type's sprite and name further down.
/// </summary>
private void UpdateBeastTable(int nr)
{
    try
    {
       // UpdateCtr is incremented first and divided by 10 below, so animation frames advance once
       // every ten calls.
       UpdateCtr++;
       float blockWidth = 32.0f * zoomFactor;
       float blockHeight = 32.0f * zoomFactor;
       int oldTotalTiles;

       oldTotalTiles = this.TotalTiles;

       if (visibleTiles == null || oldTotalTiles != visibleTiles.Length)
           visibleTiles = new TileInstance[oldTotalTiles];

       int visIndex = 0;
        
       int visTileLength = visibleTiles.GetLength(0);

       TMonsterTyp M=(TMonsterTyp)MT[nr];

       int maxY=M.h;

	    for (int ix = 0; ix < M.w; ix++)
	    {
		    for (int iy = 0; iy < M.h; iy++)
		    {
		       // ix + 2 − w runs from 2 − w to 1, so the sprite's right edge always ends in column
		       // 1 whatever its width; y is bottom-aligned the same way and shifted down again
		       // below.
		       int x = (int)((ix + 2 - M.w) * blockWidth);
		       int y = (int)((iy + 2 - maxY) * blockHeight);
		       float z = 0;
		       int tile = M.AnimationWalk + ix + iy * 15;
                        // A 6×4 sprite is moved right by MAX_Lab and down two rows, and its frames
                        // are 60 tiles apart, i.e. four sheet rows of 15.
                        if (M.w == 6 && M.h == 4)
						{
		                  x = x + MAX_Lab;
						  y = y + 64;
						  tile = tile + (UpdateCtr/10 % M.AnimationWalkLength) * 60;
						}else{
                        // After these shifts every sprite of height 2 to 4 starts at row 0; height
                        // 1 stays in row 1.
                        if (M.h == 3)
                           y += 32;
                   
		      if (M.h == 4)
                           y += 64;
                        // Each facing occupies h sheet rows, so BeastDir selects the block at
                        // BeastDir·15·h; ball traps and monsters flagged bNoDir use the first
                        // block.
                        if (!M.bBallTrap && !M.bNoDir)
                          tile += BeastDir*15*M.h;


            // Immobile monsters at least two wide keep frames stacked h rows apart; the rest keep
            // them side by side, w tiles apart. E.g. a mobile 2-wide monster with 4 frames at
            // UpdateCtr 57 shows frame 57/10 % 4 = 1, adding 2.
            if (M.AnimationWalkLength > 1)
					     if(M.bImmobile && M.w>2){
                                tile = tile + (UpdateCtr/10 % M.AnimationWalkLength) * M.h*15;
						   }else if(M.bImmobile && M.w==2){
                                tile = tile + (UpdateCtr/10 % M.AnimationWalkLength) * M.h*15;
					    }else{
                              tile = tile + (UpdateCtr/10 % M.AnimationWalkLength) * M.w;
                        }
                   }
               // Buildings get an extra tile, w positions earlier on the sheet, added first at the
               // same position as the main tile.
               if (M.bBuilding)
               {
		       	visibleTiles[visIndex].TileIndex = tile-M.w;
		       	visibleTiles[visIndex].X = x;
		       	visibleTiles[visIndex].Y = y;
		       	visibleTiles[visIndex].Z = z;
		       	visIndex ++;
               }



		       	visibleTiles[visIndex].TileIndex = tile;
		       	visibleTiles[visIndex].X = x;
		       	visibleTiles[visIndex].Y = y;
		       	visibleTiles[visIndex].Z = z;
		       	visIndex ++;
		    }
	    }




            // The shot sprite goes to column 2, row 1, cycling one tile per frame.
            if (M.RangedDamage>0)
		{
		       int x = (int)(2 * blockWidth);
		       int y = (int)(1 * blockHeight);
		       float z = 0;
		       int tile = M.AnimationShot;
                        if (M.AnimationShotLength > 1)
					     tile = tile + (UpdateCtr/10 % M.AnimationShotLength);

		       visibleTiles[visIndex].TileIndex = tile;
		       visibleTiles[visIndex].X = x;
		       visibleTiles[visIndex].Y = y;
		       visibleTiles[visIndex].Z = z;
		       visIndex ++;


		}

         String s=" "+M.Name;
         // VideoTextOut returns the index to continue from, so visIndex must be passed through
         // every text call in turn.
         visIndex=VideoTextOut(s,visIndex,96,0);


        // A LevelTyp outside 0 to 8 leaves s holding the name line, so the name is printed again
        // on row 32.
        switch (M.LevelTyp)
		{
         case 0:
             s = "Special";
			 if(nr==3)
             s = "Double Score Dungeon";

		    break;

		case 1:
		    s = "Animal";
		    break;

		case 2:
		    s = "Undead";
		    break;

		case 3:
		    s = "Human";
		    break;

		case 4:
		    s = "Human Boss";
		    break;


		case 5:
		    s = "Generator";
		    break;


		case 6:
		    s = "Trap";
		    break;


		case 7:
		    s = "Statue";
		    break;


		case 8:
		    s = "Plant";
		    break;

		}
        visIndex=VideoTextOut(" "+s,visIndex,96,32);


        s=" "+M.Live+" Live";
        // The multiplier shown is RebirthCtr + 1, e.g. 2 shows (x3).
        if(M.RebirthCtr>0)
                s=s+" (x"+(M.RebirthCtr+1)+")";
        visIndex=VideoTextOut(s,visIndex,96,64);


        // Speed is shown as StartAggro + 8; immobile monsters show that word instead.
        s=" "+(M.StartAggro+8)+" Speed";
        if(M.bImmobile)            
        s=" Immobile";
        
        visIndex=VideoTextOut(s,visIndex,96,96);

        s=" "+M.Armor+" Armor";
        // Armor, Score and Level lines are skipped when zero, leaving their rows blank rather than
        // moving later lines up.
        if(M.Armor>0)
        visIndex=VideoTextOut(s,visIndex,96,128);

        s=" "+M.Score+" Score";
        if(M.Score>0)
        visIndex=VideoTextOut(s,visIndex,96,160);

        if(M.LevelTyp>0){
        s=" Level "+M.LevelMin+"-"+M.LevelMax;
        if(M.LevelMin>0)
        visIndex=VideoTextOut(s,visIndex,96,192);
        }
        // The trait line is always drawn, even when no flag is set and it holds only a space.
        s=" ";
        if(M.bSpawn)
        s+="Spawn ";
        if(M.bAE)
        s+="Area Effect ";
        if(M.bLifeLeech)
        s+="Vampiric ";
        if(M.StealthTimer>0)
        s+="Stealth ";
        if(M.TeleportTimer>0)
        s+="Teleport ";
        if(M.HiddenRange>0)
        s+="Hidden ";
        if(M.bDecrement)
        s+="Transformer ";
        if(M.Damage>1)
        s+="Extra Strong ";
        visIndex=VideoTextOut(s,visIndex,96,224);


        // M is replaced by the spawned type; its sprite is bottom-aligned to row 8 and always uses
        // the facing block at 45·h, three facings in.
        if(M.bSpawn||M.bSpawnOnDamage){
        M=(TMonsterTyp)MT[M.SpawnTyp];
       
       maxY=M.h;
	    for (int ix = 0; ix < M.w; ix++)
	    {
		    for (int iy = 0; iy < M.h; iy++)
		    {
		       int x = (int)((ix + 2 - M.w) * blockWidth);
		       int y = (int)((8+iy + 1 - maxY) * blockHeight);
		       float z = 0;
		       int tile = M.AnimationWalk + ix + iy * 15;
		       if (!M.bBallTrap && !M.bNoDir)
		          tile += 45*M.h; // Ost

            if (M.AnimationWalkLength > 1)
					     if(M.bImmobile && M.w==2){
                                tile = tile + (UpdateCtr/10 % M.AnimationWalkLength) *M.h*15;
					    }else{
                              tile = tile + (UpdateCtr/10 % M.AnimationWalkLength) * M.w;
                        }

		       	visibleTiles[visIndex].TileIndex = tile;
		       	visibleTiles[visIndex].X = x;
		       	visibleTiles[visIndex].Y = y;
		       	visibleTiles[visIndex].Z = z;
		       	visIndex ++;
		    }
	    }
        visIndex=VideoTextOut(M.Name,visIndex,96,256);

        }
        
        // Same top-row overlays as the score table.
        if(bPause){
             visibleTiles[visIndex].TileIndex = 300;
		       visibleTiles[visIndex].X = 0;
		       visibleTiles[visIndex].Y = 0;
		       visibleTiles[visIndex].Z = 0;
		       visIndex ++;
             visibleTiles[visIndex].TileIndex = 301;
		       visibleTiles[visIndex].X = 32;
		       visibleTiles[visIndex].Y = 0;
		       visibleTiles[visIndex].Z = 0;
		       visIndex ++;
       }
       if(bInternetHiScoreLoading){
        for(int i=0;i<4;i++){
             visibleTiles[visIndex].TileIndex = 304+i;
		       visibleTiles[visIndex].X = 367+i*32;
		       visibleTiles[visIndex].Y = 0;
		       visibleTiles[visIndex].Z = 0;
		       visIndex ++;
        }
       }
       if(bDeathMatch){
       int ox=172;
        for(int i=0;i<4;i++){
             visibleTiles[visIndex].TileIndex = 437+i;
		       visibleTiles[visIndex].X = ox+i*32;
		       visibleTiles[visIndex].Y = 0;
		       visibleTiles[visIndex].Z = 0;
		       visIndex ++;
        }
       }

       ClearTiles();

       int doubleOffsetY = 0;
       int doubleOffsetX = 0;
       // This screen assumes a fixed 1024×768 area and centres it in DW×DH as last stored, e.g. DW
       // 1280 gives an x offset of 128; smaller screens get no offset.
       if(DH>768)
              doubleOffsetY = (DH-768)/2;
       if(DW>1024)
              doubleOffsetX = (DW-1024)/2;

       // Double size is forced here regardless of screen size.
       bDoubleSize=true;

       for (int i = 0; i < visIndex; i++)
		    AddTile(visibleTiles[i].X + doubleOffsetX, visibleTiles[i].Y + doubleOffsetY, visibleTiles[i].Z, visibleTiles[i].TileIndex);


       int num = FlushTiles(bDoubleSize);
				if(DETAIL>2)
		  	Report("Flush:" + num);



    }catch (Exception e){
	        if(DETAIL>2)if(TEST>0)
	        Report("Ex  UpdVisTil:"+DebugPhase+":"+ e.Message);
		    }


}

private void UpdateNetworkState()
{
    try
    {

       int oldTotalTiles;

       oldTotalTiles = TotalTiles;

       if (visibleTiles == null || oldTotalTiles != visibleTiles.Length)
           visibleTiles = new TileInstance[oldTotalTiles];

       int visIndex = 0;
        
       int visTileLength = visibleTiles.GetLength(0);

  		  String S;
        if(!bHost)
        visIndex=VideoTextOut("Connecting to server",visIndex,0,0);
        else
        visIndex=VideoTextOut("Hosting game at",visIndex,0,0);

        S="IP:"+IP;
        visIndex=VideoTextOut(S,visIndex,0,32);
        S="Port:"+port;
        visIndex=VideoTextOut(S,visIndex,0,64);
        if(plnr>0){
        S="Player:"+plnr;
        visIndex=VideoTextOut(S,visIndex,0,96);
        }


       ClearTiles();

       int doubleOffsetY = 0;
       int doubleOffsetX = 0;
       if(DH>768)
              doubleOffsetY = (DH-768)/2;
       if(DW>1024)
              doubleOffsetX = (DW-1024)/2;

       bDoubleSize=true;

       for (int i = 0; i < visIndex; i++)
		    AddTile(visibleTiles[i].X + doubleOffsetX, visibleTiles[i].Y + doubleOffsetY, visibleTiles[i].Z, visibleTiles[i].TileIndex);


       int num = FlushTiles(bDoubleSize);
				if(DETAIL>2)
		  	Report("Flush:" + num);



    }catch (Exception e){
	        if(DETAIL>2)if(TEST>0)
	        Report("Ex  UpdVisTil:"+DebugPhase+":"+ e.Message);
		    }


}



/// <summary>
/// Fills PT with player classes at indices 0 Hunter, 1 Viking, 2 Wizard, 3 Unselected; HitPlayer
/// indexes PT by the player's Typ, so this must run first and the order matters.
/// </summary>
public void InitPlayerData()
{

   PT = new ArrayList();
   TPlayerTyp PD;

   // Archetype:
   PD=new TPlayerTyp();
   // One TPlayerTyp variable is reused: each later block overwrites only the fields it lists, so
   // unlisted fields carry over, e.g. PD still has MaxView 8 from the Wizard and AnimatIdle2Walk
   // 15300 from the Viking when Unselected is added.
   PD.Name = "Hunter";
   PD.MaxView = 7;
   PD.DeltaShot = 2;
   PD.ShotSpeed = 4; // Speed (1-16)
   PD.ShotLen = 88;
   PD.BaseDamage = 1;
   PD.MaxBooks = 6;
   PD.MaxLive = 3;
   PD.MaxShieldWeapon = 3;
   PD.MaxArmorChest = 3;
   PD.MaxArmorGauntlets = 4;
   PD.MaxArmorHelm = 4;
   PD.MaxArmorPants = 4;
   PD.MaxArmorShoes = 4;
   PD.MaxScroll = 2;
   PD.MaxTrap = 20;


   PD.AnimatWalk   = 14895;
   PD.AnimatWalkLenght =  8;
   PD.AnimatFight  =  4050;
   PD.AnimatFightLength = 13;
   PD.AnimatRun    =  11585;
   PD.AnimatRunLenght = 8;
   PD.AnimatIdle   = 3608;
   PD.AnimatIdleLength = 7;
   PD.AnimatIdle2  = 0;
   PD.AnimatIdle2Length = 0;
   PD.AnimatHit   = 10029;
   PD.AnimatHitLength = 6;
   PD.AnimatTipp = 3840;
   PD.AnimatTippLength = 10;


   PT.Add(PD);

   PD.Name = "Viking";

   PD.DeltaShot = 2;
   PD.MaxBooks = 4;
   PD.MaxLive = 4;
   PD.MaxView = 6;
   PD.MaxShieldWeapon = 6;
   PD.MaxArmorChest = 6;
   PD.MaxArmorGauntlets = 5;
   PD.MaxArmorHelm = 7;
   PD.MaxArmorPants = 5;
   PD.MaxArmorShoes = 5; 
   PD.MaxScroll = 1;
   PD.MaxTrap = 10;

   PD.ShotSpeed = 4 ; // Speed (1-16)
   PD.ShotLen =  56;
   PD.BaseDamage = 2;

   PD.AnimatWalk= 8430;
   PD.AnimatWalkLenght=  8;
   PD.AnimatFight= 15420;
   PD.AnimatFightLength=  11;
   PD.AnimatRun=15540;
   PD.AnimatRunLenght=  8;
   PD.AnimatIdle=15308;
   PD.AnimatIdleLength=  7;
   PD.AnimatIdle2=4770;
   PD.AnimatIdle2Length=  11;
   PD.AnimatIdle2Walk=15300;
   PD.AnimatIdle2WalkLength=  8;
   PD.AnimatIdle2Run=5190;
   PD.AnimatIdle2RunLength=  8;
   PD.AnimatHit=15548;
   PD.AnimatHitLength=  6;
   PD.AnimatTipp=15660;
   PD.AnimatTippLength=  10;

   PT.Add(PD);

   PD.Name = "Wizard";

   PD.MaxView = 8;
   PD.DeltaShot = 2;
   PD.ShotSpeed = 8;
   PD.ShotLen = 36;
   PD.MaxBooks = 10;
   PD.MaxLive = 3;
   PD.MaxShieldWeapon = 1;
   PD.MaxArmorChest =2;
   PD.MaxArmorGauntlets = 2;
   PD.MaxArmorHelm = 3;
   PD.MaxArmorPants = 2;
   PD.MaxArmorShoes = 2;
   PD.MaxScroll = 4;
   PD.MaxTrap = 10;


   PD.BaseDamage = 3;

   PD.AnimatWalk=15900;
   PD.AnimatWalkLenght = 14;
   PD.AnimatFight =15780;
   PD.AnimatFightLength = 12;
   PD.AnimatRun =4170;
   PD.AnimatRunLenght = 8;
   PD.AnimatIdle =4290;
   PD.AnimatIdleLength = 8;
   PD.AnimatIdle2 =0;
   PD.AnimatIdle2Length = 0;
   PD.AnimatHit =15670;
   PD.AnimatHitLength = 5;
   PD.AnimatTipp =16020;
   PD.AnimatTippLength = 11;

   PT.Add(PD);

   PD.Name = "Unselected";
   PD.DeltaShot = 25; // higher rate aka slower
   PD.ShotSpeed = 16;
   PD.ShotLen = 18;
   PD.MaxBooks = 10;
   PD.MaxLive = 8;
   PD.MaxArmorChest = 1;
   PD.MaxScroll = 4;
   PD.MaxTrap = 5;


   PD.BaseDamage = 3;

   PD.AnimatWalk=15900;
   PD.AnimatWalkLenght = 14;
   PD.AnimatFight =15780;
   PD.AnimatFightLength = 12;
   PD.AnimatRun =4170;
   PD.AnimatRunLenght = 8;
   PD.AnimatIdle =4290;
   PD.AnimatIdleLength = 8;
   PD.AnimatIdle2 =0;
   PD.AnimatIdle2Length = 0;
   PD.AnimatHit =15670;
   PD.AnimatHitLength = 5;
   PD.AnimatTipp =16020;
   PD.AnimatTippLength = 11;

   PT.Add(PD);


   // Logs every loaded class with its index, then the total, which is 4 here.
   for(int i=0;i<PT.Count;i++){
     PD=(TPlayerTyp)PT[i];
     Report(PD.Name+": "+i);
   }

   		      Report(PT.Count+" Characters loaded.");
      
}

/// <summary>
/// Applies po damage to player p: the shield absorbs first, the rest lowers Power, healing potions
/// are drunk automatically, and at zero Power the player drops gear around them, loses a life and
/// is reset.
/// </summary>
public void HitPlayer(int p,int po)
{
  PlayerTyp P=(PlayerTyp)Player[p];
  TPlayerTyp PD=(TPlayerTyp)PT[P.Typ];
  int o=po;
     
  // A PvsPImunCtr above 1000 ignores the hit entirely and writes nothing back.
  if(P.PvsPImunCtr>1000)return;
  
  // The shield absorbs up to its remaining power, e.g. ShieldPower 3 against 5 damage leaves o = 2
  // and ShieldPower 0; the block sound plays only when ShieldCtr was 0.
  if(P.ShieldPower>0){
    if(P.ShieldPower>=o){
      P.ShieldPower=P.ShieldPower-o;
      o=0;
    }else{
      o=o-P.ShieldPower;
      P.ShieldPower=0;
    }
    if (P.ShieldCtr == 0)
	 PlayFightSound(P.x,P.y,44);
    P.ShieldCtr = 1;
    P.ShieldDir=P.dir;
  }
  if(o>0)
  {

    // Mobs are satisfied once per damaging hit, and four more times on death.
    SatisfyMobs(P.x,P.y,Level);
    P.Power = P.Power - o;

                bool bPotion=false;
					 // Each potion adds one Power and sets HealCtr to 60 until Power is above 0,
					 // e.g. Power −2 with 5 potions uses 3 and leaves Power 1; the sound plays
					 // once however many are used.
					 while(P.Power<=0 && P.HealPotions>0)
					 {
					 
					  P.HealCtr=60;
					  P.HealPotions=P.HealPotions-1;
					  P.Power = P.Power +1 ;
					  bPotion=true;
					
					 }
					 
					 if(bPotion)
					       PlayFightSound(P.x,P.y,68);
					 

	 if(P.Power > 0)
	 {
	    // HitAnimat is set to 1 only when it is 0, so a running hit animation is not restarted.
	    if (P.HitAnimat == 0)
		P.HitAnimat = 1;
      // Power is positive here, so Power % 3 picks one of three hurt sounds.
      switch (P.Power%3)
			   {
			   case 0:
			      PlayFightSound(P.x,P.y,30);
			      break;
			   case 1:
			      PlayFightSound(P.x,P.y,38);
			      break;
			   case 2:
			      PlayFightSound(P.x,P.y,39);
			      break;
			   default:
			      break;
			   }
		  // The low-health warning plays once and clears its flag.
		  if ((P.Power<3) && P.bLowHealthHint)
		  {
		      P.bLowHealthHint = false;
			    PlayFightSound(P.x,P.y,35);
		  }

	 }
	 else
	 {
		
		
		for(int i=0;i<4;i++)
		    SatisfyMobs(P.x,P.y,Level);
		    
    // A dead player stops holding the shop.
    if (shoppl==p)
        shoppl=-1;

		P.Modus = 4;
		// For class 0 with a weapon, sound slot 11, 23, 26 or 27 is replaced, chosen by player
		// index 0 to 3.
		if (P.Weapon > 0 && P.Typ == 0)
		{
		  int ii=11;

		     switch(p)
		       {
				 case 0:
				   ii=11;
				   break;
				 case 1:
				   ii=23;
				   break;
				 case 2:
				   ii=26;
				   break;
				 case 3:
				   ii=27;
				   break;
				 default:
				   ii=11;
				   break;
				 }
		  ReplaceSound(ii,0);
		}
		
		// The weapon tile base depends on class: 525, 3960 or 3979 for Typ 0, 1 and 2.
		if (P.Weapon > 0)
		{
		      int ii=-1;

		     switch(P.Typ)
		       {
				 case 0:
				   ii=525+P.Weapon;
				   break;
				 case 1:
				   ii=3960+P.Weapon;
				   break;
				 case 2:
				   ii=3979+P.Weapon;
				   break;
				 default:
				   ii=-1;
				   break;
				 }
				 
		    bool Found=false;
		    // Each dropped item goes to the first of the eight neighbours, in dirx/diry order,
		    // whose Foreground and Ground are both empty; earlier drops fill cells so later items
		    // land further along, and an item with no free neighbour is not placed.
		    for(int i=0;!Found && i<8;i++)
		       if(gameBoard[P.x+dirx[i],P.y+diry[i]].Foreground ==0 && gameBoard[P.x+dirx[i],P.y+diry[i]].Ground ==0)
		       {
			 gameBoard[P.x+dirx[i],P.y+diry[i]].Foreground =(ClientGUI1.TileIndex)ii;
			 Found=true;
		       }
		}
		if (P.ShieldWeapon > 0)
		{
		    bool Found=false;
		    for(int i=0;!Found && i<8;i++)
		       if(gameBoard[P.x+dirx[i],P.y+diry[i]].Foreground ==0 && gameBoard[P.x+dirx[i],P.y+diry[i]].Ground ==0)
		       {
			 gameBoard[P.x+dirx[i],P.y+diry[i]].Foreground =(ClientGUI1.TileIndex)549+P.ShieldWeapon;
			 Found=true;
		       }
		}
		if (P.bRingLeft)
		{
		    bool Found=false;
		    for(int i=0;!Found && i<8;i++)
		       if(gameBoard[P.x+dirx[i],P.y+diry[i]].Foreground ==0 && gameBoard[P.x+dirx[i],P.y+diry[i]].Ground ==0)
		       {
			 gameBoard[P.x+dirx[i],P.y+diry[i]].Foreground =(ClientGUI1.TileIndex)539;
			 Found=true;
		       }
		}
		if (P.bRingRight)
		{
		    bool Found=false;
		    for(int i=0;!Found && i<8;i++)
		       if(gameBoard[P.x+dirx[i],P.y+diry[i]].Foreground ==0 && gameBoard[P.x+dirx[i],P.y+diry[i]].Ground ==0)
		       {
			 gameBoard[P.x+dirx[i],P.y+diry[i]].Foreground =(ClientGUI1.TileIndex)540;
			 Found=true;
		       }
		}
		if (P.Multishot > 1)
		{
		
		    bool Found=false;
		    for(int i=0;!Found && i<8;i++)
		       if(gameBoard[P.x+dirx[i],P.y+diry[i]].Foreground ==0 && gameBoard[P.x+dirx[i],P.y+diry[i]].Ground ==0)
		       {
			 // Multishot 2 drops tile 541, 3 drops 542, and so on.
			 gameBoard[P.x+dirx[i],P.y+diry[i]].Foreground =(ClientGUI1.TileIndex)540+P.Multishot-1;
			 Found=true;
		       }
		}
		if (P.ArmorChest > 0)
		{
		    bool Found=false;
		    for(int i=0;!Found && i<8;i++)
		       if(gameBoard[P.x+dirx[i],P.y+diry[i]].Foreground ==0 && gameBoard[P.x+dirx[i],P.y+diry[i]].Ground ==0)
		       {
			 gameBoard[P.x+dirx[i],P.y+diry[i]].Foreground =(ClientGUI1.TileIndex)585+P.ArmorChest;
			Found=true;
		       }
		       
		}
		if (P.ArmorGauntlets > 0)
		{
		    bool Found=false;
		    for(int i=0;!Found && i<8;i++)
		       if(gameBoard[P.x+dirx[i],P.y+diry[i]].Foreground ==0 && gameBoard[P.x+dirx[i],P.y+diry[i]].Ground ==0)
		       {
			 gameBoard[P.x+dirx[i],P.y+diry[i]].Foreground =(ClientGUI1.TileIndex)555+P.ArmorGauntlets;
			 Found=true;
		       }
		}
		if (P.ArmorHelm > 0)
		{
		    bool Found=false;
		    for(int i=0;!Found && i<8;i++)
		       if(gameBoard[P.x+dirx[i],P.y+diry[i]].Foreground ==0 && gameBoard[P.x+dirx[i],P.y+diry[i]].Ground ==0)
		       {
			 gameBoard[P.x+dirx[i],P.y+diry[i]].Foreground =(ClientGUI1.TileIndex)4035+P.ArmorHelm;
			 Found=true;
		       }
		}
		if (P.ArmorPants > 0)
		{
		    bool Found=false;
		    for(int i=0;!Found && i<8;i++)
		       if(gameBoard[P.x+dirx[i],P.y+diry[i]].Foreground ==0 && gameBoard[P.x+dirx[i],P.y+diry[i]].Ground ==0)
		       {
			 gameBoard[P.x+dirx[i],P.y+diry[i]].Foreground =(ClientGUI1.TileIndex)580+P.ArmorPants;
			 Found=true;
		       }
		}
		if (P.ArmorShoes > 0)
		{
		    bool Found=false;
		    for(int i=0;!Found && i<8;i++)
		       if(gameBoard[P.x+dirx[i],P.y+diry[i]].Foreground ==0 && gameBoard[P.x+dirx[i],P.y+diry[i]].Ground ==0)
		       {
			 gameBoard[P.x+dirx[i],P.y+diry[i]].Foreground =(ClientGUI1.TileIndex)4020+P.ArmorShoes;
			 Found=true;
		       }
		
		}
		// Inventory is reset for the respawn; mines start at half the class MaxTrap, e.g. 10 for
		// the Hunter.
		P.Weapon = 0;
		P.HealPotions = 0;
		P.EnduPotions = 0;
		P.ManaPotions = 10;
		P.Mines = PD.MaxTrap/2;
		P.Scrolls = 0;
		P.Books = 1;
		P.Torches = 0;
		P.Multishot = 1;
		P.Shield = 0;
		P.ShieldPower = 0;
		P.Armor = 0;
		P.ArmorChest = 0;
		P.ArmorHelm = 0;
		P.ArmorPants = 0;
		P.ArmorGauntlets = 0;
		P.ArmorShoes = 0;
      P.ShieldWeapon=0;
      P.bRingLeft = false;
      P.bRingRight = false;
		// Power uses the old Rank before Rank is reset to 1 below, e.g. a Viking with MaxLive 4 at
		// Rank 3 respawns with Power 7.
		P.Power = PD.MaxLive + P.Rank;

		P.ShieldCtr = 0;
		P.Amulet = 0;
		P.xp = 0;
		P.Rank = 1;
		P.Live = P.Live -1;
		// Gold drops on the player's own cell as tile 2625 + Keys only if its Foreground is empty,
		// with one gold sound per key, and at most 5 keys are lost; an occupied cell drops nothing
		// and keeps Keys.
		if(P.Keys>0){
		  if(gameBoard[P.x,P.y].Foreground ==0){
		     gameBoard[P.x,P.y].Foreground=(ClientGUI1.TileIndex)2625+P.Keys; // Tile of Gold Bars
		      for(int i=0;i<P.Keys;i++)
		          PlayFightSound(P.x,P.y,31);//Gold Sound

		    if(P.Keys>5)
		      P.Keys=P.Keys-5;
		    else
		      P.Keys=0;
		  }
		}else if(P.RedKeys>0){
		     // Without gold, a red key sets the cell's Foreground to tile 255 whether or not it
		     // was empty.
		     gameBoard[P.x,P.y].Foreground=(ClientGUI1.TileIndex)255; // Inside Tile
		     P.RedKeys=P.RedKeys-1;
		}
		     
		// A green key takes precedence over a quest item; QuestItem is cleared below either way,
		// so with a green key the quest item is lost without being dropped.
		if(P.GreenKeys>0){
		     gameBoard[P.x,P.y].Middle=(ClientGUI1.TileIndex)270; // Ropeladder down
		     P.GreenKeys=P.GreenKeys-1;
		}else if(P.QuestItem>0){
		     gameBoard[P.x,P.y].Middle=(ClientGUI1.TileIndex)P.QuestItem+1;// drop questitem
		     P.QuestItem=0;
		}
		P.QuestItem=0;
		
	   PlayFightSound(P.x,P.y,6);//Lethal sound

		P.fmode = 0;
		P.CountDown = 0;
		
   // Logs the 1-based player number with the damage left after the shield (o) and the raw amount
   // (po).
   if(TEST>0)
	    Report("Player "+(p+1)+" hit:"+o+"("+po+")");


// P is stored before ShowWorriors so that call sees the death state, then reloaded so the final
// store keeps any change ShowWorriors makes to Player[p].
Player[p]=P;
ShowWorriors(p);
P=(PlayerTyp)Player[p];
	 }
        
  }
// Stores shield and Power changes from non-lethal hits, and the death state otherwise.
Player[p]=P;

}

}

}
