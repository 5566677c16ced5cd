/*
 * Keeps the client's per-room view of players and tables: the local player's UserInfo, other
 * players keyed by user ID, seat maps keyed by table ID, and per-chair multipliers for the main
 * table. Server messages come in through SetUserInfoViewPort, SetTableStatusList/SetTableStatus,
 * SetUserStatus and SetUserScore. A player update first moves the user out of the old seat in
 * TableDataMaps and into the new one, then adds, updates or drops the cached UserInfo, then raises
 * OnTableUserChangeEvent so listeners can re-read. Lookups resolve a table and chair to a user ID
 * through TableData, then to a UserInfo. InitSingleton must run first, since it creates the two
 * public dictionaries that EnterRoom and ExitRoom clear.
 */
using SysaRix;
using gameServer.login.s2c;
using gameServer.misc.s2c;
using gameServer.table.s2c;
using ElmeTia.CommonData;
using ElmeTia.ConfigData;
using System.Collections.Generic;

namespace ElmeTia.ClientServices
{
    public class RoomContextManager : Singleton<RoomContextManager>
    {
        // 缓存因房间变化而要重新获取的数据

        public ServerConfig CurServerConfig { get; set; }

        /// <summary>
        /// The local player, kept apart from OtherUserInfoMaps; AddOrUpdateUserInfo sets it when
        /// the incoming ID equals the login user ID, and RemoveUserInfo never clears it.
        /// </summary>
        public UserInfo MainUserInfo { get; set; }
        /// <summary>
        /// Created in InitSingleton, so it is null until the singleton has been initialised.
        /// </summary>
        public Dictionary<long, UserInfo> OtherUserInfoMaps { get; set; }

        /// <summary>
        /// Entries come from SetTableStatus, or from AddUserInChair with a null status when a seat
        /// arrives before its table status.
        /// </summary>
        public Dictionary<int, TableData> TableDataMaps { get; set; }

        /// <summary>
        /// Raised with no payload at the end of every RefreshUserInfo and SetUserStatus call.
        /// </summary>
        public EGMessageEvent OnTableUserChangeEvent = new EGMessageEvent();
        /// <summary>
        /// Carries the user ID whose score changed.
        /// </summary>
        public EGMessageEvent<long> OnUserScoreEvent = new EGMessageEvent<long>();

        /// <summary>
        /// Chair ID to PlayerInfo for the multiplier kept by SetChairUserBulletMult; it is
        /// field-initialised, unlike the two public dictionaries.
        /// </summary>
        Dictionary<int, PlayerInfo> MainTableOtherUserInfo = new Dictionary<int, PlayerInfo>();

        /// <summary>
        /// Clears the same three caches as ExitRoom; MainUserInfo and CurServerConfig are kept
        /// across rooms.
        /// </summary>
        public void EnterRoom()
        {
            MainTableOtherUserInfo.Clear();
            OtherUserInfoMaps.Clear();
            TableDataMaps.Clear();
        }

        public void ExitRoom()
        {
            MainTableOtherUserInfo.Clear();
            OtherUserInfoMaps.Clear();
            TableDataMaps.Clear();
        }

        public UserInfo GetUserInfoByUserID(long userID)
        {
            // The local player is checked first because it is never stored in OtherUserInfoMaps;
            // an unknown ID yields null.
            if (null != MainUserInfo && userID == MainUserInfo.userID)
            {
                return MainUserInfo;
            }
            UserInfo ui = null;
            if (OtherUserInfoMaps.TryGetValue(userID, out ui))
            {
                return ui;
            }
            return null;
        }

        public UserInfo GetUserInfoByChairID(int tableID, int chairID)
        {
            TableData tableData = null;
            // Two steps: the chair gives a user ID through TableData, then that ID gives the
            // cached UserInfo; an unknown table yields null.
            if (TableDataMaps.TryGetValue(tableID, out tableData))
            {
                long userID = tableData.GetUserIDByChairID(chairID);
                return GetUserInfoByUserID(userID);
            } 
            return null;
        }

        public UserInfo GetUserInfoByUserStatus(UserStatus userStatus)
        {
            if (null != MainUserInfo && userStatus.userID == MainUserInfo.userID)
            {
                return MainUserInfo;
            }
            UserInfo ui = null;
            if (OtherUserInfoMaps.TryGetValue(userStatus.userID, out ui))
            {
                return ui;
            }
            return null;
        }

        /// <summary>
        /// Returns -1 until a local player has been cached, otherwise the tableID last written to
        /// it.
        /// </summary>
        public int GetMainUserTableID()
        {
            if (null == MainUserInfo)
            {
                return -1;
            }
            return MainUserInfo.tableID;
        }

