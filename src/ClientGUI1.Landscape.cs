/*
 * Paints rectangular rooms of tiles into the shared gameBoard grid, builds a random outdoor map
 * from them, looks up marker tiles in the Lab layers, and sends text messages over TCP. Each
 * surface method fills a rectangle's interior with one floor index, frames it with edge and corner
 * tiles, and then scatters detail tiles and small multi-tile patterns. The details go only on
 * cells that still hold the plain floor, so they depend on the fill having run first.
 * RandomSurface clears the board and lays out a bordered grass field between GetLevel and SetLevel
 * on level 0. It then calls these methods and others such as GreenLavaSurface, StoneSurface,
 * IceSurface, DarkGreenSurface and SwampSurface to place a start room, stair blocks and random
 * fields. GetDungeonStairs and GetMountain search Lab[0] for 18898 and 3192, the same values
 * RandomSurface writes into gameBoard, and each Send method opens a new connection per message and
 * returns the decoded reply.
 */
using System;
using System.Data;
using System.Text;
using System.Windows.Forms;
using System.Media;
using System.Net.Sockets;



namespace Tribes
{
    public partial class ClientGUI1 : Form
    {
		// generate surfaces
		public void DesertSurface( int mx, int my, int w, int h, bool bWood)
		{

			//add random sand tiles
			int iFloorIndex = 18973;

			// Frame tiles are offsets from these two indices, with 15 as the row step and 1 as the
			// column step: top edge 19027, bottom 18997, left 19013, right 19011, and corners
			// 19059 (top-left), 19058, 19044 and 19043 (bottom-right).
			int iWallLeft      = 19012;
			int iWallCorner    = 19043;

			// Only the interior is filled, columns mx+1 to mx+w-2 and rows my+1 to my+h-2, so with
			// w or h below 3 only the frame is drawn. Every cell from mx to mx+w-1 and my to
			// my+h-1 must be a valid gameBoard index.
			for (int i = mx+1; i < mx+w-1; i++)
			{
				for (int j = my+1; j < my+h-1; j++)
				{
					gameBoard[i, j].Floor = (Tribes.ClientGUI1.TileIndex) iFloorIndex;
				}
			}


			// design walls
			for (int a = mx+1; a < mx+w-1; a++)
			{
				// The edge loops skip the end cells, which the corner writes below fill; frame
				// writes overwrite whatever the board held there before.
				gameBoard[a, my].Floor = (Tribes.ClientGUI1.TileIndex) (iWallLeft+15);
				gameBoard[a, my + h-1].Floor = (Tribes.ClientGUI1.TileIndex) (iWallLeft-15);
			}
			for (int b = my+1; b < my+h-1; b++)
			{
				gameBoard[mx, b].Floor = (Tribes.ClientGUI1.TileIndex) (iWallLeft+1);
				gameBoard[mx + w-1, b].Floor = (Tribes.ClientGUI1.TileIndex) (iWallLeft-1);
			}

			// corners 
			gameBoard[mx, my].Floor = (Tribes.ClientGUI1.TileIndex)(iWallCorner+15+1);
			gameBoard[mx+w-1, my].Floor = (Tribes.ClientGUI1.TileIndex)(iWallCorner+15);
			gameBoard[mx, my+h-1].Floor = (Tribes.ClientGUI1.TileIndex)(iWallCorner+1);
			gameBoard[mx+w-1, my+h-1].Floor = (Tribes.ClientGUI1.TileIndex) (iWallCorner+0);

			// floor details: 10 * 15
			for(int i=mx+1; i<mx+w-1; i++) {
				// The detail pass walks the interior column by column (i outer, j inner) and
				// touches a cell only if it is still plain floor when reached, so cells already
				// covered by an earlier 2x2 or 3x3 block get nothing more.
				for(int j=my+1; j<my+h-1; j++) {
					if( gameBoard[i,j].Floor == (Tribes.ClientGUI1.TileIndex) iFloorIndex) {
						// Detail 1 picks 19080 plus RandNext(iFDNumbers), and bWood widens that
						// argument from 7 to 9. When it fires, (i,j) is no longer plain floor, so
						// the block checks below fail at their first cell and details 2 and 3
						// cannot start on that cell.
						int iFDNumbers = 7;
						if(bWood)
							iFDNumbers = 9;

						// floor detail 1
						if(RandNext(8)==0)
							gameBoard[i,j].Floor = (Tribes.ClientGUI1.TileIndex) (19080+RandNext(iFDNumbers));

						// floor detail 2
						if (i < mx + w - 2 && j < my + h - 2 && RandNext(MAX_Lab) == 0)
						{
							// The bound i < mx+w-2 keeps the 2x2 block off the right and bottom
							// walls. All four tiles must still be plain floor with Ground 0, so a
							// block never overlaps an earlier one. The tiles are 19039, 19040,
							// 19054 and 19055.
							bool bpattern1 = true;
							// Ground is never written by this method, so the Ground test depends
							// on what the board held before the call.
							for (int dx = 0; dx < 2 && bpattern1; dx++)
							{
								for (int dy = 0; dy < 2 && bpattern1; dy++)
								{
									if (gameBoard[i + dx, j + dy].Floor != (Tribes.ClientGUI1.TileIndex)iFloorIndex)
										bpattern1 = false;
									if (gameBoard[i + dx, j + dy].Ground != (Tribes.ClientGUI1.TileIndex)0)
										bpattern1 = false;
								}
							}
							if (bpattern1)
							{
								for (int dx = 0; dx < 2; dx++)
								{
									for (int dy = 0; dy < 2; dy++)
									{
										gameBoard[i + dx, j + dy].Floor = (Tribes.ClientGUI1.TileIndex)(18900 + (9 + dy) * 15 + dx + 4); // pattern 1
									}
								}
							}
						}

						// floor detail 3
						if (i < mx + w - 3 && j < my + h - 3 && RandNext(32) == 0)
						{
							// Same check for a 3x3 block. The bound i < mx+w-3 keeps i+2 at most
							// mx+w-2, the last interior column, and the row bound works the same
							// way. A 2x2 block just placed at (i,j) takes (i,j) off plain floor,
							// so the two block kinds never start on the same cell.
							bool bpattern5 = true;
							for (int dx = 0; dx < 3 && bpattern5; dx++)
							{
								for (int dy = 0; dy < 3 && bpattern5; dy++)
								{
									if (gameBoard[i + dx, j + dy].Floor != (Tribes.ClientGUI1.TileIndex)iFloorIndex)
										bpattern5 = false;
									if (gameBoard[i + dx, j + dy].Ground != (Tribes.ClientGUI1.TileIndex)0)
										bpattern5 = false;
								}
							}
							if (bpattern5)
							{
								// stage is a multiple of 3, so the block moves sideways by whole
								// 3-tile groups. With stage 3 the top-left tile is 18900 + 6*15 +
								// 0 + 3 = 18993 and the bottom-right is 18900 + 8*15 + 2 + 3 =
								// 19025.
								int stage = RandNext(5) * 3;
								for (int dx = 0; dx < 3; dx++)
								{
									for (int dy = 0; dy < 3; dy++)
									{
										gameBoard[i + dx, j + dy].Floor = (Tribes.ClientGUI1.TileIndex)(18900 + (6 + dy) * 15 + dx + stage); // pattern 5
									}
								}
							}
						}
					}
				}
			}
		}

