/*
 * Lays procedural floor tiles onto rectangular regions of gameBoard, and stamps craters onto
 * single cells. Each surface method fills the rectangle's interior with one base Floor value and
 * writes distinct values along the four edges and corners. It then walks the interior, using
 * RandNext draws to swap single cells or to stamp 2×2 and 3×3 blocks. A block is stamped only
 * where every one of its cells still holds the base value and, apart from lava's IsLava test, has
 * an empty Ground. IceSurface nests smaller bordered patches by calling DarkIceSurface. Crater
 * recognises the base values these surfaces lay down and reuses their block formulas, and none of
 * the methods checks gameBoard bounds.
 */
using System.Windows.Forms;

namespace Tribes
{
	public partial class ClientGUI1 : System.Windows.Forms.Form
	{
		/// <summary>
		/// Applies an impact of strength power at (i,j). Power 1 or 2 swaps only the anchor cell's
		/// Floor. Power 3 tries to stamp a 3×3 block whose top-left is (i,j), covering i..i+2 and
		/// j..j+2, and only if all nine cells match. If they don't match, nothing changes. Power 0
		/// or below matches no branch and leaves the board as it was. For power 3, cells up to i+2
		/// and j+2 must lie inside gameBoard.
		/// </summary>
		public void Crater(int i, int j, int power)
		{
			// Lava is recognised through IsLava rather than one fixed Floor value. Its block
			// branch accepts any power of 3 or more, while every other branch needs exactly 3. So
			// power 4 can stamp lava but leaves stone, ice and the rest untouched.
			if (IsLava(i, j))
			{
				if (power == 1)
				{
					this.gameBoard[i, j].Floor = (TileIndex)18638;
				}
				if (power == 2)
				{
					this.gameBoard[i, j].Floor = (TileIndex)18567;
				}
				if (power >= 3)
				{
					bool b = true;
					// This nine-cell test calls only IsLava. Unlike the branches below, it does
					// not require an empty Ground.
					for (int i2 = 0; i2 < 3; i2++)
					{
						for (int j2 = 0; j2 < 3; j2++)
						{
							if (!IsLava(i + i2, j + j2))
							{
								b = false;
							}
						}
					}
					if (b)
					{
						// Both draws are always made, and the second one wins. The offset is 3
						// when RandNext(5) gives 0, otherwise 6 when RandNext(3) gave 0, otherwise
						// 0. GreenLavaSurface picks its 3×3 offset the same way.
						int num = 0;
						if (this.RandNext(3) == 0)
						{
							num = 6;
						}
						if (this.RandNext(5) == 0)
						{
							num = 3;
						}
						for (int k = 0; k < 3; k++)
						{
							for (int l = 0; l < 3; l++)
							{
								// l picks the row step of 15 and k the column step of 1. For
								// example, k=1, l=2, num=3 gives 18450+30+1+3=18484.
								this.gameBoard[i + k, j + l].Floor = (TileIndex)(18450 + l * 15 + k + num);
							}
						}
					}
				}
			}
			// These type checks are separate ifs, not else-ifs. Each one reads the Floor as the
			// branches above left it, so a value written above is tested again here.
			if (this.gameBoard[i, j].Floor == (TileIndex)18673)
			{
				if (power == 1)
				{
					this.gameBoard[i, j].Floor = (TileIndex)18613;
				}
				if (power == 2)
				{
					this.gameBoard[i, j].Floor = (TileIndex)18614;
				}
				if (power == 3)
				{
					bool b2 = true;
					for (int m = 0; m < 3; m++)
					{
						for (int n = 0; n < 3; n++)
						{
							// Besides matching the base value, every cell must have an empty
							// Ground before the block is stamped.
							if (this.gameBoard[i + m, j + n].Floor != (TileIndex)18673)
							{
								b2 = false;
							}
							if (this.gameBoard[i + m, j + n].Ground != TileIndex.empty)
							{
								b2 = false;
							}
						}
					}
					if (b2)
					{
						// The offset is a multiple of 3, so the variant blocks sit 3 apart. This
						// is the same stamp StoneSurface makes when bCrater is set; o=0, p=0,
						// num2=0 gives 18450+195=18645.
						int num2 = this.RandNext(5) * 3;
						for (int o = 0; o < 3; o++)
						{
							for (int p = 0; p < 3; p++)
							{
								this.gameBoard[i + o, j + p].Floor = (TileIndex)(18450 + (13 + p) * 15 + o + num2);
							}
						}
					}
				}
			}
			// This branch and the last one build their blocks from 18900 rather than 18450.
			if (this.gameBoard[i, j].Floor == (TileIndex)18973)
			{
				if (power == 1)
				{
					this.gameBoard[i, j].Floor = (TileIndex)19082;
				}
				if (power == 2)
				{
					this.gameBoard[i, j].Floor = (TileIndex)19081;
				}
				if (power == 3)
				{
					bool b3 = true;
					for (int q = 0; q < 3; q++)
					{
						for (int r = 0; r < 3; r++)
						{
							if (this.gameBoard[i + q, j + r].Floor != (TileIndex)18973)
							{
								b3 = false;
							}
							if (this.gameBoard[i + q, j + r].Ground != TileIndex.empty)
							{
								b3 = false;
							}
						}
					}
					if (b3)
					{
						int num3 = this.RandNext(5) * 3;
						for (int s = 0; s < 3; s++)
						{
							for (int t = 0; t < 3; t++)
							{
								// Rows 6..8 of the 18900-based formula are used. For example, s=2,
								// t=0, num3=3 gives 18900+90+2+3=18995.
								this.gameBoard[i + s, j + t].Floor = (TileIndex)(18900 + (6 + t) * 15 + s + num3);
							}
						}
					}
				}
			}
			// The block formula matches IceSurface's 3×3 stamp. The power 1 and 2 values also
			// occur among IceSurface's interior variants: 18835 directly, and 18805 as 18803 plus
			// 2.
			if (this.gameBoard[i, j].Floor == (TileIndex)18745)
			{
				if (power == 1)
				{
					this.gameBoard[i, j].Floor = (TileIndex)18835;
				}
				if (power == 2)
				{
					this.gameBoard[i, j].Floor = (TileIndex)18805;
				}
				if (power == 3)
				{
					bool b4 = true;
					for (int u = 0; u < 3; u++)
					{
						for (int v = 0; v < 3; v++)
						{
							if (this.gameBoard[i + u, j + v].Floor != (TileIndex)18745)
							{
								b4 = false;
							}
							if (this.gameBoard[i + u, j + v].Ground != TileIndex.empty)
							{
								b4 = false;
							}
						}
					}
					if (b4)
					{
						int num4 = this.RandNext(5) * 3;
						for (int w = 0; w < 3; w++)
						{
							for (int x = 0; x < 3; x++)
							{
								this.gameBoard[i + w, j + x].Floor = (TileIndex)(18450 + (24 + x) * 15 + w + num4);
							}
						}
					}
				}
			}
			// The power 1 and 2 values 19067 and 19066 lie in the 19065-based family that
			// BrokenSurface uses for its single-cell variants.
			if (this.gameBoard[i, j].Floor == (TileIndex)18916)
			{
				if (power == 1)
				{
					this.gameBoard[i, j].Floor = (TileIndex)19067;
				}
				if (power == 2)
				{
					this.gameBoard[i, j].Floor = (TileIndex)19066;
				}
				if (power == 3)
				{
					bool b5 = true;
					for (int y = 0; y < 3; y++)
					{
						for (int z = 0; z < 3; z++)
						{
							if (this.gameBoard[i + y, j + z].Floor != (TileIndex)18916)
							{
								b5 = false;
							}
							if (this.gameBoard[i + y, j + z].Ground != TileIndex.empty)
							{
								b5 = false;
							}
						}
					}
					if (b5)
					{
						// This equals the offset BrokenSurface computes for its first 3×3 stamp,
						// (1+RandNext(4))*3. The RandNext(4)*3 part is shifted up by 3.
						int num5 = this.RandNext(4) * 3 + 3;
						for (int aa = 0; aa < 3; aa++)
						{
							for (int ab = 0; ab < 3; ab++)
							{
								this.gameBoard[i + aa, j + ab].Floor = (TileIndex)(18900 + ab * 15 + aa + num5);
							}
						}
					}
				}
			}
			if (this.gameBoard[i, j].Floor == (TileIndex)19180)
			{
				if (power == 1)
				{
					this.gameBoard[i, j].Floor = (TileIndex)19226;
				}
				if (power == 2)
				{
					this.gameBoard[i, j].Floor = (TileIndex)19271;
				}
				if (power == 3)
				{
					bool flag = true;
					for (int ac = 0; ac < 3; ac++)
					{
						for (int ad = 0; ad < 3; ad++)
						{
							if (this.gameBoard[i + ac, j + ad].Floor != (TileIndex)19180)
							{
								flag = false;
							}
							if (this.gameBoard[i + ac, j + ad].Ground != TileIndex.empty)
							{
								flag = false;
							}
						}
					}
					if (flag)
					{
						int num6 = this.RandNext(5) * 3;
						for (int ae = 0; ae < 3; ae++)
						{
							for (int af = 0; af < 3; af++)
							{
								// Rows 17..19 of the 18900-based formula are used. For example,
								// ae=0, af=0, num6=0 gives 18900+255=19155.
								this.gameBoard[i + ae, j + af].Floor = (TileIndex)(18900 + (17 + af) * 15 + ae + num6);
							}
						}
					}
				}
			}
		}
		