        public List<UserInfo> GetOtherUserInfosInTable(int tableID)
        {
            List<UserInfo> list = new List<UserInfo>();
            TableData tableData = null;
            // An unknown table gives an empty list, not null.
            if (!Singleton<RoomContextManager>.Instance.TableDataMaps.TryGetValue(tableID, out tableData))
            {
                return list;
            }
            foreach (var user in tableData.ChairUserMaps)
            {
                UserInfo ui = Singleton<RoomContextManager>.Instance.GetUserInfoByUserID(user.Value);
                // Chairs whose user has no cached info are skipped, and so is the local player.
                if (null != ui && ui.userID != MainUserInfo.userID)
                {
                    list.Add(ui);
                }
            }
            return list;
        }

        public void RefreshUserInfo(UserInfo userInfo)
        {
            // tableData
            RefreshUserInChair(userInfo);
            // A status of 0 drops the user from the cache; the new seat has already been set
            // unless the incoming table or chair is a null ID.
            if (0 == userInfo.userStatus)
            {
                RemoveUserInfo(userInfo.userID);
            }
            else
            {
                AddOrUpdateUserInfo(userInfo);
            }
            OnTableUserChangeEvent.Invoke();
        }

        public void SetUserInfoViewPort(UserInfoViewPort userInfoViewPort)
        {
            // Each entry goes through RefreshUserInfo in order, so listeners get one change event
            // per entry.
            for (int i = 0; i < userInfoViewPort.list.Count; i++)
            {
                SysaRix.EG_Debuger.DebugHelper.Log("SetUserInfoViewPort, <UserInfo> UserID: {0}, tableID {1}, chairID {2}, userStatus {3}, userScore {4}",
                    userInfoViewPort.list[i].userID,
                    userInfoViewPort.list[i].tableID,
                    userInfoViewPort.list[i].chairID,
                    userInfoViewPort.list[i].userStatus,
                    userInfoViewPort.list[i].score);
                RefreshUserInfo(userInfoViewPort.list[i]);
            }
        }

        public void SetTableStatusList(TableStatusList tableStatusList)
        {
            for (int i = 0; i < tableStatusList.list.Count; i++)
            {
                SetTableStatus(tableStatusList.list[i]);
            }
        }
        public void SetTableStatus(TableStatus tableStatus)
        {
            TableData td = null;
            // On first sight a table is created from its status; later statuses replace only
            // TableStatus, so the existing seat map is kept.
            if (!TableDataMaps.TryGetValue((int)tableStatus.tableID, out td))
            {
                // A missing CurServerConfig is only logged; the table is still created.
                if (null == CurServerConfig)
                {
                    SysaRix.EG_Debuger.DebugHelper.LogError("CurServerConfig is null");
                }
                td = new TableData((int)tableStatus.tableID, tableStatus);
                TableDataMaps.Add((int)tableStatus.tableID, td);
            }
            else
            {
                td.TableStatus = tableStatus;
            }
        }

        // 设置玩家状态
        public void SetUserStatus(UserStatus userStatus)
        {
            // The old seat is read from the cached info before anything changes; an uncached user
            // is still seated when the status is nonzero, but no UserInfo is created for them.
            UserInfo ui = GetUserInfoByUserID(userStatus.userID);
            if (null == ui)
            {
                SysaRix.EG_Debuger.DebugHelper.LogWarning("!!!, SetUserStatus when UserInfo is null, userID: {0}", userStatus.userID);
            }
            if (null != ui)
            {
                RemoveUserInChair(ui.tableID, ui.chairID, userStatus.userID);
            }
            // Status 0 leaves the user unseated and out of OtherUserInfoMaps; the local player
            // stays in MainUserInfo.
            if (0 == userStatus.userStatus)
            {
                RemoveUserInfo(userStatus.userID);
            }
            else
            {
                AddUserInChair(userStatus.tableID, userStatus.chairID, userStatus.userID);
                if (null != ui)
                {
                    // Updates the cached object in place, so anyone holding a reference to it sees
                    // the new seat.
                    SetUserStatus(ui, userStatus);
                }
            }
            OnTableUserChangeEvent.Invoke();
        }

        // 设置玩家分数
        public void SetUserScore(UserScore userScore)
        {
            // Scores for uncached users are dropped and raise no event.
            UserInfo ui = GetUserInfoByUserID(userScore.userID);
            if (null != ui)
            {
                SetUserScore(ui, userScore);
            }
        }

        private void SetUserStatus(UserInfo userInfo, UserStatus userStatus)
        {
            userInfo.tableID = userStatus.tableID;
            userInfo.chairID = userStatus.chairID;
            userInfo.userStatus = userStatus.userStatus;

            SysaRix.EG_Debuger.DebugHelper.Log("Set UserStatus, tableID: {0}, chairID: {1}, userStatus: {2}, userID: {3}",
                userInfo.tableID,
                userInfo.chairID,
                userInfo.userStatus,
                userInfo.userID);
        }

