/*
 * Drives the home screen. Show sets the background and opens the home page, shows the inform box
 * at most once, starts the first-nickname check, and asks other modules for pay records and item
 * config. In the nickname flow, an RC_OK cost-check reply subscribes OpenChangeNicknameUI to
 * OnRefreshNicknameListEvent and requests the nickname list. The list reply caches the list and
 * fires the event, which opens the change window once and unsubscribes. Any other cost-check reply
 * marks the first nickname as done. A failed ChangeNickname reply repeats the list request and
 * reopens the window the same way.
 */
using System.Collections.Generic;
using SysaRix;
using SysaRix.Attributes;
using SysaRix.Codec;
using SysaRix.EG_Debuger;
using SysaRix.EG_Unity.UI;
using ElmeTia.ClientServices;
using ElmeTia.ConfigData;
using ElmeTia.GlobalUI;
using ElmeTia.Module.BasicGame;
using ElmeTia.Utils;
using loginServer.account.c2s;
using loginServer.account.s2c;
using UnityEngine;

namespace ElmeTia.Module
{
    [XLuaHotfix]
    public class HomeModule : BusinessModule
    {
        /// <summary>
        /// Invoked by OnRsq0x000607 with the deserialized reply. OpenChangeNicknameUI attaches to
        /// it only for a single firing.
        /// </summary>
        public EGMessageEvent<loginServer.account.s2c.GetNicknameList> OnRefreshNicknameListEvent = new EGMessageEvent<loginServer.account.s2c.GetNicknameList>();

        /// <summary>
        /// Holds the last nickname-list reply. OpenChangeNicknameUI passes it to the change window.
        /// </summary>
        private loginServer.account.s2c.GetNicknameList m_getNicknameList;

        /// <summary>
        /// Holds the name sent by TryChangeNickName, because the success handler writes this stored
        /// value into user data. If two requests overlap, the later name wins.
        /// </summary>
        private string m_newNickname = "";

        /// <summary>
        /// Null until the first list reply arrives, then it refers to that reply's nickName list.
        /// </summary>
        private List<string> m_nicknameList;

        /// <summary>
        /// Assigned in Show. EnterGame and EnterClimbTower dereference it, so Show must run before
        /// either of them.
        /// </summary>
        private ServerInfoModule m_siModule;

        public List<string> NickNameList
        {
            [XLuaHotfix]
            get
            {
                return m_nicknameList;
            }
        }

        [XLuaHotfix]
        public override void Show(object arg)
        {
            Singleton<ViewFactoryHelpManager>.Instance.ShowSceneBG("SceneBG_Home");
            // Cached here for the node lookups done by EnterGame and EnterClimbTower.
            m_siModule = Singleton<ModuleManager>.Instance.GetModule<ServerInfoModule>();
            Singleton<UIManager>.Instance.OpenPage("UI/Home/UIHomePage");
            // The inform-box check runs synchronously. The nickname check only sends a request,
            // and its reply handling happens later in OnRsqHandleChangeFirstNickName.
            ShowFirstInformBox();
            ShowFirstChangeNickname();
            Singleton<ModuleManager>.Instance.GetModule<ClientPayRecordModule>().GetAllUserCPRData();
            Singleton<ModuleManager>.Instance.GetModule<ClientPayRecordModule>().CheckUserPayRecord();
            Singleton<ModuleManager>.Instance.GetModule<BagItemModule>().AskItemConfig();
            AudioManager.Instance.PlayMusic(AudioManager.Instance.HomeMusic);
        }

        [XLuaHotfix]
        public void ShowRankingListMicro()
        {
            Singleton<UIManager>.Instance.OpenWidget("UI/RankingList/UIWidgetRankingListMicro", null, true);
            Singleton<ModuleManager>.Instance.GetModule<RankingListModule>().AskWealthRanking();
        }

        [XLuaHotfix]
        public void ShowFirstMailBox()
        {
            MailModule module = Singleton<ModuleManager>.Instance.GetModule<MailModule>();
            // The flag is set even when there is no mail, so only the first call can ever open the
            // box. ShowFirstInformBox sets its flag only when it actually shows the box, so that
            // check repeats on each Show until informs exist.
            if (!GlobalConfig.IsFirstMailBoxShow && 0 < module.GetMailsCount())
            {
                Singleton<UIManager>.Instance.OpenWindow("UI/Mail/UIWndMailBox", null);
            }
            GlobalConfig.IsFirstMailBoxShow = true;
        }