		/// <summary>
		/// (mx,my) is the top-left of a w×h rectangle that includes its one-cell border ring at
		/// columns mx and mx+w-1 and rows my and my+h-1. The interior loops run only when w and h
		/// are at least 3, and the four corners are distinct cells only when both are at least 2.
		/// </summary>
		public void GreenLavaSurface(int mx, int my, int w, int h)
		{
			for (int i = mx + 1; i < mx + w - 1; i++)
			{
				for (int j = my + 1; j < my + h - 1; j++)
				{
					this.gameBoard[i, j].Floor = (TileIndex)18466;
				}
			}
			// The edge loops skip the corner cells, which are written separately afterwards.
			for (int k = mx + 1; k < mx + w - 1; k++)
			{
				this.gameBoard[k, my].Floor = (TileIndex)18535;
				this.gameBoard[k, my + h - 1].Floor = (TileIndex)18565;
			}
			for (int l = my + 1; l < my + h - 1; l++)
			{
				this.gameBoard[mx, l].Floor = (TileIndex)18549;
				this.gameBoard[mx + w - 1, l].Floor = (TileIndex)18551;
			}
			this.gameBoard[mx, my].Floor = (TileIndex)18534;
			this.gameBoard[mx + w - 1, my].Floor = (TileIndex)18536;
			this.gameBoard[mx, my + h - 1].Floor = (TileIndex)18564;
			this.gameBoard[mx + w - 1, my + h - 1].Floor = (TileIndex)18566;
			// This decoration pass runs after the whole rectangle has been laid, so the neighbour
			// checks below see the final base and border values.
			for (int m = mx + 1; m < mx + w - 1; m++)
			{
				for (int n = my + 1; n < my + h - 1; n++)
				{
					if (this.gameBoard[m, n].Floor == (TileIndex)18466)
					{
						// All five draws are made whenever the cell still holds the base value. A
						// later hit overwrites an earlier one, so the last successful draw in this
						// list decides the cell.
						if (this.RandNext(16) == 0)
						{
							this.gameBoard[m, n].Floor = (TileIndex)18623;
						}
						if (this.RandNext(16) == 0)
						{
							this.gameBoard[m, n].Floor = (TileIndex)18624;
						}
						if (this.RandNext(64) == 0)
						{
							this.gameBoard[m, n].Floor = (TileIndex)18639;
						}
						if (this.RandNext(ClientGUI1.MAX_Lab) == 0)
						{
							this.gameBoard[m, n].Floor = (TileIndex)18638;
						}
						if (this.RandNext(256) == 0)
						{
							this.gameBoard[m, n].Floor = (TileIndex)18567;
						}
					}
					// This draw and the 2×2 test run for every interior cell, even one just
					// decorated. No bounds test is needed: on the last interior row or column the
					// neighbour is a border cell, which never holds 18466, so the test fails.
					// Ground and Middle must both be empty.
					if (this.RandNext(512) == 0)
					{
						bool flag = true;
						for (int i2 = 0; i2 < 2; i2++)
						{
							for (int j2 = 0; j2 < 2; j2++)
							{
								if (this.gameBoard[m + i2, n + j2].Floor != (TileIndex)18466)
								{
									flag = false;
								}
								if (this.gameBoard[m + i2, n + j2].Ground != TileIndex.empty)
								{
									flag = false;
								}
								if (this.gameBoard[m + i2, n + j2].Middle != TileIndex.empty)
								{
									flag = false;
								}
							}
						}
						if (flag)
						{
							// The four values step by 15 between rows n and n+1 and decrease by 1
							// from column m to m+1.
							this.gameBoard[m, n].Floor = (TileIndex)18512;
							this.gameBoard[m + 1, n].Floor = (TileIndex)18511;
							this.gameBoard[m, n + 1].Floor = (TileIndex)18497;
							this.gameBoard[m + 1, n + 1].Floor = (TileIndex)18496;
						}
					}
					// RandNext(8) is drawn for every interior cell before the bounds are checked.
					// Reordering this condition changes how many draws are made. The bound m <
					// mx+w-3 keeps m+2 at or below mx+w-2, so the block stays in the interior.
					if (this.RandNext(8) == 0 && m < mx + w - 3 && n < my + h - 3)
					{
						bool flag2 = true;
						for (int k2 = 0; k2 < 3; k2++)
						{
							for (int l2 = 0; l2 < 3; l2++)
							{
								if (this.gameBoard[m + k2, n + l2].Floor != (TileIndex)18466)
								{
									flag2 = false;
								}
								if (this.gameBoard[m + k2, n + l2].Ground != TileIndex.empty)
								{
									flag2 = false;
								}
								if (this.gameBoard[m + k2, n + l2].Middle != TileIndex.empty)
								{
									flag2 = false;
								}
							}
						}
						if (flag2)
						{
							// The offset is 0, 3 or 6, chosen exactly as in Crater's lava branch.
							int num5 = 0;
							if (this.RandNext(3) == 0)
							{
								num5 = 6;
							}
							if (this.RandNext(5) == 0)
							{
								num5 = 3;
							}
							for (int o = 0; o < 3; o++)
							{
								for (int p = 0; p < 3; p++)
								{
									this.gameBoard[m + o, n + p].Floor = (TileIndex)(18450 + p * 15 + o + num5);
								}
							}
						}
					}
				}
			}
		}
		
