/*
 * Holds mutable settings shared by the whole process: login server choice, ports, channel name,
 * seat and table IDs, and test credentials, with helpers that read them. IsDevTest drives both
 * GetLoginServerIP and IsDomain, so changing it switches the host and the domain flag together.
 */
namespace ElmeTia.ConfigData
{
    using SysaRix;
    using SysaRix.EG_Debuger;
    using SysaRix.EG_Unity;
    using ElmeTia.AndroidCommon;
    using ElmeTia.ClientServices;
    using System;
    using UnityEngine;

    public static class GlobalConfig
    {
        public static bool IsDevTest = false;
        /// <summary>
        /// SetOutLoginServerIP replaces this value; it is returned only while IsDevTest is false.
        /// </summary>
        private static string LoginServerIP = "www.game-login.example";
        private static string LoginDevTestServerIP = "192.168.15.20";
        public static int PlatformServerPort = 0x7d4;
        public static int LoginServerPort = 0x7d1;
        /// <summary>
        /// NullChairID and NullTableID have the same value, 0xffff, as the TEST_Room, TEST_Table
        /// and TEST_Chair defaults.
        /// </summary>
        public static int NullChairID = 0xffff;
        public static int NullTableID = 0xffff;
        public static bool IsFirstInformBoxShow = false;
        public static bool IsFirstMailBoxShow = false;
        public static string m_CurChannelStr = "Android";
        /// <summary>
        /// The property and the public field m_CurChannelStr share one storage, so a write through
        /// either one is seen through both.
        /// </summary>
        public static string CurChannelStr
        {
            get
            {
                return m_CurChannelStr;
            }
            set
            {
                m_CurChannelStr = value;
            }
        }
        public static string TEST_Session = "191845";
        public static string TEST_NickName = "testplayer001";
        public static string TEST_MachineID = "0ca175b9c0f726a831d895e269332461";
        public static int TEST_Room = 0xffff;
        public static int TEST_Table = 0xffff;
        public static int TEST_Chair = 0xffff;

        public static string GetDeviceID()
        {
            string uDIDString = "";
            // Gets the ID from the AndroidCommonHelper singleton and logs it at warning level
            // before returning it.
            uDIDString = MonoSingleton<AndroidCommonHelper>.Instance.GetUDIDString();
            DebugHelper.LogWarning("ANDROID DeviceID, {0}", new object[] { uDIDString });
            return uDIDString;
        }

        public static string GetIOSDeviceID()
        {
            string str = "";
            str = str.Replace("-", "");
            DebugHelper.LogWarning("<Device>, IOS Final DeviceID, {0}", new object[] { str });
            return str;
        }

        public static string GetLoginServerIP()
        {
            if (!IsDevTest)
            {
                return LoginServerIP;
            }
            return LoginDevTestServerIP;
        }

        public static string GetMixAppVersion()
        {
            string version = Application.version;
            return CurChannelStr;
        }

        public static string GetSimpleAppVersion()
        {
            return Application.version;
        }

        /// <summary>
        /// Returns the inverse of IsDevTest: true for the named host, false for the dev address.
        /// </summary>
        public static bool IsDomain()
        {
            if (!IsDevTest)
            {
                return true;
            }
            return false;
        }

        public static void SetOutLoginServerIP(string urlStr)
        {
            LoginServerIP = urlStr;
        }

        /// <summary>
        /// Appends "gtest" to session plus theNickName until the string has at least 32 characters,
        /// then cuts it to exactly 32; no hashing is done. Example: "191845" plus "testplayer001"
        /// is 19 characters, three appends reach 34, and truncation leaves 32. Null arguments
        /// concatenate as empty strings.
        /// </summary>
        public static string TEST_GetMD5(string session, string theNickName)
        {
            string str = session + theNickName;
            while (0x20 > str.Length)
            {
                str = str + "gtest";
            }
            if (0x20 < str.Length)
            {
                str = str.Substring(0, 0x20);
            }
            return str;
        }

        /// <summary>
        /// Values follow declaration order, from US_NULL = 0 to US_OFFLINE = 6; inserting a member
        /// shifts every number after it.
        /// </summary>
        public enum USER_STATUS
        {
            US_NULL,
            US_FREE,
            US_SIT,
            US_READY,
            US_LOOKON,
            US_PLAYING,
            US_OFFLINE
        }
    }
}
