/*
 * Runs the login page, which can show either of two content panels, official or test. The session
 * and nickname inputs are copied into GlobalConfig's test values as they change, and the
 * machine-ID label is rebuilt each time from TEST_GetMD5 of both. The login button only proceeds
 * once the agreement toggle is on. It then subscribes to the Android channel helper's
 * login-success event and starts a channel login. When that event fires, the page unsubscribes and
 * hands over to LoginModule.ToLogin. Init only wires things up on its first call, guarded by
 * m_isInit.
 */
using SysaRix;
using SysaRix.EG_Unity;
using SysaRix.EG_Unity.UI;
using ElmeTia.ConfigData;
using ElmeTia.GlobalUI;
using ElmeTia.SimpleAndroidChannel;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

namespace ElmeTia.UI
{
    /// <summary>
    /// 登录界面
    /// </summary>
    public class UILoginPage : UIPage
    {
        /// <summary>
        /// Selects which of the two content panels ShowUIState activates.
        /// </summary>
        private enum EUIStateType
        {
            Offical = 0,  //官方
            Test = 1,     //测试
        }
       
        public GameObject OfficalContent;
        public GameObject TestContent;

        public InputField session;        //sessionid
        public InputField nickName;       //昵称
        public Text MachineID;       //机器码

        public Button BtnAccountLogin;    //账户登录
        public Button Btn_GuestLogin;          //游客登录

        public Button BtnTest;    //测试

        //微端
        public Toggle ToggleRead;  //用户阅读Toggle
        public Button BtnRead;     //阅读按钮
        public Button BtnContactUs;  //联系我们按钮
        public Text TextVersion; //版本

        /// <summary>
        /// Starts as Offical, the enum default, so the first open shows the official panel. Later
        /// opens restore whichever state was last shown.
        /// </summary>
        private EUIStateType m_uiState;

        protected override void OnOpen(object arg = null)
        {
            base.OnOpen(arg);
            // The test-switch button is hidden on every open, so OnSwitchUIState only runs if
            // something else makes the button visible again.
            BtnTest.gameObject.SetActive(false);
            ShowUIState(m_uiState);
        }

        protected override void Init()
        {
            if (m_isInit)
            {
                return;
            }
            // The listeners are attached before the texts are assigned below, so those assignments
            // can fire them and recompute TEST_MachineID before the next lines copy it into the
            // label.
            session.onValueChanged.AddListener(a => OnSessionValueChanged());
            nickName.onValueChanged.AddListener(a => OnNickNameValueChanged());
            session.text = GlobalConfig.TEST_Session;
            nickName.text = GlobalConfig.TEST_NickName;
            MachineID.text = GlobalConfig.TEST_MachineID;

            BtnAccountLogin.onClick.AddListener(OnBtnAccountLogin);
            Btn_GuestLogin.onClick.AddListener(OnBtnGuestLogin);
            BtnRead.onClick.AddListener(OnBtnRead);
            BtnContactUs.onClick.AddListener(OnBtnContactUs);
            BtnTest.onClick.AddListener(OnSwitchUIState);

            m_isInit = true;
        }

        private void ShowUIState(EUIStateType uiState)
        {
            m_uiState = uiState;
            TextVersion.text = "V" + GlobalConfig.GetSimpleAppVersion();

            if(m_uiState == EUIStateType.Offical)
            {
                OfficalContent.gameObject.SetActive(true);
                TestContent.gameObject.SetActive(false);
            }
            else
            {
                TestContent.gameObject.SetActive(true);
                OfficalContent.gameObject.SetActive(false);
            }
            // Always passes true, so the guest button is shown in both states.
            ShowLoginContent(true);
        }

        private void ShowLoginContent(bool isShow)
        {
            // The account button is hidden whatever isShow is; only the guest button follows the
            // flag.
            BtnAccountLogin.gameObject.SetActive(false);
            Btn_GuestLogin.gameObject.SetActive(isShow);
        }

        private void OnBtnAccountLogin()
        {
            // Account login takes the same path as guest login.
            OnBtnGuestLogin();
        }

        private void OnBtnGuestLogin()
        {
            // Nothing is sent until the agreement toggle is on; otherwise a self-closing message
            // box asks the user to read and accept the agreement.
            if (!ToggleRead.isOn)
            {
                UIAPI.ShowWndMsgBoxAuotClose("请阅读并同意《游戏许可及服务协议》");
                return;
            }
            // The current field values are written back and the machine ID is recomputed, so the
            // channel login sees exactly what is on screen, even if no change event fired.
            GlobalConfig.TEST_Session = session.text;
            GlobalConfig.TEST_NickName = nickName.text;
            GlobalConfig.TEST_MachineID = GlobalConfig.TEST_GetMD5(GlobalConfig.TEST_Session, GlobalConfig.TEST_NickName);
            // The handler is subscribed before ChannelLogin is called, so a success raised during
            // that call is still caught.
            MonoSingleton<SimpleAndroidChannelHelper>.Instance.Event_ChannelLoginSuccess.AddListener(OnEvent_ChannelLoginSuccess);
            MonoSingleton<SimpleAndroidChannelHelper>.Instance.ChannelLogin();
        }

        private void OnEvent_ChannelLoginSuccess(string pSessionID, string pChannel)
        {
            // The handler unsubscribes itself, so each subscription reacts to a single success
            // event.
            MonoSingleton<SimpleAndroidChannelHelper>.Instance.Event_ChannelLoginSuccess.RemoveListener(OnEvent_ChannelLoginSuccess);
            Singleton<ModuleManager>.Instance.GetModule<Module.LoginModule>().ToLogin();
        }

        private void OnSessionValueChanged()
        {
            GlobalConfig.TEST_Session = session.text;
            // The machine ID depends on both fields, so a change to either one recomputes it. For
            // example, editing the session while the nickname stays the same still yields a new
            // hash.
            GlobalConfig.TEST_MachineID = GlobalConfig.TEST_GetMD5(GlobalConfig.TEST_Session, GlobalConfig.TEST_NickName);
            MachineID.text = GlobalConfig.TEST_MachineID;
        }

        private void OnNickNameValueChanged()
        {
            GlobalConfig.TEST_NickName = nickName.text;
            GlobalConfig.TEST_MachineID = GlobalConfig.TEST_GetMD5(GlobalConfig.TEST_Session, GlobalConfig.TEST_NickName);
            MachineID.text = GlobalConfig.TEST_MachineID;
        }

        private void OnSwitchUIState()
        {
            if(m_uiState == EUIStateType.Offical)
            {
                ShowUIState(EUIStateType.Test);
            }
            else
            {
                ShowUIState(EUIStateType.Offical);
            }
        }

        private void OnBtnRead()
        {
            Singleton<UIManager>.Instance.OpenWindow("UI/Login/UIWndUserAgreement");
        }

        private void OnBtnContactUs()
        {
            Singleton<UIManager>.Instance.OpenWindow("UI/Login/UIWndContactUs");
        }
    }
}