		/// <summary>
		/// The layout matches GreenLavaSurface but with stone values. bCrater switches the 3×3
		/// stamps on, and the 2×2 stamps happen regardless.
		/// </summary>
		public void StoneSurface(int mx, int my, int w, int h, bool bCrater)
		{
			for (int i = mx + 1; i < mx + w - 1; i++)
			{
				for (int j = my + 1; j < my + h - 1; j++)
				{
					this.gameBoard[i, j].Floor = (TileIndex)18673;
				}
			}
			for (int k = mx + 1; k < mx + w - 1; k++)
			{
				this.gameBoard[k, my].Floor = (TileIndex)18676;
				this.gameBoard[k, my + h - 1].Floor = (TileIndex)18646;
			}
			for (int l = my + 1; l < my + h - 1; l++)
			{
				this.gameBoard[mx, l].Floor = (TileIndex)18662;
				this.gameBoard[mx + w - 1, l].Floor = (TileIndex)18660;
			}
			this.gameBoard[mx, my].Floor = (TileIndex)18706;
			this.gameBoard[mx + w - 1, my].Floor = (TileIndex)18705;
			this.gameBoard[mx, my + h - 1].Floor = (TileIndex)18691;
			this.gameBoard[mx + w - 1, my + h - 1].Floor = (TileIndex)18690;
			for (int m = mx + 1; m < mx + w - 1; m++)
			{
				for (int n = my + 1; n < my + h - 1; n++)
				{
					if (this.gameBoard[m, n].Floor == (TileIndex)18673)
					{
						// These draws run in sequence, so the last hit decides the cell. Any hit
						// changes the anchor away from 18673, which makes the block tests below
						// fail for this anchor.
						if (this.RandNext(64) == 0)
						{
							this.gameBoard[m, n].Floor = (TileIndex)18584;
						}
						if (this.RandNext(64) == 0)
						{
							this.gameBoard[m, n].Floor = (TileIndex)18599;
						}
						if (this.RandNext(32) == 0)
						{
							this.gameBoard[m, n].Floor = (TileIndex)18613;
						}
						if (this.RandNext(32) == 0)
						{
							this.gameBoard[m, n].Floor = (TileIndex)18614;
						}
						if (this.RandNext(ClientGUI1.MAX_Lab) == 0)
						{
							this.gameBoard[m, n].Floor = (TileIndex)18608;
						}
						// The bound m < mx+w-2 keeps the 2×2 block inside the interior. The
						// MAX_Lab draw is made only when the anchor is in range.
						if (m < mx + w - 2 && n < my + h - 2)
						{
							if (this.RandNext(ClientGUI1.MAX_Lab) == 0)
							{
								bool flag = true;
								for (int i2 = 0; i2 < 2; i2++)
								{
									for (int j2 = 0; j2 < 2; j2++)
									{
										if (this.gameBoard[m + i2, n + j2].Floor != (TileIndex)18673)
										{
											flag = false;
										}
										if (this.gameBoard[m + i2, n + j2].Ground != TileIndex.empty)
										{
											flag = false;
										}
									}
								}
								if (flag)
								{
									for (int k2 = 0; k2 < 2; k2++)
									{
										for (int l2 = 0; l2 < 2; l2++)
										{
											// The cells become 18628 and 18629 on row n, and 18643
											// and 18644 on row n+1.
											this.gameBoard[m + k2, n + l2].Floor = (TileIndex)(18450 + (11 + l2) * 15 + k2 + 13);
										}
									}
								}
							}
						}
						// Short-circuiting means RandNext(32) is drawn only when bCrater is set
						// and the anchor leaves room for three rows and columns. This differs from
						// GreenLavaSurface, which draws first.
						if (bCrater && m < mx + w - 3 && n < my + h - 3 && this.RandNext(32) == 0)
						{
							bool flag2 = true;
							for (int m2 = 0; m2 < 3; m2++)
							{
								for (int n2 = 0; n2 < 3; n2++)
								{
									if (this.gameBoard[m + m2, n + n2].Floor != (TileIndex)18673)
									{
										flag2 = false;
									}
									if (this.gameBoard[m + m2, n + n2].Ground != TileIndex.empty)
									{
										flag2 = false;
									}
								}
							}
							if (flag2)
							{
								int num5 = this.RandNext(5) * 3;
								for (int o = 0; o < 3; o++)
								{
									for (int p = 0; p < 3; p++)
									{
										// This is the same formula as Crater's stone branch, so
										// these stamps and Crater(…,3) on untouched stone produce
										// the same family of blocks.
										this.gameBoard[m + o, n + p].Floor = (TileIndex)(18450 + (13 + p) * 15 + o + num5);
									}
								}
							}
						}
					}
					if (this.gameBoard[m, n].Floor == (TileIndex)18466)
					{
						if (this.RandNext(4) == 0)
						{
							this.gameBoard[m, n].Floor = (TileIndex)18495;
						}
						if (this.RandNext(4) == 0)
						{
							this.gameBoard[m, n].Floor = (TileIndex)18510;
						}
					}
				}
			}
		}
		
