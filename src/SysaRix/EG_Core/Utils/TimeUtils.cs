/*
 * Wall-clock helpers in UTC: uptime measured from a start stamp taken when the class is first used
 * and again on each SetAppStartTime, and conversions between now or a stamp and Unix-epoch
 * seconds.
 */
using System;

namespace SysaRix.EG_Core.Utils
{
    public static class TimeUtils
    {
        private static DateTime m_appStartTime = DateTime.UtcNow;

        public static void SetAppStartTime()
        {
            m_appStartTime = DateTime.UtcNow;
        }

        /// <summary>Seconds since SetAppStartTime.</summary>
        public static double GetTimeSinceAppStartUp()
        {
            return (DateTime.UtcNow - m_appStartTime).TotalSeconds;
        }

        public static double GetTotalSecondsSince1970()
        {
            return (DateTime.UtcNow - new DateTime(1970, 1, 1, 0, 0, 0, DateTimeKind.Utc)).TotalSeconds;
        }

        /// <summary>A Unix time stamp in seconds, as local time.</summary>
        public static DateTime StampToDateTime(long stamp)
        {
            // Example: stamp 0 gives the epoch moment shown in the machine's local time zone.
            return new DateTime(1970, 1, 1, 0, 0, 0, DateTimeKind.Utc).AddSeconds(stamp).ToLocalTime();
        }
    }
}
