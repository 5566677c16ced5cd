/*
 * Client-side farm feature that sends farm requests to the login server and caches the replies.
 * Each request method shows a wait message, serializes a c2s message and sends it with
 * SendWaitBack under a command id. The matching handler closes the wait message, deserializes the
 * s2c reply, updates the cached config or farm info and raises a public event. Entering one's own
 * farm runs as a chain: config first unless already flagged, then farm info, then the farm scene
 * and page. Listeners added just before a send remove themselves on their first call.
 */
namespace ElmeTia.Module
{
    using SysaRix;
    using SysaRix.Codec;
    using SysaRix.EG_Debuger;
    using SysaRix.EG_Unity.UI;
    using ElmeTia.ClientServices;
    using ElmeTia.Farm;
    using ElmeTia.GlobalUI;
    using ElmeTia.Utils;
    using loginServer.farm.c2s;
    using loginServer.farm.s2c;
    using System;
    using System.Collections.Generic;

    /// <summary>
    /// Each handler name is the hex form of its command id, for example 2048 is 0x800 and 2055 is
    /// 0x807.
    /// </summary>
    public class FarmModule : BusinessModule
    {
        // Fields
        private GameplayFarm m_gameplayFarm = new GameplayFarm();
        /// <summary>
        /// Raised with no arguments after the config reply has been stored and flagged as received.
        /// </summary>
        public EGMessageEvent OnRsqFarmConfigEvent = new EGMessageEvent();
        public EGMessageEvent OnRsqMyFarmInfoEvent = new EGMessageEvent();
        public EGMessageEvent<loginServer.farm.s2c.BuyMonster> OnRsqBuyMonsterEvent = new EGMessageEvent<loginServer.farm.s2c.BuyMonster>();
        public EGMessageEvent<loginServer.farm.s2c.SealMonster> OnRsqSealMonsterEvent = new EGMessageEvent<loginServer.farm.s2c.SealMonster>();
        public EGMessageEvent<loginServer.farm.s2c.FeedMonster> OnRsqFeedMonsterEvent = new EGMessageEvent<loginServer.farm.s2c.FeedMonster>();
        public EGMessageEvent<loginServer.farm.s2c.MyFarmFeedRecord> OnRsqMyFarmFeedRecordEvent = new EGMessageEvent<loginServer.farm.s2c.MyFarmFeedRecord>();
        public EGMessageEvent<loginServer.farm.s2c.operateOpenState> OnRsqOperateOpenStateEvent = new EGMessageEvent<loginServer.farm.s2c.operateOpenState>();
        /// <summary>
        /// Arguments are the exp added, then the converted exp from before and after the addition.
        /// </summary>
        public EGMessageEvent<int, Exp, Exp> OnAddMyFarmExpEvent = new EGMessageEvent<int, Exp, Exp>();

        private loginServer.farm.s2c.FarmConfig m_farmConfig;
        /// <summary>
        /// Set true only in OnRsq0x000800. Cleared by AskFarmConfig before it sends and by
        /// BackToHome, so the next EnterSelfFarm fetches the config again.
        /// </summary>
        private bool m_isGetFarmConfig;
        private loginServer.farm.s2c.MyFarmInfo m_myFarmInfo;
        private bool m_isGetMyFarmInfo;
        /// <summary>
        /// Holds the last successful ViewFarm reply. It is read whenever the gameplay farm is not
        /// the player's own farm.
        /// </summary>
        private loginServer.farm.s2c.ViewFarm m_otherViewFarm;

        public loginServer.farm.s2c.FarmConfig FarmConfig
        {
            get { return m_farmConfig; }
        }

        public loginServer.farm.s2c.MyFarmInfo MyFarmInfo
        {
            get { return m_myFarmInfo; }
        }

        public loginServer.farm.s2c.ViewFarm OtherViewFarm
        {
            get { return m_otherViewFarm; }
        }

        public GameplayFarm GameplayFarm
        {
            get { return m_gameplayFarm; }
        }

