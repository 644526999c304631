/*
 * Places monsters, scattered decoration, blocks and single items onto the shared gameBoard grid
 * and the Monster list. PopulateTile picks monster types through GetMonsterTyp, which samples the
 * MT table by level type and level. It hands each type to DropMonster, which retries random
 * positions until the footprint, plus a ring for buildings, is free of tiles and other monsters.
 * DropObjects, DropObjectsForeground, DropBlocks and DropKeyhole search for a cell whose 3x3
 * neighbourhood is empty on all three layers. The item Drop methods write one tile at a given
 * cell, with strength mostly scaled by Dungeon, and DropLoot chooses among them with nested
 * RandNext checks.
 */
using System;
using System.Windows.Forms;

namespace Tribes
{
	public partial class ClientGUI1 : System.Windows.Forms.Form
	{
		/// <summary>
		/// Returns an MT index whose LevelTyp equals lt and whose LevelMin to LevelMax range
		/// contains the search level, found by random sampling rather than a scan.
		/// </summary>
		public int GetMonsterTyp(int lt, int lvl)
		{
			bool bFound = false;
			int retvalue = 2;
			int loopi = 0;

			int llvl = lvl;
			// When RandNext(16) returns 0 the search level is raised by RandNext(8): for lvl 5 and
			// a draw of 3, types covering level 8 are searched.
			if ( RandNext(16) == 0)
				llvl += RandNext(8);
			// After 99998 misses the loop gives up and the default index 2 is returned, so an lt
			// with no matching type silently yields type 2.
			while (bFound==false && ++loopi<99999){
				int rand1 = RandNext(MT.Count);
				ClientGUI1.TMonsterTyp MT1 = (ClientGUI1.TMonsterTyp) MT [rand1];
				if (MT1.LevelTyp == lt && MT1.LevelMin <= llvl && MT1.LevelMax >= llvl){
					bFound = true;
					retvalue = rand1;
				}
			}
			return retvalue;
		}


		
		// Monster
		public void PopulateTile( int lt, int amount, int mx, int my, int mz, int lvl1 ){
			// The level is capped at 99 before types are chosen, so lvl1 150 samples as 99.
			int lvl = lvl1;
			if ( lvl > 99)
				lvl = 99;
			
			int rndi = GetMonsterTyp( lt, lvl );
			ClientGUI1.TMonsterTyp mb = (ClientGUI1.TMonsterTyp) MT [rndi];
			// The first type decides the branch: narrow (w below 2) or immobile types are dropped
			// count times, while a wide mobile type is dropped once and the remaining slots go to
			// a second draw.
			if ( mb.w < 2 || mb.bImmobile == true ) {
				int count = amount;
				// Types 90 and 91 get twice the count; type 104 is halved by integer division when
				// more than one is asked, so amount 3 gives 1.
				if ( rndi == 90 || rndi == 91 ) {
					count *= 2;
				}
				if ( rndi == 104 && amount > 1 ) {
					count /= 2;
				}
				
				for( int i = 0; i < count; i ++){
					DropMonster( rndi, mx, my, mz );
					// In caves (lt 6) the type is redrawn after each drop, so one call can mix
					// types, while the 90/91/104 count adjustment was made only for the first
					// type.
					if ( lt == 6 ){ // Cave different levels
						rndi = GetMonsterTyp( lt, lvl );
					}
				}
			} else {
				// Exactly one wide monster is placed; DropMonster's result is ignored, so a failed
				// placement still uses up a slot.
				DropMonster( rndi, mx, my, mz );
				if ( amount > 1 ) {
					rndi = GetMonsterTyp( lt, lvl );
					mb = (ClientGUI1.TMonsterTyp) MT [rndi];
					// The second type is used only if it is narrow or immobile; if it is wide
					// again nothing more is placed, so amount 4 can end with a single monster.
					if ( mb.w < 2 || mb.bImmobile == true ) {
						int count = amount;
						if ( rndi == 90) {
							count *= 2;
						}
						
						// The count is reduced by 1 for the wide monster already placed; for type
						// 90 the count is doubled first, so amount 3 gives 5 more.
						for( int i = 0; i < count -1; i ++){
							DropMonster( rndi, mx, my, mz );
							if ( lt == 6 ){ // Cave different levels
								rndi = GetMonsterTyp( lt, lvl );
							}
						}
					}
				}
			}
		}