		// generate surfaces
		public void TechSurface(int mx, int my, int w, int h)
		{

			//add random Tech tiles
			int iFloorIndex = 19180;

			// Tech frame values: top edge 19186, bottom 19156, left 19172, right 19170, and
			// corners 19216, 19215, 19201 and 19200. Fill, frame and detail order match
			// DesertSurface, without the bWood option.
			int iWallLeft      = 19171;
			int iWallCorner    = 19200;

			for (int i = mx+1; i < mx+w-1; i++)
			{
				for (int j = my+1; j < my+h-1; j++)
				{
					gameBoard[i, j].Floor = (Tribes.ClientGUI1.TileIndex) iFloorIndex;
				}
			}


			// design walls
			for (int a = mx+1; a < mx+w-1; a++)
			{
				gameBoard[a, my].Floor = (Tribes.ClientGUI1.TileIndex) (iWallLeft+15);
				gameBoard[a, my + h-1].Floor = (Tribes.ClientGUI1.TileIndex) (iWallLeft-15);
			}
			for (int b = my+1; b < my+h-1; b++)
			{
				gameBoard[mx, b].Floor = (Tribes.ClientGUI1.TileIndex) (iWallLeft+1);
				gameBoard[mx + w-1, b].Floor = (Tribes.ClientGUI1.TileIndex) (iWallLeft-1);
			}

			// corners 
			gameBoard[mx, my].Floor = (Tribes.ClientGUI1.TileIndex)(iWallCorner+15+1);
			gameBoard[mx+w-1, my].Floor = (Tribes.ClientGUI1.TileIndex)(iWallCorner+15);
			gameBoard[mx, my+h-1].Floor = (Tribes.ClientGUI1.TileIndex)(iWallCorner+1);
			gameBoard[mx+w-1, my+h-1].Floor = (Tribes.ClientGUI1.TileIndex) (iWallCorner+0);

			// floor details: 10 * 15
			for(int i=mx+1; i<mx+w-1; i++) {
				for(int j=my+1; j<my+h-1; j++) {
					if( gameBoard[i,j].Floor == (Tribes.ClientGUI1.TileIndex) iFloorIndex) {
						// Detail 1 multiplies RandNext(iFDNumbers) by 15, so each step moves one
						// row down the tile sheet: 0 gives 19211, 1 gives 19226, 4 gives 19271.
						int iFDNumbers = 5;

						// floor detail 1
						if(RandNext(8)==0)
							gameBoard[i,j].Floor = (Tribes.ClientGUI1.TileIndex) (19211+(RandNext(iFDNumbers)*15));


						// floor detail 2
						if (i < mx + w - 2 && j < my + h - 2 && RandNext(MAX_Lab) == 0)
						{
							// The 2x2 block uses 18900 + (20+dy)*15 + dx + 8, giving 19208 and
							// 19209 on its top row and 19223 and 19224 below it. The emptiness
							// rule is the same as in DesertSurface.
							bool bpattern1 = true;
							for (int dx = 0; dx < 2 && bpattern1; dx++)
							{
								for (int dy = 0; dy < 2 && bpattern1; dy++)
								{
									if (gameBoard[i + dx, j + dy].Floor != (Tribes.ClientGUI1.TileIndex)iFloorIndex)
										bpattern1 = false;
									if (gameBoard[i + dx, j + dy].Ground != (Tribes.ClientGUI1.TileIndex)0)
										bpattern1 = false;
								}
							}
							if (bpattern1)
							{
								for (int dx = 0; dx < 2; dx++)
								{
									for (int dy = 0; dy < 2; dy++)
									{
										gameBoard[i + dx, j + dy].Floor = (Tribes.ClientGUI1.TileIndex)(18900 + (20 + dy) * 15 + dx + 8);
									}
								}
							}
						}

						// floor detail 3
						if (i < mx + w - 3 && j < my + h - 3 && RandNext(32) == 0)
						{
							bool bpattern5 = true;
							for (int dx = 0; dx < 3 && bpattern5; dx++)
							{
								for (int dy = 0; dy < 3 && bpattern5; dy++)
								{
									if (gameBoard[i + dx, j + dy].Floor != (Tribes.ClientGUI1.TileIndex)iFloorIndex)
										bpattern5 = false;
									if (gameBoard[i + dx, j + dy].Ground != (Tribes.ClientGUI1.TileIndex)0)
										bpattern5 = false;
								}
							}
							if (bpattern5)
							{
								// Tech 3x3 blocks start at 18900 + 17*15 = 19155 plus stage. For
								// example, stage 6 gives a top-left of 19161 and a bottom-right of
								// 19161 + 2*15 + 2 = 19193.
								int stage = RandNext(5) * 3;
								for (int dx = 0; dx < 3; dx++)
								{
									for (int dy = 0; dy < 3; dy++)
									{
										gameBoard[i + dx, j + dy].Floor = (Tribes.ClientGUI1.TileIndex)(18900 + (17 + dy) * 15 + dx + stage); // pattern 5
									}
								}
							}

						}
					}
				}
			}
		}