        /// <summary>
        /// With the config already flagged, the chain starts at the farm-info step. Otherwise
        /// WaitGetFarmConfig continues it once the config arrives.
        /// </summary>
        public void EnterSelfFarm()
        {
            if (!m_isGetFarmConfig)
            {
                OnRsqFarmConfigEvent.AddListener(WaitGetFarmConfig);
                AskFarmConfig();
            }
            else {
                OnRsqMyFarmInfoEvent.AddListener(WaitGetMyFarmInfo);
                AskMyFarmInfo();
            }
        }

        /// <summary>
        /// Refuses to send until a config has been received. The reply to command 2053 goes
        /// straight to WaitVisitOtherFarm, so no public event is raised for it.
        /// </summary>
        public void VisitOtherFarm(int pGameID)
        {
            if (!m_isGetFarmConfig) {
                UIAPI.ShowNotifyMessage("动物园配置未初始化，请重新进入动物园");
                return;
            }
            UIAPI.ShowDoingWaitMessage("正在进入",typeof(loginServer.farm.c2s.ViewFarm).ToString());
            var message = new loginServer.farm.c2s.ViewFarm() { gameID = pGameID };
            LoginOnlineManager.Instance.SendWaitBack(
                2053u, PBSerializer.NSerialize(message), 2053u,
                WaitVisitOtherFarm, OnlineUtils.InstanceOnFailAction(typeof(loginServer.farm.c2s.ViewFarm).ToString()),
                OnlineUtils.NormalTimtOut);
        }

        /// <summary>
        /// Clearing the config flag makes the next EnterSelfFarm request the config again, even
        /// though the cached m_farmConfig is kept.
        /// </summary>
        public void BackToHome(object arg=null)
        {
            m_gameplayFarm.CloseFarm();
            m_isGetFarmConfig = false;
            ModuleManager.Instance.ShowModule("HomeModule");
        }

        public void AskFarmConfig()
        {
            UIAPI.ShowDoingWaitMessage("正在进入", typeof(loginServer.farm.c2s.FarmConfig).ToString());
            var message = new loginServer.farm.c2s.FarmConfig();
            // Cleared before sending, so while the request is pending, EnterSelfFarm treats the
            // config as missing.
            m_isGetFarmConfig = false;
            LoginOnlineManager.Instance.SendWaitBack(
                2048u, PBSerializer.NSerialize(message), 2048u,
                OnRsq0x000800, OnlineUtils.InstanceOnFailAction(typeof(loginServer.farm.c2s.FarmConfig).ToString()),
                OnlineUtils.NormalTimtOut);
        }

        public void AskMyFarmInfo()
        {
            UIAPI.ShowDoingWaitMessage("正在进入", typeof(loginServer.farm.c2s.MyFarmInfo).ToString());
            var message = new loginServer.farm.c2s.MyFarmInfo();
            m_isGetMyFarmInfo = false;
            LoginOnlineManager.Instance.SendWaitBack(
                2049u, PBSerializer.NSerialize(message), 2049u,
                OnRsq0x000801, OnlineUtils.InstanceOnFailAction(typeof(loginServer.farm.c2s.MyFarmInfo).ToString()),
                OnlineUtils.NormalTimtOut);
        }

        public void BuyMonster(int pMonsterID,int pHoleID)
        {
            UIAPI.ShowDoingWaitMessage("正在进入",typeof(loginServer.farm.c2s.BuyMonster).ToString());
            var message = new loginServer.farm.c2s.BuyMonster()
            {
                monsterID = pMonsterID,
                holeID = pHoleID
            };
            // Registered before sending so that it is already attached when OnRsq0x000802 raises
            // the event.
            OnRsqBuyMonsterEvent.AddListener(WaitBuyMonster);
             LoginOnlineManager.Instance.SendWaitBack(
                2050u, PBSerializer.NSerialize(message), 2050u,
                OnRsq0x000802, OnlineUtils.InstanceOnFailAction(typeof(loginServer.farm.c2s.BuyMonster).ToString()),
                OnlineUtils.NormalTimtOut);
        }

