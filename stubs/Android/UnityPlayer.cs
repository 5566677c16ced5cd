// Stand-in for the Java side of the Android app: the activity the game reaches through
// AndroidJavaClass("com.unity3d.player.UnityPlayer").currentActivity (the channel SDK: its
// config, sign-in, the HTTP hand-back and billing) and the device id utility. Its answers come
// from res/Android.settings. It sends to the game the way Java does, with UnitySendMessage.
using System;
using System.Collections.Generic;
using System.IO;
using UnityEngine;

namespace com.unity3d.player
{
    public static class UnityPlayer
    {
        private static UnityPlayerActivity s_activity;

        /// <summary>The running activity; made on first use, when it sends the game its start-up messages.</summary>
        public static UnityPlayerActivity currentActivity
        {
            get
            {
                if (s_activity == null)
                {
                    s_activity = new UnityPlayerActivity();
                    s_activity.OnCreate();
                }
                return s_activity;
            }
        }

        /// <summary>A new start of the app: the next use makes a new activity.</summary>
        public static void Reset() { s_activity = null; }

        /// <summary>Calls a method of the named GameObject's components, on the game's thread.</summary>
        public static void UnitySendMessage(string objectName, string method, string arg)
        {
            Action send = () =>
            {
                GameObject go = GameObject.Find(objectName);
                if (go == null) { Debug.LogWarning("UnitySendMessage: no object " + objectName); return; }
                go.SendMessage(method, arg);
            };
            if (Environment.CurrentManagedThreadId == Engine.MainThreadId) send();
            else Engine.Post(send);
        }
    }

    public class UnityPlayerActivity
    {
        public const string ChannelHelperName = "SimpleAndroidChannelHelper";

        /// <summary>Settings read from res/Android.settings (key=value lines); tests may change them.</summary>
        public static readonly Dictionary<string, string> Settings = new Dictionary<string, string>();
        /// <summary>Every reply Java got through HandleHttpPostData, in order.</summary>
        public static readonly List<string> HttpPostData = new List<string>();

        static UnityPlayerActivity()
        {
            string file = Path.Combine(Prefabs.ResRoot, "Android.settings");
            if (!File.Exists(file)) return;
            foreach (string line in File.ReadAllLines(file))
            {
                int i = line.IndexOf('=');
                if (i > 0 && !line.TrimStart().StartsWith("#")) Settings[line.Substring(0, i).Trim()] = line.Substring(i + 1).Trim();
            }
        }

        public static string Setting(string key, string def = "")
        {
            return Settings.TryGetValue(key, out string v) ? v : def;
        }

        private static bool Flag(string key) { return Setting(key, "false").Equals("true", StringComparison.OrdinalIgnoreCase); }

        /// <summary>What Java sends when the app starts: the login host and the HTTP addresses.</summary>
        internal void OnCreate()
        {
            UnityPlayer.UnitySendMessage(ChannelHelperName, "AndroidCall_SetOutLoginServerIP", Setting("LoginHost", "127.0.0.1"));
            UnityPlayer.UnitySendMessage(ChannelHelperName, "AndroidCall_SetHttpPayorderURL", Setting("PayorderURL"));
            UnityPlayer.UnitySendMessage(ChannelHelperName, "AndroidCall_SetHttpURL", Setting("HttpURL"));
        }

        public string GetChannelStr() { return Setting("ChannelStr", "Android"); }
        public bool IsDebugLog() { return Flag("IsDebugLog"); }
        /// <summary>Always false: the dev-test address the game names is never used.</summary>
        public bool IsDevTest() { return false; }
        public bool IsDebugRes() { return Flag("IsDebugRes"); }
        public bool IsLogHeartSend() { return Flag("IsLogHeartSend"); }
        public bool IsLogHeartRec() { return Flag("IsLogHeartRec"); }

        /// <summary>The channel's sign-in: a plain stand-in, no account checks; the session is made from the device id.</summary>
        public void ToLogin(string appID, string deviceID)
        {
            string session = "s" + (deviceID ?? "").Substring(0, Math.Min(16, (deviceID ?? "").Length));
            UnityPlayer.UnitySendMessage(ChannelHelperName, "AndroidCall_OnRspToLogin", "true@" + session + "@" + GetChannelStr());
        }

        /// <summary>
        /// Only a test sets this: the billing stand-in then reports the next purchases as paid.
        /// No start, setting or typed command sets it; billing answers unpaid.
        /// </summary>
        public static bool PaysForTest;
        /// <summary>Every pay order billing was handed, in order.</summary>
        public static readonly List<string> PayOrders = new List<string>();

        /// <summary>
        /// Billing (a service that is not rebuilt): it answers unpaid, so nothing is granted.
        /// When a test has set PaysForTest, it tells the order's notify address that it was paid.
        /// </summary>
        public void ToBuyWithPrice(string json)
        {
            lock (PayOrders) PayOrders.Add(json);
            using (System.Text.Json.JsonDocument doc = System.Text.Json.JsonDocument.Parse(json))
            {
                var root = doc.RootElement;
                string order = root.TryGetProperty("orderID", out var o) ? o.GetString() : "";
                Console.WriteLine("[Java] billing: order " + order + ", fee " + (root.TryGetProperty("fee", out var f) ? f.ToString() : "") + (PaysForTest ? ": paid (test)" : ": unpaid"));
                if (!PaysForTest || !root.TryGetProperty("notifyURL", out var url)) return;
                using (var http = new System.Net.Http.HttpClient())
                {
                    var form = new System.Net.Http.FormUrlEncodedContent(new[] { new KeyValuePair<string, string>("orderID", order) });
                    http.PostAsync(url.GetString(), form).Wait();
                }
            }
        }

        /// <summary>Java receives the text of an HTTP reply the game posted for it.</summary>
        public void HandleHttpPostData(string text)
        {
            lock (HttpPostData) HttpPostData.Add(text);
            Console.WriteLine("[Java] HandleHttpPostData: " + text);
        }
    }
}

namespace com.pelrivo.wxyudid
{
    public class DeviceIdUtil
    {
        /// <summary>The device id from the settings.</summary>
        public static string getDeviceId(object activity)
        {
            return com.unity3d.player.UnityPlayerActivity.Setting("DeviceId", "elmetia-device-0001");
        }
    }
}
