/*
 * Builds a dungeon by random digging over a grid of metatiles, one call per cell. Each DigDungeon
 * call marks its cell in Chamber and keeps drawing random candidate pieces for the direction it
 * was entered from, until one fits the free neighbouring cells or a retry limit is reached. It
 * draws the chosen piece with MetaTile and calls itself again for each exit the piece opens. Forks
 * split the remaining metatile budget: earlier branches get a lower ceiling, the last branch gets
 * the caller's max, and Ways counts the branches still waiting. Stair pieces continue on level
 * cz+1 or cz-1 at the same cell, and teleport pieces record their tile position in tcx and tcy.
 * Chamber, Ways, MetaTileCtr, gameBoard and the stairs and teleport flags are class state shared
 * by every call in the recursion.
 */
using System.Timers;
using System.Windows.Forms;

namespace Tribes
{
	public partial class ClientGUI1 : System.Windows.Forms.Form
	{
		#region DUNGEONS # REPORT MazeTo1
		
		/// <summary>
		/// cdir records the step that reached this cell: callers pass 1 after a step to cx+1, 2
		/// after cy+1, 0 after cy-1 and 3 after cx-1. It selects which set of pieces is tried here.
		/// Any other cdir value matches no case, so the loop ends only through the retry limit. The
		/// recursion is depth-first, so a call returns only after every branch dug beneath it has
		/// finished.
		/// </summary>
		public void DigDungeon(int cz,int cx,int cy,int cdir,int max) // Dig out a new metatile, (cz, cx, cy) or start a new maze, at level cz and dig until MetaTileCtr is greater than max
			{
			// Each call compares the shared counter with its own max, and this method never
			// changes MetaTileCtr. A branch given a lower ceiling therefore stops opening cells
			// early, while the caller's later branches can still grow up to the larger max.
			if(MetaTileCtr>max) // after max metatiles are dug out, stop new digs so that the current dig can end
				return;

			// Neighbouring metatiles are drawn by adding or subtracting MAXX and MAXY to this
			// origin; with cx=3 the piece starts at tile column 3*MAXX.
			int i=cx*MAXX; // The x,y screen co-ordinates for where to draw the next metatile base on metatile, x, y info
			int j=cy*MAXY;

			// The cell is marked before any piece is tried, so it stays taken even if every
			// attempt fails and nothing is drawn here.
			Chamber[cx,cy,cz]=1;

			int maze=0; // variable for using randomize to build corridors
			
			bool bDone=false; // if (! bDone) randomise direction

			int log=0;  // prevent too much looping if randoms all fail

			if(DETAIL>1) // report current mazetile ctr and max size etc
				{
				// The report packs the counter, cell, direction, ceiling and waiting branches into
				// one string, for example #5cx3cy2d1m40w1.
				Report("#"+MetaTileCtr+"cx"+cx+"cy"+cy+"d"+cdir+"m"+max+"w"+Ways); 
				}

			// Each pass draws one random piece. A piece whose cells are not free leaves bDone
			// false, and nothing is drawn or marked before the next pass tries again.
			while(! bDone)
			  {				

				// Each entry direction has its own random range and its own piece list, and the
				// exits each piece opens depend on that direction.
				switch (cdir)
				{
					case 1: // coming from 1 (left) fork or T-junction or sharp 90 degree turn (10)
						// For cdir 1 the candidate pieces are cases 0 to 11.
						maze = RandNext(12); // number of random directions to go, randomly rotate corridors and chambers 
						// On the first metatile of dungeon 12, the 2x2 piece of case 8 is forced;
						// the override is applied again on every pass of the loop.
						if (Dungeon == 12 && MetaTileCtr == 0)
							maze = 8;
						switch (maze)
						{
							case 0:
								// The straight run to cx+1 is refused while the counter is 2 or
								// less, so another piece is drawn instead.
								if (FreeChamber(cz,cx+1,cy) && MetaTileCtr>2)
									{
									bDone=true;
									MetaTile(i, j, cz, 0, cdir); 
									DigDungeon(cz,cx+1,cy,1,max); // Right
									}
								break;

							case 1:
								if (FreeChamber(cz,cx,cy+1))
									{
									bDone=true;
									MetaTile(i, j, cz, 1, cdir); // Down
									DigDungeon(cz,cx,cy+1,2,max);
									}
								break;

							case 2:
								if (FreeChamber(cz,cx,cy-1))
									{
									bDone=true;
									MetaTile(i, j, cz, 2, cdir); // Up
									DigDungeon(cz,cx,cy-1,0,max);
									}
								break;

							case 3:		// Down Right
								if (FreeChamber(cz,cx+1,cy) && FreeChamber(cz,cx,cy+1))
									{
									bDone=true;
									MetaTile(i, j, cz, 3, cdir);
									// A coin toss picks which exit is dug first. The other exit's
									// cell is marked taken in Chamber before the first branch
									// runs, so the first branch does not dig into it.
									if(RandNext(2)==0)
										{
										// Every direct gameBoard write in this method sits between
										// GetLevel(cz) and SetLevel(cz) for the same level. Each
										// write is skipped once MetaTileCtr has reached
										// MaxMetaTileCtr; here the corner tile goes at column 15+i
										// of the piece's top row.
										GetLevel(cz);
										if (MetaTileCtr<MaxMetaTileCtr)
											gameBoard[15+i,j].Foreground = ClientGUI1.TileIndex.Sewer_corn_br_up;
										SetLevel(cz);
										Chamber[cx,cy+1,cz]=1;
										// Ways rises before the first branch and drops before the
										// last, so while the first branch runs it is one higher
										// than in the caller.
										Ways ++;
										// This ceiling is halfway through the budget that is left.
										// With counter 10 and max 30, max1 = 10 + 20/2 = 20, so
										// the first branch stops opening cells once the counter
										// passes 20, and the second branch can run on to 30.
										// Integer division rounds down: with max 25 the ceiling is
										// 10 + 15/2 = 17.
										int max1 = MetaTileCtr + (max - MetaTileCtr) / 2;
										DigDungeon(cz,cx + 1,cy,1,max1); // half size max1 reached then the fork drops down
										Ways --;
										// This call runs only after the first branch returns, with
										// the caller's full max, so it receives whatever budget
										// the first branch left unused.
										DigDungeon(cz,cx,cy+1,2,max);								
										}
									else
										{
										GetLevel(cz);
										if (MetaTileCtr<MaxMetaTileCtr)
											gameBoard[15+i,j].Foreground = ClientGUI1.TileIndex.Sewer_corn_br_down; // 2658 
										SetLevel(cz);
										// In this half of the toss the order is swapped: the cx+1
										// cell is reserved, the cy+1 branch runs first on the half
										// budget, and the cx+1 branch runs last.
										Chamber[cx+1,cy,cz]=1;
										Ways ++;
										int max2 = MetaTileCtr + (max - MetaTileCtr) / 2;
										DigDungeon(cz,cx,cy+1,2,max2);
										Ways --;										
										DigDungeon(cz,cx+1,cy,1,max);
										}									
									}
								break;

							case 4:		// Up Right
								if (FreeChamber(cz,cx+1,cy) && FreeChamber(cz,cx,cy-1))
									{
									bDone=true;
									MetaTile(i, j, cz, 4, cdir);
									if(RandNext(2)==0)
										{
										GetLevel(cz);
										if (MetaTileCtr<MaxMetaTileCtr)
											gameBoard[15+i,j].Foreground = ClientGUI1.TileIndex.Sewer_corn_tr_up;
										SetLevel(cz);
										Chamber[cx+1,cy,cz]=1;
										Ways ++;
										int max1 = MetaTileCtr + (max - MetaTileCtr) / 2;
										DigDungeon(cz,cx,cy-1,0,max1); // half size max1 reached then the fork drops up
										Ways --;
										DigDungeon(cz,cx+1,cy,1,max);
										}
									else
										{
										GetLevel(cz);
										if (MetaTileCtr<MaxMetaTileCtr)
											gameBoard[15+i,j].Foreground = ClientGUI1.TileIndex.Sewer_corn_br_up;
										SetLevel(cz);
										Chamber[cx,cy-1,cz]=1;
										Ways ++;
										int max1 = MetaTileCtr + (max - MetaTileCtr) / 2;
										DigDungeon(cz,cx+1,cy,1,max1);
										Ways --;
										DigDungeon(cz,cx,cy-1,0,max);
										}
									}
								break;

							case 5:		// Up Down
								if (FreeChamber(cz,cx,cy+1) && FreeChamber(cz,cx,cy-1))
									{
									bDone=true;
									MetaTile(i, j, cz, 5, cdir);
									if(RandNext(2)==0)
										{
										GetLevel(cz);
										if (MetaTileCtr<MaxMetaTileCtr)
											gameBoard[15+i,j].Foreground = ClientGUI1.TileIndex.Sewer_corn_tr_up;
										SetLevel(cz);
										Chamber[cx,cy+1,cz]=1;
										Ways ++;
										int max1 = MetaTileCtr + (max - MetaTileCtr) / 2;
										DigDungeon(cz,cx,cy-1,0,max1); // up half
										Ways --;
										DigDungeon(cz,cx,cy+1,2,max);
										}
									else
										{
										GetLevel(cz);
										if (MetaTileCtr<MaxMetaTileCtr)
											 gameBoard[15+i,j].Foreground = ClientGUI1.TileIndex.Sewer_corn_br_down;
										SetLevel(cz);
										Chamber[cx,cy-1,cz]=1;
										Ways ++;
										int max2 = MetaTileCtr + (max - MetaTileCtr) / 2;
										DigDungeon(cz,cx,cy+1,2,max2);  // down half
										Ways --;
										DigDungeon(cz,cx,cy-1,0,max);
										}
									}
								break;

							case 6:		// Up Down +right
								if (FreeChamber(cz,cx,cy+1) && FreeChamber(cz,cx,cy-1) && FreeChamber(cz,cx+1,cy))
									{
									bDone=true;
									MetaTile(i, j, cz, 6, cdir);
									GetLevel(cz);
									if (MetaTileCtr<MaxMetaTileCtr)
									   gameBoard[15+i,j].Foreground = ClientGUI1.TileIndex.Sewer_corn_tr_up;
									if (MetaTileCtr<MaxMetaTileCtr)										
										gameBoard[15+i,1+j].Foreground = ClientGUI1.TileIndex.Sewer_corn_br_up;
									SetLevel(cz);
									Chamber[cx+1,cy,cz]=1;
									Chamber[cx,cy+1,cz]=1;
									// Two branches wait while the cy-1 branch runs. Ways rises by
									// two here and drops by one before each later branch.
									Ways ++;
									Ways ++;
									// This ceiling is a third of the way through the budget that
									// is left: with counter 10 and max 40, max1 = 10 + 30/3 = 20.
									int max1 = MetaTileCtr + (max - MetaTileCtr) / 3;
									DigDungeon(cz, cx, cy - 1, 0, max1);
									Ways --;
									// max2 is computed after the first branch returns, from the
									// counter at that time. If the counter is then 21, max2 = 21 +
									// 19/3*2 = 21 + 6*2 = 33, because the division happens before
									// the multiplication.
									int max2 = MetaTileCtr + (max - MetaTileCtr) / 3 * 2;
									DigDungeon(cz, cx + 1, cy, 1, max2);
									Ways --;							
									DigDungeon(cz, cx, cy + 1, 2, max);
									}
								break;

							case 7: // west down and east down
								// This two-metatile piece draws piece 12 here and piece 13 one
								// MAXX to the right, then carries on from the cell below that
								// right one as a cy+1 step. It needs Dungeon 4 or higher and max
								// above 2.
								if (Dungeon >= 4 && max > 2 && FreeChamber(cz,cx+1,cy) && FreeChamber(cz,cx+1,cy+1))
								{
									bDone=true;
									// The right-hand cell gets no DigDungeon call of its own, so
									// marking it here is the only thing that keeps it taken.
									Chamber[cx+1,cy,cz]=1;
									Chamber[cx+1,cy+1,cz]=1;
									MetaTile(i, j, cz, 12, cdir); 
									MetaTile(i+MAXX, j, cz, 13, cdir);
									DigDungeon(cz, cx+1, cy+1, 2, max);
								}
								break;

							case 8: // purely stetch perpherial parts of maze
								// This 2x2 block draws pieces 14 to 17 over this cell and the
								// cells right, below and below-right. It also marks the cell
								// below-left, and digging continues there as a cx-1 step. It needs
								// Dungeon 8 or higher and max above 4.
								if (Dungeon >= 8 && max > 4 && FreeChamber(cz,cx+1,cy) && FreeChamber(cz,cx+1,cy+1) && FreeChamber(cz,cx,cy+1) && FreeChamber(cz,cx-1,cy+1))
								{
									bDone=true;
									Chamber[cx+1,cy,cz]=1;
									Chamber[cx,cy+1,cz]=1;
									Chamber[cx+1,cy+1,cz]=1;
									Chamber[cx-1,cy+1,cz]=1;
									MetaTile(i, j, cz, 14, cdir,false);
									MetaTile(i+MAXX, j, cz, 15, cdir,false);
									MetaTile(i, j+MAXY, cz, 16, cdir,false);
									MetaTile(i+MAXX, j+MAXY, cz, 17, cdir,false);
									DigDungeon(cz, cx-1, cy+1, 3, max);
								}
								break;

							case 9: // view of teleport ahead
								// (!bTreasureTeleport == true) means the same as
								// !bTreasureTeleport, so no further teleport piece is placed while
								// the flag stays set. The piece also needs a counter above 2 and a
								// ceiling at least four below MaxMetaTileCtr.
								if (MetaTileCtr > 2 && max < MaxMetaTileCtr-3 && FreeChamber(cz,cx+1,cy) && (!bTreasureTeleport == true))
								{
									bTreasureTeleport = true;
									bDone=true;
									// tcx and tcy hold the tile origin of the teleport metatile
									// drawn one MAXX to the right. The piece makes no recursive
									// call, so this path ends here.
									tcx = MAXX + i;
									tcy = j;
									Chamber[cx+1,cy,cz]=1;
									MetaTile(i, j, cz, 1, 1,false);
									MetaTile(i + MAXX, j, cz, 20, 1, false); //  teleport					
								}
								break;

							case 10: // stairs
								// A stair continues on level cz+1 at the same cx and cy. It needs
								// a counter above 2, at least three metatiles of budget left
								// (counter 5 passes with max 8, since 7 < 8, but fails with max
								// 7), and a free cell at that spot on the next level.
								if (MetaTileCtr > 2 && MetaTileCtr + 2 < max && FreeChamber(cz+1,cx,cy) && max>2)
								{
									bDone=true;
									// bDownStairs is set before this cell's MetaTile call and
									// bUpStairs only after it; both are set before the recursive
									// call.
									bDownStairs=true;
									MetaTile(i, j, cz, 0, 1,false); // remove the existing S





									bUpStairs=true;
									// The new level is entered as a cdir 0 step with the same max,
									// so both levels draw on one shared budget.
									DigDungeon(cz+1,cx,cy,0,max); // cz+1 for going down level
								}
								break;

							case 11: // stairs
								// This mirrors case 10 toward level cz-1, but without the
								// counter-above-2 condition.
								if (MetaTileCtr + 2 < max && FreeChamber(cz-1,cx,cy) && max>2)
								{
									bDone=true;
									bUpStairs=true;
									MetaTile(i, j, cz, 0, 1,false); // remove the existing S





									bDownStairs=true;
									DigDungeon(cz-1,cx,cy,0,max); // cz-1 for going up level
								}
								break;
						}
						break;
				
					case 2: // coming from 2 (right) fork or T-junction or sharp 90 degree turn (10)
						// For cdir 2 the candidate pieces are cases 0 to 12.
						maze = RandNext(13); // number of random directions to go, randomly rotate corridors and chambers
						switch (maze) // the chamber leads to the left, below, above or to the right of the chamber,
						{
							case 0:
								if (FreeChamber(cz,cx,cy+1))
									{
									bDone=true;									
									MetaTile(i, j, cz, 7, cdir);
									DigDungeon(cz,cx,cy + 1,2,max);
									}
								break;

							case 1:
								if (FreeChamber(cz,cx-1,cy))
									{
									bDone=true;
									MetaTile(i, j, cz, 2, cdir);  // block this passage
									DigDungeon(cz,cx-1,cy,3,max);
									}
								break;

							case 2:
								if (FreeChamber(cz,cx+1,cy))
									{
									bDone=true;						
									MetaTile(i, j, cz, 8, cdir);
									DigDungeon(cz,cx+1,cy,1,max);
									}
								break;

							case 3:
								if (FreeChamber(cz,cx-1,cy) && FreeChamber(cz,cx,cy+1))
									{
									bDone=true;									
									MetaTile(i, j, cz, 5, cdir);
									if(RandNext(2)==0)
										{
										GetLevel(cz);
										if (MetaTileCtr<MaxMetaTileCtr)
											gameBoard[15+i,j].Foreground = ClientGUI1.TileIndex.Sewer_corn_tr_down;
										SetLevel(cz);
										Chamber[cx,cy+1,cz]=1;
										Ways ++;
										int max1 = MetaTileCtr + (max - MetaTileCtr) / 2;
										DigDungeon(cz,cx-1,cy,3,max1);
										Ways --;
										DigDungeon(cz,cx,cy+1,2,max);
										}
									else
										{
										GetLevel(cz);
										if (MetaTileCtr<MaxMetaTileCtr)
											gameBoard[15+i,j].Foreground = ClientGUI1.TileIndex.Sewer_corn_br_down;
										SetLevel(cz);
										Chamber[cx-1,cy,cz]=1;
										Ways ++;
										int max1 = MetaTileCtr + (max - MetaTileCtr) / 2;
										DigDungeon(cz,cx,cy+1,2,max1);
										Ways --;
										DigDungeon(cz,cx-1,cy,3,max);
										}
									}
								break;

							case 4:
								if (FreeChamber(cz,cx+1,cy) && FreeChamber(cz,cx,cy+1))
									{
									bDone=true;							
									MetaTile(i, j, cz, 9, cdir);
									if(RandNext(2)==0)
										{
										GetLevel(cz);
										if (MetaTileCtr<MaxMetaTileCtr)
											gameBoard[15+i,j].Foreground = ClientGUI1.TileIndex.Sewer_corn_br_up;
										SetLevel(cz);
										Chamber[cx,cy+1,cz]=1;
										Ways ++;
										int max1 = MetaTileCtr + (max - MetaTileCtr) / 2;
										DigDungeon(cz,cx+1,cy,1,max1);
										Ways --;
										DigDungeon(cz,cx,cy+1,2,max);
										}
									else
										{
										GetLevel(cz);
										if (MetaTileCtr<MaxMetaTileCtr)
											gameBoard[15+i,j].Foreground = ClientGUI1.TileIndex.Sewer_corn_br_down;
										SetLevel(cz);
										Chamber[cx+1,cy,cz]=1;
										Ways ++;
										int max1 = MetaTileCtr + (max - MetaTileCtr) / 2;
										DigDungeon(cz,cx,cy+1,2,max1);
										Ways --;										
										DigDungeon(cz,cx+1,cy,1,max);
										}
									}
								break;

							case 5:
								if (FreeChamber(cz,cx-1,cy) && FreeChamber(cz,cx+1,cy))
									{
									bDone=true;
									MetaTile(i, j, cz, 4, cdir); 
									if(RandNext(2)==0)
										{
										GetLevel(cz);
										if (MetaTileCtr<MaxMetaTileCtr)
											gameBoard[15+i,j].Foreground = ClientGUI1.TileIndex.Sewer_corn_tr_down;
										SetLevel(cz);
										Chamber[cx+1,cy,cz]=1;
										Ways ++;
										int max1 = MetaTileCtr + (max - MetaTileCtr) / 2;
										DigDungeon(cz,cx-1,cy,3,max1);
										Ways --;
										DigDungeon(cz,cx+1,cy,1,max);										
										}
									else
										{
										GetLevel(cz);
										if (MetaTileCtr<MaxMetaTileCtr)
											gameBoard[15+i,j].Foreground = ClientGUI1.TileIndex.Sewer_corn_br_up;
										SetLevel(cz);
										Chamber[cx-1,cy,cz]=1;
										Ways ++;
										int max1 = MetaTileCtr + (max - MetaTileCtr) / 2;
										DigDungeon(cz,cx+1,cy,1,max1);
										Ways --;
										DigDungeon(cz,cx-1,cy,3,max);
										}
									}
								break;

							case 6:
								if (FreeChamber(cz,cx-1,cy) && FreeChamber(cz,cx+1,cy) && FreeChamber(cz,cx,cy+1))
									{
									bDone=true;
									MetaTile(i, j, cz, 6, cdir); 
									GetLevel(cz);
									// In this three-way piece the corner tiles go at column 14+i,
									// in rows j and j+1.
									if (MetaTileCtr<MaxMetaTileCtr)
										gameBoard[14 + i,j].Foreground = ClientGUI1.TileIndex.Sewer_corn_tr_down;
									if (MetaTileCtr<MaxMetaTileCtr)
										gameBoard[14 + i,j + 1].Foreground = ClientGUI1.TileIndex.Sewer_corn_br_up; // 2657
									SetLevel(cz);
									Chamber[cx+1,cy,cz]=1;
									Chamber[cx,cy+1,cz]=1;
									Ways ++;
									Ways ++;
									int max1 = MetaTileCtr + (max - MetaTileCtr) / 3;
									DigDungeon(cz, cx - 1, cy, 3, max1);
									Ways --;
									int max2 = MetaTileCtr + (max - MetaTileCtr) / 3 * 2;
									DigDungeon(cz, cx + 1, cy, 1, max2);
									Ways --;							
									DigDungeon(cz, cx, cy + 1, 2, max);
									}
								break;

							case 7: // east down and south
								// This 2x2 loop marks the cells right, below, below-right and
								// left, and draws the four loop metatiles around this cell. It
								// continues only through the cx-1 exit; the other loop cells get
								// no recursive call of their own.
								if (Dungeon > 2 && max > 4 && FreeChamber(cz,cx+1,cy) && FreeChamber(cz,cx+1,cy+1) && 
									FreeChamber(cz,cx,cy+1) && FreeChamber(cz,cx-1,cy))
								{
									if (DETAIL>0)
										Report("Loop Right");

									bDone=true;
									Chamber[cx+1,cy,cz]=1;
									Chamber[cx,cy+1,cz]=1;
									Chamber[cx+1,cy+1,cz]=1;
									Chamber[cx-1,cy,cz]=1;
									MetaTile(i, j, cz, 6, 2, false); 
									MetaTile(i+MAXX, j, cz, 1, 1, false);
									MetaTile(i, j+MAXY, cz, 8, 2, false); 
									MetaTile(i+MAXX, j+MAXY, cz, 2, 1, false);
									DigDungeon(cz, cx-1, cy, 3, max);
								}
								break;

							case 8: // west down and south
								// This mirrors case 7: the loop is drawn one MAXX to the left of
								// this cell, and digging continues only through the cx+1 exit.
								if (Dungeon > 2 && max > 4 && FreeChamber(cz,cx-1,cy) && FreeChamber(cz,cx-1,cy+1) && 
									FreeChamber(cz,cx,cy+1) && FreeChamber(cz,cx+1,cy))
								{
									if (DETAIL>0)
										Report("Loop Left");

									bDone=true;
									Chamber[cx-1,cy,cz]=1;
									Chamber[cx,cy+1,cz]=1;
									Chamber[cx-1,cy+1,cz]=1;
									Chamber[cx+1,cy,cz]=1;
									MetaTile(i, j, cz, 6, 2, false); 
									MetaTile(i-MAXX, j, cz, 10, 3, false);
									MetaTile(i, j+MAXY, cz, 2, 2, false); 
									MetaTile(i-MAXX, j+MAXY, cz, 8, 3, false);
									DigDungeon(cz, cx+1, cy, 1, max);
								}
								break;

							case 9: // block this passage - chamber leads to the south
								if (FreeChamber(cz,cx,cy+1))
								{
									bDone=true;									
									// Piece 19 has the same single cy+1 exit as case 0.
									MetaTile(i, j, cz, 19, cdir,false);
									DigDungeon(cz,cx,cy + 1,2,max);
								}
								break;

							case 10: // stairs
								if (MetaTileCtr + 2 < max && FreeChamber(cz+1,cx,cy) && max>2)
								{
									bDone=true;
									bDownStairs=true;
									MetaTile(i, j, cz, 7, 1,false); // remove the existing S




									bUpStairs=true;
									DigDungeon(cz+1,cx,cy,0,max); // cz+1 for going down level
								}
								break;

							case 11: // stairs
								if (MetaTileCtr + 2 < max && FreeChamber(cz-1,cx,cy) && max>2)
								{
									bDone=true;
									bUpStairs=true;
									MetaTile(i, j, cz, 7, 1,false); // remove the existing S




									bDownStairs=true;
									DigDungeon(cz-1,cx,cy,0,max); // cz-1 for going up level
								}
								break;

							case 12: // down, left and right + up and down levels = four way fork
								// This four-way piece needs the left, right and lower cells free,
								// plus the same cell on level cz+1. It also needs max above 4 and
								// at least three metatiles of budget left.
								if (FreeChamber(cz,cx-1,cy) && FreeChamber(cz,cx+1,cy) && FreeChamber(cz,cx,cy+1) && MetaTileCtr+2<max && FreeChamber(cz+1,cx,cy) && max>4)
								{
									bDownStairs=true;
									bDone=true;
									MetaTile(i, j, cz, 6, cdir); // same as case 6 but add ramp
									GetLevel(cz);
									if (MetaTileCtr<MaxMetaTileCtr)
										gameBoard[14 + i,j].Foreground = ClientGUI1.TileIndex.Sewer_corn_tr_down;
									if (MetaTileCtr<MaxMetaTileCtr)
										gameBoard[14 + i,j + 1].Foreground = ClientGUI1.TileIndex.Sewer_corn_br_up; // ramp up // 2657
									SetLevel(cz);
									Chamber[cx+1,cy,cz]=1;
									Chamber[cx,cy+1,cz]=1;
									Chamber[cx-1,cy,cz]=1;
									// Three branches wait while the stair branch runs. Ways rises
									// by three here and drops by one before each later branch.
									Ways ++;
									Ways ++;
									Ways ++;
									bUpStairs=true;
									// The ceilings are quarters of the budget left, each measured
									// from the counter when that branch starts: the level below
									// runs first, then cx-1, then cx+1, and the cy+1 branch runs
									// last at the full max. With counter 8 and max 48, the first
									// ceiling is 8 + 40/4 = 18.
									int max1 = MetaTileCtr + (max - MetaTileCtr) / 4;
									DigDungeon(cz+1,cx,cy,0,max1); // cz+1 for going down level
									Ways --;
									max1 = MetaTileCtr + (max - MetaTileCtr) / 4 * 2;
									DigDungeon(cz, cx-1, cy, 3, max1);
									Ways --;
									max1 = MetaTileCtr + (max - MetaTileCtr) / 4 * 3;
									DigDungeon(cz, cx+1, cy, 1, max1);
									Ways --;						
									DigDungeon(cz, cx, cy + 1, 2, max);
								}
								break;
						}
						break;
				
					case 3: // coming from 3 (down) fork or T-junction or sharp 90 degree turn (10)
						// For cdir 3 the candidate pieces are cases 0 to 9.
						maze = RandNext(10);
						switch (maze)
						{
							case 0:
								if (FreeChamber(cz,cx-1,cy))
									{
									bDone=true;
									MetaTile(i, j, cz, 0, cdir);
									DigDungeon(cz,cx-1,cy,3,max);
								}
								break;

							case 1:
								if (FreeChamber(cz,cx,cy-1))
									{
									bDone=true;
									MetaTile(i, j, cz, 8, cdir);
									DigDungeon(cz,cx,cy-1,0,max);
									}
								break;

							case 2:
								if (FreeChamber(cz,cx,cy+1))
									{
									bDone=true;		
									MetaTile(i, j, cz, 10, cdir);
									DigDungeon(cz,cx,cy+1,2,max);
									}
								break;

							case 3:
								if (FreeChamber(cz,cx-1,cy) && FreeChamber(cz,cx,cy-1))
									{
									bDone=true;
									MetaTile(i, j, cz, 4, cdir);
									if(RandNext(2)==0)
										{
										GetLevel(cz);
										if (MetaTileCtr<MaxMetaTileCtr)
											gameBoard[15+i,j].Foreground = ClientGUI1.TileIndex.Sewer_corn_tr_down; // 2659
										SetLevel(cz);
										Chamber[cx,cy-1,cz]=1;
										Ways ++;
										int max1 = MetaTileCtr + (max - MetaTileCtr) / 2;
										DigDungeon(cz,cx-1,cy,3,max1);
										Ways --;										
										DigDungeon(cz,cx,cy-1,0,max);
										}
									else
										{
										GetLevel(cz);
										if (MetaTileCtr<MaxMetaTileCtr)
											gameBoard[15+i,j].Foreground = ClientGUI1.TileIndex.Sewer_corn_tr_up;
										SetLevel(cz);
										Chamber[cx-1,cy,cz]=1;
										Ways ++;
										int max1 = MetaTileCtr + (max - MetaTileCtr) / 2;
										DigDungeon(cz,cx,cy-1,0,max1);
										Ways --;
										DigDungeon(cz,cx-1,cy,3,max);
										}									
									}
								break;

							case 4:
								if (FreeChamber(cz,cx-1,cy) && FreeChamber(cz,cx,cy+1))
									{
									bDone=true;
									MetaTile(i, j, cz, 3, cdir);
									if(RandNext(2)==0)
										{
										GetLevel(cz);
										if (MetaTileCtr<MaxMetaTileCtr)
											gameBoard[15+i,j].Foreground = ClientGUI1.TileIndex.Sewer_corn_tr_down;
										SetLevel(cz);
										Chamber[cx,cy+1,cz]=1;
										Ways ++;
										int max1 = MetaTileCtr + (max - MetaTileCtr) / 2;
										DigDungeon(cz,cx-1,cy,3,max1);
										Ways --;
										DigDungeon(cz,cx,cy+1,2,max);
										}
									else
										{
										GetLevel(cz);
										if (MetaTileCtr<MaxMetaTileCtr)
											gameBoard[15+i,j].Foreground = ClientGUI1.TileIndex.Sewer_corn_br_down;
										SetLevel(cz);
										Chamber[cx-1,cy,cz]=1;
										Ways ++;
										int max1 = MetaTileCtr + (max - MetaTileCtr) / 2;
										DigDungeon(cz,cx,cy+1,2,max1);
										Ways --;
										DigDungeon(cz,cx-1,cy,3,max);
										}
									}
								break;

							case 5:
								if (FreeChamber(cz,cx,cy-1) && FreeChamber(cz,cx,cy+1))
									{
									bDone=true;
									MetaTile(i, j, cz, 9, cdir);
									if(RandNext(2)==0)
										{
										GetLevel(cz);
										if (MetaTileCtr<MaxMetaTileCtr)
											gameBoard[15+i,j].Foreground = ClientGUI1.TileIndex.Sewer_corn_tr_up;
										SetLevel(cz);
										Chamber[cx,cy+1,cz]=1;
										Ways ++;
										int max1 = MetaTileCtr + (max - MetaTileCtr) / 2;
										DigDungeon(cz,cx,cy-1,0,max1);
										Ways --;
										DigDungeon(cz,cx,cy+1,2,max);
										}
									else
										{
										GetLevel(cz);
										if (MetaTileCtr<MaxMetaTileCtr)
											gameBoard[15+i,j].Foreground = ClientGUI1.TileIndex.Sewer_corn_br_down; // 2658
										SetLevel(cz);
										Chamber[cx,cy-1,cz]=1;
										Ways ++;
										int max1 = MetaTileCtr + (max - MetaTileCtr) / 2;
										DigDungeon(cz,cx,cy+1,2,max1);
										Ways --;
										DigDungeon(cz,cx,cy-1,0,max);
										}
									}
								break;

							case 6:
								if (FreeChamber(cz,cx-1,cy) && FreeChamber(cz,cx,cy-1) && FreeChamber(cz,cx,cy+1))
									{
									bDone=true;
									MetaTile(i, j, cz, 6, cdir); 
									GetLevel(cz);
									if (MetaTileCtr<MaxMetaTileCtr)
										gameBoard[14 + i,j].Foreground = ClientGUI1.TileIndex.Sewer_corn_tr_down;
									if (MetaTileCtr<MaxMetaTileCtr)		
										gameBoard[14 + i,j].Foreground = ClientGUI1.TileIndex.Sewer_corn_tr_up; // 2656
									SetLevel(cz);
									Chamber[cx,cy+1,cz]=1;
									Chamber[cx,cy-1,cz]=1;
									Ways ++;
									Ways ++;
									// Both earlier branches here use a ceiling two thirds of the
									// way through the budget left at the moment each one starts.
									int max2 = MetaTileCtr + (max - MetaTileCtr) / 3 * 2;
									DigDungeon(cz, cx - 1, cy, 3, max2);
									Ways --;
									int max3 = MetaTileCtr + (max - MetaTileCtr) / 3 * 2;
									DigDungeon(cz, cx, cy - 1, 0, max3);
									Ways --;							
									DigDungeon(cz, cx, cy + 1, 2, max);
									}
								break;

							case 7: // view of a wall ahead
								if (FreeChamber(cz,cx-1,cy))
									{
									bDone=true;
									// Piece 21 has the same single cx-1 exit as case 0.
									MetaTile(i, j, cz, 21, cdir);
									DigDungeon(cz,cx-1,cy,3,max);
									}
								break;

							case 8: // stairs
								if (MetaTileCtr + 2 < max && FreeChamber(cz+1,cx,cy) && max>2)
								{
									bDone=true;
									bDownStairs=true;
									MetaTile(i, j, cz, 0, 1,false); // remove the existing S





									bUpStairs=true;
									DigDungeon(cz+1,cx,cy,0,max); // cz+1 for going down level
								}
								break;

							case 9: // stairs
								if (MetaTileCtr + 2 < max && FreeChamber(cz-1,cx,cy) && max>2)
								{
									bDone=true;
									bUpStairs=true;
									MetaTile(i, j, cz, 0, 1,false); // remove the existing S




									bDownStairs=true;
									DigDungeon(cz-1,cx,cy,0,max); // cz-1 for going up level
								}
								break;
						}
						break;
				
					case 0: // coming from 0 (up) fork or T-junction or sharp 90 degree turn (10)
						// For cdir 0 the candidate pieces are cases 0 to 9.
						maze = RandNext(10);
						switch (maze)
						{
							case 0:
								if (FreeChamber(cz,cx,cy-1))
								{
									bDone=true;
									MetaTile(i, j, cz, 7, cdir);
									DigDungeon(cz,cx,cy-1,0,max);
								}
								break;

							case 1:
								if (FreeChamber(cz,cx-1,cy))
									{
									bDone=true;
									MetaTile(i, j, cz, 1, cdir);
									DigDungeon(cz,cx-1,cy,3,max);
									}
								break;

							case 2:
								if (FreeChamber(cz,cx+1,cy))
									{
									bDone=true;		
									MetaTile(i, j, cz, 10, cdir);
									DigDungeon(cz,cx+1,cy,1,max);
									}
								break;

							case 3: // up and down change
								if (FreeChamber(cz,cx+1,cy) && FreeChamber(cz,cx,cy-1))
									{
									bDone=true;
									MetaTile(i, j, cz, 9, cdir);
									if(RandNext(2)==0)
										{
										GetLevel(cz);
										if (MetaTileCtr<MaxMetaTileCtr)
											gameBoard[15+i,j].Foreground = ClientGUI1.TileIndex.Sewer_corn_tr_up;
										SetLevel(cz);
										Chamber[cx+1,cy,cz]=1;
										Ways ++;
										int max1 = MetaTileCtr + (max - MetaTileCtr) / 2;
										DigDungeon(cz,cx,cy-1,0,max1);
										Ways --;
										DigDungeon(cz,cx+1,cy,1,max);
										}
									else
										{
										GetLevel(cz);
										if (MetaTileCtr<MaxMetaTileCtr)
											gameBoard[15+i,j].Foreground = ClientGUI1.TileIndex.Sewer_corn_br_up;
										SetLevel(cz);
										Chamber[cx,cy-1,cz]=1;
										Ways ++;
										int max1 = MetaTileCtr + (max - MetaTileCtr) / 2;
										DigDungeon(cz,cx+1,cy,1,max1);
										Ways --;
										DigDungeon(cz,cx,cy-1,0,max);
										}
									}
								break;

							case 4:
								if (FreeChamber(cz,cx-1,cy) && FreeChamber(cz,cx,cy-1))
									{
									bDone=true;
									MetaTile(i, j, cz, 5, cdir);
									if(RandNext(2)==0)
										{
										GetLevel(cz);
										if (MetaTileCtr<MaxMetaTileCtr)
											gameBoard[15+i,j].Foreground = ClientGUI1.TileIndex.Sewer_corn_tr_down;
										SetLevel(cz);
										Chamber[cx,cy-1,cz]=1;
										Ways ++;
										int max1 = MetaTileCtr + (max - MetaTileCtr) / 2;
										DigDungeon(cz,cx-1,cy,3,max1);
										Ways --;
										DigDungeon(cz,cx,cy-1,0,max);
										}
									else
										{
										GetLevel(cz);
										if (MetaTileCtr<MaxMetaTileCtr)
											gameBoard[15+i,j].Foreground = ClientGUI1.TileIndex.Sewer_corn_br_down;
										SetLevel(cz);
										Chamber[cx-1,cy,cz]=1;
										Ways ++;
										int max1 = MetaTileCtr + (max - MetaTileCtr) / 2;
										DigDungeon(cz,cx,cy-1,0,max);
										Ways --;
										DigDungeon(cz,cx-1,cy,3,max1);
										}
									}
								break;

							case 5:
								if (FreeChamber(cz,cx+1,cy) && FreeChamber(cz,cx-1,cy))
									{
									bDone=true;
									MetaTile(i, j, cz, 3, cdir);
									if(RandNext(2)==0)
										{
										GetLevel(cz);
										if (MetaTileCtr<MaxMetaTileCtr)
											gameBoard[15+i,j].Foreground = ClientGUI1.TileIndex.Sewer_corn_tr_down;
										SetLevel(cz);
										Chamber[cx+1,cy,cz]=1;
										Ways ++;
										int max1 = MetaTileCtr + (max - MetaTileCtr) / 2;
										DigDungeon(cz,cx-1,cy,3,max1);
										Ways --;
										DigDungeon(cz,cx+1,cy,1,max);
										}
									else
										{
										GetLevel(cz);
										if (MetaTileCtr<MaxMetaTileCtr)
											gameBoard[15+i,j].Foreground = ClientGUI1.TileIndex.Sewer_corn_br_up;
										SetLevel(cz);
										Chamber[cx-1,cy,cz]=1;
										Ways ++;
										int max1 = MetaTileCtr + (max - MetaTileCtr) / 2;
										DigDungeon(cz,cx+1,cy,1,max);
										Ways --;
										DigDungeon(cz,cx-1,cy,3,max1);
										}
									}
								break;

							case 6:	// up down with right
								if (FreeChamber(cz,cx+1,cy) && FreeChamber(cz,cx-1,cy) && FreeChamber(cz,cx,cy-1))
									{
									bDone=true;
									MetaTile(i, j, cz, 6, cdir); 
									GetLevel(cz);
									if (MetaTileCtr<MaxMetaTileCtr)
										gameBoard[14 + i,j].Foreground = ClientGUI1.TileIndex.Sewer_corn_tr_down;
									if (MetaTileCtr<MaxMetaTileCtr)										
										gameBoard[14 + i,j + 1].Foreground = ClientGUI1.TileIndex.Sewer_corn_tr_up; // 2656
									SetLevel(cz);
									Chamber[cx,cy-1,cz]=1;
									Chamber[cx+1,cy,cz]=1;
									Ways ++;
									Ways ++;
									int max1 = MetaTileCtr + (max - MetaTileCtr) / 3;
									DigDungeon(cz, cx - 1, cy, 3, max1);
									Ways --;
									int max2 = MetaTileCtr + (max - MetaTileCtr) / 3 * 2;
									DigDungeon(cz, cx, cy - 1, 0, max2);
									Ways --;							
									DigDungeon(cz, cx + 1, cy, 1, max);
									}
								break;

							case 7: // treasure view ahead
								// This piece is placed only on level 0, with the counter between 3
								// and MaxMetaTileCtr-4 and max at least 2. It draws piece 20 to
								// the right and records that metatile's origin in tcx and tcy,
								// with no recursive call after it.
								if (cz == 0 && MetaTileCtr>2 && MetaTileCtr<MaxMetaTileCtr-3 && FreeChamber(cz,cx+1,cy) && (max>=2) && (!bTreasureTeleport == true))
								{
									bTreasureTeleport = true;
									tcx = MAXX + i;
									tcy = j;

									bDone=true;
									MetaTile(i, j, cz, 3, cdir,false);
									MetaTile(i + MAXX, j, cz, 20, 1, false); //  teleport					
								}
								break;

							case 8: // stairs
								if (MetaTileCtr + 2 < max && FreeChamber(cz+1,cx,cy) && max>2)
								{
									bDone=true;
									bDownStairs=true;
									MetaTile(i, j, cz, 1, 0,false); // remove the existing S





									bUpStairs=true;
									DigDungeon(cz+1,cx,cy,0,max); // cz+1 for going down level
								}
								break;

							case 9: // stairs
								if (MetaTileCtr + 2 < max && FreeChamber(cz-1,cx,cy) && max>2)
								{
									bDone=true;
									bUpStairs=true;
									MetaTile(i, j, cz, 1, 0,false); // remove the existing S




									bDownStairs=true;
									DigDungeon(cz-1,cx,cy,0,max); // cz-1 for going up level
								}
								break;
						}
						break;		
				}
				if (!bDone)
				{
				// log counts failed passes. After 998 of them the loop gives up, leaving this cell
				// marked in Chamber but with no piece drawn and no further digging, so the branch
				// ends here.
				if (++log >= 998)
					bDone = true;
				}
			  }
		}	
		#endregion // DUNGEONS # REPORT MazeTo1
		

		
	}
}