		/// <summary>
		/// The border values are derived from the base by ±15 for rows and ±1 for columns. With
		/// 18478 this gives 18463 on the top edge, 18493 on the bottom, 18477 on the left and 18479
		/// on the right. The corners are 18462, 18464, 18492 and 18494.
		/// </summary>
		public void DarkGreenSurface(int mx, int my, int w, int h)
		{
			int num5 = 18478;
			for (int i = mx + 1; i < mx + w - 1; i++)
			{
				for (int j = my + 1; j < my + h - 1; j++)
				{
					this.gameBoard[i, j].Floor = (TileIndex)num5;
				}
			}
			for (int k = mx + 1; k < mx + w - 1; k++)
			{
				this.gameBoard[k, my].Floor = (TileIndex)(num5 - 15);
				this.gameBoard[k, my + h - 1].Floor = (TileIndex)(num5 + 15);
			}
			for (int l = my + 1; l < my + h - 1; l++)
			{
				this.gameBoard[mx, l].Floor = (TileIndex)(num5 - 1);
				this.gameBoard[mx + w - 1, l].Floor = (TileIndex)(num5 + 1);
			}
			this.gameBoard[mx, my].Floor = (TileIndex)(num5 - 16);
			this.gameBoard[mx + w - 1, my].Floor = (TileIndex)(num5 - 14);
			this.gameBoard[mx, my + h - 1].Floor = (TileIndex)(num5 + 14);
			this.gameBoard[mx + w - 1, my + h - 1].Floor = (TileIndex)(num5 + 16);
			for (int m = mx + 1; m < mx + w - 1; m++)
			{
				for (int n = my + 1; n < my + h - 1; n++)
				{
					if ((int)this.gameBoard[m, n].Floor == num5)
					{
						// Only 2×2 stamps are placed here, and RandNext(32) is drawn only when the
						// anchor is in range. The anchor must still hold the base value.
						if (m < mx + w - 2 && n < my + h - 2 && this.RandNext(32) == 0)
						{
							bool flag = true;
							for (int i2 = 0; i2 < 2; i2++)
							{
								for (int j2 = 0; j2 < 2; j2++)
								{
									if ((int)this.gameBoard[m + i2, n + j2].Floor != num5)
									{
										flag = false;
									}
									if (this.gameBoard[m + i2, n + j2].Ground != TileIndex.empty)
									{
										flag = false;
									}
								}
							}
							if (flag)
							{
								for (int k2 = 0; k2 < 2; k2++)
								{
									for (int l2 = 0; l2 < 2; l2++)
									{
										// The cells become 18506 and 18507 on row n, and 18521 and
										// 18522 on row n+1.
										this.gameBoard[m + k2, n + l2].Floor = (TileIndex)(18450 + (3 + l2) * 15 + k2 + 11);
									}
								}
							}
						}
					}
				}
			}
		}
		