		/// <summary>
		/// Tries up to 998 random positions for one monster of MT index typ; on the first free one
		/// it appends the record to Monster with stats from the type and returns true. The last
		/// argument is stored as the monster's lvl.
		/// </summary>
		public bool DropMonster( int typ, int mx, int my, int level ){
			ClientGUI1.MonsterTyp mb;
			mb = new ClientGUI1.MonsterTyp();

			ClientGUI1.TMonsterTyp mz = (ClientGUI1.TMonsterTyp) MT [typ];
			bool bCreate = false;

			int l = 0;
			while( bCreate == false && ++l < 999){
				int dx = MAXX / 2;
				int dy = MAXY / 2;
				// Positions are offsets from mx and my drawn by RandNext between half the board
				// size minus and plus rdxm (rdym for y).
				mb.x = mx + RandNext( dx - rdxm, dx + rdxm );
				mb.y = my + RandNext( dy - rdym, dy + rdym );
				
				bCreate = true;
				// Footprint sizes of 0 are treated as 1, so each type tests at least its own tile.
				int dw = mz.w;
				if ( dw < 1)
					dw = 1;
				int dh = mz.h;
				if ( dh < 1)
					dh = 1;
				int ddx = 0;
				int ddy = 0;
				// Buildings test a one-tile ring around their footprint: j and k run from -1 up to
				// w and h inclusive, so a 3x2 building checks a 5x4 area.
				if ( mz.bBuilding == true ) { // Building
					ddx -= 1;
					ddy -= 1;
					dw += 1;
					dh += 1;
					// Type 102 reserves two more rows below, where its lower part is stamped after
					// placement.
					if (typ == 102){ // BIG BUNKER
						dh += 2;
					}
					// If rdxm or rdym is not at least 3 more than the building size, every attempt
					// is rejected and the building is never placed for that spread.
					if (rdxm < 3 + mz.w || rdym < 3 + mz.h)
						bCreate = false;
				}
				// Any non-zero Ground, Foreground or Middle tile in the area rejects the spot;
				// mobile monsters also need the Foreground tile one column to the left of each
				// tested tile to be empty.
				for( int j = ddx; j < dw && bCreate ==true; j++ ){
					for( int k = ddy; k < dh && bCreate ==true; k++ ){
						if ( (int) gameBoard[ mb.x + j, mb.y + k].Ground > 0 )
							bCreate = false;
						if ( (int) gameBoard[ mb.x + j, mb.y + k].Foreground > 0 )
							bCreate = false;
						if ( mz.bImmobile != true )
							if ( (int) gameBoard[ mb.x + j - 1, mb.y + k].Foreground > 0 )
								bCreate = false;
						if ( (int) gameBoard[ mb.x + j, mb.y + k].Middle > 0 )
							bCreate = false;
					}
				}
				// Rejects spots whose box overlaps an existing monster's box; the comparisons are
				// inclusive, so boxes that only touch (mb.x + w equal to the other's x) also count
				// as overlapping.
				foreach( MonsterTyp monster in Monster){
					TMonsterTyp m2 = (ClientGUI1.TMonsterTyp) MT [monster.Typ];
					if ( mb.x + mz.w >= monster.x 
					    && mb.x <= monster.x + m2.w
					    && mb.y + mz.h >= monster.y 
					    && mb.y <= monster.y + m2.h )
						bCreate = false;
				}
			}
			if ( bCreate == true ) {
				mb.lvl = level;
				mb.Typ = typ;
				mb.Power = mz.Live;
				// Dungeon 4, Level 3, StartAggro 1 and a draw of 0 give 2 + 1 + 1 + 0 = 4, which
				// the floor below raises to 6. The immobile and bNoDir overrides come after that
				// floor and can set values under 6; bNoDir wins when both apply.
				mb.Aggro = Dungeon / 2 + Level / 2 + mz.StartAggro + RandNext(3);
				if (RandNext(8) == 0)
					mb.Aggro = Dungeon / 2 + Level / 2 + mz.StartAggro + 3;
				if ( mb.Aggro < 6 )
					mb.Aggro = 6;
				mb.RebirthCtr = mz.RebirthCtr;
				// Types with a HiddenRange start in Modus 7 when RandNext(Dungeon * 2) exceeds 5.
				if ( mz.HiddenRange > 0 && RandNext(Dungeon * 2 ) > 5 )
					mb.Modus = 7;
				if ( mz.bImmobile == true )
					mb.Aggro = mz.StartAggro + Dungeon;
				if ( mz.bNoDir == true )
					mb.Aggro = mz.StartAggro;
				Monster.Add(mb);
				if ( mz.bBuilding == true) { // Building
					// Stamps the building onto Ground as AnimationWalk - w + j + 15k + 1, so
					// sprite rows sit 15 indices apart: with AnimationWalk 100 and w 3, cell (0,0)
					// gets 98 and (2,1) gets 115. These Ground tiles are what later placement
					// checks see as occupied.
					for( int j = 0; j < mz.w; j++ ){ // Create Foreground
						for( int k = 0; k < mz.h; k++ ){
							gameBoard[ mb.x + j, mb.y + k].Ground = 
								// Middle bottom of texture building
								(TileIndex) (mz.AnimationWalk - mz.w + j + (k)  * 15 + 1); // First loop k==0
						}
					}
					// mb is added a second time as type 103, two rows lower, and 103's own
					// footprint and AnimationWalk are stamped from there.
					if (typ == 102){ // BIG BUNKER
						mb.Typ = 103;
						mz = (ClientGUI1.TMonsterTyp) MT [mb.Typ];
						mb.y= mb.y + 2;
						Monster.Add(mb);
						
						if (DETAIL > 0) Report("Big Square Bunker");
						
						for( int j = 0; j < mz.w; j++ ){ // Create Foreground
							for( int k = 0; k < mz.h; k++ ){
								gameBoard[ mb.x + j, mb.y + k].Ground = 
									(TileIndex) (mz.AnimationWalk - mz.w + j + ( k) * 15 + 1); // First loop k==0,
							}
						}
					} else
					if (DETAIL > 0) Report("Bunker");
				}
			}
			
			return bCreate;
		}

