/*
 * Drives login to the login server and the screens around it. Account and guest login first get a
 * session from the platform server when none is held, then resume in ToLogin through
 * OnGetSessionIDEvent. ToLogin closes the platform connection and, depending on the login server's
 * state, connects and waits for OnConnectSuccessEvent or calls AskLogin at once. AskLogin
 * registers the push handlers for logout and score, starts other modules' listeners and sends the
 * Login message. OnLoginRsp stores the result or, on error, clears all three online managers.
 * Disconnects and server logouts lead through a message box to ToReLogin, which resets the session
 * and the connections and reopens the login page.
 */
namespace ElmeTia.Module {
    using loginServer.login.c2s;
    using loginServer.login.s2c;
    using ElmeTia.ClientServices;
    using SysaRix;
    using SysaRix.EG_Unity.UI;
    using SysaRix.Codec;
    using UnityEngine;
    using SysaRix.EG_Core.Utils;
    using loginServer.account.s2c;
    using ElmeTia.Utils;
    using ElmeTia.GlobalUI;
    using ElmeTia.ConfigData;
    using SysaRix.EG_Debuger;
    using SysaRix.EG_Core;

    public class LoginModule : BusinessModule {
        /// <summary>
        /// Opens the login background and page; base.Show is not called here.
        /// </summary>
        public override void Show(object arg) {
            Singleton<ViewFactoryHelpManager>.Instance.ShowSceneBG("SceneBG_Login");
            Singleton<UIManager>.Instance.OpenPage("UI/Login/UILoginPage");
        }

        private void rt(object P0) {
            base.Show(P0);
        }
        // 按账号登录
        public void ToAccountLogin() {
            // With no session the flow pauses; OnRsqGetSessionID resumes it once the account
            // window yields a session.
            if (Singleton<PlatformServerOnlineManager>.Instance.IsSessionIDEmpty()) {
                // OnRsqGetSessionID removes this listener the first time it fires, so each
                // subscription resumes login once.
                Singleton<ModuleManager>.Instance.GetModule<PlatformServerModule>().OnGetSessionIDEvent.AddListener(OnRsqGetSessionID);
                Singleton<UIManager>.Instance.OpenWindow("UI/PlatformServer/UIWndAccountLogin");
            }
            else {
                ToLogin();
            }
        }
        // 以游客身份登录
        public void ToGuestLogin() {
            if (Singleton<PlatformServerOnlineManager>.Instance.IsSessionIDEmpty()) {
                Singleton<ModuleManager>.Instance.GetModule<PlatformServerModule>().OnGetSessionIDEvent.AddListener(OnRsqGetSessionID);
                // Same pause as account login, except the guest logon request is sent directly
                // instead of opening a window.
                Singleton<ModuleManager>.Instance.GetModule<PlatformServerModule>().ToGuestLogon();
            }
            else {
                ToLogin();
            }
        }

        public void ToLogin()
        {
            // The platform connection is closed first; AskLogin still reads the session id that
            // PlatformServerOnlineManager keeps.
            Singleton<PlatformServerOnlineManager>.Instance.CloseConnect();

            // While an attempt is in progress, a repeat call returns without attaching a second
            // AskLogin listener.
            if (NetManager.ConnectType.TryConnecting == Singleton<LoginOnlineManager>.Instance.GetConnectState()) {
                return;
            }
            else if (NetManager.ConnectType.Closed == Singleton<LoginOnlineManager>.Instance.GetConnectState()) {
                // AskLogin is attached before Connect so it runs when the connection succeeds; it
                // then removes itself.
                Singleton<LoginOnlineManager>.Instance.OnConnectSuccessEvent.AddListener(AskLogin);
                ConnectLoginServer();
            }
            else if (NetManager.ConnectType.Connecting == Singleton<LoginOnlineManager>.Instance.GetConnectState()) {
                // In the Connecting state the login request is sent at once, without waiting for a
                // connect event.
                AskLogin();
            }
        }
        // 重新登录
        public void ToReLogin() {
            MessageCenterExtensions.PostTypeMessage("GlobalMsg.MSG_ShutDownGameplay");
            // Clearing the session id makes the next ToAccountLogin or ToGuestLogin fetch a new
            // one, since both check IsSessionIDEmpty.
            Singleton<PlatformServerOnlineManager>.Instance.SetSessionID("");
            ClearNetLink();
            Singleton<PlatformServerOnlineManager>.Instance.Init();
            Singleton<LoginOnlineManager>.Instance.Init();

            Show(null);
        }

