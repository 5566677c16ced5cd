/*
 * Handles the client side of signing in to the platform server. It connects, checks the phone
 * number and password, builds request packages and sends them with PBSerializer through the
 * PlatformServerOnlineManager singleton, showing a wait indicator tagged with a key string. Each
 * reply handler closes the indicator with the same key and deserializes the reply. On success it
 * stores the session ID, raises OnGetSessionIDEvent and then the event for that request with the
 * server's return code. ConnectPlatformServer attaches the connection callbacks, and phone logon
 * keeps the number and password in fields between validation and sending.
 */
using SysaRix;
using SysaRix.EG_Core.Utils;
using SysaRix.EG_Debuger;
using UnityEngine;
using ElmeTia.ClientServices;
using ElmeTia.GlobalUI;
using ElmeTia.Utils;
using ElmeTia.ConfigData;
using SysaRix.Codec;
using platformServer.login.c2s;

namespace ElmeTia.Module
{
    public class PlatformServerModule : BusinessModule
    {
        //默认的渠道ID配置
        public static int DefaultAppID = 2000;
        //请求验证码的时限/秒
        public static int GetCheckNumTimeInterval = 60;

        //on connected PlatformServer echo OgGetSessionID event
        public EGMessageEvent OnGetSessionIDEvent = new EGMessageEvent();
        /// <summary>
        /// Raised with the server's return code after every guest logon reply, whether it succeeded
        /// or failed. On success it comes after OnGetSessionIDEvent, so the session ID is already
        /// set.
        /// </summary>
        public EGMessageEvent<platformServer.login.s2c.GuestLogon.RetCode> OnRsqGuestLogonEvent = new EGMessageEvent<platformServer.login.s2c.GuestLogon.RetCode>();
        public EGMessageEvent<platformServer.login.s2c.PhoneLogon.RetCode> OnRsqPhoneLogonEvent = new EGMessageEvent<platformServer.login.s2c.PhoneLogon.RetCode> ();
        public EGMessageEvent<platformServer.login.s2c.PhoneRegister.RetCode> OnRsqRegisterEvent = new EGMessageEvent<platformServer.login.s2c.PhoneRegister.RetCode>();
        public EGMessageEvent<platformServer.login.s2c.ResetPwd.RetCode> OnRsqResetPwdEvent = new EGMessageEvent<platformServer.login.s2c.ResetPwd.RetCode>();
        /// <summary>
        /// Raised by OnRsq0x030110, so it fires both for replies to Logout and for logout messages
        /// the server pushes through the listener registered at logon.
        /// </summary>
        public EGMessageEvent OnRsqLogoutEvent = new EGMessageEvent();
        /// <summary>
        /// Set by ToPhoneLogon only after the number and password both pass validation, and read by
        /// AskPhoneLogon.
        /// </summary>
        private string m_phoneNum = "";
        /// <summary>
        /// Held as typed; it is encoded with GetEncodePWD only when AskPhoneLogon builds the
        /// package.
        /// </summary>
        private string m_pwd = "";
        /// <summary>
        /// Seconds since 1970 of the last successful check-number reply. It stays -1 until the
        /// first one.
        /// </summary>
        private double m_lastGetCheckNumStamp = -1;

        public void ConnectPlatformServer()
        {
            // This key pairs the indicator with the CloseDoingWaitMessage calls in
            // OnConnectSuccess, OnDisConnect and OnConnectTimeOut.
            UIAPI.ShowDoingWaitMessage("正在连接服务器", "<PlatformServer> Connect");

            // Attached before Connect, so whichever connection result Connect raises reaches a
            // handler here.
            AddLoginServerListeners();
            Singleton<PlatformServerOnlineManager>.Instance.Connect();
        }

        

        //转换验证码字符串到数字
        public int ParseCheckNum(string checkNumStr)
        {
            int checkNum = 0;
            // When parsing fails, the out value is left at 0. For example, "0123" gives 123, while
            // "12a", null, "" or a value too large for int all give 0.
            int.TryParse(checkNumStr, out checkNum);
            return checkNum;
        }

        //计算上次获取验证码是否已经超过时限
        public int GetTimePastAfterLastCheckNum()
        {
            // The subtraction happens in double and the result is rounded up. For example, stamp
            // 1000.0 and now 1042.3 give 42.3, which becomes 43. Before any successful request the
            // stamp is -1, so the result is a very large number that exceeds any wait interval.
            return Mathf.CeilToInt((float)(TimeUtils.GetTotalSecondsSince1970() - m_lastGetCheckNumStamp));
        }