		/// <summary>
		/// For each of amount items it draws cells in the box mx + cx ± rdx, my + cy ± rdy, up to
		/// 9998 times, and writes a Middle tile of animat + RandNext(alen). An item with no free
		/// cell is skipped, so fewer than amount may appear.
		/// </summary>
		public void DropObjects( int animat, int alen, int amount, int mx, int my, int cx, int cy, int rdx, int rdy ){
			for( int i = 0; i < amount; i ++ ){
				bool tBridge = false;
				int tp = 0;
				int ax = mx + RandNext( cx - rdx, cx + rdx );
				int ay = my + RandNext( cy - rdy, cy + rdy );

				while( tBridge == false && ++tp <9999){
					ax = mx + RandNext( cx - rdx, cx + rdx );
					ay = my + RandNext( cy - rdy, cy + rdy );

					tBridge = true;
					// The cell and all eight neighbours must be empty on every layer, so later
					// items in the same call never land next to earlier ones. The check reads one
					// tile past the drawn cell on each side, so the box needs a one-tile margin
					// inside gameBoard.
					for( int x = ax -1; x <= ax + 1; x++ ){
						for( int y = ay - 1; y <= ay + 1; y++ ){
							if ( (int) gameBoard[ x, y].Ground > 0 )
								tBridge = false;
							if ( (int) gameBoard[ x, y].Middle > 0 )
								tBridge = false;
							if ( (int) gameBoard[ x, y].Foreground > 0 )
								tBridge = false;
						}
					}
				}
				if ( tBridge == true ){
					gameBoard[ ax, ay].Middle = (TileIndex) ( animat + RandNext( alen ) );
				}
			}
		}

		/// <summary>
		/// Same search as DropObjects, writing to Foreground instead of Middle.
		/// </summary>
		public void DropObjectsForeground( int animat, int alen, int amount, int mx, int my, int cx, int cy, int rdx, int rdy ){
			for( int i = 0; i < amount; i ++ ){
				bool tBridge = false;
				int tp = 0;
				int ax = mx + RandNext( cx - rdx, cx + rdx );
				int ay = my + RandNext( cy - rdy, cy + rdy );
				
				while( tBridge == false && ++tp <9999){
					ax = mx + RandNext( cx - rdx, cx + rdx );
					ay = my + RandNext( cy - rdy, cy + rdy );
					
					tBridge = true;
					for( int x = ax -1; x <= ax + 1; x++ ){
						for( int y = ay - 1; y <= ay + 1; y++ ){
							if ( (int) gameBoard[ x, y].Ground > 0 )
								tBridge = false;
							if ( (int) gameBoard[ x, y].Middle > 0 )
								tBridge = false;
							if ( (int) gameBoard[ x, y].Foreground > 0 )
								tBridge = false;
						}
					}
				}
				if ( tBridge == true ){
					gameBoard[ ax, ay].Foreground = (TileIndex) ( animat + RandNext( alen ) );
				}
			}
		}

		/// <summary>
		/// Same search, writing a Ground block 2237 + 2 * RandNext(7), so only even offsets occur:
		/// a draw of 3 gives 2243.
		/// </summary>
		public void DropBlocks( int amount, int mx, int my, int cx, int cy, int rdx, int rdy ){
			for( int i = 0; i < amount; i ++ ){
				bool tBridge = false;
				int tp = 0;
				int ax = mx + RandNext( cx - rdx, cx + rdx );
				int ay = my + RandNext( cy - rdy, cy + rdy );
				
				while( tBridge == false && ++tp <9999){
					ax = mx + RandNext( cx - rdx, cx + rdx );
					ay = my + RandNext( cy - rdy, cy + rdy );
					
					tBridge = true;
					for( int x = ax -1; x <= ax + 1; x++ ){
						for( int y = ay - 1; y <= ay + 1; y++ ){
							if ( (int) gameBoard[ x, y].Ground > 0 )
								tBridge = false;
							if ( (int) gameBoard[ x, y].Middle > 0 )
								tBridge = false;
							if ( (int) gameBoard[ x, y].Foreground > 0 )
								tBridge = false;
						}
					}
				}
				if ( tBridge == true ){
					gameBoard[ ax, ay].Ground = (TileIndex) ( 2237 + RandNext( 7 ) * 2 ); // Two bytes blocks
				}
			}
		}


		/// <summary>
		/// Places one Foreground tile 1876 with the same empty-3x3 search; bRedKey is set only when
		/// a cell is found, so after 9998 misses the flag keeps its old value.
		/// </summary>
		public void DropKeyhole( int mx, int my, int cx, int cy, int rdx, int rdy ){
			bool tKey = false;
			int tp = 0;
			int ax = mx + RandNext( cx - rdx, cx + rdx );
			int ay = my + RandNext( cy - rdy, cy + rdy );
			
			while( tKey == false && ++tp <9999){
				ax = mx + RandNext( cx - rdx, cx + rdx );
				ay = my + RandNext( cy - rdy, cy + rdy );
				
				tKey = true;
				for( int x = ax -1; x <= ax + 1; x++ ){
					for( int y = ay - 1; y <= ay + 1; y++ ){
						if ( (int) gameBoard[ x, y].Ground > 0 )
							tKey = false;
						if ( (int) gameBoard[ x, y].Middle > 0 )
							tKey = false;
						if ( (int) gameBoard[ x, y].Foreground > 0 )
							tKey = false;
					}
				}
			}
			if ( tKey == true ){
				bRedKey = true;
				gameBoard[ ax, ay].Foreground = (TileIndex) (1876);
			}
		}


