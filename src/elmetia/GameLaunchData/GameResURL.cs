/*
 * Fetches version information from the platform server during launch. AskVerInfoCoro connects, and
 * the connect-success event sends the version request. The coroutine then polls once per frame
 * until the response handler stores VersionInfo, raises OnGetVersionInfoEvent and sets m_IsOver,
 * and only then disconnects. A failed connection or request shows a message box whose button
 * retries the connect or the request, so the coroutine keeps waiting through any number of
 * retries.
 */
using System.Collections;
using System.Collections.Generic;
using SysaRix;
using SysaRix.Codec;
using SysaRix.EG_Debuger;
using ElmeTia.Utils;
using ElmeTia.GlobalUI;
using UnityEngine;
using ElmeTia.ClientServices;

namespace ElmeTia.GameLaunchData
{
    public class GameResURL
    {
        public platformServer.version.s2c.VersionInfo VersionInfo = null;

        /// <summary>
        /// Set to true only by the response handler; the failure paths leave it false, so the
        /// coroutine keeps waiting.
        /// </summary>
        private bool m_IsOver;
        public void ShutDown()
        {
            PlatformServerOnlineManager.Instance.Clear();
        }

        public IEnumerator AskVerInfoCoro()
        {
            m_IsOver = false;
            ConnectSvrToVerInfo();
            while (!m_IsOver)
            {
                yield return new WaitForEndOfFrame();
            }
            CloseConnect();
        }

        #region yingkenetwork
        /// <summary>
        /// Each retry calls this again; Init empties the events first, so each listener stands
        /// once, and CloseConnect removes it.
        /// </summary>
        public void ConnectSvrToVerInfo()
        {
            PlatformServerOnlineManager.Instance.Init();

            PlatformServerOnlineManager.Instance.OnConnectSuccessEvent.AddListener(OnEvent_SvrConnectSuccess);
            PlatformServerOnlineManager.Instance.OnConnectTimeOutEvent.AddListener(OnEvent_SvrConnectFail);
            PlatformServerOnlineManager.Instance.OnDisConnectEvent.AddListener(OnEvent_SvrConnectFail);
            PlatformServerOnlineManager.Instance.Connect();
        }

        public void CloseConnect()
        {
            // Listeners are removed before the connection closes, so if closing raises
            // OnDisConnectEvent it no longer opens the retry box.
            PlatformServerOnlineManager.Instance.OnConnectSuccessEvent.RemoveListener(OnEvent_SvrConnectSuccess);
            PlatformServerOnlineManager.Instance.OnConnectTimeOutEvent.RemoveListener(OnEvent_SvrConnectFail);
            PlatformServerOnlineManager.Instance.OnDisConnectEvent.RemoveListener(OnEvent_SvrConnectFail);
            PlatformServerOnlineManager.Instance.CloseConnect();
        }

        void OnEvent_SvrConnectSuccess()
        {
            AskVersionInfo();
        }

        void OnEvent_SvrConnectFail()
        {
            // Bound to both the timeout and the disconnect event; the button reconnects from
            // scratch instead of resending on the old connection.
            UIAPI.ShowWndMsgBox("连接服务器失败，请检查网络再重新尝试", btnID=> {
                ConnectSvrToVerInfo();
            });
        }

        void AskVersionInfo()
        {
            UIAPI.ShowDoingWaitMessage("正在请求", "platformServer_version_c2s_VersionInfo");
            byte sysTpe = (byte)2;
            var req = new platformServer.version.c2s.VersionInfo
            {
                sysType = sysTpe,
                resState = AppMain.Instance.IsDebugRes ? (byte)1 : (byte)2,
                appID = Module.PlatformServerModule.DefaultAppID,
                channelID = ConfigData.GlobalConfig.CurChannelStr,
                version = Application.version,
            };
            // Request and reply share message id 0x030200. Reply bytes go to OnRsq0x030200,
            // otherwise OnFail_AskAskVersionInfo is called, and both close the wait message under
            // the same key used above.
            PlatformServerOnlineManager.Instance.SendWaitBack(0x030200u,
                PBSerializer.NSerialize(req), 0x030200u, 
                OnRsq0x030200, OnFail_AskAskVersionInfo, OnlineUtils.NormalTimtOut);
        }

        void OnRsq0x030200(byte[] bytes)
        {
            UIAPI.CloseDoingWaitMessage("platformServer_version_c2s_VersionInfo");
            // Null reply bytes leave VersionInfo null, but the event still fires and the wait
            // still ends, so listeners must handle a null VersionInfo.
            if (bytes != null)
            {
                VersionInfo = PBSerializer.NDeserialize<platformServer.version.s2c.VersionInfo>(bytes);
            }
            else
            {
                VersionInfo = null;
            }

            if (VersionInfo != null)
            {
                DebugHelper.Log("OnRsq0x030200, bigVersion : {0}, resVersion: {1}", VersionInfo.bigVersion, VersionInfo.resVersion);
            }
            else
            {
                Debug.LogFormat("<GameResURL> get VersionInfo is null");
            }

            // The event runs before m_IsOver is set, so listeners run while the coroutine is still
            // waiting; it resumes and closes the connection at a later end of frame.
            OnGetVersionInfoEvent.Invoke();
            m_IsOver = true;
        }

        void OnFail_AskAskVersionInfo()
        {
            UIAPI.CloseDoingWaitMessage("platformServer_version_c2s_VersionInfo");
            // Retries only the request on the current connection; it does not reconnect.
            UIAPI.ShowWndMsgBox("连接服务器失败，请检查网络再重新尝试", btnID => {
                AskVersionInfo();
            });
        }
        #endregion
        public EGMessageEvent OnGetVersionInfoEvent = new EGMessageEvent();
    }
}
