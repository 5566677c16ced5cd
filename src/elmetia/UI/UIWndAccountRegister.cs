/*
 * Drives the phone registration window. One button asks the platform server module to send a
 * verification code for the entered number. The other subscribes to the register response and
 * sends the device ID, app ID, version, phone, password and parsed code. The response handler
 * unsubscribes itself and closes the window only on a success code.
 */
using SysaRix;
using SysaRix.EG_Unity.UI;
using ElmeTia.Module;
using UnityEngine;
using UnityEngine.UI;
using platformServer.login.s2c;

namespace ElmeTia.UI
{
    public class UIWndAccountRegister : UIWndWithSimpleAnim
    {
        [SerializeField]
        private InputField m_textIFPhoneNum;

        [SerializeField]
        private InputField m_textIFCheckNum;

        [SerializeField]
        private InputField m_textIFPWD;

        [SerializeField]
        private Button m_btnGetCheckNum;

        [SerializeField]
        private Button m_btnRegister;

        private PlatformServerModule m_psM;

        protected override void OnOpen(object arg = null)
        {
            base.OnOpen(arg);
        }


        protected override void Init()
        {
            if (m_isInit)
            {
                return;
            }

            m_psM = ModuleManager.Instance.GetModule<PlatformServerModule>();

            m_btnGetCheckNum.onClick.AddListener(OnBtnGetCheckNum);
            m_btnRegister.onClick.AddListener(OnBtnRegister);

            m_isInit = true;
        }


        /// <summary>
        /// 获取验证码按钮
        /// </summary>
        private void OnBtnGetCheckNum()
        {
            // The final argument here is 1, while the reset-password window passes 2 to the same
            // call.
            m_psM.GetCheckNum(m_textIFPhoneNum.text, ConfigData.GlobalConfig.GetDeviceID(), PlatformServerModule.DefaultAppID, ConfigData.GlobalConfig.GetMixAppVersion(), 1);
        }

        /// <summary>
        /// 注册按钮
        /// </summary>
        private void OnBtnRegister()
        {
            m_psM.OnRsqRegisterEvent.AddListener(OnRsqRegister);
            // The typed code is converted by the module's ParseCheckNum instead of being sent as
            // raw text.
            m_psM.PhoneRegister(ConfigData.GlobalConfig.GetDeviceID(), PlatformServerModule.DefaultAppID,
                ConfigData.GlobalConfig.GetMixAppVersion(), m_textIFPhoneNum.text, m_textIFPWD.text, m_psM.ParseCheckNum(m_textIFCheckNum.text));
        }

        /// <summary>
        /// 响应注册结果
        /// </summary>
        /// <param name="retCode"></param>
        private void OnRsqRegister(PhoneRegister.RetCode retCode)
        {
            // Unsubscribing first keeps this to one reply per click; on failure the window stays
            // open.
            m_psM.OnRsqRegisterEvent.RemoveListener(OnRsqRegister);

            if (PhoneRegister.RetCode.RC_OK == retCode)
            {
                UIManager.Instance.CloseWindow("UI/PlatformServer/UIWndAccountRegister");
            }
        }
    }
}