        public void FeedMonster(int pMonsterID, int pHoleID, int pItemID, int pItemNum)
        {
            UIAPI.ShowDoingWaitMessage("正在进入", typeof(loginServer.farm.c2s.FeedMonster).ToString());
            var message = new loginServer.farm.c2s.FeedMonster()
            {
                targetGameID = m_gameplayFarm.IsSelfFarm ? m_myFarmInfo.info.gameID : m_otherViewFarm.info.gameID,
                monsterID = pMonsterID,
                holeID = pHoleID,
                itemID = pItemID,
                itemNum = pItemNum
            };
            LoginOnlineManager.Instance.SendWaitBack(
               2052u, PBSerializer.NSerialize(message), 2052u,
               OnRsq0x000804, OnlineUtils.InstanceOnFailAction(typeof(loginServer.farm.c2s.FeedMonster).ToString()),
               OnlineUtils.NormalTimtOut);
        }

        public void MyFarmFeedRecord()
        {
            UIAPI.ShowDoingWaitMessage("正在进入", typeof(loginServer.farm.c2s.MyFarmFeedRecord).ToString());
            var message = new loginServer.farm.c2s.MyFarmFeedRecord();
            OnRsqBuyMonsterEvent.AddListener(WaitBuyMonster);
            LoginOnlineManager.Instance.SendWaitBack(
               2054u, PBSerializer.NSerialize(message), 2054u,
               OnRsq0x000806, OnlineUtils.InstanceOnFailAction(typeof(loginServer.farm.c2s.MyFarmFeedRecord).ToString()),
               OnlineUtils.NormalTimtOut);
        }

        public void OperateOpenState(bool isShow)
        {
            UIAPI.ShowDoingWaitMessage("正在进入", typeof(loginServer.farm.c2s.operateOpenState).ToString());
            var message = new loginServer.farm.c2s.operateOpenState()
            {
                openState = isShow ? loginServer.farm.c2s.operateOpenState.OpenState.OS_OPEN : loginServer.farm.c2s.operateOpenState.OpenState.OS_CLOSE
            };
            LoginOnlineManager.Instance.SendWaitBack(
               2055u, PBSerializer.NSerialize(message), 2055u,
               OnRsq0x000807, OnlineUtils.InstanceOnFailAction(typeof(loginServer.farm.c2s.operateOpenState).ToString()),
               OnlineUtils.NormalTimtOut);
        }

        /// <summary>
        /// Linear scan of the config's monster list, which is sorted by buyVip when received.
        /// Returns null when no config is stored or no id matches.
        /// </summary>
        public Monster GetFarmMonsterByMonsterID(int monsterID)
        {
            if (null == m_farmConfig)
            {
                return null;
            }

            for (int i = 0; i < m_farmConfig.mList.Count; i++)
            {
                if (m_farmConfig.mList[i].id == monsterID) {
                    return m_farmConfig.mList[i];

                }
            }

            return null;
        }

        /// <summary>
        /// Searches the own-farm list or the visited-farm list, depending on IsSelfFarm, and
        /// returns the first entry on the given hole. Returns null if the list is null or no hole
        /// matches.
        /// </summary>
        public UserMonster GetUserMonsterByHoleID(int holeID)
        {
            List<UserMonster> list = null;

            if (m_gameplayFarm.IsSelfFarm)
            {
                list = m_myFarmInfo.list;
            }
            else {
                list = m_otherViewFarm.list;
            }

            if (null == list) {
                return null;
            }

            for (int i = 0; i < list.Count; i++)
            {
                if (list[i].holeID == holeID) {
                    return list[i];
                }
            }

            return null;
        }

        public FeedItem GetFeedItemByItemID(int itemID)
        {
            if (null == m_farmConfig)
            {
                return null;
            }

            for (int i = 0; i < m_farmConfig.feedList.Count; i++)
            {
                if (itemID == m_farmConfig.feedList[i].itemID)
                {
                    return m_farmConfig.feedList[i];
                }
            }

            return null;
        }

