using System;
using System.IO;
using UnityEngine;

namespace SysaRix.EG_Debuger
{
    /// <summary>
    /// The studio's log front: formats, stamps the time when EnableTime is on, saves to a file
    /// under the persistent folder when EnableSave is on, and hands the line to the engine's Debug.
    /// Log and LogWarning are silent while EnableLog is off; errors always go out.
    /// </summary>
    public static class DebugHelper
    {
        public static bool EnableLog { get; set; } = true;
        public static bool EnableTime { get; set; }
        public static bool EnableSave { get; set; }

        private static readonly object s_fileLock = new object();

        public static void Log(string fmt, params object[] args)
        {
            if (!EnableLog) return;
            Debug.Log(Decorate(fmt, args, "Log"));
        }

        public static void LogWarning(string fmt, params object[] args)
        {
            if (!EnableLog) return;
            Debug.LogWarning(Decorate(fmt, args, "Warning"));
        }

        public static void LogError(string fmt, params object[] args)
        {
            Debug.LogError(Decorate(fmt, args, "Error"));
        }

        private static string Decorate(string fmt, object[] args, string level)
        {
            string msg = Format(fmt, args);
            if (EnableTime) msg = "[" + DateTime.Now.ToString("HH:mm:ss.fff") + "] " + msg;
            if (EnableSave) Save(level, msg);
            return msg;
        }

        private static string Format(string fmt, object[] args)
        {
            if (fmt == null) return "null";
            if (args == null || args.Length == 0) return fmt;
            try { return string.Format(fmt, args); }
            catch (FormatException) { return fmt + " " + string.Join(", ", args); }
        }

        private static void Save(string level, string msg)
        {
            try
            {
                string dir = Path.Combine(Application.persistentDataPath, "Log");
                Directory.CreateDirectory(dir);
                lock (s_fileLock)
                {
                    File.AppendAllText(Path.Combine(dir, DateTime.Now.ToString("yyyyMMdd") + ".log"), level + " " + msg + Environment.NewLine);
                }
            }
            catch (IOException) { }
        }
    }
}