		// Weapons
		// Bow
		public void DropBow( int kx, int ky ){

			if ( Dungeon > 0 || TEST == 1){
				// The tier is 1 + RandNext(1 + (Dungeon - 1) / 2), capped at 9 and made 0-based,
				// so the tiles are 526 to 534. Dungeon 7 gives RandNext(4), and a draw of 3 places
				// 529. TEST forces the lowest bow.
				int bow = 1 + RandNext( 1 + (Dungeon - 1) / 2 );
			if ( bow > 9 )
				bow = 9;
			if (TEST == 1)
				bow = 1;
			if (bow > 0){
				bow --;
				// Nothing is written if the cell's Foreground is already taken.
				if ( (int) gameBoard[ kx, ky].Foreground == 0 )
					gameBoard[ kx, ky].Foreground = (TileIndex) (526 + bow);
			}
			}
		}

		// Schwert
		public void DropSword( int kx, int ky ){

			if ( Dungeon > 0 || TEST == 1){
				// No 1 is added before the draw, so a draw of 0 drops nothing; otherwise the tile
				// is 3961 + weap - 1, at most 3978. Dungeon 5 gives RandNext(6), and a draw of 4
				// places 3964.
				int weap = RandNext( 1 + Dungeon );
			if ( weap > 18 )
				weap = 18;
			if (TEST == 1)
				weap = 1;
			if (weap > 0){
				weap --;
				if ( (int) gameBoard[ kx, ky].Foreground == 0 )
					gameBoard[ kx, ky].Foreground = (TileIndex) (3961 + weap);
			}
			}
		}
		// Staff / Wand
		public void DropStave( int kx, int ky ){

			if ( Dungeon > 1 || TEST == 1){
				// A draw of 0 drops nothing, and TEST here passes the gate without fixing the
				// value. Dungeon 6 gives RandNext(4), and a draw of 2 places 3980; the highest
				// tile is 3988.
				int bow2 = RandNext( 1 + Dungeon / 2 );
				if (bow2 > 10)
					bow2 = 10;
				if (bow2 > 0){
					bow2 --;
					if ( (int) gameBoard[ kx, ky].Foreground == 0 )
						gameBoard[ kx, ky].Foreground = (TileIndex) (3979 + bow2);
				}
			}
		}
		// Multi-Shot
		public void DropMultishot( int kx, int ky ){
			int bow = 0;
			// Each higher tier needs another RandNext(10) result of 0 after the previous one,
			// giving tiles 541 to 544. There is no Dungeon gate.
			if (RandNext(10)==0) {
				bow = 1;
				if (RandNext(10)==0) {
					bow = 2;
					if (RandNext(10)==0) {
						bow = 3;
					}
				}
			}
			if ( (int) gameBoard[ kx, ky].Foreground == 0 )
				gameBoard[ kx, ky].Foreground = (TileIndex) (541 + bow);
		}


		// Armor
		public void DropShield( int kx, int ky ){
			if ( Dungeon > 1 || TEST == 1){
				// 1 + RandNext(1 + Dungeon / 3), capped at 6 and made 0-based, so the tiles are
				// 550 to 555. Dungeon 9 gives RandNext(4), and a draw of 2 places 552.
				int bow = 1 + RandNext( 1 + Dungeon / 3 );
				if ( bow > 6 )
					bow = 6;
				if (bow > 0){
					bow --;
					if ( (int) gameBoard[ kx, ky].Foreground == 0 )
						gameBoard[ kx, ky].Foreground = (TileIndex) (550 + bow);
				}
			}
		}