        public void SealMonster(int pMonsterID, int pHoleID)
        {
            UIAPI.ShowDoingWaitMessage("正在进入", typeof(loginServer.farm.c2s.SealMonster).ToString());
            var message = new loginServer.farm.c2s.SealMonster()
            {
                monsterID = pMonsterID,
                holeID = pHoleID
            };
            
            OnRsqSealMonsterEvent.AddListener(WaitSealMonster);
            LoginOnlineManager.Instance.SendWaitBack(
               2051u, PBSerializer.NSerialize(message), 2051u,
               OnRsq0x000803, OnlineUtils.InstanceOnFailAction(typeof(loginServer.farm.c2s.SealMonster).ToString()),
               OnlineUtils.NormalTimtOut);
        }

        /// <summary>
        /// Only the player's own farm list is searched. The window opens for the first monster on
        /// that hole, and nothing happens if the hole is empty.
        /// </summary>
        public void MakeSureSellMonster(int pHoleID)
        {
            for (int i = 0; i < m_myFarmInfo.list.Count; i++)
            {
                if (pHoleID == m_myFarmInfo.list[i].holeID)
                {
                    UIManager.Instance.OpenWindow("UI/Farm/UIWndMakesureSellMonster", m_myFarmInfo.list[i]);
                    break;
                }
            }
        }
        
        /// <summary>
        /// Second step of the EnterSelfFarm chain. The config goes to the gameplay farm before the
        /// farm info is requested.
        /// </summary>
        private void WaitGetFarmConfig()
        {
            OnRsqFarmConfigEvent.RemoveListener(WaitGetFarmConfig);
            m_gameplayFarm.SetConfig(m_farmConfig);
            OnRsqMyFarmInfoEvent.AddListener(WaitGetMyFarmInfo);
            AskMyFarmInfo();
        }
        
        /// <summary>
        /// Last step of the chain. It opens the gameplay farm in own-farm mode with the cached info
        /// and monster list, then opens the own-farm page.
        /// </summary>
        private void WaitGetMyFarmInfo()
        {
            OnRsqMyFarmInfoEvent.RemoveListener(WaitGetMyFarmInfo);
            m_gameplayFarm.OpenFarm(true, m_myFarmInfo.info, m_myFarmInfo.list);
            UIManager.Instance.OpenPage("UI/Farm/UIFarmSelfPage");
        }

        /// <summary>
        /// m_otherViewFarm is replaced only on RC_OK. After a failure the previous visit's data
        /// stays cached and the server message is shown.
        /// </summary>
        private void WaitVisitOtherFarm(byte[] bytes)
        {
            UIAPI.CloseDoingWaitMessage(typeof(loginServer.farm.c2s.ViewFarm).ToString());
            var rsp = PBSerializer.NDeserialize<loginServer.farm.s2c.ViewFarm>(bytes);
            if (loginServer.farm.s2c.ViewFarm.RetCode.RC_OK == rsp.code)
            {
                m_otherViewFarm = rsp;
                m_gameplayFarm.OpenFarm(false, rsp.info, rsp.list);
                UIManager.Instance.OpenPage("UI/Farm/UIFarmOtherPage");
            }
            else {
                UIAPI.ShowNotifyMessage(rsp.msg);
            }
        }

        /// <summary>
        /// Exp is converted through the config before and after the raw add. For example, stored
        /// exp 90 plus 20 becomes 110, and the two converted values go to listeners. New holes are
        /// dug only while the own farm is shown, but the event is raised either way.
        /// </summary>
        private void AddMyFarmExp(int addExp) {
            var oldExp = FarmGameUtil.GetMessageExpByExp(m_myFarmInfo.info.exp, m_farmConfig);
            m_myFarmInfo.info.exp += addExp;
            var newExp = FarmGameUtil.GetMessageExpByExp(m_myFarmInfo.info.exp, m_farmConfig);
            if (m_gameplayFarm.IsSelfFarm) {
                m_gameplayFarm.DigNewHoles(m_myFarmInfo.info);
            }
            OnAddMyFarmExpEvent.Invoke(addExp, oldExp, newExp);
        }

        /// <summary>
        /// One-shot listener. On success it places the bought monster in the scene. OnRsq0x000802
        /// has already added it to the cached list.
        /// </summary>
        private void WaitBuyMonster(loginServer.farm.s2c.BuyMonster buyMonster)
        {
            OnRsqBuyMonsterEvent.RemoveListener(WaitBuyMonster);
            if (loginServer.farm.s2c.BuyMonster.RetCode.RC_OK == buyMonster.code)
            {
                m_gameplayFarm.AddMonster(buyMonster.monster);
            }
        }

