/*
 * Monster bookkeeping for the form: an experience reward, raising and lowering of aggro around a
 * point, health scaling by player count and difficulty, and movement and occupancy checks on the
 * game board. Most methods walk the Monster list, look up the MT entry at a monster's Typ, change
 * fields and store the entry back at the same index. CheckMobs counts moving players and saves
 * that figure in PlayerTotal, which CheckMob later reads, so CheckMob scales with the count from
 * the most recent CheckMobs call.
 */
using System;
using System.Windows.Forms;

namespace Tribes {
    public partial class ClientGUI1 : Form {
        /// <summary>
        /// Returns 0 unless lvl is above rank*10 - 30; otherwise picks a base tier from how far lvl
        /// sits from rank*10, adds a typ bonus, doubles under bDSD and multiplies by the number of
        /// active players. Example: rank 5 and lvl 45 give tier 3, typ 3 makes 5, and two players
        /// in Modus 3 give 10.
        /// </summary>
        public int GetXP(int rank, int lvl, int typ) {
            int level = 0;
            int need = rank * 10;
            if (lvl + 30 > need) {
                if (lvl + 20 < need) {
                    level = 1;
                } else if (lvl + 10 < need) {
                    level = 2;
                } else if (lvl < need) {
                    level = 3;
                } else {
                    level = 4;
                    if (lvl > need + 10) {
                        level = 5;
                        if (lvl > need + 20) {
                            level = 6;
                        }
                        // This test follows the +20 test rather than replacing it, so a lvl above
                        // need+30 overwrites 6 with 8 and no tier 7 is produced.
                        if (lvl > need + 30) {
                            level = 8;
                        }
                    }
                }
                // Typ values not listed here add nothing.
                switch (typ) {
                    case 1:
                        level = level + 1;
                        break;
                    case 3:
                        level = level + 2;
                        break;
                    case 4:
                        level = level + 5;
                        break;
                    case 7:
                        level = level + 10;
                        break;
                }
                if (this.bDSD) {
                    level = level * 2;
                }
                int num = 0;
                // Only activated, living players in Modus 3 count; with none of them the reward
                // becomes 0.
                for (int i = 0; i < this.PlayerMax; i++) {
                    PlayerTyp player = ((PlayerTyp)this.Player[i]);
                    if (player.bActivated && (player.Live > 0) && (player.Modus == 3)) {
                        num = num + 1;
                    }
                }
                level = level * num;
            }
            return level;
        }
        /// <summary>
        /// Raises Aggro of monsters in Modus 0, except Typ 20, on level z around (x, y): one step
        /// inside the square range and a second inside half of it. Undead use 4, humans 8, others
        /// 6; a type flagged as both gets 8 because the human test runs last.
        /// </summary>
        public void AlarmMobs(int x, int y, int z) {
            for (int i = 0; i < this.Monster.Count; i++) {
                MonsterTyp mob = ((MonsterTyp)this.Monster[i]);
                int viewRange = 6;
                if (mob.Typ < this.MT.Count) {
                    TMonsterTyp monster = ((TMonsterTyp)this.MT[mob.Typ]);
                    if (monster.bUndead) {
                        viewRange = 4;
                    }
                    if (monster.bHuman) {
                        viewRange = 8;
                    }
                }
                int halfRange = (viewRange / 2);
                // Bounds are strict, so with range 6 a monster 5 tiles away is counted and one 6
                // tiles away is not; with halfRange 3, a monster 2 tiles away gains 2 in one call.
                if ((mob.lvl == z) && (mob.x > (x - viewRange)) && (mob.x < (x + viewRange)) && (mob.y > (y - viewRange)) && (mob.y < (y + viewRange))) {
                    if ((((mob.Modus == 0) && (mob.Typ != 20)) && (mob.Aggro < 63))) {
                        mob.Aggro = (mob.Aggro + 1);
                    }
                    // The inner step has its own cap of 43 plus Dungeon, while the outer step
                    // stops at 63.
                    if ((((mob.x > (x - halfRange)) && (mob.x < (x + halfRange))) && (mob.y > (y - halfRange)) && (mob.y < (y + halfRange)) && (mob.Modus == 0) && (mob.Typ != 20)) && (mob.Aggro < (43 + this.Dungeon))) {
                        mob.Aggro = (mob.Aggro + 1);
                    }
                    this.Monster[i] = mob;
                }
            }
        }
        /// <summary>
        /// Mirror of AlarmMobs with wider ranges (9, undead 6, human 12): lowers Aggro by up to 2
        /// per call but never below 1, since Aggro 2 drops to 1 and the second test then fails.
        /// </summary>
        public void SatisfyMobs(int x, int y, int z) {
            for (int i = 0; i < this.Monster.Count; i++) {
                MonsterTyp mob = ((MonsterTyp)this.Monster[i]);
                int viewRange = 9;
                if (mob.Typ < this.MT.Count) {
                    TMonsterTyp monster = ((TMonsterTyp)this.MT[mob.Typ]);
                    if (monster.bUndead) {
                        viewRange = 6;
                    }
                    if (monster.bHuman) {
                        viewRange = 12;
                    }
                }
                if ((mob.lvl == z) && (mob.x > (x - viewRange)) && (mob.x < (x + viewRange)) && (mob.y > (y - viewRange)) && (mob.y < (y + viewRange))) {
                    if ((((mob.Modus == 0) && (mob.Typ != 20)) && (mob.Aggro > 1))) {
                        mob.Aggro = (mob.Aggro - 1);
                    }
                    if ((((mob.Modus == 0) && (mob.Typ != 20)) && (mob.Aggro > 1))) {
                        mob.Aggro = (mob.Aggro - 1);
                    }
                    this.Monster[i] = mob;
                }
            }
        }
        /// <summary>
        /// Sets PlayerTotal to one more than the number of activated, living players that have
        /// moved, then rescales every monster whose Power is still at or above its type's Live.
        /// </summary>
        public void CheckMobs() {
            int pa = 1;
            for (int i = 0; i < this.PlayerMax; i++) {
                PlayerTyp player = ((PlayerTyp)this.Player[i]);
                if (player.bActivated && player.Live > 0 && player.bMoved) {
                    pa = pa + 1;
                }
            }
            this.PlayerTotal = pa;
            pa = pa - 1;
            if (pa < 0) {
                pa = 0;
            }
            for (int i = 0; i < this.Monster.Count; i++) {
                MonsterTyp entry = ((MonsterTyp)this.Monster[i]);
                TMonsterTyp monster = ((TMonsterTyp)this.MT[entry.Typ]);
                int add = (entry.Power / 4);
                if (add < 1) {
                    add = 1;
                }
                // Monsters below their type's Live are left alone. Example: Live 20, Power 20, two
                // moved players and Difficulty 1 give add 5 and Power 30; a second call sees Power
                // 30, add 7 and sets 34.
                if ((entry.Power >= monster.Live)) {
                    entry.Power = (monster.Live + add * pa) * this.Difficulty;
                }
                this.Monster[i] = entry;
            }
        }
        /// <summary>
        /// Applies the same scaling to the one monster at index nr, using PlayerTotal from the last
        /// CheckMobs call instead of a fresh count; an nr at or past Monster.Count is ignored.
        /// </summary>
        public void CheckMob(int nr) {
            int pa = this.PlayerTotal - 1;
            if (pa < 0) {
                pa = 0;
            }
            if (nr < this.Monster.Count) {
                int i = nr;
                MonsterTyp entry = ((MonsterTyp)this.Monster[i]);
                TMonsterTyp monster = ((TMonsterTyp)this.MT[entry.Typ]);
                int add = (entry.Power / 4);
                if (add < 1) {
                    add = 1;
                }
                if ((entry.Power >= monster.Live)) {
                    entry.Power = (monster.Live + add * pa) * this.Difficulty;
                }
                this.Monster[i] = entry;
            }
        }
        /// <summary>
        /// Starts from FreeWay8's result for the step and adjusts it by the tile at (x, y);
        /// positions outside 0 to MAX_Lab-1 give 4 and are reported when TEST is above 0.
        /// </summary>
        public int FreeWayM(int x, int y, int dir, bool bGates) {
            int result = FreeWay8(x, y, dir, bGates);
            if (((x < MAX_Lab) && (y < MAX_Lab) && (x >= 0) && (y >= 0))) {
                // The stored value is reduced by 1, so a Foreground of 0 or 1 yields fort at or
                // below 0, falls through every branch below and leaves result unchanged.
                int fort = ((int)this.gameBoard[x, y].Foreground - 1);
                // Only a result of 0 is reconsidered: the listed foreground ranges and 1890 to
                // 1892 keep it at 0, and any other positive value turns it into 4.
                if ((result == 0)) {
                    if (fort >= 525 && fort < 585) {
                        result = 0;
                    } else if (fort >= 3960 && fort < 3990) {
                        result = 0;
                    } else if (fort >= 352 && fort < 362) {
                        result = 0;
                    } else if (fort >= 2625 && fort < 2700) {
                        result = 0;
                    } else if (fort == 1892) {
                        result = 0;
                    } else if (fort == 1891) {
                        result = 0;
                    } else if (fort == 1890) {
                        result = 0;
                    } else if (fort > 0) {
                        result = 4;
                    }
                }
                // The ground check runs whatever FreeWay8 and the foreground gave, so a ground
                // value in this range always yields 4.
                fort = ((int)this.gameBoard[x, y].Ground - 1);
                if (fort > 15150 && fort < 15300) {
                    result = 4;
                }
            } else {
                result = 4;
                if (this.TEST > 0) {
                    Report("Wrong Way");
                }
            }
            return result;
        }
        /// <summary>
        /// True unless a monster in Modus 0 stands at (x, y); monsters in other modes do not count
        /// for this check, and the loop scans the whole list without stopping early.
        /// </summary>
        public bool NoMonster(int x, int y) {
            bool result = true;
            for (int i = 0; i < this.Monster.Count; i++) {
                MonsterTyp entry = ((MonsterTyp)this.Monster[i]);
                if (entry.Modus == 0) {
                    if (entry.x == x && entry.y == y) {
                        result = false;
                    }
                }
            }
            return result;
        }
    }
}