		public void SwampSurface(int mx, int my, int w, int h)
		{
			// With base 18475 the edges are 18460, 18490, 18474 and 18476. The corners are 18459,
			// 18461, 18489 and 18491.
			int num5 = 18475;
			for (int i = mx + 1; i < mx + w - 1; i++)
			{
				for (int j = my + 1; j < my + h - 1; j++)
				{
					this.gameBoard[i, j].Floor = (TileIndex)num5;
				}
			}
			for (int k = mx + 1; k < mx + w - 1; k++)
			{
				this.gameBoard[k, my].Floor = (TileIndex)(num5 - 15);
				this.gameBoard[k, my + h - 1].Floor = (TileIndex)(num5 + 15);
			}
			for (int l = my + 1; l < my + h - 1; l++)
			{
				this.gameBoard[mx, l].Floor = (TileIndex)(num5 - 1);
				this.gameBoard[mx + w - 1, l].Floor = (TileIndex)(num5 + 1);
			}
			this.gameBoard[mx, my].Floor = (TileIndex)(num5 - 16);
			this.gameBoard[mx + w - 1, my].Floor = (TileIndex)(num5 - 14);
			this.gameBoard[mx, my + h - 1].Floor = (TileIndex)(num5 + 14);
			this.gameBoard[mx + w - 1, my + h - 1].Floor = (TileIndex)(num5 + 16);
			for (int m = mx + 1; m < mx + w - 1; m++)
			{
				for (int n = my + 1; n < my + h - 1; n++)
				{
					if ((int)this.gameBoard[m, n].Floor == num5)
					{
						// When both draws hit, 18538 overwrites 18537. Either hit also blocks a
						// 2×2 stamp anchored on this cell.
						if (this.RandNext(24) == 0)
						{
							this.gameBoard[m, n].Floor = (TileIndex)18537;
						}
						if (this.RandNext(48) == 0)
						{
							this.gameBoard[m, n].Floor = (TileIndex)18538;
						}
						if (m < mx + w - 2 && n < my + h - 2 && this.RandNext(32) == 0)
						{
							bool flag = true;
							for (int i2 = 0; i2 < 2; i2++)
							{
								for (int j2 = 0; j2 < 2; j2++)
								{
									if ((int)this.gameBoard[m + i2, n + j2].Floor != num5)
									{
										flag = false;
									}
									if (this.gameBoard[m + i2, n + j2].Ground != TileIndex.empty)
									{
										flag = false;
									}
								}
							}
							if (flag)
							{
								for (int k2 = 0; k2 < 2; k2++)
								{
									for (int l2 = 0; l2 < 2; l2++)
									{
										// These are the same rows as DarkGreenSurface's stamp but
										// shifted two columns. The cells become 18508 and 18509 on
										// row n, and 18523 and 18524 on row n+1.
										this.gameBoard[m + k2, n + l2].Floor = (TileIndex)(18450 + (3 + l2) * 15 + k2 + 13);
									}
								}
							}
						}
					}
				}
			}
		}
		