		// generate surfaces
		public void LavaMetalSurface(int mx, int my, int w, int h)
		{

			//add lava metal tiles
			int iFloorIndex = 19126;

			// The whole frame comes from iFloorIndex itself: the eight neighbours of 19126 at ±1
			// per column and ±15 per row. For example, the top-left corner is 19126-15-1 = 19110
			// and the bottom-right is 19142.
			for (int i = mx+1; i < mx+w-1; i++)
			{
				for (int j = my+1; j < my+h-1; j++)
				{
					gameBoard[i, j].Floor = (Tribes.ClientGUI1.TileIndex) iFloorIndex;
				}
			}


			// design walls
			for (int a = mx+1; a < mx+w-1; a++)
			{
				gameBoard[a, my].Floor = (Tribes.ClientGUI1.TileIndex) (iFloorIndex-15);
				gameBoard[a, my + h-1].Floor = (Tribes.ClientGUI1.TileIndex) (iFloorIndex+15);
			}
			for (int b = my+1; b < my+h-1; b++)
			{
				gameBoard[mx, b].Floor = (Tribes.ClientGUI1.TileIndex) (iFloorIndex-1);
				gameBoard[mx + w-1, b].Floor = (Tribes.ClientGUI1.TileIndex) (iFloorIndex+1);
			}

			// corners 
			gameBoard[mx, my].Floor = (Tribes.ClientGUI1.TileIndex)(iFloorIndex-15-1);
			gameBoard[mx+w-1, my].Floor = (Tribes.ClientGUI1.TileIndex)(iFloorIndex-15+1);
			gameBoard[mx, my+h-1].Floor = (Tribes.ClientGUI1.TileIndex)(iFloorIndex+15-1);
			gameBoard[mx+w-1, my+h-1].Floor = (Tribes.ClientGUI1.TileIndex) (iFloorIndex+15+1);


			for(int i=mx+1; i<mx+w-1; i++) {
				for(int j=my+1; j<my+h-1; j++) {
					// Every plain floor cell is first swapped to 18466, so 19126 never remains in
					// the interior. The five chances are independent ifs, so a later hit
					// overwrites an earlier one, and all five RandNext calls happen for every
					// interior cell.
					if( gameBoard[i,j].Floor == (Tribes.ClientGUI1.TileIndex) iFloorIndex) {
						// This write also means later checks in this method cannot see the cell as
						// 19126.
						gameBoard[i,j].Floor = (Tribes.ClientGUI1.TileIndex) 18466;
						// floor detail 1
						if(RandNext(16)==0)
							gameBoard[i,j].Floor = (Tribes.ClientGUI1.TileIndex) 18623;
						if(RandNext(16)==0)
							gameBoard[i,j].Floor = (Tribes.ClientGUI1.TileIndex) 18624;						
						if(RandNext(64)==0)
							gameBoard[i,j].Floor = (Tribes.ClientGUI1.TileIndex) 18639;
						if(RandNext(MAX_Lab)==0)
							gameBoard[i,j].Floor = (Tribes.ClientGUI1.TileIndex) 18638;
						if(RandNext(256)==0)
							gameBoard[i,j].Floor = (Tribes.ClientGUI1.TileIndex) 18567;
					}
				}
			}
		}

		// generate surfaces
		public void StoneMetallSurface(int mx, int my, int w, int h)
		{

			//add stone metal tiles
			int iFloorIndex = 19129;

			// StoneMetall, GreenMetall, RedMetall and MetallSurface share one body and differ only
			// in iFloorIndex (19129, 19132, 19135, 19138). The values are 3 apart, so each frame's
			// 3x3 set of indices sits in its own three columns of the sheet.
			for (int i = mx+1; i < mx+w-1; i++)
			{
				for (int j = my+1; j < my+h-1; j++)
				{
					gameBoard[i, j].Floor = (Tribes.ClientGUI1.TileIndex) iFloorIndex;
				}
			}


			// design walls
			for (int a = mx+1; a < mx+w-1; a++)
			{
				gameBoard[a, my].Floor = (Tribes.ClientGUI1.TileIndex) (iFloorIndex-15);
				gameBoard[a, my + h-1].Floor = (Tribes.ClientGUI1.TileIndex) (iFloorIndex+15);
			}
			for (int b = my+1; b < my+h-1; b++)
			{
				gameBoard[mx, b].Floor = (Tribes.ClientGUI1.TileIndex) (iFloorIndex-1);
				gameBoard[mx + w-1, b].Floor = (Tribes.ClientGUI1.TileIndex) (iFloorIndex+1);
			}

			// corners 
			gameBoard[mx, my].Floor = (Tribes.ClientGUI1.TileIndex)(iFloorIndex-15-1);
			gameBoard[mx+w-1, my].Floor = (Tribes.ClientGUI1.TileIndex)(iFloorIndex-15+1);
			gameBoard[mx, my+h-1].Floor = (Tribes.ClientGUI1.TileIndex)(iFloorIndex+15-1);
			gameBoard[mx+w-1, my+h-1].Floor = (Tribes.ClientGUI1.TileIndex) (iFloorIndex+15+1);


			for(int i=mx+1; i<mx+w-1; i++) {
				for(int j=my+1; j<my+h-1; j++) {
					// Unlike LavaMetalSurface, cells that no chance hits keep iFloorIndex itself.
					// The five ifs are independent and the last hit wins, so 18608 from the
					// MAX_Lab chance overrides the others when it fires.
					if( gameBoard[i,j].Floor == (Tribes.ClientGUI1.TileIndex) iFloorIndex) {
						// floor detail 1
						if(RandNext(64)==0)
							gameBoard[i,j].Floor = (Tribes.ClientGUI1.TileIndex) 18584;
						if(RandNext(64)==0)
							gameBoard[i,j].Floor = (Tribes.ClientGUI1.TileIndex) 18599;
						if(RandNext(32)==0)
							gameBoard[i,j].Floor = (Tribes.ClientGUI1.TileIndex) 18613;
						if(RandNext(32)==0)
							gameBoard[i,j].Floor = (Tribes.ClientGUI1.TileIndex) 18614;
						if(RandNext(MAX_Lab)==0)
							gameBoard[i,j].Floor = (Tribes.ClientGUI1.TileIndex) 18608;
					}
				}
			}
		}

