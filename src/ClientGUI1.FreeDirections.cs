/*
 * Decides how things move on the tile board gameBoard: FreeWay8 reads the ground, middle and
 * foreground layers of one tile and rates a move in direction dir (0..7) as 0 free, 1 not
 * possible, 2 or 3 gate toggle, or 4 blocking. When bGates is true it can also rewrite gate tiles
 * on that row. GetFreeDir, GetFreeShotDir and GetBallDir look for the nearest player with Modus 3
 * and turn that player's position into a direction. GetFreeDir and GetBallDir accept a direction
 * only if FreeWay8 gives 0 on the current tile and anything but 4 on the next tile (x+dirx,
 * y+diry); GetFreeDir falls back to random tries.
 */
using System;
using System.Threading;				// NEU - 06.01.2003
using System.Collections;			// NEU - 06.01.2003
using System.Net.Sockets;			// NEU - 26.11.2002
using System.Windows.Forms;
using System.Diagnostics;			// NEU - 06.01.2003
using System.Security.Cryptography;	// NEU - 28.01.2003
using System.Drawing.Imaging;		// NEU - 01.02.2003

namespace Tribes
{
	public partial class ClientGUI1 : Form
	{
		/// <summary>
		/// GetFreeWay8
		/// </summary>
		/// <param name="x">x</param>
		/// <param name="y">y</param>
		/// <param name="dir">direction</param>
		/// <param name="bGates">can use gates</param>
		/// <returns>0 -> OK, 1 -> Not possible, 2 -> West    3 -> East    4 -> Wall Blocking</returns>
		public int FreeWay8(int x, int y, int dir, bool bGates)   // dir=0..7 NEW
		{
			// akt starts at 0, so a tile that no rule below matches leaves the move allowed. Later
			// checks only overwrite it, and the last match wins.
			int	akt=0;
			if ( (x < MAX_Lab) && (y < MAX_Lab) && (x >= 0) && (y >= 0) )
			{
				// ground path?

				int ixg = (int)gameBoard[x,y].Ground - 1;
			
				// Only when bGates is true does an odd (diagonal) dir on a ground tile with ixg
				// above 0 give 4 and skip the switch. With bGates false, diagonals go through the
				// switch, where most cases answer 1.
				if ( ( dir % 2 == 1) && (ixg > 0) && (bGates != false) ) 
				{
					akt = 4;	// Back to Cage
				}
				else
				{

					// Cases 2 to 5 allow one of the four straight directions, 6 to 11 allow two,
					// and 12 to 15 allow three. For example, ixg 6 with dir 4 gives 0, while dir 2
					// gives 1.
					switch( ixg ) 
					{
						case (18472):
							akt = 4;	// Back to Cage
							break;

						case (1):
							akt = 4;	// No pathway Center
							break;

						case (2):
							if (dir != 0) akt = 1;
							break;

						case (3):
							if (dir != 2) akt = 1;
							break;

						case (4):
							if (dir != 4) akt = 1;
							break;

						case (5):
							if (dir != 6) akt = 1;
							break;

						case (6):
							if ( (dir == 0) || (dir == 4) ) akt = 0;
							else akt = 1;
							break;

						case (7):
							if ( (dir == 2) || (dir == 6) ) akt = 0;
							else akt = 1;
							break;

						case (8):
							if ( (dir == 0) || (dir == 2) ) akt = 0;
							else akt = 1;
							break;

						case (9):
							if ( (dir == 4) || (dir == 6) ) akt = 0;
							else akt = 1;
							break;

						case (10):
							if ( (dir == 0) || (dir == 6) ) akt = 0;
							else akt = 1;
							break;

						case (11):
							if ( (dir == 2) || (dir == 4) ) akt = 0;
							else akt = 1;
							break;

						case (12):    // 90°-Way Left
						case (1949):
							if ( (dir == 0) || (dir == 2) || (dir == 6) ) akt = 0;
							else akt = 1;
							break;

						case (13):
							if ( (dir == 0) || 
								 (dir == 2) || 
								 (dir == 4) )	akt = 0;
							else akt = 1;
							break;

						case (14):    // NEU - 26.11.2002
						case (1948):
							if ( (dir == 2) || 
								 (dir == 4) || 
								 (dir == 6) )	akt = 0;
							else akt = 1;
							break;

						case (15):
							if ( (dir == 0) || 
								 (dir == 4) || 
								 (dir == 6) )	akt = 0;
							else akt = 1;
							break;

						case (16):
							// The result is 2 whether or not bGates is set; only the board change
							// depends on it.
							akt = 2; // West Gate Toggle Item
							if ( bGates )
							{
								gameBoard[x,y].Ground = (TileIndex)(16+2);
								int sx;
								// Scans east from x for the first tile with ground 19 and stops at
								// MAX_Lab-1. The tile at x was just set to 18, so the scan passes
								// over it.
								for (sx=x;gameBoard[sx,y].Ground!=(TileIndex)(16+3) && sx < MAX_Lab-1;sx++);
								if ( sx < MAX_Lab-1 )
								{
									gameBoard[sx,y].Ground = (TileIndex)(16+4);
								}
								if ( TEST > 0 ) Report("WestGate");
							}
							break;

						case (16+2):
							// This mirrors case 16: it marks this tile 20, scans west for a ground
							// 17 tile, and turns that tile into 18 only if it was found at sx
							// above 0.
							akt = 3; // East Gate Toggle Item
							if (bGates)
							{
								gameBoard[x,y].Ground = (TileIndex)(16+4);
								int sx;
								for (sx=x;gameBoard[sx,y].Ground!=(TileIndex)(16+1) && sx > 0;sx--);
								if ( sx > 0)
								{
									gameBoard[sx,y].Ground = (TileIndex)(16+2);
								}
								if ( TEST > 0 ) Report("EastGate");
							}
							break;

						case (16+1):
						case (16+3):
							akt = 4;	// Back to Cage
							break;

						default:
							// no clear Way
							break;
					}
				}

				// This check runs after the ground switch, so a ground value from 2101 to 2475
				// gives 4 whatever the switch decided.
				if ( ( ((int)gameBoard[x,y].Ground) > 2100) && ( ((int)gameBoard[x,y].Ground) <= 2100+375 ) )
				{
					akt = 4;	// Blocking Tiles
				}

				// middle path?
				if ( ( ((int)gameBoard[x,y].Middle) > 16+1724) && ( ((int)gameBoard[x,y].Middle) <= 16+1724+24 ) )
				{
					akt = 4;	// Blocking Tiles
				}

				if ( ( ((int)gameBoard[x,y].Middle) > 16+18374) && ( ((int)gameBoard[x,y].Middle) <= 16+18374+60 ) )
				{
					akt = 4;	// Blocking Tiles
				}

				// Because the middle-layer switch runs after the ground checks, a T-way tile here
				// can turn an earlier 1 or 4 back into 0. A Middle of 0 gives -1 and skips the
				// switch.
				ixg = (int)gameBoard[x,y].Middle-1;		// index from tile
				if ( ixg >= 0 )
				{
					switch( ixg ) 
					{
						case (444):
							// empty transparent items
							break;

						// Each T-way tile allows its three straight openings plus the two
						// diagonals between them. For example, 442 allows 0, 4 and 6 plus 5 and 7.
						case (442): // (4)
							// T-Way Down opened
							if ( (dir == 0) || 
								 (dir == 4) || 
								 (dir == 5) || 
								 (dir == 6) || 
								 (dir == 7) ) akt = 0;
							else akt = 1;
							break;

						case (443): // (2)
							// T-Way Right opened
							if ( (dir == 0) || 
								 (dir == 1) || 
								 (dir == 2) || 
								 (dir == 3) || 
								 (dir == 4) ) akt = 0;
							else akt = 1;
							break;

						case (445): // (6)
							// T-Way Up opened
							if ( (dir == 0) || 
								 (dir == 1) || 
								 (dir == 2) || 
								 (dir == 6) || 
								 (dir == 7) ) akt = 0;
							else akt = 1;
							break;

						case (446): // (8)
							// T-Way Left opened
							if ( (dir == 2) || 
								 (dir == 3) || 
								 (dir == 4) || 
								 (dir == 5) || 
								 (dir == 6) ) akt = 0;
							else akt = 1;
							break;

						case (388): // Pillar
						case (389): // Toggle/Exit Thing
							akt = 4;	// No pathway Center
							break;

						case (597): // No Chance - but a ball may be deflected
						case (598): // No Chance - but balls are not disturbed as on pillar
							akt = 4;
							break;


						default:
							// no clear Way
							break;
					}
				}
				
				// The foreground checks come last, so any of these tiles gives 4 no matter what
				// the ground and middle layers allowed.
				if ( gameBoard[x,y].Foreground == (TileIndex)(16+398) ) 
				{
					akt = 4;	// Pillar
				}

				if ( gameBoard[x,y].Foreground == (TileIndex)(16+1890) )  
				{
					akt = 4;	// Log
				}
				if ( gameBoard[x,y].Foreground == (TileIndex)(16+1891) )  
				{
					akt = 4;	// Log
				}
				if ( gameBoard[x,y].Foreground == (TileIndex)(16+1892) )  
				{
					akt = 4;	// Log
				}
				if ( gameBoard[x,y].Foreground == (TileIndex)(16+1893) )  
				{
					akt = 4;	// Log
				}
				if ( gameBoard[x,y].Foreground == (TileIndex)(16+1894) )  
				{
					akt = 4;	// Log
				}
				if ( gameBoard[x,y].Foreground == (TileIndex)(16+1908) )  
				{
					akt = 4;	// Log
				}
				if ( gameBoard[x,y].Foreground == (TileIndex)(16+1909) )  
				{
					akt = 4;	// Log
				}

				if ( gameBoard[x,y].Foreground == (TileIndex)(16+399) )  
				{
					akt = 4;	// Ducker
				}
				if ( gameBoard[x,y].Foreground == (TileIndex)(16+400) )  
				{
					akt = 4;	// Ducker
				}

				if ( gameBoard[x,y].Foreground == (TileIndex)(16+432) )  
				{
					akt = 4;	// Box
				}
				
				// The range is inclusive: foreground values 1816 to 1876 all block.
				if ( (((int) (gameBoard[x,y].Foreground)) >= 16+1800) && 
					(((int) (gameBoard[x,y].Foreground)) <= 16+1860) )
				{
					akt = 4;	// unworthy Dungeoness ;-)
				}


			} else
			{
				// Any coordinate outside 0..MAX_Lab-1 gives 4 without reading gameBoard.
				akt=4;		// Back to cage
				if (TEST>0) Report("Wrong Way");
			}

			return akt;
		}