		public void IceSurface(int mx, int my, int w, int h, bool bWood)
		{
			// The edges come from num6 and the corners from num7, not from the base. The top edge
			// is 18757, the bottom 18727, the left 18743 and the right 18741. The corners are
			// 18787 top-left, 18786 top-right, 18772 bottom-left and 18771 bottom-right. Here the
			// top edge adds 15, the reverse of DarkGreenSurface.
			int num5 = 18745;
			int num6 = 18742;
			int num7 = 18771;
			for (int i = mx + 1; i < mx + w - 1; i++)
			{
				for (int j = my + 1; j < my + h - 1; j++)
				{
					this.gameBoard[i, j].Floor = (TileIndex)num5;
				}
			}
			for (int k = mx + 1; k < mx + w - 1; k++)
			{
				this.gameBoard[k, my].Floor = (TileIndex)(num6 + 15);
				this.gameBoard[k, my + h - 1].Floor = (TileIndex)(num6 - 15);
			}
			for (int l = my + 1; l < my + h - 1; l++)
			{
				this.gameBoard[mx, l].Floor = (TileIndex)(num6 + 1);
				this.gameBoard[mx + w - 1, l].Floor = (TileIndex)(num6 - 1);
			}
			this.gameBoard[mx, my].Floor = (TileIndex)(num7 + 15 + 1);
			this.gameBoard[mx + w - 1, my].Floor = (TileIndex)(num7 + 15);
			this.gameBoard[mx, my + h - 1].Floor = (TileIndex)(num7 + 1);
			this.gameBoard[mx + w - 1, my + h - 1].Floor = (TileIndex)num7;
			for (int m = mx + 1; m < mx + w - 1; m++)
			{
				for (int n = my + 1; n < my + h - 1; n++)
				{
					if ((int)this.gameBoard[m, n].Floor == num5)
					{
						// bWood raises the RandNext argument from 5 to 7, allowing more variants
						// starting at 18803.
						int num8 = 5;
						if (bWood)
						{
							num8 = 7;
						}
						if (this.RandNext(8) == 0)
						{
							this.gameBoard[m, n].Floor = (TileIndex)(18803 + this.RandNext(num8));
						}
						if (bWood && this.RandNext(64) == 0)
						{
							this.gameBoard[m, n].Floor = (TileIndex)18777;
						}
						if (this.RandNext(64) == 0)
						{
							this.gameBoard[m, n].Floor = (TileIndex)18835;
						}
						if (m < mx + w - 2 && n < my + h - 2)
						{
							// This stamp happens only with bWood. The cells become 18775 and 18776
							// on row n, and 18790 and 18791 on row n+1.
							if (bWood && this.RandNext(ClientGUI1.MAX_Lab) == 0)
							{
								bool flag = true;
								for (int i2 = 0; i2 < 2; i2++)
								{
									for (int j2 = 0; j2 < 2; j2++)
									{
										if ((int)this.gameBoard[m + i2, n + j2].Floor != num5)
										{
											flag = false;
										}
										if (this.gameBoard[m + i2, n + j2].Ground != TileIndex.empty)
										{
											flag = false;
										}
									}
								}
								if (flag)
								{
									for (int k2 = 0; k2 < 2; k2++)
									{
										for (int l2 = 0; l2 < 2; l2++)
										{
											this.gameBoard[m + k2, n + l2].Floor = (TileIndex)(18450 + (21 + l2) * 15 + k2 + 10);
										}
									}
								}
							}
						}
						// Two 3×3 attempts share this anchor. Once the first stamps, the anchor no
						// longer holds 18745, so the second test fails.
						if (m < mx + w - 3 && n < my + h - 3)
						{
							if (this.RandNext(48) == 0)
							{
								bool flag2 = true;
								for (int m2 = 0; m2 < 3; m2++)
								{
									for (int n2 = 0; n2 < 3; n2++)
									{
										if ((int)this.gameBoard[m + m2, n + n2].Floor != num5)
										{
											flag2 = false;
										}
										if (this.gameBoard[m + m2, n + n2].Ground != TileIndex.empty)
										{
											flag2 = false;
										}
									}
								}
								if (flag2)
								{
									int num9 = this.RandNext(5) * 3;
									for (int o = 0; o < 3; o++)
									{
										for (int p = 0; p < 3; p++)
										{
											// This is the same formula as Crater's ice branch.
											this.gameBoard[m + o, n + p].Floor = (TileIndex)(18450 + (24 + p) * 15 + o + num9);
										}
									}
								}
							}
							if (bWood && this.RandNext(ClientGUI1.MAX_Lab) == 0)
							{
								bool flag3 = true;
								for (int q = 0; q < 3; q++)
								{
									for (int r = 0; r < 3; r++)
									{
										if ((int)this.gameBoard[m + q, n + r].Floor != num5)
										{
											flag3 = false;
										}
										if (this.gameBoard[m + q, n + r].Ground != TileIndex.empty)
										{
											flag3 = false;
										}
									}
								}
								if (flag3)
								{
									for (int s = 0; s < 3; s++)
									{
										for (int t = 0; t < 3; t++)
										{
											// Rows 27..29 with a fixed column offset of 10 are
											// used. For example, s=0, t=0 gives
											// 18450+405+10=18865.
											this.gameBoard[m + s, n + t].Floor = (TileIndex)(18450 + (27 + t) * 15 + s + 10);
										}
									}
								}
							}
						}
						// The patch width and height, each drawn as RandNext(3)+3, are taken for
						// every cell that held the base when its iteration began, even if no patch
						// is placed. bWood makes the threshold 48 instead of 16.
						int num10 = this.RandNext(3) + 3;
						int num11 = this.RandNext(3) + 3;
						int num12 = 16;
						if (bWood)
						{
							num12 = 48;
						}
						// The bound m < mx+w-num10 means m+num10-1 is at most mx+w-2, so the patch
						// lies inside the interior. Every patch cell must still be base ice with
						// an empty Ground.
						if (m < mx + w - num10 && n < my + h - num11 && this.RandNext(num12) == 0)
						{
							bool flag4 = true;
							for (int u = 0; u < num10; u++)
							{
								for (int v = 0; v < num11; v++)
								{
									if ((int)this.gameBoard[m + u, n + v].Floor != num5)
									{
										flag4 = false;
									}
									if (this.gameBoard[m + u, n + v].Ground != TileIndex.empty)
									{
										flag4 = false;
									}
								}
							}
							if (flag4)
							{
								// DarkIceSurface overwrites the whole patch with values that never
								// equal 18745. Later anchors therefore cannot start a patch
								// overlapping this one.
								this.DarkIceSurface(m, n, num10, num11);
							}
						}
					}
				}
			}
		}
		
