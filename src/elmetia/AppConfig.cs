/*
 * Holds the app's music, sound effect, vibration and first-nickname flags in one shared instance
 * and stores them in PlayerPrefs as 0/1 integers. Init should run before Value is read. When the
 * "SaveConfig" key exists, Init loads the four flags. Otherwise it writes the defaults and sets
 * that key, so later launches take the load branch. Save writes three flags; only
 * MarkFirstNickname writes the nickname flag.
 */
using System;
using SysaRix.EG_Debuger;
using UnityEngine;

namespace ElmeTia
{
    public class AppConfig
    {
        private static AppConfig m_value = new AppConfig();

        /// <summary>
        /// Path is built from persistentDataPath, but this class only uses it in log messages; the
        /// flags themselves live in PlayerPrefs.
        /// </summary>
        public static readonly string Path = Application.persistentDataPath + "/AppConfig.data";

        public bool HasFirstNickname;

        public bool IsOnMusic = true;

        public bool IsOnSoundEffect = true;

        public bool IsOnVibration = true;

        public static AppConfig Value
        {
            get { return m_value; }
        }

        public static void Init()
        {
            DebugHelper.Log("AppConfig", "Init() Path = " + Path);
            if (PlayerPrefs.HasKey("SaveConfig"))
            {
                // Convert.ToBoolean turns the stored int into a flag: 0 gives false and any other
                // value gives true. A missing key reads as 0, so it becomes false.
                m_value.HasFirstNickname = Convert.ToBoolean(PlayerPrefs.GetInt("HasFirstNickname"));
                m_value.IsOnMusic = Convert.ToBoolean(PlayerPrefs.GetInt("IsOnMusic"));
                m_value.IsOnSoundEffect = Convert.ToBoolean(PlayerPrefs.GetInt("IsOnSoundEffect"));
                m_value.IsOnVibration = Convert.ToBoolean(PlayerPrefs.GetInt("IsOnVibration"));
            }
            else
            {
                m_value.HasFirstNickname = false;
                m_value.IsOnMusic = true;
                m_value.IsOnSoundEffect = true;
                m_value.IsOnVibration = true;
                MarkFirstNickname();
                Save();
                // The marker key is set last. If it is absent on the next launch, the defaults are
                // rewritten instead of loaded.
                PlayerPrefs.SetInt("SaveConfig", 1);
            }
        }

        public static void Save()
        {
            DebugHelper.Log("AppConfig", "Init() Path = " + Path);
            PlayerPrefs.SetInt("IsOnMusic", Convert.ToInt32(m_value.IsOnMusic));
            PlayerPrefs.SetInt("IsOnSoundEffect", Convert.ToInt32(m_value.IsOnSoundEffect));
            PlayerPrefs.SetInt("IsOnVibration", Convert.ToInt32(m_value.IsOnVibration));
        }

        public static void MarkFirstNickname()
        {
            PlayerPrefs.SetInt("HasFirstNickname", Convert.ToInt32(m_value.HasFirstNickname));
        }
    }
}
