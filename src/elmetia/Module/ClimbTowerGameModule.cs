/*
 * Runs the climb-tower mode. After entering the room it requests the tower config (0x10600) and
 * the ranking (0x10601) together, and opens the levels page only once both replies have been
 * stored. Sitting down plays the level given by the ranking's mySceneNum with the matching Tower
 * from the config, and later levels advance that number locally. A pool-info push (0x10602) is
 * listened for from Show and removed on each exit path. m_towerConfig, m_towerRanking and the two
 * flags are the shared state the other methods read.
 */
namespace ElmeTia.Module
{
    using SysaRix;
    using SysaRix.Codec;
    using SysaRix.EG_Debuger;
    using SysaRix.EG_Unity.UI;
    using gameServer.login.s2c;
    using gameServer.table.s2c;
    using gameServer.tower.s2c;
    using ElmeTia.ClientServices;
    using ElmeTia.ConfigData;
    using ElmeTia.GlobalUI;
    using ElmeTia.Module.ClimbTowerGame;
    using ElmeTia.Utils;
    using loginServer.server.s2c;
    using System;
    using UnityEngine;

    public class ClimbTowerGameModule : BusinessModule
    {
        private NodeList.NodeItem nodeItem;
        /// <summary>
        /// Raised after the matching reply is stored, so listeners can read TowerConfig or
        /// TowerRanking; the pool event carries the pushed score.
        /// </summary>
        public EGMessageEvent OnRsqTowerConfigEvent = new EGMessageEvent();
        public EGMessageEvent OnRsqTowerRankingEvent = new EGMessageEvent();
        public EGMessageEvent<long> OnRsqTowerPoolInfoEvent = new EGMessageEvent<long>();
        /// <summary>
        /// Each flag is reset when its request is sent and set when its reply is stored;
        /// WaitToOpenPage checks both.
        /// </summary>
        private bool m_isGetTowerConfig;
        private bool m_isGetTowerRanking;
        private TowerConfig m_towerConfig;
        private TowerRanking m_towerRanking;
        private ClimbTowerGameHub m_ClimbTowerGameHub = new ClimbTowerGameHub();

        /// <summary>
        /// The wait message is keyed by the request name, and OnRsq0x010601 closes it with the same
        /// key. Request and reply share id 0x10601, and failure or timeout goes to the OnlineUtils
        /// fail action.
        /// </summary>
        public void AskTowerRanking()
        {
            UIAPI.ShowDoingWaitMessage("正在进入", "gameServer.tower.c2s.TowerRanking");
            gameServer.tower.c2s.TowerRanking content = new gameServer.tower.c2s.TowerRanking();
            this.m_isGetTowerRanking = false;
            Singleton<GameServerOnlineManager>.Instance.SendWaitBack(0x10601, PBSerializer.NSerialize<gameServer.tower.c2s.TowerRanking>(content), 0x10601, new Action<byte[]>(this.OnRsq0x010601), OnlineUtils.InstanceOnFailAction("gameServer.tower.c2s.TowerRanking"), OnlineUtils.NormalTimtOut);
        }

        /// <summary>
        /// Also drops the pool-info push listener, which Exit removes as well.
        /// </summary>
        public void BackToHome(object arg = null)
        {
            Singleton<ModuleManager>.Instance.GetModule<RoomTableModule>().OnRsqLogoutEvent.AddListener(new Action<gameServer.login.s2c.Logout.RetCode>(this.OnWaitLoginOut));
            Singleton<ModuleManager>.Instance.GetModule<RoomTableModule>().ExitRoom();
            Singleton<GameServerOnlineManager>.Instance.RemoveProtoLisenter(0x10602);
        }

        /// <summary>
        /// Ends the level locally before standing up. On RC_OK, OnWaitStandUpToShowLevels requests
        /// config and ranking again, so the levels page shows fresh data.
        /// </summary>
        public void BackToLevelsPage()
        {
            this.m_ClimbTowerGameHub.EndLevel();
            Singleton<ModuleManager>.Instance.GetModule<RoomTableModule>().OnRsqStandUpEvent.AddListener(new Action<UserStandUp.RetCode>(this.OnWaitStandUpToShowLevels));
            Singleton<ModuleManager>.Instance.GetModule<RoomTableModule>().StandUp();
        }