		/// <summary>
		/// The layout is base ±15 and ±1 as in DarkGreenSurface. With 18838 the edges are 18823,
		/// 18853, 18837 and 18839, and the corners are 18822, 18824, 18852 and 18854. When called
		/// from IceSurface the patch is at least 3×3, so at least one interior cell remains.
		/// </summary>
		public void DarkIceSurface(int mx, int my, int w, int h)
		{
			int num5 = 18838;
			for (int i = mx + 1; i < mx + w - 1; i++)
			{
				for (int j = my + 1; j < my + h - 1; j++)
				{
					this.gameBoard[i, j].Floor = (TileIndex)num5;
				}
			}
			for (int k = mx + 1; k < mx + w - 1; k++)
			{
				this.gameBoard[k, my].Floor = (TileIndex)(num5 - 15);
				this.gameBoard[k, my + h - 1].Floor = (TileIndex)(num5 + 15);
			}
			for (int l = my + 1; l < my + h - 1; l++)
			{
				this.gameBoard[mx, l].Floor = (TileIndex)(num5 - 1);
				this.gameBoard[mx + w - 1, l].Floor = (TileIndex)(num5 + 1);
			}
			this.gameBoard[mx, my].Floor = (TileIndex)(num5 - 16);
			this.gameBoard[mx + w - 1, my].Floor = (TileIndex)(num5 - 14);
			this.gameBoard[mx, my + h - 1].Floor = (TileIndex)(num5 + 14);
			this.gameBoard[mx + w - 1, my + h - 1].Floor = (TileIndex)(num5 + 16);
			for (int m = mx + 1; m < mx + w - 1; m++)
			{
				for (int n = my + 1; n < my + h - 1; n++)
				{
					if ((int)this.gameBoard[m, n].Floor == num5)
					{
						// When both draws hit, 18894 overwrites 18893.
						if (this.RandNext(24) == 0)
						{
							this.gameBoard[m, n].Floor = (TileIndex)18893;
						}
						if (this.RandNext(24) == 0)
						{
							this.gameBoard[m, n].Floor = (TileIndex)18894;
						}
					}
				}
			}
		}
		