		// generate surfaces
		public void GreenMetallSurface(int mx, int my, int w, int h)
		{

			//add green metal tiles
			int iFloorIndex = 19132;

			// Fill and frame around 19132; the frame uses indices 19116 to 19148.
			for (int i = mx+1; i < mx+w-1; i++)
			{
				for (int j = my+1; j < my+h-1; j++)
				{
					gameBoard[i, j].Floor = (Tribes.ClientGUI1.TileIndex) iFloorIndex;
				}
			}


			// design walls
			for (int a = mx+1; a < mx+w-1; a++)
			{
				gameBoard[a, my].Floor = (Tribes.ClientGUI1.TileIndex) (iFloorIndex-15);
				gameBoard[a, my + h-1].Floor = (Tribes.ClientGUI1.TileIndex) (iFloorIndex+15);
			}
			for (int b = my+1; b < my+h-1; b++)
			{
				gameBoard[mx, b].Floor = (Tribes.ClientGUI1.TileIndex) (iFloorIndex-1);
				gameBoard[mx + w-1, b].Floor = (Tribes.ClientGUI1.TileIndex) (iFloorIndex+1);
			}

			// corners 
			gameBoard[mx, my].Floor = (Tribes.ClientGUI1.TileIndex)(iFloorIndex-15-1);
			gameBoard[mx+w-1, my].Floor = (Tribes.ClientGUI1.TileIndex)(iFloorIndex-15+1);
			gameBoard[mx, my+h-1].Floor = (Tribes.ClientGUI1.TileIndex)(iFloorIndex+15-1);
			gameBoard[mx+w-1, my+h-1].Floor = (Tribes.ClientGUI1.TileIndex) (iFloorIndex+15+1);


			for(int i=mx+1; i<mx+w-1; i++) {
				for(int j=my+1; j<my+h-1; j++) {
					// The detail tiles and odds are the same as in StoneMetallSurface, so these
					// surfaces differ only in their base floor and frame.
					if( gameBoard[i,j].Floor == (Tribes.ClientGUI1.TileIndex) iFloorIndex) {
						// floor detail 1
						if(RandNext(64)==0)
							gameBoard[i,j].Floor = (Tribes.ClientGUI1.TileIndex) 18584;
						if(RandNext(64)==0)
							gameBoard[i,j].Floor = (Tribes.ClientGUI1.TileIndex) 18599;
						if(RandNext(32)==0)
							gameBoard[i,j].Floor = (Tribes.ClientGUI1.TileIndex) 18613;
						if(RandNext(32)==0)
							gameBoard[i,j].Floor = (Tribes.ClientGUI1.TileIndex) 18614;
						if(RandNext(MAX_Lab)==0)
							gameBoard[i,j].Floor = (Tribes.ClientGUI1.TileIndex) 18608;
					}
				}
			}
		}

		// generate surfaces
		public void RedMetallSurface(int mx, int my, int w, int h)
		{

			//add red metal tiles
			int iFloorIndex = 19135;

			// Fill and frame around 19135; the frame uses indices 19119 to 19151.
			for (int i = mx+1; i < mx+w-1; i++)
			{
				for (int j = my+1; j < my+h-1; j++)
				{
					gameBoard[i, j].Floor = (Tribes.ClientGUI1.TileIndex) iFloorIndex;
				}
			}


			// design walls
			for (int a = mx+1; a < mx+w-1; a++)
			{
				gameBoard[a, my].Floor = (Tribes.ClientGUI1.TileIndex) (iFloorIndex-15);
				gameBoard[a, my + h-1].Floor = (Tribes.ClientGUI1.TileIndex) (iFloorIndex+15);
			}
			for (int b = my+1; b < my+h-1; b++)
			{
				gameBoard[mx, b].Floor = (Tribes.ClientGUI1.TileIndex) (iFloorIndex-1);
				gameBoard[mx + w-1, b].Floor = (Tribes.ClientGUI1.TileIndex) (iFloorIndex+1);
			}

			// corners 
			gameBoard[mx, my].Floor = (Tribes.ClientGUI1.TileIndex)(iFloorIndex-15-1);
			gameBoard[mx+w-1, my].Floor = (Tribes.ClientGUI1.TileIndex)(iFloorIndex-15+1);
			gameBoard[mx, my+h-1].Floor = (Tribes.ClientGUI1.TileIndex)(iFloorIndex+15-1);
			gameBoard[mx+w-1, my+h-1].Floor = (Tribes.ClientGUI1.TileIndex) (iFloorIndex+15+1);


			for(int i=mx+1; i<mx+w-1; i++) {
				for(int j=my+1; j<my+h-1; j++) {
					if( gameBoard[i,j].Floor == (Tribes.ClientGUI1.TileIndex) iFloorIndex) {
						// floor detail 1
						if(RandNext(64)==0)
							gameBoard[i,j].Floor = (Tribes.ClientGUI1.TileIndex) 18584;
						if(RandNext(64)==0)
							gameBoard[i,j].Floor = (Tribes.ClientGUI1.TileIndex) 18599;
						if(RandNext(32)==0)
							gameBoard[i,j].Floor = (Tribes.ClientGUI1.TileIndex) 18613;
						if(RandNext(32)==0)
							gameBoard[i,j].Floor = (Tribes.ClientGUI1.TileIndex) 18614;
						if(RandNext(MAX_Lab)==0)
							gameBoard[i,j].Floor = (Tribes.ClientGUI1.TileIndex) 18608;
					}
				}
			}
		}