        /// <summary>
        /// Each listener is attached before its request. Both call WaitToOpenPage, which does
        /// nothing until both flags are set, so the replies may arrive in either order.
        /// </summary>
        private void AskToOpenPage()
        {
            this.OnRsqTowerConfigEvent.AddListener(new Action(this.WaitToOpenPage));
            this.AskTowerConfig();
            this.OnRsqTowerRankingEvent.AddListener(new Action(this.WaitToOpenPage));
            this.AskTowerRanking();
        }

        private void AskTowerConfig()
        {
            UIAPI.ShowDoingWaitMessage("正在进入", "gameServer.tower.c2s.TowerConfig");
            gameServer.tower.c2s.TowerConfig content = new gameServer.tower.c2s.TowerConfig();
            this.m_isGetTowerConfig = false;
            Singleton<GameServerOnlineManager>.Instance.SendWaitBack(0x10600, PBSerializer.NSerialize<gameServer.tower.c2s.TowerConfig>(content), 0x10600, new Action<byte[]>(this.OnRsq0x010600), OnlineUtils.InstanceOnFailAction("gameServer.tower.c2s.TowerConfig"), OnlineUtils.NormalTimtOut);
        }

        /// <summary>
        /// Only the shutdown observer is registered in Show, so it is the only one removed.
        /// </summary>
        private void Close()
        {
            MessageCenterExtensions.RemoveTypeObserver("GlobalMsg.MSG_ShutDownGameplay", new MessageCenter.MessageAction(this.ShutDown));
        }

        private void EnterRoom()
        {
            Singleton<ModuleManager>.Instance.GetModule<RoomTableModule>().ClearAllRoomTableEventListener();
            Singleton<ModuleManager>.Instance.GetModule<RoomTableModule>().OnRsqTableStatusListEvent.AddListener(new Action(this.OnWaitTableStatusList));
            Singleton<ModuleManager>.Instance.GetModule<RoomTableModule>().EnterRoom(this.nodeItem.serverList[0]);
        }

        /// <summary>
        /// Removes the pool listener, clears the room and returns to HomeModule.
        /// </summary>
        private void Exit()
        {
            Singleton<GameServerOnlineManager>.Instance.RemoveProtoLisenter(0x10602);
            Singleton<ModuleManager>.Instance.GetModule<RoomTableModule>().ClearCurRoom();
            Singleton<ModuleManager>.Instance.ShowModule("HomeModule", null);
        }

        /// <summary>
        /// lv is a zero-based index into vipMulti. With three entries, lv 2 returns the third and
        /// lv 3 or -1 returns 0, as does a missing config or list.
        /// </summary>
        public float GetVIPMultByLv(int lv)
        {
            return ((((this.m_towerConfig == null) || (this.m_towerConfig.vipMulti == null)) || ((0 > lv) || (lv >= this.m_towerConfig.vipMulti.Count))) ? 0f : this.m_towerConfig.vipMulti[lv]);
        }

        /// <summary>
        /// The flag is set before the event fires so WaitToOpenPage sees this reply as arrived.
        /// </summary>
        private void OnRsq0x010600(byte[] bytes)
        {
            UIAPI.CloseDoingWaitMessage("gameServer.tower.c2s.TowerConfig");
            TowerConfig config = PBSerializer.NDeserialize<TowerConfig>(bytes);
            DebugHelper.Log("OnRsq0x010600, count {0}", new object[] { config.list.Count });
            this.m_towerConfig = config;
            this.m_isGetTowerConfig = true;
            this.OnRsqTowerConfigEvent.Invoke();
        }

        private void OnRsq0x010601(byte[] bytes)
        {
            UIAPI.CloseDoingWaitMessage("gameServer.tower.c2s.TowerRanking");
            TowerRanking ranking = PBSerializer.NDeserialize<TowerRanking>(bytes);
            DebugHelper.Log("OnRsq0x010601", new object[0]);
            this.m_towerRanking = ranking;
            this.m_isGetTowerRanking = true;
            this.OnRsqTowerRankingEvent.Invoke();
        }