        /// <summary>
        /// One-shot listener. On success it removes the monster from the scene. OnRsq0x000803 has
        /// already removed it from the cached list.
        /// </summary>
        private void WaitSealMonster(loginServer.farm.s2c.SealMonster sealMonster)
        {
            OnRsqSealMonsterEvent.RemoveListener(WaitSealMonster);
            if (loginServer.farm.s2c.SealMonster.RetCode.RC_OK == sealMonster.code)
            {
                m_gameplayFarm.RemoveMonster(sealMonster.monsterID, sealMonster.holeID);
            }
        }

        /// <summary>
        /// Scans the whole list and keeps the last index where both monster id and hole match, so
        /// at most one entry is removed. Nothing is removed when there is no match.
        /// </summary>
        private void RemoveMyFarmMosnter(int monsterID,int holeID)
        {
            int index = -1;
            for (int i = 0; i < m_myFarmInfo.list.Count; i++)
            {
                if (m_myFarmInfo.list[i].monsterID == monsterID && m_myFarmInfo.list[i].holeID == holeID)
                {
                    index = i;
                }
            }
            if (-1 != index)
            {
                m_myFarmInfo.list.RemoveAt(index);
            }
        }

        /// <summary>
        /// The cached monster is found by hole in the list for the farm being shown, then updated
        /// in place. Its id is replaced when upGradeMonsterID is positive, and addWeight is added
        /// to its weight. The scene entry is removed under the reply's monsterID and re-added from
        /// the updated object. This way an upgraded monster reappears under its new id.
        /// </summary>
        private void AddUserMonsterWeight(loginServer.farm.s2c.FeedMonster feedMonster)
        {
            var monster=GetUserMonsterByHoleID(feedMonster.holeID);
            if (feedMonster.upGradeMonsterID > 0)
            {
                monster.monsterID = feedMonster.upGradeMonsterID;
            }
            monster.weight += feedMonster.addWeight;
            m_gameplayFarm.FeedMonster(feedMonster.holeID, feedMonster.addExp, feedMonster.addWeight);
            m_gameplayFarm.RemoveMonster(feedMonster.monsterID, feedMonster.holeID);
            m_gameplayFarm.AddMonster(monster);
        }

        private void OnRsq0x000800(byte[] bytes)
        {
            UIAPI.CloseDoingWaitMessage(typeof(loginServer.farm.c2s.FarmConfig).ToString());
            var rsp = PBSerializer.NDeserialize<loginServer.farm.s2c.FarmConfig>(bytes);
            DebugHelper.Log("OnRsq0x000800");
            // The reply is stored before the null checks, so a reply without a monster list still
            // counts as a received config.
            this.m_farmConfig = rsp;
            if (null != m_farmConfig &&null != m_farmConfig.mList) {
                // Orders the monster list by buyVip, ascending, so later lookups and callers see
                // that order.
                m_farmConfig.mList.Sort(delegate (Monster a, Monster b) {
                    return a.buyVip < b.buyVip ? -1 : 1;
                });
            }
            // The flag is set before the event is raised, so listeners already see the config as
            // received.
            this.m_isGetFarmConfig = true;
            OnRsqFarmConfigEvent.Invoke();
        }

        private void OnRsq0x000801(byte[] bytes)
        {
            UIAPI.CloseDoingWaitMessage(typeof(loginServer.farm.c2s.MyFarmInfo).ToString());
            var rsp = PBSerializer.NDeserialize<loginServer.farm.s2c.MyFarmInfo>(bytes);
            DebugHelper.Log("OnRsq0x000801");
            // The whole cached farm info is replaced by the new reply, including the monster list
            // that later buy, seal and feed replies edit.
            this.m_myFarmInfo = rsp;
            this.m_isGetMyFarmInfo = true;
            OnRsqMyFarmInfoEvent.Invoke();
        }

