/*
 * Handles the account-binding exchange with the login server: binding a phone number, requesting a
 * verification code, and receiving binding info that the server pushes. Each request is checked
 * locally, shown with a keyed wait message, serialized, and sent through the shared
 * LoginOnlineManager with a reply handler. Each handler deserializes the reply, closes the wait
 * message with the same key, updates module state and raises a public event. The pushed binding
 * info is cached and read by IsUserBind and GetUserBindPhoneNum, but it is only handled once
 * AddLisenters has registered its listener.
 */
namespace ElmeTia.Module {
    using loginServer.account.c2s;
    using loginServer.account.s2c;

    using ElmeTia.Utils;
    using ElmeTia.ClientServices;
    using ElmeTia.GlobalUI;
    using SysaRix;
    using SysaRix.Codec;
    using SysaRix.EG_Core.Utils;
    using SysaRix.EG_Core;
    using SysaRix.EG_Debuger;
    using UnityEngine;

    public class LoginAccountModule : BusinessModule {
        /// <summary>
        /// Raised by OnRsq0x00060A with every reply code, error or not, after the wait message has
        /// closed.
        /// </summary>
        public EGMessageEvent<loginServer.account.s2c.GetCheckNum.RetCode> OnRsqGetCheckNumEvent = new EGMessageEvent<loginServer.account.s2c.GetCheckNum.RetCode>();
        public EGMessageEvent<loginServer.account.s2c.UserBindingInfo> OnRsqUserBindingInfoEvent = new EGMessageEvent<loginServer.account.s2c.UserBindingInfo>();
        public EGMessageEvent<loginServer.account.s2c.BindingPhone.RetCode> OnRsqBindingPhoneEvent = new EGMessageEvent<loginServer.account.s2c.BindingPhone.RetCode>();
        /// <summary>
        /// Null until the server pushes binding info or SetUserBindingInfo is called; both readers
        /// treat null as unbound.
        /// </summary>
        private loginServer.account.s2c.UserBindingInfo m_userBindingInfo;
        /// <summary>
        /// Seconds since 1970, set only by a non-error check-number reply; -1 means no such reply
        /// has arrived yet.
        /// </summary>
        private double m_lastGetCheckNumStamp = -1;
        
        
        // 监听
        public void AddLisenters() {
            // Registers the handler for server-pushed binding info; LoginModule.AskLogin calls
            // this on each login attempt.
            Singleton<LoginOnlineManager>.Instance.AddProtoLisenter(1545u, OnRsq0x000609, null, OnlineUtils.Never9999, false);
        }


        public bool IsUserBind() {
            if (null == m_userBindingInfo) {
                return false;
            }
            // A cached record whose bindingType is NONE counts as unbound, the same as having no
            // record.
            if ((int)loginServer.account.s2c.UserBindingInfo.BindingType.NONE == m_userBindingInfo.bindingType) {
                return false;
            }
            return true;
        }

        public string GetUserBindPhoneNum() {
            if (null == m_userBindingInfo) {
                return "";
            }
            // Only a missing record maps to an empty string; a present record's phone number is
            // returned as received.
            return m_userBindingInfo.phoneNum;
        }

        public int GetTimePastAfterLastCheckNum() {
            // Before any successful code request the stamp is -1, so the result is about the
            // current epoch seconds plus one. Example: now 1000.2, stamp 990 gives 10.2, rounded
            // up to 11.
            return Mathf.CeilToInt((float)(TimeUtils.GetTotalSecondsSince1970() - m_lastGetCheckNumStamp));
        }

        public void SetUserBindingInfo(loginServer.account.s2c.UserBindingInfo userBindingInfo) {
            m_userBindingInfo = userBindingInfo;
        }