        public void AddLisenterForOtherLoginWay()
        {
            // Registers the logout reply handler for message 196880u without sending anything. A
            // logout the server pushes on its own then clears the session. AskGuestLogon and
            // AskPhoneLogon make the same registration.
            Singleton<PlatformServerOnlineManager>.Instance.AddProtoLisenter(196880u, OnRsq0x030110, null, OnlineUtils.Never9999, false); //用来接收其他登录方式挤掉登录状态
        }

        public void ToGuestLogon()
        {
            // Guest logon takes no user input to validate. The device ID and version come from
            // GlobalConfig inside AskGuestLogon.
            AskGuestLogon();
        }

        public void ToPhoneLogon(string pPhoneNum, string pPWD)
        {
            //验证账户输入数据
            if (!AccountUtils.IsVaildPhoneNum(pPhoneNum))
            {
                UIAPI.ShowWndMsgBoxAuotClose("请输入有效的手机号");
                return;
            }
            if (!AccountUtils.IsVaildPWD(pPWD))
            {
                UIAPI.ShowWndMsgBoxAuotClose("请输入6~18位密码");
                return;
            }
            // Stored only after both checks pass, so AskPhoneLogon never sends a number or
            // password that was rejected here.
            m_phoneNum = pPhoneNum;
            m_pwd = pPWD;
            AskPhoneLogon();
        }

        //pAppID : 代码获取的BB的应用ID
        //pChannelID : 游戏的版本号
        public void PhoneRegister(string pDeviceID, int pAppID, string pChannelID, string pPhoneNum, string pPWD, int pCheckNum)
        {
            //验证账户输入数据
            if (!AccountUtils.IsVaildPhoneNum(pPhoneNum))
            {
                UIAPI.ShowWndMsgBoxAuotClose("请输入有效的手机号");
                return;
            }
            if (!AccountUtils.IsVaildPWD(pPWD))
            {
                UIAPI.ShowWndMsgBoxAuotClose("请输入6~18位密码");
                return;
            }

            // The key must match the one OnRsq0x030102 closes, or the wait indicator stays open.
            UIAPI.ShowDoingWaitMessage("正在请求", "platformServer.login.c2s.PhoneRegister");
            var phoneRegisterPackage = new platformServer.login.c2s.PhoneRegister()
            {
                machineID = pDeviceID,
                appID = pAppID,
                channelID = pChannelID,
                phoneNum = pPhoneNum,
                pwd = AccountUtils.GetEncodePWD(pPWD),
                checkNum = pCheckNum
            };

            // The request and the expected reply use the same message ID. The reply is routed to
            // OnRsq0x030102.
            Singleton<PlatformServerOnlineManager>.Instance.SendWaitBack(196866u, PBSerializer.NSerialize(phoneRegisterPackage), 196866u, OnRsq0x030102, OnlineUtils.InstanceOnFailAction("platformServer.login.c2s.PhoneRegister"), OnlineUtils.NormalTimtOut);
        }

        /// <summary>
        /// Only the phone number is validated here. pUseType and the device, app and channel values
        /// are passed to the server unchanged.
        /// </summary>
        public void GetCheckNum(string pPhoneNum, string pDeviceID, int pAppID, string pChannelID, int pUseType)
        {
            //验证账户输入数据
            if (!AccountUtils.IsVaildPhoneNum(pPhoneNum))
            {
                UIAPI.ShowWndMsgBoxAuotClose("请输入有效的手机号");
                return;
            }
            UIAPI.ShowDoingWaitMessage("正在请求", "platformServer.login.c2s.GetCheckNum");

            var getCheckNumPackage = new platformServer.login.c2s.GetCheckNum()
            {
                phoneNum = pPhoneNum,
                machineID = pDeviceID,
                appID = pAppID,
                channelID = pChannelID,
                useType = pUseType
            };
            // OnRsq0x030103 records the time of a successful reply, which
            // GetTimePastAfterLastCheckNum measures from.
            Singleton<PlatformServerOnlineManager>.Instance.SendWaitBack(196867u, PBSerializer.NSerialize(getCheckNumPackage), 196867u, OnRsq0x030103, OnlineUtils.InstanceOnFailAction("platformServer.login.c2s.GetCheckNum"), OnlineUtils.NormalTimtOut);
        }