		/// <summary>
		/// GetFreeDir
		/// </summary>
		/// <param name="x">x</param>
		/// <param name="y">y</param>
		/// <returns>0-7 best direction</returns>
		public int GetFreeDir(int x, int y)
		{
			// Uses the player-seeking variant by default.
			return GetFreeDir(x, y, true);
		}

		/// <summary>
		/// GetFreeDir
		/// </summary>
		/// <param name="x">x</param>
		/// <param name="y">y</param>
		/// <param name="bPl">prefer direction to a nearby player</param>
		/// <returns>0-7 best direction</returns>
		public int GetFreeDir(int x, int y, bool bPl)
		{
			int fd;
			int zz = 0;
			bool b;
			// A player must lie strictly inside a box of half-width 16 and also beat the current
			// Manhattan distance, which starts at 20. A player at (x+10, y+9), sum 19, qualifies;
			// one at (x+15, y+5), sum 20, does not. Because the test is strict, a tie keeps the
			// earlier player.
			int dist  = 16;
			int mdist = 20;
			int PX=0;
			int PY=0;
            
			fd = 0;
			b = false;
			if (bPl)
			{
				for (int i=0; i<PlayerMax; i++)
				{
					PlayerTyp P = (PlayerTyp)Player[i];
					if (P.x > x-dist && P.x < x+dist && P.y > y-dist && 
						P.y<y+dist && P.Modus == 3 && 
						Math.Abs(P.x-x)+Math.Abs(P.y-y) < mdist)
					{
						mdist = Math.Abs(P.x-x)+Math.Abs(P.y-y);
						PX=P.x;
						PY=P.y;
						b=true;
					}
				}

				if (b)
				{
					b= false;
					int testdir=-1;

					// Movement stays straight west or east unless x > MAXX or y >= MAXY, where
					// diagonals toward the player are chosen. If the player shares both x and y,
					// testdir stays -1 and only the random search runs.
					if (PX < x) 
					{
						testdir=6;
						if ( x > MAXX || y >= MAXY )
						{
							if ( PY<y ) testdir=7;
							if ( PY>y ) testdir=5;
						}
					}
					else 
					{
						if (PX > x) 
						{
							testdir=2; 
							if ( x > MAXX || y >= MAXY )
							{
								if ( PY<y ) testdir=1;
								if ( PY>y ) testdir=3;
							}
						}
						else
						{
							if ( PY<y ) testdir=0;
							if ( PY>y ) testdir=4;
						}
					}

					// bGates is false in both probes, so checking a direction never toggles gates.
					// A next tile rated 1, 2 or 3 is still accepted.
					if ( testdir>=0 && FreeWay8(x,y,testdir,false) == 0 )
					{
						int gg = FreeWay8(x + dirx[testdir],y + diry[testdir],testdir,false);
						if (gg != 4)  // 4,4  ".4."
						{
							b = true;
							fd = testdir;
						}
					}
				}
			}

			// The pre-increment allows at most 998 random draws. If none passes, fd is the last
			// value drawn and is returned without being checked.
			while ((b == false) && (++zz < 999))
			{
				fd = RandNext(8);
				if (FreeWay8(x,y,fd,false) == 0) 
				{
					int gg = FreeWay8(x + dirx[fd],y + diry[fd],fd,false);
					if (gg != 4)  // 4,4  ".4."
						b = true;
				}
			}

			return (fd);   
		}