        private void OnRsq0x000802(byte[] bytes)
        {
            UIAPI.CloseDoingWaitMessage(typeof(loginServer.farm.c2s.BuyMonster).ToString());
            var rsp = PBSerializer.NDeserialize<loginServer.farm.s2c.BuyMonster>(bytes);
            DebugHelper.Log("OnRsq0x000802");
            // Only RC_ERROR shows the server message. On RC_OK the monster is added to the cached
            // list and exp is added. The event is raised for every code, after the cache is
            // updated.
            if (rsp.code == loginServer.farm.s2c.BuyMonster.RetCode.RC_ERROR)
            {
                UIAPI.ShowNotifyMessage(rsp.msg);
            }
            else if (loginServer.farm.s2c.BuyMonster.RetCode.RC_OK == rsp.code)
            {
                m_myFarmInfo.list.Add(rsp.monster);
                AddMyFarmExp(rsp.exp);

            }
            OnRsqBuyMonsterEvent.Invoke(rsp);
        }

        private void OnRsq0x000803(byte[] bytes)
        {
            UIAPI.CloseDoingWaitMessage(typeof(loginServer.farm.c2s.SealMonster).ToString());
            var rsp = PBSerializer.NDeserialize<loginServer.farm.s2c.SealMonster>(bytes);
            DebugHelper.Log("OnRsq0x000803");
            // Same pattern as the buy reply. On success the matching monster leaves the cached
            // own-farm list, before listeners such as WaitSealMonster run.
            if (rsp.code == loginServer.farm.s2c.SealMonster.RetCode.RC_ERROR)
            {
                UIAPI.ShowNotifyMessage(rsp.msg);
            }
            else if (loginServer.farm.s2c.SealMonster.RetCode.RC_OK == rsp.code)
            {
                RemoveMyFarmMosnter(rsp.monsterID, rsp.holeID);
            }
            OnRsqSealMonsterEvent.Invoke(rsp);
        }

        private void OnRsq0x000804(byte[] bytes)
        {
            UIAPI.CloseDoingWaitMessage(typeof(loginServer.farm.c2s.FeedMonster).ToString());
            var rsp = PBSerializer.NDeserialize<loginServer.farm.s2c.FeedMonster>(bytes);
            DebugHelper.Log("OnRsq0x000804");
            // On RC_OK the monster's weight and the scene are updated before exp is added.
            // Listeners receive the reply whatever its code.
            if (rsp.code == loginServer.farm.s2c.FeedMonster.RetCode.RC_ERROR)
            {
                UIAPI.ShowNotifyMessage(rsp.msg);
            }
            else if (loginServer.farm.s2c.FeedMonster.RetCode.RC_OK == rsp.code)
            {
                AddUserMonsterWeight(rsp);
                AddMyFarmExp(rsp.addExp);

            }
            OnRsqFeedMonsterEvent.Invoke(rsp);
        }

        /// <summary>
        /// Forwards the deserialized record reply to listeners without changing any cached state.
        /// </summary>
        private void OnRsq0x000806(byte[] bytes)
        {
            UIAPI.CloseDoingWaitMessage(typeof(loginServer.farm.c2s.MyFarmFeedRecord).ToString());
            var rsp = PBSerializer.NDeserialize<loginServer.farm.s2c.MyFarmFeedRecord>(bytes);
            DebugHelper.Log("OnRsq0x000805");
            OnRsqMyFarmFeedRecordEvent.Invoke(rsp);
        }

        private void OnRsq0x000807(byte[] bytes)
        {
            UIAPI.CloseDoingWaitMessage(typeof(loginServer.farm.c2s.operateOpenState).ToString());
            var rsp = PBSerializer.NDeserialize<loginServer.farm.s2c.operateOpenState>(bytes);
            DebugHelper.Log("OnRsq0x000807");
            // Any code other than RC_OK shows the server message. No cached state changes here,
            // and the reply always reaches listeners.
            if (rsp.code!= loginServer.farm.s2c.operateOpenState.RetCode.RC_OK)
            {
                UIAPI.ShowNotifyMessage(rsp.msg);
            }
            OnRsqOperateOpenStateEvent.Invoke(rsp);
        }
    }


}