        public void ResetPwd(string pPhoneNum, string pDeviceID, int pAppID, string pChannelID, string pNewPWD, int pCheckNum)
        {
            //验证账户输入数据
            if (!AccountUtils.IsVaildPhoneNum(pPhoneNum))
            {
                UIAPI.ShowWndMsgBoxAuotClose("请输入有效的手机号");
                return;
            }
            // The new password faces the same check as at registration and logon.
            if (!AccountUtils.IsVaildPWD(pNewPWD))
            {
                UIAPI.ShowWndMsgBoxAuotClose("请输入6~18位密码");
                return;
            }
            UIAPI.ShowDoingWaitMessage("正在请求", "platformServer.login.c2s.ResetPwd");

            var resetPwdPackage = new platformServer.login.c2s.ResetPwd()
            {
                phoneNum = pPhoneNum,
                machineID = pDeviceID,
                appID = pAppID,
                channelID = pChannelID,
                pwd = AccountUtils.GetEncodePWD(pNewPWD),
                checkNum = pCheckNum
            };
            Singleton<PlatformServerOnlineManager>.Instance.SendWaitBack(196868u, PBSerializer.NSerialize(resetPwdPackage), 196868u, OnRsq0x030104, OnlineUtils.InstanceOnFailAction("platformServer.login.c2s.ResetPwd"), OnlineUtils.NormalTimtOut);
        }

        public void Logout()
        {
            // Logout sends an empty package with no validation.
            UIAPI.ShowDoingWaitMessage("正在请求", "platformServer.login.c2s.Logout");

            var logoutPackage = new platformServer.login.c2s.Logout();
            // The reply goes to OnRsq0x030110, the same handler used for logouts pushed by the
            // server.
            Singleton<PlatformServerOnlineManager>.Instance.SendWaitBack(196880u, PBSerializer.NSerialize(logoutPackage), 196880u, OnRsq0x030110, OnlineUtils.InstanceOnFailAction("platformServer.login.c2s.Logout"), OnlineUtils.NormalTimtOut);
        }

        private void AddLoginServerListeners()
        {
            // Connection timeout, disconnect and success each get a handler.
            // RemoveLoginServerListeners detaches exactly these three.
            Singleton<PlatformServerOnlineManager>.Instance.OnConnectTimeOutEvent.AddListener(OnConnectTimeOut);
            Singleton<PlatformServerOnlineManager>.Instance.OnDisConnectEvent.AddListener(OnDisConnect);
			Singleton<PlatformServerOnlineManager>.Instance.OnConnectSuccessEvent.AddListener(OnConnectSuccess);
        }

        private void RemoveLoginServerListeners()
        {
            Singleton<PlatformServerOnlineManager>.Instance.OnConnectTimeOutEvent.RemoveListener(OnConnectTimeOut);
            Singleton<PlatformServerOnlineManager>.Instance.OnDisConnectEvent.RemoveListener(OnDisConnect);
			Singleton<PlatformServerOnlineManager>.Instance.OnConnectSuccessEvent.RemoveListener(OnConnectSuccess);
        }

		/// <summary>
		/// 连接成功
		/// </summary>
		private void OnConnectSuccess()
		{
			// Only the connect indicator is closed. Logon requests are sent separately by callers.
			UIAPI.CloseDoingWaitMessage("<PlatformServer> Connect");
		}

		/// <summary>
		/// 断开连接
		/// </summary>
		private void OnDisConnect()
        {
            UIAPI.CloseDoingWaitMessage("<PlatformServer> Connect");
            // After closing the connect indicator, every other open wait indicator is also closed,
            // so none stays behind the dialog.
            UIAPI.ForceCloseAllDoingWaitMessage();

            // Clicking the dialog calls OnWndClick_DisConnect.
            UIAPI.ShowWndMsgBox("已经失去了和服务器的连接，需要重新登录", OnWndClick_DisConnect);
        }

        private void OnWndClick_DisConnect(int value)
        {
            // The clicked value is ignored, so any button leads to LoginModule.ToReLogin.
            Singleton<ModuleManager>.Instance.GetModule<LoginModule>().ToReLogin();
        }