		// generate surfaces
		public void MetallSurface(int mx, int my, int w, int h)
		{

			//add metal tiles
			int iFloorIndex = 19138;

			// Fill and frame around 19138; the frame uses indices 19122 to 19154.
			for (int i = mx+1; i < mx+w-1; i++)
			{
				for (int j = my+1; j < my+h-1; j++)
				{
					gameBoard[i, j].Floor = (Tribes.ClientGUI1.TileIndex) iFloorIndex;
				}
			}


			// design walls
			for (int a = mx+1; a < mx+w-1; a++)
			{
				gameBoard[a, my].Floor = (Tribes.ClientGUI1.TileIndex) (iFloorIndex-15);
				gameBoard[a, my + h-1].Floor = (Tribes.ClientGUI1.TileIndex) (iFloorIndex+15);
			}
			for (int b = my+1; b < my+h-1; b++)
			{
				gameBoard[mx, b].Floor = (Tribes.ClientGUI1.TileIndex) (iFloorIndex-1);
				gameBoard[mx + w-1, b].Floor = (Tribes.ClientGUI1.TileIndex) (iFloorIndex+1);
			}

			// corners 
			gameBoard[mx, my].Floor = (Tribes.ClientGUI1.TileIndex)(iFloorIndex-15-1);
			gameBoard[mx+w-1, my].Floor = (Tribes.ClientGUI1.TileIndex)(iFloorIndex-15+1);
			gameBoard[mx, my+h-1].Floor = (Tribes.ClientGUI1.TileIndex)(iFloorIndex+15-1);
			gameBoard[mx+w-1, my+h-1].Floor = (Tribes.ClientGUI1.TileIndex) (iFloorIndex+15+1);


			for(int i=mx+1; i<mx+w-1; i++) {
				for(int j=my+1; j<my+h-1; j++) {
					if( gameBoard[i,j].Floor == (Tribes.ClientGUI1.TileIndex) iFloorIndex) {
						// floor detail 1
						if(RandNext(64)==0)
							gameBoard[i,j].Floor = (Tribes.ClientGUI1.TileIndex) 18584;
						if(RandNext(64)==0)
							gameBoard[i,j].Floor = (Tribes.ClientGUI1.TileIndex) 18599;
						if(RandNext(32)==0)
							gameBoard[i,j].Floor = (Tribes.ClientGUI1.TileIndex) 18613;
						if(RandNext(32)==0)
							gameBoard[i,j].Floor = (Tribes.ClientGUI1.TileIndex) 18614;
						if(RandNext(MAX_Lab)==0)
							gameBoard[i,j].Floor = (Tribes.ClientGUI1.TileIndex) 18608;
					}
				}
			}
		}




