/*
 * Account-binding tab of the personal info page. SetData shows the bound phone number and hides
 * the bind button when the account is bound; otherwise it shows a guest label and the button.
 * Clicking the button subscribes to the module's binding response and opens the phone-binding
 * window. When the response arrives, the tab unsubscribes and calls SetData again to show the new
 * state.
 */
using SysaRix;
using SysaRix.EG_Unity.UI;

using ElmeTia.UI.LoginAccount;
using ElmeTia.Utils;
using ElmeTia.Module;

using UnityEngine;
using UnityEngine.UI;

namespace ElmeTia.UI.PersonalInfo
{
    /// <summary>
    /// 个人信息Tab页——账号绑定Tab
    /// </summary>
    public class ViewMainAccountBind : UIViewUnit
    {
        // 账号信息
        [SerializeField]
        Text m_textAccountInfo;
        // 绑定账号按钮
        [SerializeField]
        Button m_btnBind;

        LoginAccountModule m_laModule;

        #region mono method

        void Awake()
        {
            m_btnBind.onClick.AddListener(OnBtnBindClick);
        }

        #endregion mono method

        #region external method

        public void SetData()
        {
            // The module is fetched lazily here. SetData must therefore run before the bind button
            // is clicked, because the click handler reads m_laModule.
            if (null == m_laModule)
            {
                m_laModule = Singleton<ModuleManager>.Instance.GetModule<LoginAccountModule>();
            }

            var isBind        = m_laModule.IsUserBind();
            var userBindPhone = m_laModule.GetUserBindPhoneNum();
            if (isBind)
            {
                m_textAccountInfo.text = string.Format("账号类型：{0}", AccountUtils.ConvertPhoneNumStr(userBindPhone));
                m_btnBind.gameObject.SetActive(false);
            }
            else
            {
                m_textAccountInfo.text = "账号类型： 游客账号";
                m_btnBind.gameObject.SetActive(true);
            }
        }

        #endregion external method

        #region inner method

        private void OnBtnBindClick()
        {
            m_laModule.OnRsqUserBindingInfoEvent.AddListener(OnRsqUserBindingInfo);
            Singleton<UIManager>.Instance.OpenWindow("UI/LoginAccount/UIWndAccountBindPhone", null);
        }

        #endregion inner method

        #region event method

        private void OnRsqUserBindingInfo(loginServer.account.s2c.UserBindingInfo userBindingInfo)
        {
            m_laModule.OnRsqUserBindingInfoEvent.RemoveListener(OnRsqUserBindingInfo);
            SetData();
        }

        #endregion event method
    }
}