        private void OnConnectTimeOut()
        {
            UIAPI.CloseDoingWaitMessage("<PlatformServer> Connect");
            // A timeout goes through the same re-login path as a disconnect, but it does not
            // force-close other wait indicators.
            UIAPI.ShowWndMsgBox("连接服务器超时", OnWndClick_DisConnect);
        }

        //AskGuestLogon for other connect event!!!!!!!!!!!!!!!!!!!!!!!
        private void AskGuestLogon()
        {
            // Detaches itself in case it was attached as a connect-success listener, so a later
            // reconnect does not send a second guest logon.
            Singleton<PlatformServerOnlineManager>.Instance.OnConnectSuccessEvent.RemoveListener(AskGuestLogon);  
            UIAPI.ShowDoingWaitMessage("正在请求", "platformServer.login.c2s.GuestLogon");

            var guestLogonPackage = new platformServer.login.c2s.GuestLogon()
            {
                machineID = GlobalConfig.GetDeviceID(),
                appID = DefaultAppID,
                channelID = GlobalConfig.GetMixAppVersion()
            };

            // Registered at every logon so that a logout pushed by the server is handled.
            Singleton<PlatformServerOnlineManager>.Instance.AddProtoLisenter(196880u, OnRsq0x030110, null, OnlineUtils.Never9999, false); //用来接收其他登录方式挤掉登录状态

            Singleton<PlatformServerOnlineManager>.Instance.SendWaitBack(196864u, PBSerializer.NSerialize(guestLogonPackage), 196864u, OnRsq0x030100, OnlineUtils.InstanceOnFailAction("platformServer.login.c2s.GuestLogon"), OnlineUtils.NormalTimtOut);
        }

        private void AskPhoneLogon()
        {
            UIAPI.ShowDoingWaitMessage("正在请求", "platformServer.login.c2s.PhoneLogon");

            var PhoneLogonPackage = new platformServer.login.c2s.PhoneLogon()
            {
                machineID = GlobalConfig.GetDeviceID(),
                appID = DefaultAppID,
                channelID = GlobalConfig.GetMixAppVersion(), 
                phoneNum = m_phoneNum,
                pwd = AccountUtils.GetEncodePWD(m_pwd)
            };

            Singleton<PlatformServerOnlineManager>.Instance.AddProtoLisenter(196880u, OnRsq0x030110, null, OnlineUtils.Never9999, false); //用来接收其他登录方式挤掉登录状态

            Singleton<PlatformServerOnlineManager>.Instance.SendWaitBack(196865u, PBSerializer.NSerialize(PhoneLogonPackage), 196865u, OnRsq0x030101, OnlineUtils.InstanceOnFailAction("platformServer.login.c2s.PhoneLogon"), OnlineUtils.NormalTimtOut);
        }

        private void OnRsq0x030100(byte[] bytes)
        {
            UIAPI.CloseDoingWaitMessage("platformServer.login.c2s.GuestLogon");

            var guestLogonPackage = PBSerializer.NDeserialize<platformServer.login.s2c.GuestLogon>(bytes);
            DebugHelper.Log("OnRsq0x030100, RetCode : {0}", guestLogonPackage.code);
            // On failure, only the server's message is shown and the stored session ID is left
            // alone. The return-code event below is still raised.
            if (platformServer.login.s2c.GuestLogon.RetCode.RC_OK != guestLogonPackage.code)
            {
                UIAPI.ShowNotifyMessage(guestLogonPackage.msg);
            }
            else
            {
                // The session ID is stored before the event fires, so its listeners can already
                // use the new session.
                Singleton<PlatformServerOnlineManager>.Instance.SetSessionID(guestLogonPackage.sessionID);
                OnGetSessionIDEvent.Invoke();
            } 
            
            // Raised in both branches, so subscribers must check the code themselves.
            OnRsqGuestLogonEvent.Invoke(guestLogonPackage.code);
        }

        

        private void OnRsq0x030101(byte[] bytes)
        {
            UIAPI.CloseDoingWaitMessage("platformServer.login.c2s.PhoneLogon");

            var phoneLogonPackage = PBSerializer.NDeserialize<platformServer.login.s2c.PhoneLogon>(bytes);
            DebugHelper.Log("OnRsq0x030101, RetCode : {0}", phoneLogonPackage.code);
            // This follows the same pattern as the guest reply: on failure only the message is
            // shown, on success the session ID is set and OnGetSessionIDEvent is raised.
            if (platformServer.login.s2c.PhoneLogon.RetCode.RC_OK != phoneLogonPackage.code)
            {
                UIAPI.ShowNotifyMessage(phoneLogonPackage.msg);
            }
            else
            {
                Singleton<PlatformServerOnlineManager>.Instance.SetSessionID(phoneLogonPackage.sessionID);             
                OnGetSessionIDEvent.Invoke();
            }

            OnRsqPhoneLogonEvent.Invoke(phoneLogonPackage.code);
        }