		// designs the map
		public void RandomSurface()
		{
			// The same level value 0 goes to GetLevel before any write and to SetLevel after the
			// last one, so the whole layout below is built in gameBoard between those two calls.
			int level = 0;
			GetLevel(level);

			int ix, iy;

			// Resets every MAX_Lab x MAX_Lab cell: all layers are cleared and Ground is set to
			// 18473. Cells outside the later grass area keep that Ground and no grass floor, so
			// the emptiness checks below never accept them.
			for (ix=0; ix<MAX_Lab; ix++)
				for (iy=0; iy<MAX_Lab; iy++)
				{
					gameBoard[ix, iy].Floor = TileIndex.None;
					gameBoard[ix, iy].Ground = (Tribes.ClientGUI1.TileIndex) 18473;  // tower
					gameBoard[ix, iy].Middle = TileIndex.None;
					gameBoard[ix, iy].Foreground = TileIndex.None;
					gameBoard[ix, iy].FogOfWor = TileIndex.None;
				}



			// border Pre: empty map
			int d = 16;        // distance from border: to have space for new room surroundings
			int d2 = 16;        // distance from border: to have space for new room surroundings

			// Grass 18541 covers 16 to MAX_Lab-17 on both axes. The later placement checks look
			// for that floor value to decide that a cell is free.
			for (int i = d; i < MAX_Lab-d; i++)
				for (int j = d2; j < MAX_Lab-d2; j++)
				{
					gameBoard[i, j].Floor = (Tribes.ClientGUI1.TileIndex) 18541;  // green grass
					gameBoard[i, j].Ground = TileIndex.None;
					gameBoard[i, j].Middle = TileIndex.None;
					gameBoard[i, j].Foreground = TileIndex.None;
					gameBoard[i, j].FogOfWor = TileIndex.None;
				}
			// The border sits on the grass rectangle's outer ring: corners 18590, 18589, 18575 and
			// 18574, top edge 18636, bottom 18606, left 18622 and right 18620. The edge loops use
			// 127-d while the right-hand corners use MAX_Lab-d-1, so the two meet only when
			// MAX_Lab is 128. With d = 16 the ring then runs along x and y 16 and 111.
			gameBoard[d,d2].Floor = (Tribes.ClientGUI1.TileIndex) 18590;
			for (int i = d+1; i < 127-d; i++)
				gameBoard[i,d2].Floor = (Tribes.ClientGUI1.TileIndex) 18636; // ok
            gameBoard[MAX_Lab-d-1,d2].Floor = (Tribes.ClientGUI1.TileIndex) 18589;

            for (int j = d2+1; j < 127-d2; j++)
            {
                gameBoard[d, j].Floor = (Tribes.ClientGUI1.TileIndex)18622;
				gameBoard[127-d, j].Floor = (Tribes.ClientGUI1.TileIndex)18620;
			}
			gameBoard[d,127-d2].Floor = (Tribes.ClientGUI1.TileIndex) 18575;
			for (int i = d+1; i < 127-d; i++)
				gameBoard[i,127-d2].Floor = (Tribes.ClientGUI1.TileIndex) 18606; // ok
			gameBoard[MAX_Lab-d-1,127-d2].Floor = (Tribes.ClientGUI1.TileIndex) 18574;


		    // Start room: a GreenLava area at (17,59) of 11x12, a stone room at (18,60) of 9x10,
		    // and a 3x3 StoneMetall block at (21,63). That block's only interior cell, (22,64), is
		    // then set to 18898, the tile GetDungeonStairs searches for.
		    GreenLavaSurface (17, 59, 11, 12);

			StoneSurface(17+1, 58+2, 9, 10, false);
			StoneMetallSurface(17+4, 58+5, 3, 3);
			gameBoard[17+5, 58+6].Floor = (Tribes.ClientGUI1.TileIndex) 18898;


			// teleporter to west and east
			gameBoard[17+1, 58+2].Middle = (Tribes.ClientGUI1.TileIndex) 1747; // teleporter
			gameBoard[17+1, 58+10].Middle = (Tribes.ClientGUI1.TileIndex) 1747; // teleporter
			gameBoard[17+9, 58+2].Middle = (Tribes.ClientGUI1.TileIndex) 1747; // teleporter
			gameBoard[17+9, 58+10].Middle = (Tribes.ClientGUI1.TileIndex) 1747; // teleporter
			gameBoard[17+5, 58+10].Ground = (Tribes.ClientGUI1.TileIndex) 2359; // sign


            // Makes 19 tries to place a 7x10 stair block whose start is 32 plus RandNext(64) on
            // each axis. The block counts as free only if every cell is grass 18541 with Ground
            // and Middle 0. The range test uses ih for both axes.
            for (int hs = 0; hs < 19; hs++)
            {
                int ixs = 32+RandNext(64);
                int iys = 32+RandNext(64);
                int iw = 7;
                int ih = 10;

                // check if empty
                bool bEmpty = false;
                int nrs = 0;
                // bEmpty starts false, so the body runs at least once; nrs caps the loop at 9998
                // passes, and a successful placement ends it.
                while (bEmpty == false && (nrs=nrs+1) < 9999)
                {
                    bEmpty = true;
                    if (ixs < 64 + 64 - ih &&
                        iys < 64 + 64 - ih)
                    {
                        for (int dx = 0; dx < iw; dx++)
                        {
                            for (int dy = 0; dy < ih; dy++)
                            {
                                if (gameBoard[ixs + dx, iys + dy].Floor != (Tribes.ClientGUI1.TileIndex)18541)
                                    bEmpty = false;
                                if (gameBoard[ixs + dx, iys + dy].Ground != (Tribes.ClientGUI1.TileIndex)0)
                                    bEmpty = false;
                                if (gameBoard[ixs + dx, iys + dy].Middle != (Tribes.ClientGUI1.TileIndex)0)
                                    bEmpty = false;
                            }
                        }
                    }
                    if (bEmpty)
                    {
                        // A free spot gets a 7x10 GreenLava area, a 5x8 stone room inside it, and
                        // a 3x6 stair grid at offset (2,2). Stair tiles are 3150 + (2+dy)*15 + 12
                        // + dx, so the top-left is 3192, the value GetMountain counts; the other
                        // cells are distinct values such as 3193 and 3207.
                        GreenLavaSurface(ixs, iys, iw, ih);
                        StoneSurface(ixs + 1, iys + 1, iw - 2, ih - 2, false);
                        for (int dx = 0; dx < 3; dx++)
                        {
                            for (int dy = 0; dy < 6; dy++)
                            {
                                gameBoard[ixs + 2 + dx, iys + 2 + dy].Floor = (Tribes.ClientGUI1.TileIndex)(3150 + (2 + dy) * 15 + 12 + dx); // stair
                            }
                        }
                    }
                }
            }



            // small details and structures
            for (int xs = 0; xs < 125; xs++)
            {
                // Scans x and y from 0 to 124. Only cells still plain grass on arrival get
                // details, so rooms and patterns placed earlier are skipped, including ones this
                // loop placed to the right or below.
                for (int ys = 0; ys < 125; ys++)
                {
                    // The seven grass variants are independent ifs, so several can fire and the
                    // last hit wins. Any hit takes (xs,ys) off plain grass, which makes the
                    // mushroom, structure and field checks below fail at their first cell.
                    if (gameBoard[xs, ys].Floor == (Tribes.ClientGUI1.TileIndex)18541) // grass
                    {
                        // random grass details
                        if (RandNext(32) == 0)
                        {
                            gameBoard[xs, ys].Floor = (Tribes.ClientGUI1.TileIndex)18792;
                        }
                        if (RandNext(32) == 0)
                        {
                            gameBoard[xs, ys].Floor = (Tribes.ClientGUI1.TileIndex)18793;
                        }
                        if (RandNext(64) == 0)
                        {
                            gameBoard[xs, ys].Floor = (Tribes.ClientGUI1.TileIndex)18609;
                        }
                        if (RandNext(64) == 0)
                        {
                            gameBoard[xs, ys].Floor = (Tribes.ClientGUI1.TileIndex)18630;
                        }
                        if (RandNext(64) == 0)
                        {
                            gameBoard[xs, ys].Floor = (Tribes.ClientGUI1.TileIndex)18631;
                        }
                        if (RandNext(64) == 0)
                        {
                            gameBoard[xs, ys].Floor = (Tribes.ClientGUI1.TileIndex)18539;
                        }
                        if (RandNext(64) == 0)
                        {
                            gameBoard[xs, ys].Floor = (Tribes.ClientGUI1.TileIndex)18552;
                        }

                        // Mushrooms
                        if (RandNext(MAX_Lab) == 0)
                        {
                            // A mushroom 2x2 needs all four cells to be plain grass with Ground
                            // and Middle 0. Red tiles start at 18450 + 8*15 + 6 = 18576 and white
                            // at 18450 + 6*15 + 13 = 18553, then step +1 per column and +15 per
                            // row.
                            bool bpattern1 = true;
                            for (int dx = 0; dx < 2; dx++)
                            {
                                for (int dy = 0; dy < 2; dy++)
                                {
                                    if (gameBoard[xs + dx, ys + dy].Floor != (Tribes.ClientGUI1.TileIndex)18541)
                                        bpattern1 = false;
                                    if (gameBoard[xs + dx, ys + dy].Ground != (Tribes.ClientGUI1.TileIndex)0)
                                        bpattern1 = false;
                                    if (gameBoard[xs + dx, ys + dy].Middle != (Tribes.ClientGUI1.TileIndex)0)
                                        bpattern1 = false;
                                }
                            }
                            if (bpattern1)
                            {
                                // The brace-less if governs only the next for loop and the else
                                // pairs with it, so exactly one colour is drawn.
                                if (RandNext(20) == 0) // red
                                    for (int dx = 0; dx < 2; dx++)
                                    {
                                        for (int dy = 0; dy < 2; dy++)
                                        {
                                            gameBoard[xs + dx, ys + dy].Floor = (Tribes.ClientGUI1.TileIndex)(18450 + (8 + dy) * 15 + 6 + dx); // pattern 1
                                        }
                                    }
                                else // white
                                    for (int dx = 0; dx < 2; dx++)
                                    {
                                        for (int dy = 0; dy < 2; dy++)
                                        {
                                            gameBoard[xs + dx, ys + dy].Floor = (Tribes.ClientGUI1.TileIndex)(18450 + (6 + dy) * 15 + 13 + dx); // pattern 1
                                        }
                                    }
                            }
                        }

                        // grass structures
                        if (RandNext(64) == 0)
                        {
                            bool bpattern5 = true;
                            for (int dx = 0; dx < 3; dx++)
                            {
                                for (int dy = 0; dy < 3; dy++)
                                {
                                    if (gameBoard[xs + dx, ys + dy].Floor != (Tribes.ClientGUI1.TileIndex)18541)
                                        bpattern5 = false;
                                    if (gameBoard[xs + dx, ys + dy].Ground != (Tribes.ClientGUI1.TileIndex)0)
                                        bpattern5 = false;
                                    if (gameBoard[xs + dx, ys + dy].Middle != (Tribes.ClientGUI1.TileIndex)0)
                                        bpattern5 = false;
                                }
                            }
                            if (bpattern5)
                            {
                                // Pattern offsets start at (0,0), and each of six independent
                                // chances may overwrite them, so later cases win. If only the
                                // RandNext(8) test hits, the top-left is 18450 + 10*15 + 2 =
                                // 18602; with the last case, patterny -5 gives 18450 + 0 + 12 =
                                // 18462.
                                int patternx = 0;
                                int patterny = 0;
                                if (RandNext(3) == 0)
                                {
                                    patternx = 6;
                                }
                                if (RandNext(10) == 0)
                                {
                                    patternx = 3;
                                }
                                if (RandNext(8) == 0)
                                {
                                    patternx = 2;
                                    patterny = 5;
                                }
                                if (RandNext(5) == 0)
                                {
                                    patternx = 5;
                                    patterny = 5;
                                }
                                if (RandNext(5) == 0)
                                {
                                    patternx = 10;
                                    patterny = 5;
                                }
                                if (RandNext(4) == 0)
                                {
                                    patternx = 12;
                                    patterny = -5;
                                }
                                for (int dx = 0; dx < 3; dx++)
                                {
                                    for (int dy = 0; dy < 3; dy++)
                                    {
                                        gameBoard[xs + dx, ys + dy].Floor = (Tribes.ClientGUI1.TileIndex)(18450 + (5 + patterny + dy) * 15 + dx + patternx); // pattern 5
                                    }
                                }
                            }
                        }

                       // single grass surface
                       
                       if (RandNext(MAX_Lab - xs/2) == 0 && 
                            xs < 118 && ys < 118)
                        {
                            // Field odds grow with x: the RandNext argument is MAX_Lab at xs 0 and
                            // MAX_Lab-50 at xs 100. RandNext is evaluated before the xs and ys
                            // bounds, so it draws a number for every grass cell. Each side is 4
                            // plus RandNext(6).
                            int iw = 4 + RandNext(6);
                            int ih = 4 + RandNext(6);

                            // check if empty
                            bool bEmpty = true;
                            for (int dx = 0; dx < iw; dx++)
                            {
                                for (int dy = 0; dy < ih; dy++)
                                {
                                    if (gameBoard[xs + dx, ys + dy].Floor != (Tribes.ClientGUI1.TileIndex)18541)
                                        bEmpty = false;
                                    if (gameBoard[xs + dx, ys + dy].Ground != (Tribes.ClientGUI1.TileIndex)0)
                                        bEmpty = false;
                                    if (gameBoard[xs + dx, ys + dy].Middle != (Tribes.ClientGUI1.TileIndex)0)
                                        bEmpty = false;
                                }
                            }
                            if (bEmpty)
                            {
                                // fields
                                GreenLavaSurface(xs, ys, iw, ih);
                                // Only fields wider and taller than 4 get an inner room, so that
                                // room is at least 3x3. RandNext(3) chooses stone first and
                                // RandNext(2) then chooses ice, so some fields stay as a frame
                                // only.
                                if (RandNext(3) == 0 && iw > 4 && ih > 4)
                                    StoneSurface(xs + 1, ys + 1, iw - 2, ih - 2, true);
                                else if (RandNext(2) == 0 && iw > 4 && ih > 4)
                                    IceSurface(xs + 1, ys + 1, iw - 2, ih - 2, true);
                            }
                        }

                        // small swamp
                       if (RandNext(64+xs*2) == 0 && 
                           xs < 118 && ys < 118)
                        {
                            // Swamp odds fall with x: the argument is 64 at xs 0 and 264 at xs
                            // 100. The size draw, bounds and emptiness rule are the same as for
                            // fields.
                            int iw = 4 + RandNext(6);
                            int ih = 4 + RandNext(6);

                            // check if empty
                            bool bEmpty = true;
                            for (int dx = 0; dx < iw; dx++)
                            {
                                for (int dy = 0; dy < ih; dy++)
                                {
                                    if (gameBoard[xs + dx, ys + dy].Floor != (Tribes.ClientGUI1.TileIndex)18541)
                                        bEmpty = false;
                                    if (gameBoard[xs + dx, ys + dy].Ground != (Tribes.ClientGUI1.TileIndex)0)
                                        bEmpty = false;
                                    if (gameBoard[xs + dx, ys + dy].Middle != (Tribes.ClientGUI1.TileIndex)0)
                                        bEmpty = false;
                                }
                            }
                            if (bEmpty)
                            {
                                // A DarkGreen area is drawn first and, when both sides exceed 4, a
                                // swamp inset by one cell on each side.
                                DarkGreenSurface(xs, ys, iw, ih);
                                if (iw > 4 && ih > 4) // small swamp in the middle
                                    SwampSurface(xs + 1, ys + 1, iw - 2, ih - 2);
                            }
                        }

                    }
                }
            }

			// Closes the bracket opened by GetLevel with the same level 0.
			SetLevel(level);
		}