		// Armor
		public void DropArmor( int kx, int ky ){
			if ( Dungeon > 1 || TEST == 1){

				// Picks one of five slots by RandNext(5); each slot method repeats the Dungeon
				// check itself.
				switch(RandNext(5)){
				case 0:
					DropArmorChest(kx, ky);
					break;
				case 1:
					DropArmorHelm(kx, ky);
					break;
				case 2:
					DropArmorPants(kx, ky);
					break;
				case 3:
					DropArmorGauntlets(kx, ky);
					break;
				case 4:
					DropArmorShoes(kx, ky);
					break;
				}
			}
		}
		/// <summary>
		/// The armor pieces share the shield formula and differ only in cap and base tile; unlike
		/// weapons they also need an empty Ground tile. Chest: cap 6, tiles 586 to 591.
		/// </summary>
		public void DropArmorChest( int kx, int ky ){
			if ( Dungeon > 1 || TEST == 1){
				int bow = 1 + RandNext( 1 + Dungeon / 3 );
				if ( bow > 6 )
					bow = 6;
				if (bow > 0){
					bow --;
					if ( (int) gameBoard[ kx, ky].Ground == 0 && (int) gameBoard[ kx, ky].Foreground == 0)
						gameBoard[ kx, ky].Foreground = (TileIndex) (586 + bow);
				}
			}
		}
		/// <summary>
		/// Cap 5, tiles 556 to 560.
		/// </summary>
		public void DropArmorGauntlets( int kx, int ky ){
			if ( Dungeon > 1 || TEST == 1){
				int bow = 1 + RandNext( 1 + Dungeon / 3 );
				if ( bow > 5 )
					bow = 5;
				if (bow > 0){
					bow --;
					if ( (int) gameBoard[ kx, ky].Ground == 0 && (int) gameBoard[ kx, ky].Foreground == 0)
						gameBoard[ kx, ky].Foreground = (TileIndex) (556 + bow);
				}
			}
		}
		/// <summary>
		/// Cap 5, tiles 581 to 585.
		/// </summary>
		public void DropArmorPants( int kx, int ky ){
			if ( Dungeon > 1 || TEST == 1){
				int bow = 1 + RandNext( 1 + Dungeon / 3 );
				if ( bow > 5 )
					bow = 5;
				if (bow > 0){
					bow --;
					if ( (int) gameBoard[ kx, ky].Ground == 0 && (int) gameBoard[ kx, ky].Foreground == 0)
						gameBoard[ kx, ky].Foreground = (TileIndex) (581 + bow);
				}
			}
		}
		public void DropArmorHelm( int kx, int ky ){
			if ( Dungeon > 1 || TEST == 1){
				int bow = 1 + RandNext( 1 + Dungeon / 3 );
				if ( bow > 7 )
					bow = 7;
				if (bow > 0){
					bow --;
					// Cap 7, tiles 4036 to 4042; the lowest helm (index 0) is placed only when
					// RandNext(4) also returns 0, otherwise the call drops nothing.
					if ( bow > 0 || RandNext(4)==0)
						if ( (int) gameBoard[ kx, ky].Ground == 0 && (int) gameBoard[ kx, ky].Foreground == 0)
							gameBoard[ kx, ky].Foreground = (TileIndex) (4036 + bow);
				}
			}
		}
		public void DropAmulet( int kx, int ky ){
			// No Dungeon gate; cap 7, tiles 4044 to 4050. In Dungeon 0 to 2 the draw is
			// RandNext(1).
			int bow = 1 + RandNext( 1 + Dungeon / 3 );
			if ( bow > 7 )
				bow = 7;
			if (bow > 0){
				bow --;
				if ( (int) gameBoard[ kx, ky].Ground == 0 && (int) gameBoard[ kx, ky].Foreground == 0)
					gameBoard[ kx, ky].Foreground = (TileIndex) (4044 + bow);
			}
		}
		/// <summary>
		/// Cap 5, tiles 4021 to 4025.
		/// </summary>
		public void DropArmorShoes( int kx, int ky ){
			if ( Dungeon > 1 || TEST == 1){
				int bow = 1 + RandNext( 1 + Dungeon / 3 );
				if ( bow > 5 )
					bow = 5;
				if (bow > 0){
					bow --;
					if ( (int) gameBoard[ kx, ky].Ground == 0 && (int) gameBoard[ kx, ky].Foreground == 0)
						gameBoard[ kx, ky].Foreground = (TileIndex) (4021 + bow);
				}
			}
		}

		// Torch
		public void DropTorch( int kx, int ky){
			// Only below Dungeon 18 unless TEST, and only on a cell with empty Ground and
			// Foreground.
			if ( Dungeon < 18 || TEST == 1){
				
				if ( (int) gameBoard[ kx, ky].Ground == 0 && (int) gameBoard[ kx, ky].Foreground == 0){
					int t = RandNext(1);
					if ( t == 0 )
						gameBoard[ kx, ky].Foreground = (TileIndex) (2344);  // Normal
					else
						gameBoard[ kx, ky].Foreground = (TileIndex) 1794; // Dark
				}
			}
		}

		// Food

		public void DropFood( int kx, int ky ){
			if (Dungeon > 0) {
				// Draws above 9 are remapped either to 10 + food % 3 or to 1 + (1 + Dungeon) % 9,
				// and the second depends only on Dungeon. Dungeon 12 with a draw of 11 gives 12
				// (tile 364) or 5 (tile 357).
				int food = 1 + RandNext( 1 + Dungeon );
				if (food > 9){
					if ( RandNext(5) == 0 )
						food = 10 + food % 3;
					else
						food = 1 + (1 + Dungeon) % 9;
				}
				if ( food > 0 ){
					food --;
					if ( (int) gameBoard[ kx, ky].Foreground == 0 )
						gameBoard[ kx, ky].Foreground = (TileIndex) (353 + food);
				}
			}
		}

		// Book

		public void DropBook( int kx, int ky ){
			if (Dungeon < 19) {
				int book = RandNext( 10 );
				if ( (int) gameBoard[ kx, ky].Foreground == 0 )
					gameBoard[ kx, ky].Foreground = (TileIndex) (566 + book);
			}
		}

		// Potion

		public void DropPotion( int kx, int ky ){
			// The tier is capped at 4 and made 0-based. The tile is 561 + tier, or 546 + tier when
			// RandNext(10) returns 0: tier 2 gives 563 or 548.
			int potion = 1 + RandNext( 1 + Dungeon / 2 );
			if (potion > 4)
				potion = 4;
			if (potion > 0){
				potion -- ;
				
				// This branch writes tile 406 without checking Foreground, replacing whatever is
				// there.
				if ( RandNext( 100 ) == 0 )
					gameBoard[ kx, ky].Foreground = (TileIndex) 406;
				else {
					if ( RandNext( 10 ) == 0 )
						potion -= 15;
					if ( (int) gameBoard[ kx, ky].Foreground == 0)
						gameBoard[ kx, ky].Foreground = (TileIndex) (564 + potion - 3);
				}
			}
		}