        /// <summary>
        /// Server push with no wait message to close; only the score is passed on.
        /// </summary>
        private void OnRsq0x010602(byte[] bytes)
        {
            TowerPoolInfo info = PBSerializer.NDeserialize<TowerPoolInfo>(bytes);
            DebugHelper.Log("OnRsq0x010602", new object[0]);
            this.OnRsqTowerPoolInfoEvent.Invoke(info.score);
        }

        /// <summary>
        /// Runs Exit and Close for any logout code.
        /// </summary>
        private void OnWaitLoginOut(gameServer.login.s2c.Logout.RetCode code)
        {
            Singleton<ModuleManager>.Instance.GetModule<RoomTableModule>().OnRsqLogoutEvent.RemoveListener(new Action<gameServer.login.s2c.Logout.RetCode>(this.OnWaitLoginOut));
            this.Exit();
            this.Close();
        }

        /// <summary>
        /// Plays the ranking's current scene with its tower; RC_USER_STATUS_PLAYING counts as
        /// success. If mySceneNum is outside the config list, GetTower gives null.
        /// </summary>
        private void OnWaitSitDown(UserSitDown.RetCode code)
        {
            Singleton<ModuleManager>.Instance.GetModule<RoomTableModule>().OnRsqSitDownEvent.RemoveListener(new Action<UserSitDown.RetCode>(this.OnWaitSitDown));
            if ((UserSitDown.RetCode.RC_OK == code) || (UserSitDown.RetCode.RC_USER_STATUS_PLAYING == code))
            {
                this.m_ClimbTowerGameHub.PlayLevel(this.m_towerRanking.mySceneNum, this.GetTower(this.m_towerRanking.mySceneNum));
            }
        }

        /// <summary>
        /// On RC_OK, shows the levels background and asks for config and ranking again; other codes
        /// leave the player seated.
        /// </summary>
        private void OnWaitStandUpToShowLevels(UserStandUp.RetCode code)
        {
            Singleton<ModuleManager>.Instance.GetModule<RoomTableModule>().OnRsqStandUpEvent.RemoveListener(new Action<UserStandUp.RetCode>(this.OnWaitStandUpToShowLevels));
            if (UserStandUp.RetCode.RC_OK == code)
            {
                Singleton<ViewFactoryHelpManager>.Instance.ShowSceneBG("SceneBG_ClimbTowerLevels");
                this.AskToOpenPage();
            }
        }

        /// <summary>
        /// Unlike a plain game, the first table status list leads to loading tower data, not to
        /// sitting down.
        /// </summary>
        private void OnWaitTableStatusList()
        {
            Singleton<ModuleManager>.Instance.GetModule<RoomTableModule>().OnRsqTableStatusListEvent.RemoveListener(new Action(this.OnWaitTableStatusList));
            this.AskToOpenPage();
        }

        /// <summary>
        /// Seats using the GlobalConfig table and chair as they stand and leaves them unchanged;
        /// OnWaitSitDown starts the level.
        /// </summary>
        public void PlayNextLevel()
        {
            Singleton<ModuleManager>.Instance.GetModule<RoomTableModule>().OnRsqSitDownEvent.AddListener(new Action<UserSitDown.RetCode>(this.OnWaitSitDown));
            Singleton<ModuleManager>.Instance.GetModule<RoomTableModule>().SitDown(GlobalConfig.TEST_Table, GlobalConfig.TEST_Chair);
        }

        /// <summary>
        /// Advances the scene without a server request, clamped to 1..list.Count: with 10 levels,
        /// scene 3 becomes 4 and scene 10 stays 10. Needs both config and ranking loaded.
        /// </summary>
        public void PlayNextLevelAfterSuccess()
        {
            this.m_towerRanking.mySceneNum = Mathf.Clamp(this.m_towerRanking.mySceneNum + 1, 1, this.m_towerConfig.list.Count);
            this.m_ClimbTowerGameHub.PlayLevel(this.m_towerRanking.mySceneNum, this.GetTower(this.m_towerRanking.mySceneNum));
        }