        /// <summary>
        /// Added on every ConnectLoginServer call; RemoveLoginServerListeners detaches the same
        /// three handlers.
        /// </summary>
        void AddLoginServerListeners() {
            Singleton<LoginOnlineManager>.Instance.OnConnectTimeOutEvent.AddListener(OnConnectTimeOut);

            Singleton<LoginOnlineManager>.Instance.OnDisConnectEvent.AddListener(OnDisConnect);

            Singleton<LoginOnlineManager>.Instance.OnConnectSuccessEvent.AddListener(OnConnectSuccess);
        }
        void RemoveLoginServerListeners() {
            Singleton<LoginOnlineManager>.Instance.OnConnectTimeOutEvent.RemoveListener(OnConnectTimeOut);

            Singleton<LoginOnlineManager>.Instance.OnDisConnectEvent.RemoveListener(OnDisConnect);

            Singleton<LoginOnlineManager>.Instance.OnConnectSuccessEvent.RemoveListener(OnConnectSuccess);
        }

        void ConnectLoginServer() {
            // This key is closed by the success, disconnect and timeout handlers alike.
            UIAPI.ShowDoingWaitMessage("正在连接服务器", "<loginServer> Connect");
            // 监听
            AddLoginServerListeners();
            Singleton<LoginOnlineManager>.Instance.Connect();
        }

        void OnConnectSuccess() {
            UIAPI.CloseDoingWaitMessage("<loginServer> Connect");
        }

        void OnDisConnect() {
            UIAPI.CloseDoingWaitMessage("<loginServer> Connect");
            // After the connect wait, every other pending wait message is forced closed as well,
            // because no reply can arrive on the lost link.
            UIAPI.ForceCloseAllDoingWaitMessage();
            UIAPI.ShowWndMsgBox("已经失去了和服务器的连接，需要重新登录", OnWndClick_DisConnect);
        }

        /// <summary>
        /// Any button value leads to a full relogin.
        /// </summary>
        void OnWndClick_DisConnect(int value) {
            ToReLogin();
        }

        void OnConnectTimeOut() {
            UIAPI.CloseDoingWaitMessage("<loginServer> Connect");
            UIAPI.ShowWndMsgBoxAuotClose("连接服务器超时");
        }

        void ClearNetLink() {
            Singleton<GameServerOnlineManager>.Instance.Clear();
            Singleton<PlatformServerOnlineManager>.Instance.Clear();
            Singleton<LoginOnlineManager>.Instance.Clear();
        }

        void AskLogin() {
            // Removes itself first, so a later connect success sends login again only if ToLogin
            // attaches it again.
            Singleton<LoginOnlineManager>.Instance.OnConnectSuccessEvent.RemoveListener(AskLogin);
            Singleton<LoginOnlineManager>.Instance.MainUserData.SetLoginSuccess(null);
            loginServer.login.c2s.Login login = new loginServer.login.c2s.Login {
                session = Singleton<PlatformServerOnlineManager>.Instance.SessionID,
                nickName = GlobalConfig.TEST_NickName,
                machineID = GlobalConfig.GetDeviceID(),
            };
            // The logout and score-update handlers are registered on every login attempt, before
            // the request is sent.
            Singleton<LoginOnlineManager>.Instance.AddProtoLisenter(257u, OnRsq0x000101, null, OnlineUtils.Never9999, true);
            Singleton<LoginOnlineManager>.Instance.AddProtoLisenter(258u, OnRsq0x000102, null, OnlineUtils.Never9999, false);

            // Other modules attach their listeners here, once AskLogin runs on a usable
            // connection.
            Singleton<ModuleManager>.Instance.GetModule<LoginAccountModule>().AddLisenters();
            Singleton<ModuleManager>.Instance.GetModule<MailModule>().AddLisenters();
            Singleton<ModuleManager>.Instance.GetModule<StoreModule>().AddLisenters();
            Singleton<ModuleManager>.Instance.GetModule<BagItemModule>().StartUp();
            Singleton<ModuleManager>.Instance.GetModule<ServerInfoModule>().StartUp();
            

            UIAPI.ShowDoingWaitMessage("正在登录游戏", "loginServer.login.s2c.Login");

            // Unlike the account requests, no fail action is given; only OnLoginRsp handles the
            // reply.
            Singleton<LoginOnlineManager>.Instance.SendWaitBack(256u, PBSerializer.NSerialize(login),
                256u, 
                OnLoginRsp, null, OnlineUtils.Never9999);
        }

