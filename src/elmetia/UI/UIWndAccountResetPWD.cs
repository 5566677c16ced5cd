/*
 * Drives the password reset window. One button requests a verification code for the entered phone
 * number. The other sends the number, device and app identifiers, the new password and the parsed
 * code to the platform server module. It subscribes to no response event, so it never closes
 * itself.
 */
using SysaRix;
using SysaRix.EG_Unity.UI;
using ElmeTia.Module;
using UnityEngine;
using UnityEngine.UI;

namespace ElmeTia.UI
{
    public class UIWndAccountResetPWD : UIWndWithSimpleAnim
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
        private Button m_btnReset;

        private PlatformServerModule m_psM;

        protected override void Init()
        {
            if (m_isInit)
            {
                return;
            }

            m_psM = ModuleManager.Instance.GetModule<PlatformServerModule>();

            m_btnGetCheckNum.onClick.AddListener(OnBtnGetCheckNum);
            m_btnReset.onClick.AddListener(OnBtnReset);

            m_isInit = true;
        }


        /// <summary>
        /// 获取验证码按钮
        /// </summary>
        private void OnBtnGetCheckNum()
        {
            // Passes 2 as the last argument, where the register window passes 1 to the same call.
            m_psM.GetCheckNum(m_textIFPhoneNum.text, ConfigData.GlobalConfig.GetDeviceID(), PlatformServerModule.DefaultAppID, ConfigData.GlobalConfig.GetMixAppVersion(), 2);
        }

        /// <summary>
        /// 重置密码按钮
        /// </summary>
        private void OnBtnReset()
        {
            m_psM.ResetPwd(m_textIFPhoneNum.text, ConfigData.GlobalConfig.GetDeviceID(), PlatformServerModule.DefaultAppID,
                ConfigData.GlobalConfig.GetMixAppVersion(), m_textIFPWD.text, m_psM.ParseCheckNum(m_textIFCheckNum.text));
        }

    }
}