		/// <summary>
		/// Scans all of Lab[0] without stopping, so x and y end at the last 18898 tile in i-then-j
		/// order and stay unchanged if there is none.
		/// </summary>
		public void GetDungeonStairs(ref int x, ref int y)
		{
			for (int i=0; i < MAX_Lab; i++)
				for (int j = 0; j < MAX_Lab; j++)
				{
					if (Lab[0, i, j].Floor == ((Tribes.ClientGUI1.TileIndex) 18898))
					{
						x = i;
						y = j;
					}
				}
		}

		/// <summary>
		/// Same scan on Lab[1], matching Ground 18900 rather than Floor. The last match wins, and x
		/// and y keep their passed values when none is found.
		/// </summary>
		public void GetDungeonExit(ref int x, ref int y)
		{
			for (int i=0; i < MAX_Lab; i++)
				for (int j = 0; j < MAX_Lab; j++)
				{
					if (Lab[1, i, j].Ground == ((Tribes.ClientGUI1.TileIndex) 18900))
					{
						x = i;
						y = j;
					}
				}
		}

		/// <summary>
		/// Counts Lab[0] cells with Floor 3192 in i-then-j order and stops at the nr-th, so nr is
		/// 1-based and nr 0 or less never matches. It returns the cell one right and one down of
		/// the match, which for a stair grid from RandomSurface is the centre column of its second
		/// row. On false, x and y keep their input values.
		/// </summary>
		public bool GetMountain(int nr, ref int x, ref int y)
		{
			bool bFound = false;
			int nx = 0;

			for (int i=0; i < MAX_Lab && !bFound; i++)
				for (int j = 0; j < MAX_Lab && !bFound; j++)
					if (!bFound && Lab[0, i, j].Floor == ((Tribes.ClientGUI1.TileIndex) 3192))
					{
						if((nx=nx+1) == nr)
						{
							x = i+1;
							y = j+1;
							bFound = true;
						}
					}
			return bFound;
		}

