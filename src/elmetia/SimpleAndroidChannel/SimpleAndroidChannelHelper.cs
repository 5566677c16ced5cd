/*
 * Bridges the Unity client and the Java activity of a simple Android channel. Methods named
 * AndroidCall_ receive strings from the native side and store the channel, session, server
 * addresses and HTTP URLs, or raise login and UI events. The other public methods call into the
 * Java activity cached by Start, so callers can wait on UntilCreateCoro before using them. HTTP
 * posts requested by Java are built into forms, sent by a coroutine, and the response body is
 * passed back to Java through HandleHttpPostData.
 */
namespace ElmeTia.SimpleAndroidChannel
{
    using com.raccoon.net;
    using SysaRix;
    using SysaRix.EG_Core.Utils;
    using SysaRix.EG_Debuger;
    using SysaRix.EG_Unity;
    using ElmeTia;
    using ElmeTia.AndroidCommon;
    using ElmeTia.ClientServices;
    using ElmeTia.ConfigData;
    using ElmeTia.GlobalUI;
    using ElmeTia.Module;
    using LitJson;
    using System;
    using System.Collections;
    using UnityEngine;
    using UnityEngine.Networking;

    public class SimpleAndroidChannelHelper : MonoSingleton<SimpleAndroidChannelHelper>
    {
        /// <summary>
        /// Raised with the session ID and the channel string after a successful channel login
        /// reply.
        /// </summary>
        public EGMessageEvent<string, string> Event_ChannelLoginSuccess = new EGMessageEvent<string, string>();
        /// <summary>
        /// Set only at the end of Start; UntilCreateCoro polls it.
        /// </summary>
        private bool m_IsStart;
        private AndroidJavaObject jo;
        private AndroidJavaClass m_JavaMainClass;
        /// <summary>
        /// Target of the post methods that take no URL. It stays empty until AndroidCall_SetHttpURL
        /// is called.
        /// </summary>
        private string m_HttpURL = "";
        /// <summary>
        /// Read by SimpleChannelStoreSpendHandler as the pay order endpoint; set by
        /// AndroidCall_SetHttpPayorderURL.
        /// </summary>
        private string m_HttpPayorderURL = "";

        public AndroidJavaObject JavaMainActivity
        {
            get
            {
                return this.jo;
            }
        }

        public string HttpURL
        {
            get
            {
                return this.m_HttpURL;
            }
        }

        public string HttpPayorderURL
        {
            get
            {
                return this.m_HttpPayorderURL;
            }
        }

        /// <summary>
        /// Installs a SimpleChannelStoreSetting into the StoreModule, which routes purchases to the
        /// channel handler.
        /// </summary>
        public void AfterInitBussiness()
        {
            SimpleChannelStoreSetting storeSetting = new SimpleChannelStoreSetting();
            storeSetting.Init();
            Singleton<ModuleManager>.Instance.GetModule<StoreModule>().SetStoreSetting(storeSetting);
        }

        /// <summary>
        /// Expects "result@sessionID@channel". With fewer than three '@' parts, indexing throws.
        /// Extra parts are ignored.
        /// </summary>
        public void AndroidCall_OnRspToLogin(string dataStr)
        {
            string[] strArray = dataStr.Split(new char[] { '@' });
            string boolStr = strArray[0];
            string sessionID = strArray[1];
            string channel = strArray[2];
            SysaRix.EG_Debuger.DebugHelper.Log("<SimpleAndroidChannel> isSucess: " + boolStr + " ,channel: " + channel, new object[0]);
            // Only the exact lowercase "true" counts as success. On any other value nothing is
            // stored and no event fires.
            if ("true" == boolStr)
            {
                GlobalConfig.CurChannelStr = channel;
                Singleton<PlatformServerOnlineManager>.Instance.SetSessionID(sessionID);
                this.Event_ChannelLoginSuccess.Invoke(sessionID, channel);
            }
        }

        public void AndroidCall_SetChannel(string channel)
        {
            GlobalConfig.CurChannelStr = channel;
        }

        public void AndroidCall_SetHttpPayorderURL(string url)
        {
            this.m_HttpPayorderURL = url;
        }

        public void AndroidCall_SetHttpURL(string url)
        {
            this.m_HttpURL = url;
        }

        public void AndroidCall_SetOutLoginServerIP(string urlStr)
        {
            GlobalConfig.SetOutLoginServerIP(urlStr);
        }

        public void AndroidCall_ToReLogin(string mixParam)
        {
            Singleton<ModuleManager>.Instance.GetModule<LoginModule>().ToReLogin();
        }

        public void AndroidCall_UIShowNotifyMessage(string messageStr)
        {
            UIAPI.ShowNotifyMessage(messageStr);
        }

        public void AndroidCall_UseHttpPostWithJson(string jsonStr)
        {
            SysaRix.EG_Debuger.DebugHelper.Log("<SimpleAndroidChannel> ,AndroidCall_UseHttpPostWithJson:  " + jsonStr, new object[0]);
            // The JSON must hold a "url" key. It gives the post target, and GetFormWithJsonStr
            // leaves it out of the form.
            JsonData data = JsonMapper.ToObject(jsonStr);
            WWWForm form = this.GetFormWithJsonStr(jsonStr);
            base.StartCoroutine(this.HttpPostForAndroid(data["url"].ToString(), form));
        }

        /// <summary>
        /// Takes "key=value&amp;key=value" text and posts it to m_HttpURL.
        /// </summary>
        public void AndroidCall_UseHttpPostWithOutURL(string mixStr)
        {
            SysaRix.EG_Debuger.DebugHelper.Log("<SimpleAndroidChannel> ,AndroidCall_UseHttpPostWithOutURL:  " + mixStr, new object[0]);
            WWWForm form = this.GetFormWithMixStr(mixStr);
            base.StartCoroutine(this.HttpPostForAndroid(this.m_HttpURL, form));
        }

