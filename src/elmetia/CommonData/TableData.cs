/*
 * Keeps the client's view of one table: its ID, the server's status message and a map from chair
 * ID to the seated user ID. Seating and leaving update the map and log each change, and ToString
 * dumps the whole state for debugging.
 */
using System;
using System.Collections.Generic;
using gameServer.login.s2c;

namespace ElmeTia.CommonData
{
    /// <summary>
    /// The chair map starts empty and is only changed through SetUserInChair and RemoveUserInChair.
    /// </summary>
    public class TableData
    {
        /// <summary>
        /// TableID
        /// </summary>
        public int TableID; //桌子ID

        /// <summary>
        /// Table状态信息
        /// </summary>
        public TableStatus TableStatus;

        /// <summary>
        /// 在坑位上的玩家
        /// </summary>
        public Dictionary<int, long> ChairUserMaps;


        public TableData(int tableID, TableStatus tableStatus)
        {
            TableID = tableID;
            ChairUserMaps = new Dictionary<int, long>();
            TableStatus = tableStatus;
        }

        /// <summary>
        /// A chair with no entry gives -1, so -1 means an empty seat.
        /// </summary>
        public long GetUserIDByChairID(int chairID)
        {
            long userID = -1;
            if (ChairUserMaps.TryGetValue(chairID, out userID))
            {
                return userID;
            }
            
            return -1;
        }
        
        /// <summary>
        /// 玩家坐下
        /// </summary>
        /// <param name="chairID"></param>
        /// <param name="userID"></param>
        public void SetUserInChair(int chairID, long userID)
        {
            // Seating someone in an occupied chair replaces the earlier user rather than failing
            // on a duplicate key.
            if (ChairUserMaps.ContainsKey(chairID) == true)
            {
                ChairUserMaps[chairID] = userID;
            }
            else
            {
                ChairUserMaps.Add(chairID, userID);
            }

            SysaRix.EG_Debuger.DebugHelper.Log("<TableData> TrySetUserInChair Success, TableID {0}, chairID {1}, userID {2}", TableID, chairID, userID);
        }

        /// <summary>
        /// 玩家离开
        /// </summary>
        /// <param name="chairID"></param>
        /// <param name="userID"></param>
        public void RemoveUserInChair(int chairID, long userID)
        {
            // The entry is removed by chair ID alone; userID is only logged, so whoever sits there
            // is removed.
            if (ChairUserMaps.ContainsKey(chairID) == true) 
            {
                ChairUserMaps.Remove(chairID);
            }

            SysaRix.EG_Debuger.DebugHelper.Log("<TableData> RemoveUserInChair Success, TableID {0}, chairID {1}, userID {2}", TableID, chairID, userID);
        }

        /// <summary>
        /// With a table of 3, a null status and chair 1 holding user 42, the output is a
        /// "TableStatus is null" line, then a count of 1, then "chairID: 1 userID: 42".
        /// </summary>
        public override string ToString()
        {
            string result = "";
            // A null status is reported in the text instead of being dereferenced.
            if (TableStatus != null)
            {
                result += string.Format("TableData, tableID: {0}, @TableStatus, ID: {1}, isLocked: {2}, isStarted: {3}, sitCount: {4} @\n", this.TableID, TableStatus.tableID, TableStatus.isLocked, TableStatus.isStarted, TableStatus.sitCount);
            }
            else
            {
                result += string.Format("TableData, tableID: {0},  @TableStatus is null @\n", this.TableID);
            }
            result += string.Format(" ChairUserMaps.cout: {0} SitUsers : \n", ChairUserMaps.Count);

            foreach (var kv in ChairUserMaps)
            {
                result += string.Format(" chairID: {0} userID: {1}, \n", kv.Key, kv.Value);
            }
            result += "\n";
            return result;
        }
    }
}