        [XLuaHotfix]
        public void TryChangeNickName(string newNickname)
        {
            // Stored before sending so that OnRsq0x000602 can apply the name on success.
            m_newNickname = newNickname;
            loginServer.account.c2s.ChangeNickname changeNickname = new loginServer.account.c2s.ChangeNickname
            {
                nickName = newNickname
            };
            // The key must match the string that OnRsq0x000602 closes.
            UIAPI.ShowDoingWaitMessage("正在进入", "loginServer.account.c2s.ChangeNickname");
            Singleton<LoginOnlineManager>.Instance.SendWaitBack(1538u, PBSerializer.NSerialize(changeNickname), 1538u, OnRsq0x000602, OnlineUtils.InstanceOnFailAction("loginServer.account.c2s.ChangeNickname"), OnlineUtils.NormalTimtOut);
        }

        [XLuaHotfix]
        public void SendNetAskToNicknameList()
        {
            loginServer.account.c2s.GetNicknameList msg = new loginServer.account.c2s.GetNicknameList();
            // The key uses the s2c type name, and OnRsq0x000607 closes that same string.
            UIAPI.ShowDoingWaitMessage("正在请求", "loginServer.account.s2c.GetNicknameList");
            Singleton<LoginOnlineManager>.Instance.SendWaitBack(1543u, PBSerializer.NSerialize(msg), 1543u, OnRsq0x000607, OnlineUtils.InstanceOnFailAction("loginServer.account.s2c.GetNicknameList"), OnlineUtils.NormalTimtOut);
        }

        [XLuaHotfix]
        public void EnterGame(uint nodeID)
        {
            Singleton<ModuleManager>.Instance.ShowModule("BasicGameModule", m_siModule.GetNoteItemByNodeID(nodeID));
        }

        [XLuaHotfix]
        public void EnterClimbTower()
        {
            // Uses the fixed node id 110 instead of one supplied by the caller.
            Singleton<ModuleManager>.Instance.ShowModule("ClimbTowerGameModule", m_siModule.GetNoteItemByNodeID(110u));
        }

        [XLuaHotfix]
        private void ShowFirstInformBox()
        {
            MailModule module = Singleton<ModuleManager>.Instance.GetModule<MailModule>();
            if (!GlobalConfig.IsFirstInformBoxShow && module.GetInformsCount() > 0)
            {
                Singleton<UIManager>.Instance.OpenWindow("UI/Mail/UIWndInformBox", null);
                GlobalConfig.IsFirstInformBoxShow = true;
            }
        }

        [XLuaHotfix]
        private void ShowFirstChangeNickname()
        {
            TryToShowChangeFirstNickName();
        }

        [XLuaHotfix]
        private void TryToShowChangeFirstNickName()
        {
            loginServer.account.c2s.CheckNicknameCost msg = new loginServer.account.c2s.CheckNicknameCost();
            UIAPI.ShowDoingWaitMessage("正在请求", "loginServer.account.c2s.CheckNicknameCost");
            // Unlike the other requests, this one passes null as its failure action.
            Singleton<LoginOnlineManager>.Instance.SendWaitBack(1539u, PBSerializer.NSerialize(msg), 1539u, OnRsqHandleChangeFirstNickName, null, OnlineUtils.Never9999);
        }

        [XLuaHotfix]
        private void OpenChangeNicknameUI(loginServer.account.s2c.GetNicknameList getNicknameList)
        {
            // Unsubscribes first so that later list refreshes do not reopen the window. It opens
            // the window with m_getNicknameList, which OnRsq0x000607 assigns just before invoking
            // the event.
            OnRefreshNicknameListEvent.RemoveListener(OpenChangeNicknameUI);
            Singleton<UIManager>.Instance.OpenWindow("UI/Home/UIWndChangeNickname", m_getNicknameList);
        }

