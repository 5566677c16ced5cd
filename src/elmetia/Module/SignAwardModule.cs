/*
 * Client side of sign-in awards: it fetches the award config and the player's sign records and
 * sends sign requests. Each reply raises an event so listeners can refresh. Config and record
 * replies are cached in m_signConfig and m_mySignInfo. The query helpers read those caches and
 * fall back to defaults while they are null, so they give real answers only after the matching
 * event has fired. Requests use the same pattern of wait message key, shared request and reply
 * code, and handler that closes the message.
 */
using System.Collections.Generic;
using SysaRix;
using SysaRix.Codec;
using SysaRix.EG_Debuger;
using ElmeTia.ClientServices;
using ElmeTia.GlobalUI;
using ElmeTia.Utils;
using loginServer.exchange.c2s;
using loginServer.exchange.s2c;
namespace ElmeTia.Module
{
    public class SignAwardModule : BusinessModule
    {
        /// <summary>
        /// Null until the 0x000413 reply arrives.
        /// </summary>
        public loginServer.exchange.s2c.SignConfig SignConfig
        {
            get
            {
                return this.m_signConfig;
            }
        }

        /// <summary>
        /// Raised with no payload once m_signConfig has been set.
        /// </summary>
        public EGMessageEvent OnRsqAskSignConfigEvent = new EGMessageEvent();

        public EGMessageEvent OnRsqAskMySignInfoEvent = new EGMessageEvent();

        /// <summary>
        /// Carries the raw DoSign reply. Neither cache is updated on signing, so listeners check
        /// the code themselves and can call AskMySignInfo to refresh.
        /// </summary>
        public EGMessageEvent<loginServer.exchange.s2c.DoSign> OnRsqDoSignEvent = new EGMessageEvent<loginServer.exchange.s2c.DoSign>();



        public void AskSignConfig()
        {
            UIAPI.ShowDoingWaitMessage("正在请求", "loginServer.exchange.c2s.SignConfig");

            loginServer.exchange.c2s.SignConfig iSignConfig = new loginServer.exchange.c2s.SignConfig();

            LoginOnlineManager.Instance.SendWaitBack(
                0x000413u,
                iSignConfig.NSerialize<loginServer.exchange.c2s.SignConfig>(),
                0x000413u,
                this.OnRsq0x000413,
                OnlineUtils.InstanceOnFailAction("loginServer.exchange.c2s.SignConfig"),
                OnlineUtils.NormalTimtOut);
        }

        public void AskMySignInfo()
        {
            UIAPI.ShowDoingWaitMessage("正在请求", "loginServer.exchange.c2s.MySignInfo");

            loginServer.exchange.c2s.MySignInfo iMySignInfo = new loginServer.exchange.c2s.MySignInfo();

            LoginOnlineManager.Instance.SendWaitBack(
                0x000414u,
                iMySignInfo.NSerialize<loginServer.exchange.c2s.MySignInfo>(),
                0x000414u,
                this.OnRsq0x0x000414,
                OnlineUtils.InstanceOnFailAction("loginServer.exchange.c2s.MySignInfo"),
                OnlineUtils.NormalTimtOut);
        }