        void OnRsqGetSessionID() {
            Singleton<ModuleManager>.Instance.GetModule<PlatformServerModule>().OnGetSessionIDEvent.RemoveListener(OnRsqGetSessionID);
            ToLogin();
        }

        /// <summary>
        /// Shows the logout code's name in a box; any click on it triggers ToReLogin.
        /// </summary>
        void OnLogout(Logout.RetCode retCode) {
            UIAPI.ForceCloseAllDoingWaitMessage();
            UIAPI.ShowWndMsgBox(retCode.ToString(), OnWndClick_DisConnect);
        }

        void OnLoginRsp(byte[] bytes) {
            loginServer.login.s2c.Login response = PBSerializer.NDeserialize<loginServer.login.s2c.Login>(bytes);
            DebugHelper.Log("Login Rsq, RetCode : {0}, Msg : {1}", response.code, response.msg);
            UIAPI.CloseDoingWaitMessage("loginServer.login.s2c.Login");


            if (response.data != null) {
                Singleton<LoginOnlineManager>.Instance.MainUserData.SetLoginSuccess(response.data);
            }

            if (loginServer.login.s2c.Login.RetCode.RC_OK == response.code) {
                Singleton<LoginOnlineManager>.Instance.MainUserData.SetLoginSuccess(response.data);
            }
            else {
                // On any code other than RC_OK, every wait message is closed and the message is
                // shown with the code's name.
                UIAPI.ForceCloseAllDoingWaitMessage();
                UIAPI.ShowWndMsgBoxAuotClose(string.Format("{0}, 错误代码：{1}", 
                    response.msg, response.code.ToString()));

                // Only an invalid session clears the session id, so the next attempt fetches a new
                // one; other errors keep it.
                if (loginServer.login.s2c.Login.RetCode.RC_INVALID_SESSION == response.code) {
                    Singleton<PlatformServerOnlineManager>.Instance.SetSessionID("");
                }
                // All three online managers are cleared on any failed code.
                ClearNetLink();
            }
        }

        void OnRsq0x000101(byte[] bytes) {
            Logout response = PBSerializer.NDeserialize<Logout>(bytes);
            DebugHelper.Log("Rsq 101  Logout, RetCode : {0}", response.code);
            // Server logouts directly 
            OnLogout(response.code);
        }

        void OnRsq0x000102(byte[] bytes) {
            DebugHelper.Log("OnRsq0x000102");
            loginServer.login.s2c.ScoreInfo response = PBSerializer.NDeserialize<loginServer.login.s2c.ScoreInfo>(bytes);
            DebugHelper.Log("OnRsq0x000102, Score : {0}, Present : {1}, MemberOrder : {2}, InsureScore : {3}", response.score, response.present, response.memberOrder, response.insureScore);
            Singleton<LoginOnlineManager>.Instance.MainUserData.SetScoreInfo(response);

            // Subscribers are notified only after the score info is stored, so readers of
            // MainUserData see the new values.
            Singleton<LoginOnlineManager>.Instance.MainUserData.OnUserDataChangeEvent.Invoke();
        }
    }
}