        /// <summary>
        /// Shutdown path: removes the push listener and ends the level before clearing the room.
        /// </summary>
        private void ShutDown(object arg = null)
        {
            Singleton<GameServerOnlineManager>.Instance.RemoveProtoLisenter(0x10602);
            this.m_ClimbTowerGameHub.EndLevel();
            Singleton<ModuleManager>.Instance.GetModule<RoomTableModule>().ClearCurRoom();
            this.Close();
        }

        /// <summary>
        /// Replays the current scene; mySceneNum is not changed.
        /// </summary>
        public void ReplayLevelAfterFail()
        {
            this.m_ClimbTowerGameHub.PlayLevel(this.m_towerRanking.mySceneNum, this.GetTower(this.m_towerRanking.mySceneNum));
        }

        public override void Show(object arg)
        {
            base.Show(arg);
            this.nodeItem = arg as NodeList.NodeItem;
            MessageCenterExtensions.AddTypeObserver("GlobalMsg.MSG_ShutDownGameplay", new MessageCenter.MessageAction(this.ShutDown));
            Singleton<ModuleManager>.Instance.GetModule<RoomTableModule>().ClearAllRoomTableEventListener();
            Singleton<ModuleManager>.Instance.GetModule<RoomTableModule>().OnRsqTableStatusListEvent.AddListener(new Action(this.OnWaitTableStatusList));
            Singleton<ModuleManager>.Instance.GetModule<RoomTableModule>().EnterRoom(this.nodeItem.serverList[0]);
            // The push listener is added here and removed in Exit, BackToHome and ShutDown.
            Singleton<GameServerOnlineManager>.Instance.AddProtoLisenter(0x10602, new Action<byte[]>(this.OnRsq0x010602), null, OnlineUtils.Never9999, false);
        }

        /// <summary>
        /// sceneID is one-based. With five towers, 1 gives list[0] and 5 gives list[4], while 0 or
        /// 6 gives null, as does a missing config.
        /// </summary>
        public gameServer.tower.s2c.Tower GetTower(int sceneID)
        {
            return (((this.m_towerConfig == null) || ((0 >= sceneID) || (this.m_towerConfig.list.Count < sceneID))) ? null : this.m_towerConfig.list[sceneID - 1]);
        }

        /// <summary>
        /// With five levels, scene 4 gives true and scene 5 false; both config and ranking must be
        /// loaded.
        /// </summary>
        public bool HasNextLevel()
        {
            return (this.m_towerRanking.mySceneNum < this.m_towerConfig.list.Count);
        }

        /// <summary>
        /// The first reply's call does nothing. Once both have arrived, both listeners are removed
        /// so a later reply does not reopen the page, and then the page and ranking widget open.
        /// </summary>
        private void WaitToOpenPage()
        {
            if (this.m_isGetTowerConfig && this.m_isGetTowerRanking)
            {
                this.OnRsqTowerConfigEvent.RemoveListener(new Action(this.WaitToOpenPage));
                this.OnRsqTowerRankingEvent.RemoveListener(new Action(this.WaitToOpenPage));
                Singleton<ViewFactoryHelpManager>.Instance.ShowSceneBG("SceneBG_ClimbTowerLevels");
                Singleton<UIManager>.Instance.OpenPage("UI/ClimbTowerGame/Room/UIClimbTowerRoomPage", null);
                Singleton<UIManager>.Instance.OpenWidget("UI/ClimbTowerGame/Room/UIWidgetClimbTowerRankingListMicro", null, true, false);
            }
        }

        /// <summary>
        /// Null until the first config reply is stored.
        /// </summary>
        public TowerConfig TowerConfig
        {
            get
            {
                return this.m_towerConfig;
            }
        }

        /// <summary>
        /// Null until the first ranking reply is stored; PlayNextLevelAfterSuccess changes its
        /// mySceneNum in place.
        /// </summary>
        public TowerRanking TowerRanking
        {
            get
            {
                return this.m_towerRanking;
            }
        }
    }
}