        public void AndroidCall_UseHttpPostWithOutURLWithJson(string jsonStr)
        {
            SysaRix.EG_Debuger.DebugHelper.Log("<SimpleAndroidChannel> ,AndroidCall_UseHttpPostWithOutURLWithJson:  " + jsonStr, new object[0]);
            WWWForm form = this.GetFormWithJsonStr(jsonStr);
            base.StartCoroutine(this.HttpPostForAndroid(this.m_HttpURL, form));
        }

        public void ChannelLogin()
        {
            Debug.Log("Try ChannelLogin");
            // Sends the default app ID as a string, together with the device ID, to the Java
            // ToLogin method. It needs jo, so Start must have run.
            this.jo.Call("ToLogin", new object[] { PlatformServerModule.DefaultAppID.ToString(), GlobalConfig.GetDeviceID() });
        }

        public void Create()
        {
        }

        /// <summary>
        /// Every value comes from a Java method on the cached activity, so this must run after
        /// Start.
        /// </summary>
        public void GetAndroidNativeConfig()
        {
            GlobalConfig.CurChannelStr = this.jo.Call<string>("GetChannelStr", new object[0]);
            SysaRix.EG_Debuger.DebugHelper.EnableLog = this.jo.Call<bool>("IsDebugLog", new object[0]);
            AppMain.Instance.IsUseLocalServer = this.jo.Call<bool>("IsDevTest", new object[0]);
            // Dev-test mode mirrors the local-server flag read just above.
            GlobalConfig.IsDevTest = AppMain.Instance.IsUseLocalServer;
            AppMain.Instance.IsDebugRes = this.jo.Call<bool>("IsDebugRes", new object[0]);
            NetSocket.IsLogHeartSend = this.jo.Call<bool>("IsLogHeartSend", new object[0]);
            NetSocket.IsLogHeartRec = this.jo.Call<bool>("IsLogHeartRec", new object[0]);
            SysaRix.EG_Debuger.DebugHelper.Log(string.Format("<SimpleAndroidChannel> EnableLog: {0} ,", SysaRix.EG_Debuger.DebugHelper.EnableLog) + string.Format("IsUseLocalServer: {0} ,IsDebugRes: {1}", AppMain.Instance.IsUseLocalServer, AppMain.Instance.IsDebugRes), new object[0]);
        }

        public WWWForm GetFormWithJsonStr(string jsonStr)
        {
            WWWForm form = new WWWForm();
            JsonData data = JsonMapper.ToObject(jsonStr);
            // Each top-level key except "url" becomes a form field whose value is the JSON value's
            // ToString. For example {"url":"u","a":"1"} yields the single field a=1.
            foreach (string str in data.Keys)
            {
                if ("url" != str)
                {
                    string fieldName = str;
                    string fieldValue = data[str].ToString();
                    form.AddField(fieldName, fieldValue);
                    SysaRix.EG_Debuger.DebugHelper.Log("<SimpleAndroidChannel> ,GetFormWithJsonStr = form.AddField:  " + fieldName + " = " + fieldValue, new object[0]);
                }
            }
            return form;
        }

        public WWWForm GetFormWithMixStr(string multParams)
        {
            WWWForm form = new WWWForm();
            // Each '&' segment is split at its first '='. So "a=1&b=x=y" gives a=1 and b=x=y. A
            // segment with no '=' gives index -1 and makes Substring throw.
            string[] strArray = multParams.Split(new char[] { '&' });
            for (int i = 0; i < strArray.Length; i++)
            {
                int index = strArray[i].IndexOf('=');
                string fieldName = strArray[i].Substring(0, index);
                string fieldValue = strArray[i].Substring(index + 1, (strArray[i].Length - index) - 1);
                form.AddField(fieldName, fieldValue);
                SysaRix.EG_Debuger.DebugHelper.Log("<SimpleAndroidChannel> ,GetFormWithMixStr = form.AddField:  " + fieldName + " = " + fieldValue, new object[0]);
            }
            return form;
        }

        private IEnumerator HttpPostForAndroid(string url, WWWForm form)
        {
            SysaRix.EG_Debuger.DebugHelper.Log("<SimpleAndroidChannel> ,HttpPostForAndroid, url:  " + url, new object[0]);
            UnityWebRequest webRequest = UnityWebRequest.Post(url, form);
            // Timeout is in seconds.
            webRequest.timeout = 15;
            yield return webRequest.SendWebRequest();
            if (!webRequest.isNetworkError && !webRequest.isHttpError)
            {
                string text = webRequest.downloadHandler.text;
                Debug.LogFormat("<SimpleAndroidChannel> Form upload complete! get data: {0}", new object[] { text });
                // Only a successful response reaches Java. Network or HTTP errors are logged here
                // and Java gets no callback.
                this.jo.Call("HandleHttpPostData", new object[] { text });
            }
            else
            {
                Debug.Log("<SimpleAndroidChannel> " + webRequest.error);
            }
        }

        private void Start()
        {
            this.m_JavaMainClass = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
            // Caches the activity that every Java call in this class goes through.
            this.jo = this.m_JavaMainClass.GetStatic<AndroidJavaObject>("currentActivity");
            this.m_IsStart = true;
        }

        public IEnumerator UntilCreateCoro()
        {
            // Checks once per frame at end of frame until Start has set m_IsStart. If Start
            // already ran, the coroutine ends at once.
            while (!this.m_IsStart)
            {
                yield return new WaitForEndOfFrame();
            }
        }
    }
}