		// Scroll
		public void DropScroll( int kx, int ky ){
			if (Dungeon < 20) {
				int sc = RandNext( 3 );
				if ( (int) gameBoard[ kx, ky].Foreground == 0 )
					gameBoard[ kx, ky].Foreground = (TileIndex) (536 + sc);
			}
		}


		// Ring
		public void DropRing( int kx, int ky ){
			// Tile 539 + RandNext(2), placed only on an empty Foreground.
			int scroll = RandNext( 2 );
			if ( (int) gameBoard[ kx, ky].Foreground == 0 )
				gameBoard[ kx, ky].Foreground = (TileIndex) (539 + scroll);
		}


		// Gral
		public void DropGral( int kx, int ky ){
			// bGral is set only when the Middle tile was empty and the tile is actually placed.
			if ( (int) gameBoard[ kx, ky].Middle == 0 ){
				bGral = true;
				gameBoard[ kx, ky].Middle = (TileIndex) (1755);
			}
		}

		// TrapBag
		public void DropTrapBag( int kx, int ky){
			if ( (int) gameBoard[ kx, ky].Middle == 0 ){
				// RandNext(10) is drawn before the Dungeon test, so the random sequence moves on
				// even in Dungeon 4 or lower; tile 580 needs both conditions to hold.
				if ( RandNext(10) == 0 && Dungeon > 4)
					gameBoard[ kx, ky].Middle = (TileIndex) 580;
				else
					gameBoard[ kx, ky].Middle = (TileIndex) 579;
			}
		}

