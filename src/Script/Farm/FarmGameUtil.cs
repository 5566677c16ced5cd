using loginServer.farm.s2c;

namespace ElmeTia.Farm {
    public class FarmGameUtil {

        /// <summary>
        /// Assumes expList is sorted by ascending maxExp: the first entry whose maxExp exceeds exp
        /// wins. Past the last entry the last entry's level is returned; with an empty list, level 1.
        /// </summary>
        static public int GetLvByExp(int exp, FarmConfig farmConfig) {
            for (int n = 0; n < farmConfig.expList.Count; n++) {
                if (farmConfig.expList[n].maxExp > exp) {
                    return farmConfig.expList[n].level;
                }
            }
            if (farmConfig.expList.Count > 0) {
                return farmConfig.expList[farmConfig.expList.Count - 1].level;
            }
            return 1;
        }

        /// <summary>
        /// Same scan as GetLvByExp, but returns the entry instead of its level; null only with an
        /// empty list.
        /// </summary>
        static public Exp GetMessageExpByExp(int exp, FarmConfig farmConfig) {
            for (int n = 0; n < farmConfig.expList.Count; n++) {
                if (farmConfig.expList[n].maxExp > exp) {
                    return farmConfig.expList[n];
                }
            }
            if (farmConfig.expList.Count > 0) {
                return farmConfig.expList[farmConfig.expList.Count - 1];
            }
            return null;
        }

        static public Exp GetMessageExpByLv(int lv, FarmConfig farmConfig) {
            for (int n = 0; n < farmConfig.expList.Count; n++) {
                if (farmConfig.expList[n].level == lv) {
                    return farmConfig.expList[n];
                }
            }
            return null;
        }
    }
}
