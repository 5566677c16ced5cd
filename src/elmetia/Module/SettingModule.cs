/*
 * Turns the music and sound effect switches in AppConfig into full or zero volume when the module
 * initialises, and again whenever RefreshAudioSet is called. Before the app settings window opens,
 * it sends the app version to the server. The window opens in both outcomes. Only the boolean
 * passed to OpenWindow depends on the server reply.
 */
using SysaRix;
using SysaRix.Codec;
using SysaRix.EG_Debuger;
using SysaRix.EG_Unity.UI;
using ElmeTia.ClientServices;
using ElmeTia.ConfigData;
using ElmeTia.GlobalUI;
using ElmeTia.Utils;
namespace ElmeTia.Module
{
    public class SettingModule:BusinessModule
    {
        public override void Init(object arg = null)
        {
            base.Init(arg);
            RefreshAudioSet();
        }

        /// <summary>
        /// Each switch is all or nothing: on sets 1.0 and off sets 0, with no level in between. Run
        /// this again after changing AppConfig to apply the new values.
        /// </summary>
        public void RefreshAudioSet()
        {
            if(AppConfig.Value.IsOnMusic)
            {
                AudioManager.Instance.SetMusicVolume(1.0f);
            }
            else
            {
                AudioManager.Instance.SetMusicVolume(0);
            }
            if (AppConfig.Value.IsOnSoundEffect)
            {
                AudioManager.Instance.SetSoundEffectVolume(1.0f);
            }
            else
            {
                AudioManager.Instance.SetSoundEffectVolume(0);
            }
        }

        public void TryToOpenSettingWnd()
        {
            UIAPI.ShowDoingWaitMessage("正在请求", "loginServer.server.c2s.GetVersionInfo");
            loginServer.server.c2s.GetVersionInfo iGetVersionInfo = new loginServer.server.c2s.GetVersionInfo();
            // The server judges this combined version string from GlobalConfig.
            iGetVersionInfo.appVersion = GlobalConfig.GetMixAppVersion();
            DebugHelper.Log("<APP MIX Version>, {0}", iGetVersionInfo.appVersion);
            LoginOnlineManager.Instance.SendWaitBack(
                0x000230u,
                iGetVersionInfo.NSerialize<loginServer.server.c2s.GetVersionInfo>(),
                0x000230u,
                this.OnRsq0x000230,
                OnlineUtils.InstanceOnFailAction("loginServer.server.c2s.GetVersionInfo"),
                OnlineUtils.NormalTimtOut);
        }

        void OnRsq0x000230(byte[] bytes)
        {
            UIAPI.CloseDoingWaitMessage("loginServer.server.c2s.GetVersionInfo");

            var iGetVersionInfo = bytes.NDeserialize<loginServer.server.s2c.GetVersionInfo>();
            DebugHelper.Log("OnRsq0x000230, code : {0}", iGetVersionInfo.code);

            // Both conditions must hold. For example, RC_OK with status "0" still opens the
            // window, but with false.
            if (loginServer.server.s2c.GetVersionInfo.RetCode.RC_OK == iGetVersionInfo.code
                && "1" == iGetVersionInfo.status)
            {
                UIManager.Instance.OpenWindow("UI/Setting/UIWndAppSetting", true);
            }
            else
            {
                UIManager.Instance.OpenWindow("UI/Setting/UIWndAppSetting", false);
            }
        }
    }
}