		public void DropSwitch( int side, int kx, int ky){
			// Above Dungeon 9, RandNext(2) chooses between the pair 1852/1859 and 1825/1834; lower
			// dungeons always use 1825/1834. Foreground is overwritten without a check, and side
			// values other than 0 or 1 write nothing.
			if ( Dungeon > 9 && RandNext(2) == 0 )
				switch( side ){
				case 0:
					gameBoard[ kx, ky].Foreground = (TileIndex) (1852);
					break;
				case 1:
					gameBoard[ kx, ky].Foreground = (TileIndex) (1859);
					break;
				}
			else
				switch( side ){
				case 0:
					gameBoard[ kx, ky].Foreground = (TileIndex) (1825);
					break;
				case 1:
					gameBoard[ kx, ky].Foreground = (TileIndex) (1834);
					break;
				}
		}
		
		
		// Treasures
		public void DropTreasure( int kx, int ky ){
			DropTreasure(kx,ky, true);
		}
		public void DropTreasure( int kx, int ky, bool ra ){
			int m = 0;
			// With ra false the first gate is skipped and tier 1 is certain; each higher tier
			// needs another RandNext(4) of 0. Tiers sit 15 tiles apart: 2566, 2581, 2596, 2611.
			if (ra==false || RandNext(2)==0) {
				m = 1;
				if (RandNext(4)==0) {
					m = 2;
					if (RandNext(4)==0) {
						m = 3;
					}
				}
			}
			if ( (int) gameBoard[ kx, ky].Foreground == 0 )
				gameBoard[ kx, ky].Foreground =  (TileIndex)  2566 + m*15;
			
		}
		public void DropGold( int gold1, int kx, int ky ){
			int gmod = 1;
			if (bDSD==true) gmod = 2;
			
			// If the cell already holds one of the listed tiles, its amount goes into goldIndx and
			// the tile is cleared, so the new drop merges with it: an existing 2634 adds 10.
			int goldIndx = 0;
			if (gameBoard[kx, ky].Foreground == (TileIndex) 2631)  goldIndx = 1; //  1+1
			if (gameBoard[kx, ky].Foreground == (TileIndex) 2632)  goldIndx = 2; //  1+2
			if (gameBoard[kx, ky].Foreground == (TileIndex) 2651)  goldIndx = 3; //  2+1
			if (gameBoard[kx, ky].Foreground == (TileIndex) 2652)  goldIndx = 4; //  2+2
			if (gameBoard[kx, ky].Foreground == (TileIndex) 2633)  goldIndx = 5; //  3+1
			if (gameBoard[kx, ky].Foreground == (TileIndex) 2653)  goldIndx = 6; //  3+2
			if (gameBoard[kx, ky].Foreground == (TileIndex) 2654)  goldIndx = 7; //  4+2
			if (gameBoard[kx, ky].Foreground == (TileIndex) 2655)  goldIndx = 8; //  5+2
			if (gameBoard[kx, ky].Foreground == (TileIndex) 2634)  goldIndx = 10; 
			if (gameBoard[kx, ky].Foreground == (TileIndex) 2660)  goldIndx = 15; 
			if (gameBoard[kx, ky].Foreground == (TileIndex) 2661)  goldIndx = 20; 
			if (gameBoard[kx, ky].Foreground == (TileIndex) 2635)  goldIndx = 25; 
			if (gameBoard[kx, ky].Foreground == (TileIndex) 2636)  goldIndx = 40; 
			if (gameBoard[kx, ky].Foreground == (TileIndex) 2662)  goldIndx = 60; 
			if (gameBoard[kx, ky].Foreground == (TileIndex) 2663)  goldIndx = 80; 
			if (gameBoard[kx, ky].Foreground == (TileIndex) 2637)  goldIndx = 100; 
			if (gameBoard[kx, ky].Foreground == (TileIndex) 2664)  goldIndx = 200; 
			if (gameBoard[kx, ky].Foreground == (TileIndex) 2665)  goldIndx = 400; 
			if (gameBoard[kx, ky].Foreground == (TileIndex) 2638)  goldIndx = 600; 
			if (gameBoard[kx, ky].Foreground == (TileIndex) 2666)  goldIndx = 800; 
			if (gameBoard[kx, ky].Foreground == (TileIndex) 2639)  goldIndx = 1000; 
			if (gameBoard[kx, ky].Foreground == (TileIndex) 2667)  goldIndx = 1500; 
			if (gameBoard[kx, ky].Foreground == (TileIndex) 2668)  goldIndx = 2000; 
			if (gameBoard[kx, ky].Foreground == (TileIndex) 2640)  goldIndx = 2500; 
			
			if ( goldIndx > 0 )
				gameBoard[kx, ky].Foreground = TileIndex.None;
			
			// Starts at 1 and adds one for each activated, living player in Modus 3, so a single
			// such player doubles the range.
			int activePlayers = 1;  //DIFFICULTY
			for( int pl = 0; pl < PlayerMax; pl++ ){
				PlayerTyp pz = (PlayerTyp) Player [pl];
				if ( pz.bActivated && pz.Live> 0 && pz.Modus == 3)
					activePlayers++;
			}
			
			// Example: gold1 10, bDSD off, activePlayers 2 and Difficulty 1 give RandNext(40); a
			// draw of 17 plus an existing 10 is 27, placed as tile 2635 (band 25 to 39).
			int ggg = RandNext(gold1*gmod*activePlayers*(1+Difficulty) ) + goldIndx; //DIFFICULTY
			
			// Nothing is placed when Foreground holds a tile not in the list above (it was not
			// cleared) or when ggg is 0; otherwise the chain picks the tile of the highest
			// threshold ggg reaches.
			if ( (int) gameBoard[kx, ky].Foreground == 0 ){

				if ( ggg >= 5000 )
					gameBoard[kx, ky].Foreground = (TileIndex) (2640);
				else
					if ( ggg >= 4000 )
					gameBoard[kx, ky].Foreground = (TileIndex) (2670);
				else
					if ( ggg >= 3000 )
					gameBoard[kx, ky].Foreground = (TileIndex) (2669);
				else
					if ( ggg >= 2000 )
					gameBoard[kx, ky].Foreground = (TileIndex) (2668);
				else
					if ( ggg >= 1500 )
					gameBoard[kx, ky].Foreground = (TileIndex) (2667);
				else
					if ( ggg >= 1000 )
					gameBoard[kx, ky].Foreground = (TileIndex) (2639);
				else
					if ( ggg >= 800 )
					gameBoard[kx, ky].Foreground = (TileIndex) (2666);
				else
					if ( ggg >= 600 )
					gameBoard[kx, ky].Foreground = (TileIndex) (2638);
				else
					if ( ggg >= 400 )
					gameBoard[kx, ky].Foreground = (TileIndex) (2665);
				else
					if ( ggg >= 200 )
					gameBoard[kx, ky].Foreground = (TileIndex) (2664);
				else
					if ( ggg >= 100 )
					gameBoard[kx, ky].Foreground = (TileIndex) (2637);
				else
					if ( ggg >= 80 )
					gameBoard[kx, ky].Foreground = (TileIndex) (2663);
				else
					if ( ggg >= 60 )
					gameBoard[kx, ky].Foreground = (TileIndex) (2662);
				else
					if ( ggg >= 40 )
					gameBoard[kx, ky].Foreground = (TileIndex) (2636);
				else
					if ( ggg >= 25 )
					gameBoard[kx, ky].Foreground = (TileIndex) (2635);
				else
					if ( ggg >= 20 )
					gameBoard[kx, ky].Foreground = (TileIndex) (2661);
				else
					if ( ggg >= 15 )
					gameBoard[kx, ky].Foreground = (TileIndex) (2660);
				else
					if ( ggg >= 10 )
					gameBoard[kx, ky].Foreground = (TileIndex) (2634);
				else
					if ( ggg >= 8 )
					gameBoard[kx, ky].Foreground = (TileIndex) (2655);
				else
					if ( ggg >= 7 )
					gameBoard[kx, ky].Foreground = (TileIndex) (2654);
				else
					if ( ggg >= 6 )
					gameBoard[kx, ky].Foreground = (TileIndex) (2653);
				else
					if ( ggg >= 5 )
					gameBoard[kx, ky].Foreground = (TileIndex) (2633);
				else
					if ( ggg >= 4 )
					gameBoard[kx, ky].Foreground = (TileIndex) (2652);
				else
					if ( ggg >= 3 )
					gameBoard[kx, ky].Foreground = (TileIndex) (2651);
				else
					if ( ggg >= 2 )
					gameBoard[kx, ky].Foreground = (TileIndex) (2632);
				else
					if ( ggg >= 1 )
					gameBoard[kx, ky].Foreground = (TileIndex) (2631);
				}
		}
		
