/*
 * Shows the settings window with three on/off switches and a logout button. On open, the switches
 * are filled from AppConfig, and the arg, cast to bool, shows or hides HideGO. SwitchTurn writes a
 * changed switch back, saves the config and has the setting module reapply its audio settings.
 */
using SysaRix;
using ElmeTia.ClientServices;
using ElmeTia.GlobalUI;
using ElmeTia.Module;
using ElmeTia.Utils;
using UnityEngine;
using UnityEngine.UI;

namespace ElmeTia.UI
{
    public class UIWndAppSetting : UIWndWithSimpleAnim
    {
        public ViewSwitchTurn VSTMusic;
        public ViewSwitchTurn VSTSoundEffect;
        public ViewSwitchTurn VSTVibration;

        public GameObject HideGO;

        public Button BtnLoginOut;

        private SettingModule m_settingModule;

        protected override void OnOpen(object arg = null)
        {
            base.OnOpen(arg);

            bool isShowHide = (bool)arg;
            SetData(isShowHide);
        }

        protected override void Init()
        {
            if (m_isInit)
            {
                return;
            }

            m_settingModule = ModuleManager.Instance.GetModule<SettingModule>();

            BtnLoginOut.onClick.AddListener(OnBtnLoginOut);

            m_isInit = true;
        }

        private void SetData(bool isShowHide)
        {
            // The IDs 1, 2 and 3 given here are the uiID values that SwitchTurn maps back to
            // music, sound effect and vibration.
            VSTMusic.SetData(1, AppConfig.Value.IsOnMusic);
            VSTSoundEffect.SetData(2, AppConfig.Value.IsOnSoundEffect);
            VSTVibration.SetData(3, AppConfig.Value.IsOnVibration);

            HideGO.gameObject.SetActive(isShowHide);
        }

        private void OnBtnLoginOut()
        {
            ModuleManager.Instance.GetModule<LoginModule>().ToReLogin();
        }

        public void SwitchTurn(int uiID, bool isB)
        {
            if (1 == uiID)
            {
                AppConfig.Value.IsOnMusic = isB;
            }
            else if (2 == uiID)
            {
                AppConfig.Value.IsOnSoundEffect = isB;
            }
            else if (3 == uiID)
            {
                AppConfig.Value.IsOnVibration = isB;
            }

            // The config is saved and audio refreshed on every call, even when uiID matches none
            // of the three.
            AppConfig.Save();

            m_settingModule.RefreshAudioSet();
        }
    }
}
