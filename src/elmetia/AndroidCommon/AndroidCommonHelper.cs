/*
 * Produces a device identifier on Android. Start caches the current Unity activity, and
 * GetUDIDString hands that activity to a Java helper's static getDeviceId and returns the MD5
 * string of the result. GetUDIDString depends on Start having run first.
 */
namespace ElmeTia.AndroidCommon
{
    using SysaRix.EG_Core.Utils;
    using SysaRix.EG_Debuger;
    using SysaRix.EG_Unity;
    using ElmeTia.ClientServices;
    using ElmeTia.ConfigData;
    using UnityEngine;
    using UnityEngine.UI;

    public class AndroidCommonHelper : MonoSingleton<AndroidCommonHelper>
    {
        private AndroidJavaObject joHMActivity;

        public string GetUDIDString()
        {
            // The Java method receives the cached activity as its only argument, so it is still
            // null if this runs before Start.
            string str = new AndroidJavaObject("com.pelrivo.wxyudid.DeviceIdUtil", new object[0]).CallStatic<string>("getDeviceId", new object[] { this.joHMActivity });
            string md32Str = MD5Utils.GetMd5Str32(str);
            Debug.LogFormat("<Android>, ANDROID DeviceID - MD5, {0}", new object[] { md32Str });
            return md32Str;
        }

        private void Start()
        {
            AndroidJavaClass class2 = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
            this.joHMActivity = class2.GetStatic<AndroidJavaObject>("currentActivity");
        }
    }
}