		/// <summary>
		/// GetFreeShotDir
		/// </summary>
		/// <param name="x">x</param>
		/// <param name="y">y</param>
		/// <returns>-1 = No direction (chance)</returns>
		public int GetFreeShotDir(int x, int y) 
		{
			int newdir = -1;
			bool b;
			// The search box here is wider, half-width 32, with a starting distance cap of 64.
			int dist  = 32;
			int mdist = 2*dist;
			int PX=0;
			int PY=0;
            
			b = false;
			for (int i=0; i<PlayerMax; i++)
			{
				PlayerTyp P = (PlayerTyp)Player[i];
				if (P.x > x-dist && P.x < x+dist && P.y > y-dist && 
					P.y<y+dist && P.Modus == 3 && 
					Math.Abs(P.x-x)+Math.Abs(P.y-y) < mdist)
				{
					mdist = Math.Abs(P.x-x)+Math.Abs(P.y-y);
					PX=P.x;
					PY=P.y;
					b=true;
				}
			}
					
			if (b)
			{
				b= false;
				int testdir=-1;
				
				// The direction always points toward the player and uses a diagonal whenever both
				// coordinates differ. No FreeWay8 check is made, so walls are ignored.
				if (PX < x) 
				{
					testdir=6;
					if ( PY<y ) 
					{ 
						testdir=7; 
					}
					if ( PY>y ) testdir=5;
				}
				else 
				{
					if (PX > x) 
					{
						testdir=2; 
						if ( PY<y ) 
						{
							testdir=1; 
						}
						if ( PY>y ) testdir=3;
					}
					else
					{
						if ( PY<y ) testdir=0;
						if ( PY>y ) testdir=4;
					}
				}

				if ( testdir>=0 ) 
				{
					b= true;
					newdir=testdir;
				}
			}


			// Returns -1 when no player qualifies or the player sits on (x, y).
			return(newdir);   
		}


