using UnityEngine;

namespace SysaRix.EG_Core.Utils {
	class ByteUtils {

        /// <summary>
        /// 根据索引获取数值
        /// </summary>
        /// <param name="num">二进制数</param>
        /// <param name="index">获取索引</param>
        /// <returns></returns>
        public static int GetValueInIndex(int num, int index)
        {
            // Gives bit index of num as 0 or 1. For example, num 6 (binary 110) with index 1 gives
            // 1.
            return (num >> index) & 1;
        }
    }
}