        private void OnRsq0x030102(byte[] bytes)
        {
            UIAPI.CloseDoingWaitMessage("platformServer.login.c2s.PhoneRegister");

            var phoneRegisterPackage = PBSerializer.NDeserialize<platformServer.login.s2c.PhoneRegister>(bytes);
            DebugHelper.Log("OnRsq0x030102, RetCode : {0}", phoneRegisterPackage.code);
            if (platformServer.login.s2c.PhoneRegister.RetCode.RC_OK != phoneRegisterPackage.code)
            {
                UIAPI.ShowNotifyMessage(phoneRegisterPackage.msg);
            }
            else
            {
                // Unlike logon, a successful register also shows the server's message before
                // storing the session ID.
                UIAPI.ShowNotifyMessage(phoneRegisterPackage.msg);
                Singleton<PlatformServerOnlineManager>.Instance.SetSessionID(phoneRegisterPackage.sessionID);
                OnGetSessionIDEvent.Invoke();
            }

            OnRsqRegisterEvent.Invoke(phoneRegisterPackage.code);
        }

        private void OnRsq0x030103(byte[] bytes)
        {
            UIAPI.CloseDoingWaitMessage("platformServer.login.c2s.GetCheckNum");

            var getCheckNumPackage = PBSerializer.NDeserialize<platformServer.login.s2c.GetCheckNum>(bytes);
            DebugHelper.Log("OnRsq0x030103, RetCode : {0}", getCheckNumPackage.code);
            // This reply raises no event of its own. Callers only see the message and the
            // timestamp change.
            if (platformServer.login.s2c.GetCheckNum.RetCode.RC_OK != getCheckNumPackage.code)
            {
                UIAPI.ShowNotifyMessage(getCheckNumPackage.msg);
            }
            else
            {
                UIAPI.ShowNotifyMessage(getCheckNumPackage.msg);
                // The timestamp is stamped only on success, so a failed request does not restart
                // the countdown.
                m_lastGetCheckNumStamp = TimeUtils.GetTotalSecondsSince1970();
            }
        }

        private void OnRsq0x030104(byte[] bytes)
        {
            UIAPI.CloseDoingWaitMessage("platformServer.login.c2s.ResetPwd");

            var resetPwdPackage = PBSerializer.NDeserialize<platformServer.login.s2c.ResetPwd>(bytes);
            DebugHelper.Log("OnRsq0x030104, RetCode : {0}", resetPwdPackage.code);
            if (platformServer.login.s2c.ResetPwd.RetCode.RC_OK != resetPwdPackage.code)
            {
                UIAPI.ShowNotifyMessage(resetPwdPackage.msg);
            }
            else
            {
                UIAPI.ShowNotifyMessage(resetPwdPackage.msg);
                // A successful reset also signs the user in by storing the returned session ID.
                Singleton<PlatformServerOnlineManager>.Instance.SetSessionID(resetPwdPackage.sessionID);
                OnGetSessionIDEvent.Invoke();
            }

            OnRsqResetPwdEvent.Invoke(resetPwdPackage.code);
        }

        private void OnRsq0x030110(byte[] bytes)
        {
            // The Logout wait key is closed even when the reply was pushed by the server and not
            // requested by Logout.
            UIAPI.CloseDoingWaitMessage("platformServer.login.c2s.Logout");

            var logoutPackage = PBSerializer.NDeserialize<platformServer.login.s2c.Logout>(bytes);
            DebugHelper.Log("OnRsq0x030110, RetCode : {0}", logoutPackage.code);
            // The session ID is cleared and the manager's Clear is called whatever the return code
            // is. Only after that are listeners notified.
            Singleton<PlatformServerOnlineManager>.Instance.SetSessionID("");
            Singleton<PlatformServerOnlineManager>.Instance.Clear();
            
            OnRsqLogoutEvent.Invoke();
        }
    }

}