		/// <summary>
		/// GetBallDir
		/// </summary>
		/// <param name="x">x</param>
		/// <param name="y">y</param>
		/// <returns>-1 = No direction (chance)</returns>
		public int GetBallDir(int x, int y) 
		{
			int newdir = -1;
			bool b;
			int dist  = 16;
			int mdist = 20;
			int PX=0;
			int PY=0;
            
			b = false;
			for (int i=0; i<PlayerMax; i++)
			{
				PlayerTyp P = (PlayerTyp)Player[i];
				if (P.x > x-dist && P.x < x+dist && P.y > y-dist && 
					P.y<y+dist && P.Modus == 3 && 
					Math.Abs(P.x-x)+Math.Abs(P.y-y) < mdist)
				{
					mdist = Math.Abs(P.x-x)+Math.Abs(P.y-y);
					PX=P.x;
					PY=P.y;
					b=true;
				}
			}
					
			if (b)
			{
				b= false;
				int testdir=-1;
				
				// Only a player within one row of y counts, and then only west (6) or east (2). A
				// player in the same column leaves testdir at -1.
				if ( PY >= y-1 && PY <= y+1 ) 
				{
					if (PX < x) 
					{
						testdir=6;
					}
					
					if ( PX > x ) 
					{
						testdir=2;
					}

					// This is the same two-tile test as in GetFreeDir: the current tile must give
					// 0 and the next tile anything but 4.
					if ( testdir>=0 && 
						FreeWay8(x, y, testdir,false)==0 ) 
					{ 
						int gg = FreeWay8(x + dirx[testdir],y + diry[testdir],testdir,false);
						if (gg != 4)  // 4,4  ".4."
						{
							b= true;
							newdir=testdir;
						}
					}
				}
			}

			// Returns -1 when there is no player in line or the way is blocked.
			return(newdir);  
		}
	}
}