		public void DropLoot( int kx, int ky){
			// RandNext(13) chooses one of 13 categories, and nested RandNext checks inside each
			// pick the item. The called Drop methods can still place nothing when their Dungeon
			// gate or empty-cell check fails.
			switch( RandNext(13) ) {
			case 0: // TT1
				DropTreasure( kx, ky);
				break;
			case 1: // Scroll
				// A scroll first; otherwise Middle tile 594, written without checking the cell;
				// otherwise a ring; otherwise a trap bag.
				if ( RandNext(3) == 0)
					DropScroll(kx, ky);
				else
				if ( RandNext(15) == 0)
					gameBoard[ kx, ky].Middle = (TileIndex) 594;
				else
				if ( RandNext(5) == 0)
					DropRing(kx, ky);
				else
					DropTrapBag( kx, ky );
				break;
			case 2: // Food
				DropFood(kx, ky);
				break;
			case 3: // Trap - Monster Generator
				MonsterTyp mb;
				// Builds a Modus 6 monster at exactly this cell, skipping DropMonster's collision
				// checks and its Aggro floor of 6. dir comes from the position: kx 10 and ky 5
				// give 17 % 8 = 1.
				mb = new MonsterTyp();
				mb.x = kx;
				mb.y = ky;
				mb.dir = ( kx + ky + 2 ) % 8;
				mb.Modus = 6;
				// The spider needs Dungeon above 2 and gets a fixed Power 1 and Aggro 20; bats
				// need Dungeon above 3; otherwise type 14. Bats and type 14 take Power and
				// StartAggro from MT.
				if (Dungeon > 2 && RandNext(4) == 0){
					mb.Typ= 20; // Spider
					mb.Power = 1; 
					mb.Aggro = 20;
				} else
					if (Dungeon > 3 && RandNext(3) == 0){
					mb.Typ= 24; // Bats
					ClientGUI1.TMonsterTyp mz = (ClientGUI1.TMonsterTyp) MT [mb.Typ];
					mb.Power = mz.Live; 
					mb.Aggro = Dungeon / 2 + Level / 2 + mz.StartAggro;
				}else {
					mb.Typ= 14;
					ClientGUI1.TMonsterTyp mz = (ClientGUI1.TMonsterTyp) MT [mb.Typ];
					mb.Power = mz.Live; 
					mb.Aggro = Dungeon / 2 + Level / 2 + mz.StartAggro;
				}
				mb.lvl = Level;
				// In Dungeon 0 or 1 the record is built but never added, so this case drops
				// nothing.
				if (Dungeon > 1) Monster.Add(mb);
				break;
			case 4: // Trap - Doors
				// Tile 2626 overwrites Foreground without a check; otherwise a trap bag.
				if ( RandNext(10) == 0)
					gameBoard[ kx, ky].Foreground = (TileIndex) 2626;
				else
					DropTrapBag( kx, ky );
				break;
			case 5: // Weapons
				// Picks a bow, otherwise an amulet, otherwise armor.
				if (RandNext (3) == 0)
					DropBow( kx, ky );
				else
				if (RandNext (2) == 0)
					DropAmulet( kx, ky );
				else
				DropArmor(kx, ky);
				break;
			case 6: // Armor
				if (RandNext (5) == 0)
					DropShield( kx, ky );
				else
				    DropArmor(kx, ky);
				break;
			case 7: // Book
				if (RandNext(15) == 0)
					DropBook( kx, ky );
				else
					DropTreasure(kx, ky);
				break;
			case 8: // Multi-Shot
				// Multishot, otherwise a ring, otherwise tile 414 if Foreground is empty.
				if (RandNext(5)==0)
					DropMultishot(kx, ky);
				else
				if (RandNext(10)==0)
					DropRing(kx, ky);
				else
				if ( (int) gameBoard[ kx, ky].Foreground == 0 )
					gameBoard[ kx, ky].Foreground = (TileIndex) (414);
				break;
			case 9: // Torch
				// Armor when RandNext(2) returns 0; a torch only when RandNext(25) also returns 0;
				// otherwise a trap bag.
				if (RandNext(2) == 0)
					DropArmor( kx, ky );
				else
					if (RandNext(25)==0)
					DropTorch( kx, ky );
				else
					DropTrapBag( kx, ky );
				break;
			case 10: // Potion
				if (RandNext(2) == 0)
				{
					if ( (int) gameBoard[ kx, ky].Foreground == 0 )
						gameBoard[ kx, ky].Foreground = (TileIndex) (414);
				} else
					DropPotion(kx, ky);
				break;
			case 11: // Sword
				// When both RandNext(3) checks fail, nothing is dropped.
				if (RandNext(3) == 0)
					DropSword(kx, ky);
				else
				if (RandNext (3) == 0)
					DropArmor( kx, ky );
				break;
			case 12: //Staff
				// A staff, otherwise an amulet, otherwise armor.
				if (RandNext(3) == 0)
					DropStave(kx, ky);
				else
				if (RandNext (2) == 0)
					DropAmulet( kx, ky );
				else
				DropArmor( kx, ky );
				break;
			}
		}
	}
}