        /// <summary>
        /// Returns false after an auto-closing message when a local check fails, and nothing is
        /// sent. True only means the request went out; the outcome arrives through
        /// OnRsqBindingPhoneEvent.
        /// </summary>
        public bool BindingPhone(string pPhoneNum, string pPWD, int pCheckNum) {
            if (!AccountUtils.IsVaildPhoneNum(pPhoneNum)) {
                UIAPI.ShowWndMsgBoxAuotClose("请输入有效的手机号");
                return false;
            }
            if (!AccountUtils.IsVaildPWD(pPWD)) {
                UIAPI.ShowWndMsgBoxAuotClose("请输入6~18位密码");
                return false;
            }

            // This key must match the one OnRsq0x000608 closes, or the wait indicator stays up.
            UIAPI.ShowDoingWaitMessage("正在请求", "loginServer.account.c2s.BindingPhone");

            loginServer.account.c2s.BindingPhone request = new loginServer.account.c2s.BindingPhone {
                phoneNum = pPhoneNum,
                pwd = AccountUtils.GetEncodePWD(pPWD),
                checkNum = pCheckNum,
            };

            // Request and expected reply share one id; on failure or timeout, the fail action
            // built for this request name runs instead of OnRsq0x000608.
            Singleton<LoginOnlineManager>.Instance.SendWaitBack(1544u, PBSerializer.NSerialize(request),
                1544u, OnRsq0x000608, OnlineUtils.InstanceOnFailAction("loginServer.account.c2s.BindingPhone"), OnlineUtils.NormalTimtOut);

            return true;
        }

        public bool GetCheckNum(string pPhoneNum) {
            if (!AccountUtils.IsVaildPhoneNum(pPhoneNum)) {
                UIAPI.ShowWndMsgBoxAuotClose("请输入有效的手机号");
                return false;
            }

            UIAPI.ShowDoingWaitMessage("正在请求", "loginServer.account.c2s.GetCheckNum");

            loginServer.account.c2s.GetCheckNum request = new loginServer.account.c2s.GetCheckNum {
                phoneNum = pPhoneNum,
            };


            // Works like BindingPhone, with OnRsq0x00060A as the reply handler and its own wait
            // key.
            Singleton<LoginOnlineManager>.Instance.SendWaitBack(1546u, PBSerializer.NSerialize(request),
                1546u, OnRsq0x00060A, OnlineUtils.InstanceOnFailAction("loginServer.account.c2s.GetCheckNum"), OnlineUtils.NormalTimtOut);

            return true;
        }

        void OnRsq0x000608(byte[] bytes) {
            loginServer.account.s2c.BindingPhone response = PBSerializer.NDeserialize<loginServer.account.s2c.BindingPhone>(bytes);
            DebugHelper.Log("OnRsq0x000608, code : {0}, msg : {1}", response.code, response.msg);

            UIAPI.CloseDoingWaitMessage("loginServer.account.c2s.BindingPhone");

            // Only RC_ERROR shows the server's message; the event below fires for every code.
            if (loginServer.account.s2c.BindingPhone.RetCode.RC_ERROR == response.code) {
                UIAPI.ShowNotifyMessage(response.msg);
            }
            OnRsqBindingPhoneEvent.Invoke(response.code);
        }

        void OnRsq0x000609(byte[] bytes) {
            loginServer.account.s2c.UserBindingInfo response = PBSerializer.NDeserialize<loginServer.account.s2c.UserBindingInfo>(bytes);
            DebugHelper.Log("OnRsq0x000609, type : {0}, phone : {1}", response.bindingType, response.phoneNum);

            // Replaces any earlier record, including one set through SetUserBindingInfo.
            m_userBindingInfo = response;

            OnRsqUserBindingInfoEvent.Invoke(m_userBindingInfo);
        }

        void OnRsq0x00060A(byte[] bytes) {
            loginServer.account.s2c.GetCheckNum response = PBSerializer.NDeserialize<loginServer.account.s2c.GetCheckNum>(bytes);
            DebugHelper.Log("OnRsq0x00060A, code : {0}, msg : {1}", response.code, response.msg);

            UIAPI.CloseDoingWaitMessage("loginServer.account.c2s.GetCheckNum");

            if (loginServer.account.s2c.GetCheckNum.RetCode.RC_ERROR == response.code) {
                UIAPI.ShowNotifyMessage(string.Format("{0} : {1}", "请求失败", response.msg));
            }
            else {
                // Only a non-error reply restarts the time that GetTimePastAfterLastCheckNum
                // measures; a failed request leaves the previous stamp.
                m_lastGetCheckNumStamp = TimeUtils.GetTotalSecondsSince1970();
            }

            OnRsqGetCheckNumEvent.Invoke(response.code);
        }
    }
}