        private void SetUserScore(UserInfo userInfo, UserScore userScore)
        {
            userInfo.score = userScore.score;
            userInfo.insure = userScore.insure;
            userInfo.present = userScore.present;
            // The local player is matched by login user ID rather than through MainUserInfo, and
            // the login record's score data is kept in step.
            if (userInfo.userID == Singleton<LoginOnlineManager>.Instance.MainUserData.loginSuccess.userID)
            {
                Singleton<LoginOnlineManager>.Instance.MainUserData.scoreInfo.score = userScore.score;
                Singleton<LoginOnlineManager>.Instance.MainUserData.scoreInfo.insureScore = userScore.insure;
                Singleton<LoginOnlineManager>.Instance.MainUserData.scoreInfo.present = userScore.present;
            }
            OnUserScoreEvent.Invoke(userScore.userID);
        }

        private void AddOrUpdateUserInfo(UserInfo userInfo)
        {
            if (Singleton<LoginOnlineManager>.Instance.MainUserData.loginSuccess.userID == userInfo.userID)
            {
                MainUserInfo = userInfo;
            }
            else
            {
                // Replacing the entry means any reference still held to the old object gets no
                // further status or score updates.
                if (OtherUserInfoMaps.ContainsKey(userInfo.userID))
                {
                    OtherUserInfoMaps[userInfo.userID] = userInfo;
                }
                else
                {
                    OtherUserInfoMaps.Add(userInfo.userID, userInfo);
                }
            }
        }

        private void RemoveUserInfo(long userID)
        {
            if (OtherUserInfoMaps.ContainsKey(userID))
            {
                OtherUserInfoMaps.Remove(userID);
            }
        }

        /// <summary>
        /// Uses the currently cached position as the seat to free before seating at the incoming
        /// one.
        /// </summary>
        private void RefreshUserInChair(UserInfo userInfo)
        {
            UserInfo ui = GetUserInfoByUserID(userInfo.userID);
            if (null != ui)
            {
                RemoveUserInChair(ui.tableID, ui.chairID, userInfo.userID);
            }
            AddUserInChair(userInfo.tableID, userInfo.chairID, userInfo.userID);
        }

        private void AddUserInChair(int tableID, int chairID, long userID)
        {
            // A null table or chair ID means not seated, so nothing is recorded; with NullChairID
            // a user leaves the old chair and takes no new one.
            if ( GlobalConfig.NullTableID == tableID || GlobalConfig.NullChairID == chairID)
            {
                return;
            }
            TableData tableData = null;
            // Creates the table with a null status when a seat arrives first; SetTableStatus fills
            // the status in later.
            if (!TableDataMaps.TryGetValue(tableID, out tableData))
            {
                tableData = new TableData(tableID, null);
                TableDataMaps.Add(tableID, tableData);
            }
            tableData.SetUserInChair(chairID, userID);
            SysaRix.EG_Debuger.DebugHelper.Log(tableData.ToString());
        }

        private void RemoveUserInChair(int tableID, int chairID, long userID)
        {
            TableData tableData = null;
            // Seats on a table that is not cached are ignored.
            if (TableDataMaps.TryGetValue(tableID, out tableData))
            {
                tableData.RemoveUserInChair(chairID, userID);
                SysaRix.EG_Debuger.DebugHelper.Log(tableData.ToString());
            }
        }

        public void SetChairUserBulletMult(int chairID, long bulletMult)
        {
            // Adds an entry on a chair's first call; a null stored entry is replaced before the
            // new value is written.
            if (!MainTableOtherUserInfo.ContainsKey(chairID))
            {
                MainTableOtherUserInfo.Add(chairID, new PlayerInfo { HammerMult = bulletMult});
            }
            else
            {
                if (null == MainTableOtherUserInfo[chairID])
                {
                    MainTableOtherUserInfo[chairID] = new PlayerInfo { HammerMult = 1000L };
                }
                MainTableOtherUserInfo[chairID].HammerMult = bulletMult;
            }
        }
        public long GetChairUserBulletMult(int chairID)
        {
            // With no entry, or a null one, 1000 is returned; for example, asking for chair 3
            // before any set for chair 3 gives 1000L.
            if (!MainTableOtherUserInfo.ContainsKey(chairID))
            {
                return 1000L;
            }
            else
            { 
                if (null == MainTableOtherUserInfo[chairID])
                {
                    return 1000L;
                }
                return MainTableOtherUserInfo[chairID].HammerMult;
            }
        }

        protected override void InitSingleton()
        {
            // Creates the dictionaries that EnterRoom, ExitRoom and every lookup use; calling
            // those before this would throw NullReferenceException.
            base.InitSingleton();
            OtherUserInfoMaps = new Dictionary<long, UserInfo>();
            TableDataMaps = new Dictionary<int, TableData>();
        }
    }
}