        /// <summary>
        /// signStatus is a bit mask in which bit (day - 1) marks that day; the subtraction binds
        /// before the shift and the shift before the mask. Example: with signStatus 5 (binary 101),
        /// day 1 gives 5&gt;&gt;0&amp;1 = 1 (true), day 2 gives 5&gt;&gt;1&amp;1 = 0 (false), and
        /// day 3 gives 5&gt;&gt;2&amp;1 = 1 (true). Returns false when no record exists for the
        /// type.
        /// </summary>
        public bool IsSignedInDay(SignAwardModule.ESignType eSignType, int day)
        {
            SignInfo iSignInfo = this.GetSignInfo(eSignType);
            if(null == iSignInfo)
            {
                return false;
            }

            if(1 == (iSignInfo.signStatus >> day - 1 & 1))
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// Returns 1 when no record is cached for the type, which includes before AskMySignInfo has
        /// been answered. Otherwise it returns the server's signNum.
        /// </summary>
        public int GetSignNum(SignAwardModule.ESignType eSignType)
        {
            SignInfo iSignInfo = this.GetSignInfo(eSignType);
            if (null == iSignInfo)
            {
                return 1;
            }

            return iSignInfo.signNum;
        }

        public void DoSign(SignAwardModule.ESignType eSignType, int day)
        {
            UIAPI.ShowDoingWaitMessage("正在请求", "loginServer.exchange.c2s.DoSign");

            loginServer.exchange.c2s.DoSign iDoSign = new loginServer.exchange.c2s.DoSign();
            // The enum's integer values (1 or 2) are sent as the sign type, the same values
            // GetSignInfo matches against signType.
            iDoSign.signType = (int)eSignType;
            iDoSign.signDays = day;

            LoginOnlineManager.Instance.SendWaitBack(
                0x000415u,
                iDoSign.NSerialize<loginServer.exchange.c2s.DoSign>(),
                0x000415u,
                this.OnRsq0x0x000415,
                OnlineUtils.InstanceOnFailAction("loginServer.exchange.c2s.DoSign"),
                OnlineUtils.NormalTimtOut);
        }

        public enum ESignType
        {
            continuous = 1, // 连续
            cumulative = 2 // 累计
        }

        /// <summary>
        /// Linear search of vipSignInfo for the first entry whose memberOrder equals vipLv,
        /// returning its multipleNum. Returns an empty string if the config is not loaded or no
        /// entry matches.
        /// </summary>
        public string GetVIPMultStr(int vipLv)
        {
            if(null == this.m_signConfig)
            {
                return "";
            }

            for (int i = 0; i < this.m_signConfig.vipSignInfo.Count; i++)
            {
                if(vipLv == this.m_signConfig.vipSignInfo[i].memberOrder)
                {
                    return this.m_signConfig.vipSignInfo[i].multipleNum;
                }
            }

            return "";
        }

        // 累计签到天数
        public List<int> CumlativeSignDays = new List<int>()
        {
            3,
            5,
            7,
            14,
            22
        };

        private loginServer.exchange.s2c.SignConfig m_signConfig;

        private loginServer.exchange.s2c.MySignInfo m_mySignInfo;

        /// <summary>
        /// Returns the first record whose signType equals the enum's integer value. Returns null if
        /// no records are cached or the type is absent, and callers treat that null as a default.
        /// </summary>
        private loginServer.exchange.s2c.SignInfo GetSignInfo(SignAwardModule.ESignType eSignType)
        {
            if(null == this.m_mySignInfo)
            {
                return null;
            }

            for (int i = 0; i < this.m_mySignInfo.list.Count; i++)
            {
                if((int)eSignType == this.m_mySignInfo.list[i].signType)
                {
                    return this.m_mySignInfo.list[i];
                }
            }
            return null;
        }

        void OnRsq0x000413(byte[] bytes)
        {
            UIAPI.CloseDoingWaitMessage("loginServer.exchange.c2s.SignConfig");

            var iSignConfig = bytes.NDeserialize<loginServer.exchange.s2c.SignConfig>();

            DebugHelper.Log("OnRsq0x000413");
            this.m_signConfig = iSignConfig;
            this.OnRsqAskSignConfigEvent.Invoke();
        }

        void OnRsq0x0x000414(byte[] bytes)
        {
            UIAPI.CloseDoingWaitMessage("loginServer.exchange.c2s.MySignInfo");

            // Replaces any earlier cached records outright before listeners are notified.
            this.m_mySignInfo = bytes.NDeserialize<loginServer.exchange.s2c.MySignInfo>();

            DebugHelper.Log("OnRsq0x0x000414");
            this.OnRsqAskMySignInfoEvent.Invoke();
        }

        void OnRsq0x0x000415(byte[] bytes)
        {
            UIAPI.CloseDoingWaitMessage("loginServer.exchange.c2s.DoSign");

            var iDoSign = bytes.NDeserialize<loginServer.exchange.s2c.DoSign>();

            DebugHelper.Log("OnRsq0x0x000415, RetCode: {0}", iDoSign.code);

            this.OnRsqDoSignEvent.Invoke(iDoSign);
        }
    }
}
