/*
 * Opens the daily-collect window only after the VIP module has reported award info for both the
 * salary and benefit-coin types, and claims either award, showing the awarded score on success.
 * Each request shows a wait message under a string key, and the matching handler closes that same
 * key. Each request also subscribes a handler to a VIP module event, and that handler removes
 * itself once it is done. The VIP module is looked up from the module manager on first use and
 * cached.
 */
using SysaRix;
using SysaRix.EG_Debuger;
using SysaRix.EG_Unity.UI;
using ElmeTia.ClientServices;
using ElmeTia.GlobalUI;
using ElmeTia.UI;
using loginServer.exchange.s2c;

namespace ElmeTia.Module
{
    public class EveryDayGetModule : BusinessModule
    {
        #region Methods

        /// <summary>
        /// Filled on first use by GetVIPModule and null until then.
        /// </summary>
        private VIPModule m_vipM;
        public void AskOpenUIWndEveryDayGet()
        {
            UIAPI.ShowDoingWaitMessage("正在请求", "WaitOpenUIWndEveryDayGet");

            // Both flags stay true after a completed open, so they must be reset here or a later
            // open would complete on the first response.
            m_hasGetInfoVIPSalary = false;
            m_hasGetInfoBenefitScoreCoin = false;
            // The listener is attached before the two asks go out; WaitOpenUIWndEveryDayGet
            // removes it once both types have reported.
            GetVIPModule().OnRsqGetVipScoreAwardInfoEvent.AddListener(WaitOpenUIWndEveryDayGet);
            GetVIPModule().AskVipAwardInfos(VIPModule.EAwardType.VIPSalary);
            GetVIPModule().AskVipAwardInfos(VIPModule.EAwardType.BenefitScoreCoin);
        }

        // 请求领取VIP工资
        public void AskGetVIPSalary(int vipLv)
        {
            UIAPI.ShowDoingWaitMessage("正在请求", "AskGetVIPSalary");

            // OnRsqGetVIPSalary unsubscribes itself on the first DoVipScoreAward response it
            // receives.
            GetVIPModule().OnRsqDoVipScoreAwardEvent.AddListener(OnRsqGetVIPSalary);
            GetVIPModule().AskDoVipScoreAward(VIPModule.EAwardType.VIPSalary, vipLv);
        }

        // 请求领取收益金币
        public void AskGetBenefitScoreCoin()
        {
            UIAPI.ShowDoingWaitMessage("正在请求", "AskGetBenefitScoreCoin");

            GetVIPModule().OnRsqDoVipScoreAwardEvent.AddListener(OnRsqGetBenefitScoreCoin);
            // Passes the user's memberOrder where the salary claim passes a VIP level.
            GetVIPModule().AskDoVipScoreAward(VIPModule.EAwardType.BenefitScoreCoin, Singleton<LoginOnlineManager>.Instance.MainUserData.scoreInfo.memberOrder);
        }


        /// <summary>
        /// Looks the module up once and reuses it; if the lookup returns null, it is tried again on
        /// the next call.
        /// </summary>
        private VIPModule GetVIPModule()
        {
            if (m_vipM == null)
            {
                m_vipM = Singleton<ModuleManager>.Instance.GetModule<VIPModule>();
            }
            return m_vipM;
        }

        /// <summary>
        /// Set by WaitOpenUIWndEveryDayGet for its award type; the window opens only when this and
        /// the next flag are both true.
        /// </summary>
        private bool m_hasGetInfoVIPSalary = false;
        private bool m_hasGetInfoBenefitScoreCoin = false;
        // 请求每日领取界面所需的全部信息完毕
        private void WaitOpenUIWndEveryDayGet(VIPModule.EAwardType eAwardType)
        {
            // Any other award type sets neither flag, so it cannot complete the wait.
            if (VIPModule.EAwardType.VIPSalary == eAwardType)
            {
                m_hasGetInfoVIPSalary = true;
            }
            else if (VIPModule.EAwardType.BenefitScoreCoin == eAwardType)
            {
                m_hasGetInfoBenefitScoreCoin = true;
            }

            // Example: salary info arrives first, so only the salary flag is set and nothing
            // opens; when benefit info follows, both are true and the window opens, in either
            // order of arrival.
            if (m_hasGetInfoBenefitScoreCoin && m_hasGetInfoVIPSalary)
            {
                GetVIPModule().OnRsqGetVipScoreAwardInfoEvent.RemoveListener(WaitOpenUIWndEveryDayGet);
                UIAPI.CloseDoingWaitMessage("WaitOpenUIWndEveryDayGet");

                Singleton<UIManager>.Instance.OpenWindow("UI/EveryDayGet/UIWndEveryDayGet", null);
            }
        }

        private void OnRsqGetVIPSalary(DoVipScoreAward doVipScoreAward)
        {
            GetVIPModule().OnRsqDoVipScoreAwardEvent.RemoveListener(OnRsqGetVIPSalary);
            UIAPI.CloseDoingWaitMessage("AskGetVIPSalary");

            // On any other code the wait message still closes, but no reward is shown.
            if (DoVipScoreAward.RetCode.RC_OK == doVipScoreAward.code)
            {
                UIAPI.ShowGetItems(new UIwidgetGetItems.ItemsInfo { ScoreCoin = doVipScoreAward.score });
            }
        }

        private void OnRsqGetBenefitScoreCoin(DoVipScoreAward doVipScoreAward)
        {
            GetVIPModule().OnRsqDoVipScoreAwardEvent.RemoveListener(OnRsqGetBenefitScoreCoin);
            UIAPI.CloseDoingWaitMessage("AskGetBenefitScoreCoin");

            // Like the salary path, the score shows only on OK.
            if (DoVipScoreAward.RetCode.RC_OK == doVipScoreAward.code)
            {
                UIAPI.ShowGetItems(new UIwidgetGetItems.ItemsInfo { ScoreCoin = doVipScoreAward.score});
            }
        }
        #endregion
    }
}