		/// <summary>
		/// Opens a fresh connection to IP50 on the shared port for each call, with 500 ms send and
		/// receive timeouts, Nagle disabled and a 10-second linger on close. The message is
		/// ASCII-encoded, so any non-ASCII character is sent as '?'.
		/// </summary>
		public string Send50(string IP50, String message)
		{
			String response = String.Empty;
			try
			{

				TcpClient client = new TcpClient();
				client.SendTimeout = 500;
				client.ReceiveTimeout = 500;
				client.NoDelay = true;
				client.LingerState = new LingerOption(true, 10);
				client.Connect(IP50, port);

				Byte[] data = System.Text.Encoding.ASCII.GetBytes(message);
				NetworkStream stream = client.GetStream();
				stream.Write(data, 0, data.Length);
				if (DETAIL > 1)
					Report(">" + message);

				data = new 
					Byte[2048];
				// A single Read is made, so the reply is whatever arrives in that call, up to 2048
				// bytes; a longer or split reply is cut short.
				Int32 bytes = stream.Read(data, 0, data.Length);
				response = System.Text.Encoding.ASCII.GetString(data, 0, bytes);
				if (DETAIL > 1)
					Report("<" + response);

				stream.Close();
				client.Close();
			}
			catch (Exception e)
			{
				// Any failure, including a timeout, is reported, and the method returns an empty
				// string unless the reply had already been decoded.
				Report("Exception in send: " + e.Message);
			}

			return response;
		}

		/// <summary>
		/// Same exchange as Send50 but to IP. It uses the connecting constructor and sets no
		/// timeouts, so connect and read wait according to the socket defaults.
		/// </summary>
		public string Send(String message)
		{
			String response = String.Empty;

			try
			{
				TcpClient client = new TcpClient(IP, port);

				Byte[] data = System.Text.Encoding.ASCII.GetBytes(message);
				NetworkStream stream = client.GetStream();
				stream.Write(data, 0, data.Length);
				if(DETAIL > 1)
					Report(">" + message);

				data = new 
					Byte[2048];
				Int32 bytes = stream.Read(data, 0, data.Length);
				response = System.Text.Encoding.ASCII.GetString(data, 0, bytes);
				if(DETAIL > 1)
					Report("<" + response);


				stream.Close();
				client.Close();
			}
			catch (Exception e)
			{
				Report("Exception in send: " + e.Message);
			}
			return response;
		}

		/// <summary>
		/// Like Send50 against IP, but reads into a buffer only MAX_Lab bytes long and records the
		/// outcome in bNetError: cleared on success, set along with iNetError = 100 on failure.
		/// Exception text is reported only when DETAIL is above 0.
		/// </summary>
		public string Send128(String message)
		{
			String response = String.Empty;
			try
			{

				TcpClient client = new TcpClient();
				client.SendTimeout = 500;
				client.ReceiveTimeout = 500;
				client.NoDelay = true;
				client.LingerState = new LingerOption(true, 10);
				client.Connect(IP, port);

				Byte[] data = System.Text.Encoding.ASCII.GetBytes(message);
				NetworkStream stream = client.GetStream();
				stream.Write(data, 0, data.Length);
				if (DETAIL > 1)
					Report(">" + message);

				data = new 
					Byte[MAX_Lab];
				Int32 bytes = stream.Read(data, 0, data.Length);
				response = System.Text.Encoding.ASCII.GetString(data, 0, bytes);
				if (DETAIL > 1)
					Report("<" + response);

				stream.Close();
				client.Close();
				bNetError = false;
			}
			catch (Exception e)
			{
				if(DETAIL > 0)
					Report("Exception in send: " + e.Message);
				bNetError = true;
				iNetError = 100;
			}

			return response;
		}
	}

}
