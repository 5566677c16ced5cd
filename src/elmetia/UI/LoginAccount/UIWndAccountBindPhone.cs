/*
 * Phone-binding window. The user requests a verification code, waits out a cooldown shown by
 * ViewCD, then submits phone, password and code to the login account module. Button listeners are
 * added once in OnAwake. Module response listeners are added right before each request and removed
 * when the response arrives. A binding response closes this window by its UI path.
 */
using loginServer.account.s2c;

using UnityEngine;
using UnityEngine.UI;

using SysaRix;
using SysaRix.EG_Unity.UI;
using ElmeTia.Module;
using ElmeTia.Utils;
using ElmeTia.UI.PlatformServer;

namespace ElmeTia.UI.LoginAccount
{
    public class UIWndAccountBindPhone : UIWndWithSimpleAnim
    {
        [SerializeField]
        InputField m_textIFPhoneNum;
        [SerializeField]
        InputField m_textIFCheckNum;
        [SerializeField]
        InputField m_textIFPWD;
        [SerializeField]
        Button m_btnGetCheckNum;
        [SerializeField]
        Button m_btnCommit;

        [SerializeField]
        ViewCD m_viewCD;

        LoginAccountModule m_laModule;

        #region external mthod

        protected override void OnOpen(object arg = null)
        {
            base.OnOpen(arg);

            if (null == m_laModule)
            {
                m_laModule = Singleton<ModuleManager>.Instance.GetModule<LoginAccountModule>();
            }

            // Set on every open, after base.OnOpen has run.
            UILayer = 2500;

            SetCDShow();
        }

        protected override void OnAwake()
        {
            base.OnAwake();

            m_btnGetCheckNum.onClick.AddListener(OnBtnGetCheckNum);
            m_btnCommit.onClick.AddListener(OnBtnCommit);
        }

        #endregion external m

        #region inner mthod

        /// <summary>
        /// 设置控件的初始状态
        /// </summary>
        private void SetCDShow()
        {
            // Time since the last code request is compared with the module's interval. If more has
            // passed, the button shows; otherwise the countdown runs for the remainder. For
            // example, an interval of 60 with 45 elapsed starts a 15-second countdown.
            int timeInterval = m_laModule.GetTimePastAfterLastCheckNum();
            // When the elapsed time equals the interval, the code takes the countdown branch,
            // which then starts from 0.
            if (PlatformServerModule.GetCheckNumTimeInterval < timeInterval)
            {
                m_btnGetCheckNum.gameObject.SetActive(true);
                m_viewCD.SetVisible(false);

                return;
            }
            else
            {
                m_btnGetCheckNum.gameObject.SetActive(false);
                m_viewCD.SetVisible(true);

                // OnCDOver removes this listener, so it is attached once per countdown.
                m_viewCD.OnCountDownOverEvent.AddListener(OnCDOver);
                m_viewCD.StartCountDown(PlatformServerModule.GetCheckNumTimeInterval - timeInterval);
            }
        }

        private void OnCDOver()
        {
            m_viewCD.OnCountDownOverEvent.RemoveListener(OnCDOver);

            m_btnGetCheckNum.gameObject.SetActive(true);
            m_viewCD.SetVisible(false);
        }

        private void OnBtnGetCheckNum()
        {
            m_laModule.OnRsqGetCheckNumEvent.AddListener(OnRsqGetCheckNum);

            // The cooldown display is refreshed only when the response event fires, through
            // OnRsqGetCheckNum.
            m_laModule.GetCheckNum(m_textIFPhoneNum.text);
        }

        private void OnBtnCommit()
        {
            m_laModule.OnRsqUserBindingInfoEvent.AddListener(OnRsqUserBindingInfo);

            // When BindingPhone returns false, the listener added above is removed at once, so
            // this attempt leaves none attached.
            if (!m_laModule.BindingPhone(m_textIFPhoneNum.text, m_textIFPWD.text, AccountUtils.ParseCheckNum(m_textIFCheckNum.text)))
            {
                m_laModule.OnRsqUserBindingInfoEvent.RemoveListener(OnRsqUserBindingInfo);
            }
        }

        #endregion inner method

        #region event method

        /// <summary>
        /// Runs for any return code. The code is ignored, and the cooldown state is recomputed from
        /// the module's elapsed time.
        /// </summary>
        private void OnRsqGetCheckNum(GetCheckNum.RetCode code)
        {
            m_laModule.OnRsqGetCheckNumEvent.RemoveListener(OnRsqGetCheckNum);
            SetCDShow();
        }

        private void OnRsqUserBindingInfo(UserBindingInfo userBindingInfo)
        {
            m_laModule.OnRsqUserBindingInfoEvent.RemoveListener(OnRsqUserBindingInfo);

            Singleton<UIManager>.Instance.CloseWindow("UI/LoginAccount/UIWndAccountBindPhone");
        }

        #endregion event method
    }

}
