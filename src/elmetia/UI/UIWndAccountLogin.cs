/*
 * Drives the phone login window. The login button checks both fields, subscribes to the platform
 * server module's logon response and sends the request. The response handler unsubscribes itself
 * and closes this window only on a success code. The other two buttons switch to the
 * reset-password or register window, opening that one before closing this one by its path.
 */
using SysaRix;
using SysaRix.EG_Unity.UI;
using ElmeTia.GlobalUI;
using ElmeTia.Module;
using UnityEngine;
using UnityEngine.UI;
using platformServer.login.s2c;

namespace ElmeTia.UI
{
    public class UIWndAccountLogin : UIWndWithSimpleAnim
    {
        [SerializeField]
        private InputField m_textIFPhoneNum;

        [SerializeField]
        private InputField m_textIFPWD;

        [SerializeField]
        private Button m_btnRegister;

        [SerializeField]
        private Button m_btnGetPWD;

        [SerializeField]
        private Button m_btnLogin;

        private PlatformServerModule m_psM;

        protected override void Init()
        {
            // Repeat Init calls return here, so each button gets only one click listener.
            if (m_isInit)
            {
                return;
            }

            m_psM = ModuleManager.Instance.GetModule<PlatformServerModule>();

            m_btnLogin.onClick.AddListener(OnBtnLogin);
            m_btnGetPWD.onClick.AddListener(OnBtnGetPWD);
            m_btnRegister.onClick.AddListener(OnBtnRegister);

            m_isInit = true;
        }

        /// <summary>
        /// 登录按钮
        /// </summary>
        private void OnBtnLogin()
        {
            // A null or empty field stops here with an auto-closing message, before any listener
            // is added or any request is sent.
            if (string.IsNullOrEmpty(m_textIFPhoneNum.text) || string.IsNullOrEmpty(m_textIFPWD.text))
            {
                UIAPI.ShowWndMsgBoxAuotClose("密码或账号不能为空");
                return;
            }

            // The listener is attached just before sending so that the reply reaches
            // OnRsqPhoneLogon.
            m_psM.OnRsqPhoneLogonEvent.AddListener(OnRsqPhoneLogon);
            m_psM.ToPhoneLogon(m_textIFPhoneNum.text, m_textIFPWD.text);
        }

        /// <summary>
        /// 获取密码
        /// </summary>
        private void OnBtnGetPWD()
        {
            UIManager.Instance.OpenWindow("UI/PlatformServer/UIWndAccountResetPWD", null);
            UIManager.Instance.CloseWindow("UI/PlatformServer/UIWndAccountLogin");
        }

        /// <summary>
        /// 注册按钮
        /// </summary>
        private void OnBtnRegister()
        {
            UIManager.Instance.OpenWindow("UI/PlatformServer/UIWndAccountRegister", null);
            UIManager.Instance.CloseWindow("UI/PlatformServer/UIWndAccountLogin");
        }

        /// <summary>
        /// 响应登录结果
        /// </summary>
        /// <param name="retCode"></param>
        private void OnRsqPhoneLogon(PhoneLogon.RetCode retCode)
        {
            // Removing the listener first makes this handler run once per request; on a failure
            // code the window stays open for another try.
            m_psM.OnRsqPhoneLogonEvent.RemoveListener(OnRsqPhoneLogon);

            if (PhoneLogon.RetCode.RC_OK == retCode)
            {
                UIManager.Instance.CloseWindow("UI/PlatformServer/UIWndAccountLogin");
            }
        }
    }
}