		public void BrokenSurface(int mx, int my, int w, int h, bool bWood)
		{
			// The edges come from num6: 18937 on top, 18907 on the bottom, 18923 on the left and
			// 18921 on the right. The corners come from num7: 19051, 19050, 19036 and 19035.
			int num5 = 18916;
			int num6 = 18922;
			int num7 = 19035;
			for (int i = mx + 1; i < mx + w - 1; i++)
			{
				for (int j = my + 1; j < my + h - 1; j++)
				{
					this.gameBoard[i, j].Floor = (TileIndex)num5;
				}
			}
			for (int k = mx + 1; k < mx + w - 1; k++)
			{
				this.gameBoard[k, my].Floor = (TileIndex)(num6 + 15);
				this.gameBoard[k, my + h - 1].Floor = (TileIndex)(num6 - 15);
			}
			for (int l = my + 1; l < my + h - 1; l++)
			{
				this.gameBoard[mx, l].Floor = (TileIndex)(num6 + 1);
				this.gameBoard[mx + w - 1, l].Floor = (TileIndex)(num6 - 1);
			}
			this.gameBoard[mx, my].Floor = (TileIndex)(num7 + 15 + 1);
			this.gameBoard[mx + w - 1, my].Floor = (TileIndex)(num7 + 15);
			this.gameBoard[mx, my + h - 1].Floor = (TileIndex)(num7 + 1);
			this.gameBoard[mx + w - 1, my + h - 1].Floor = (TileIndex)num7;
			for (int m = mx + 1; m < mx + w - 1; m++)
			{
				for (int n = my + 1; n < my + h - 1; n++)
				{
					if ((int)this.gameBoard[m, n].Floor == num5)
					{
						// bWood raises the RandNext argument from 5 to 8 for the 19065-based
						// single-cell variants.
						int num8 = 5;
						if (bWood)
						{
							num8 = 8;
						}
						if (this.RandNext(8) == 0)
						{
							this.gameBoard[m, n].Floor = (TileIndex)(19065 + this.RandNext(num8));
						}
						// The cells become 19041 and 19042 on row n, and 19056 and 19057 on row
						// n+1.
						if (m < mx + w - 2 && n < my + h - 2 && this.RandNext(64) == 0)
						{
							bool flag = true;
							for (int i2 = 0; i2 < 2; i2++)
							{
								for (int j2 = 0; j2 < 2; j2++)
								{
									if ((int)this.gameBoard[m + i2, n + j2].Floor != num5)
									{
										flag = false;
									}
									if (this.gameBoard[m + i2, n + j2].Ground != TileIndex.empty)
									{
										flag = false;
									}
								}
							}
							if (flag)
							{
								for (int k2 = 0; k2 < 2; k2++)
								{
									for (int l2 = 0; l2 < 2; l2++)
									{
										this.gameBoard[m + k2, n + l2].Floor = (TileIndex)(18900 + (9 + l2) * 15 + k2 + 6);
									}
								}
							}
						}
						// Two independent 3×3 attempts share this anchor. Whichever stamps first
						// changes the anchor, so the other fails.
						if (m < mx + w - 3 && n < my + h - 3 && this.RandNext(32) == 0)
						{
							bool flag2 = true;
							for (int m2 = 0; m2 < 3; m2++)
							{
								for (int n2 = 0; n2 < 3; n2++)
								{
									if ((int)this.gameBoard[m + m2, n + n2].Floor != num5)
									{
										flag2 = false;
									}
									if (this.gameBoard[m + m2, n + n2].Ground != TileIndex.empty)
									{
										flag2 = false;
									}
								}
							}
							if (flag2)
							{
								// This is the same offset as Crater's broken branch, giving rows
								// 0..2 of the 18900-based formula.
								int num9 = (1 + this.RandNext(4)) * 3;
								for (int o = 0; o < 3; o++)
								{
									for (int p = 0; p < 3; p++)
									{
										this.gameBoard[m + o, n + p].Floor = (TileIndex)(18900 + p * 15 + o + num9);
									}
								}
							}
						}
						if (m < mx + w - 3 && n < my + h - 3 && this.RandNext(32) == 0)
						{
							bool flag3 = true;
							for (int q = 0; q < 3; q++)
							{
								for (int r = 0; r < 3; r++)
								{
									if ((int)this.gameBoard[m + q, n + r].Floor != num5)
									{
										flag3 = false;
									}
									if (this.gameBoard[m + q, n + r].Ground != TileIndex.empty)
									{
										flag3 = false;
									}
								}
							}
							if (flag3)
							{
								// Rows 3..5 are used. For example, s=0, t=0, num10=0 gives
								// 18900+45=18945.
								int num10 = this.RandNext(4) * 3;
								for (int s = 0; s < 3; s++)
								{
									for (int t = 0; t < 3; t++)
									{
										this.gameBoard[m + s, n + t].Floor = (TileIndex)(18900 + (3 + t) * 15 + s + num10);
									}
								}
							}
						}
					}
				}
			}
		}
	}
}
