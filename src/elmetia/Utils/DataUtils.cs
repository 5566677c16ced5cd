/*
 * Debug helpers that format a table status list, a user viewport list or a table-data map into one
 * multi-line string. The string is written through DebugHelper.Log, and each helper builds its
 * text by concatenation between a header line and a footer line.
 */
using SysaRix.EG_Debuger;
using gameServer.login.s2c;
using ElmeTia.CommonData;
using System.Collections.Generic;
using System.Diagnostics;

namespace ElmeTia.Utils
{
    /// <summary>
    /// 逻辑辅助类
    /// </summary>
    public class DataUtils
    {

        /// <summary>
        /// Where ENABLE_LOG is undefined at the call site, the compiler removes the call along with
        /// the evaluation of its argument. These methods therefore cost nothing in such builds, and
        /// nothing may rely on them running.
        /// </summary>
        [Conditional("ENABLE_LOG")]
        public static void LOG_TableStatusList_To_Str(TableStatusList tableStatusList)
        {
            // A null argument or a null list throws. An empty list prints only the header with
            // count 0, followed by the footer.
            string debugStr = string.Format ("^^^^^^^^^TableStatusList^^^^^count,{0}^^\n", tableStatusList.list.Count);
            for (int i = 0; i < tableStatusList.list.Count; i++)
            {
                debugStr += string.Format("TableStatus, ID: {0}, isLocked: {1}, isStarted: {2}, sitCount: {3} \n",
                    tableStatusList.list[i].tableID, tableStatusList.list[i].isLocked, tableStatusList.list[i].isStarted, tableStatusList.list[i].sitCount);
            }
            debugStr += "^^^^^^^^^^^^^^^^\n";
            DebugHelper.Log(debugStr);
        }

        [Conditional("ENABLE_LOG")]
        public static void LOG_UserInfoViewPort_To_Str(UserInfoViewPort userInfoViewPort)
        {
            string debugStr = string.Format("^^^^^^^^UserInfoViewPort^^^^^count,{0}^^^\n", userInfoViewPort.list.Count);
            for (int i = 0; i < userInfoViewPort.list.Count; i++)
            {
                debugStr += string.Format("UserInfo, ID: {0}, tableID: {1}, chairID: {2}\n",
                    userInfoViewPort.list[i].userID, userInfoViewPort.list[i].tableID, userInfoViewPort.list[i].chairID);
            }
            debugStr += "^^^^^^^^^^^^^^^^\n";
            DebugHelper.Log(debugStr);
        }

        [Conditional("ENABLE_LOG")]
        public static void LOG_TableDataMaps_To_Str(Dictionary<int, TableData> tableDataMaps)
        {
            string debugStr = string.Format("^^^^^^^^tableDataMaps^^^^^^^^\n");
            // Entries appear in dictionary enumeration order, not sorted by key. Each value's own
            // ToString supplies the details, and a null value throws.
            foreach (var data in tableDataMaps)
            {
                debugStr += string.Format("Key: {0},,, ", data.Key);
                debugStr += data.Value.ToString();
                debugStr += "\n";
            }
            debugStr += "^^^^^^^^^^^^^^^^\n";
            DebugHelper.Log(debugStr);
        }
    }
}