        [XLuaHotfix]
        private void OnRsq0x000602(byte[] bytes)
        {
            // The wait message is closed before parsing, so it goes away whatever code the reply
            // carries.
            UIAPI.CloseDoingWaitMessage("loginServer.account.c2s.ChangeNickname");
            loginServer.account.s2c.ChangeNickname changeNickname = PBSerializer.NDeserialize<loginServer.account.s2c.ChangeNickname>(bytes);
            DebugHelper.Log("OnRsq0x000602");
            if (loginServer.account.s2c.ChangeNickname.RetCode.RC_OK == changeNickname.code)
            {
                // On success, persists the first-nickname flag, copies the pending name into the
                // login user data, notifies user-data listeners and closes the change window.
                AppConfig.Value.HasFirstNickname = true;
                AppConfig.MarkFirstNickname();
                Singleton<LoginOnlineManager>.Instance.MainUserData.loginSuccess.nickName = m_newNickname;
                Singleton<LoginOnlineManager>.Instance.MainUserData.OnUserDataChangeEvent.Invoke();
                UIAPI.ShowNotifyMessage("请求成功");
                Singleton<UIManager>.Instance.CloseWindow("UI/Home/UIWndChangeNickname");
            }
            else
            {
                if (loginServer.account.s2c.ChangeNickname.RetCode.RC_STILL_IN_GAME == changeNickname.code)
                {
                    UIAPI.ShowNotifyMessage("修改失败，当前仍在游戏中");
                }
                else if (loginServer.account.s2c.ChangeNickname.RetCode.RC_INVALID_NICKNAME_LEN == changeNickname.code)
                {
                    UIAPI.ShowNotifyMessage("修改失败，昵称长度不能超过7个字");
                }
                else if (loginServer.account.s2c.ChangeNickname.RetCode.RC_NICKNAME_ALREADY_USED == changeNickname.code)
                {
                    UIAPI.ShowNotifyMessage("修改失败，昵称已被他人使用");
                }
                else if (loginServer.account.s2c.ChangeNickname.RetCode.RC_NOT_ENOUGH_SCORE == changeNickname.code)
                {
                    UIAPI.ShowNotifyMessage("修改失败，当前金币不足");
                }
                else if (loginServer.account.s2c.ChangeNickname.RetCode.RC_SENSITIVE_WORD_FOUND == changeNickname.code)
                {
                    UIAPI.ShowNotifyMessage("修改失败，昵称里含有非法字符");
                }
                else if (loginServer.account.s2c.ChangeNickname.RetCode.RC_SAME_NICKNAME == changeNickname.code)
                {
                    UIAPI.ShowNotifyMessage("修改失败，新昵称和旧昵称相同");
                }
                else
                {
                    UIAPI.ShowNotifyMessage("修改失败");
                }
                // After any failure notice, re-subscribes and refetches the list so the change
                // window opens again with a fresh list.
                OnRefreshNicknameListEvent.AddListener(OpenChangeNicknameUI);
                SendNetAskToNicknameList();
            }
        }

        [XLuaHotfix]
        private void OnRsqHandleChangeFirstNickName(byte[] bytes)
        {
            UIAPI.CloseDoingWaitMessage("loginServer.account.c2s.CheckNicknameCost");
            loginServer.account.s2c.CheckNicknameCost checkNicknameCost = PBSerializer.NDeserialize<loginServer.account.s2c.CheckNicknameCost>(bytes);
            DebugHelper.Log("OnRsq0x000603");
            // RC_OK leads to the change window. Any other code marks the first nickname as done
            // and opens nothing.
            if (loginServer.account.s2c.CheckNicknameCost.RetCode.RC_OK == checkNicknameCost.code)
            {
                OnRefreshNicknameListEvent.AddListener(OpenChangeNicknameUI);
                SendNetAskToNicknameList();
                return;
            }
            AppConfig.Value.HasFirstNickname = true;
            AppConfig.MarkFirstNickname();
        }

        [XLuaHotfix]
        private void OnRsq0x000607(byte[] bytes)
        {
            UIAPI.CloseDoingWaitMessage("loginServer.account.s2c.GetNicknameList");
            m_getNicknameList = PBSerializer.NDeserialize<loginServer.account.s2c.GetNicknameList>(bytes);
            // Keeps a reference to the reply's list rather than a copy of it. The event then
            // passes the whole reply.
            m_nicknameList = m_getNicknameList.nickName;
            DebugHelper.Log("OnRsq0x0x000607");
            OnRefreshNicknameListEvent.Invoke(m_getNicknameList);
        }
    }
}
