using System;

namespace net.zaltaro.common
{
    internal static class DateUtil
    {
        private static readonly DateTime epoch = new DateTime(1970, 1, 1, 0, 0, 0, DateTimeKind.Utc);

        /// <summary>Unix time in seconds.</summary>
        public static int getCurTime()
        {
            return (int)getCurTimeEx();
        }

        public static long getCurTimeEx()
        {
            return (long)(DateTime.UtcNow - epoch).TotalSeconds;
        }

        /// <summary>A Unix time as local date and time text.</summary>
        public static string toString(int time)
        {
            return epoch.AddSeconds(time).ToLocalTime().ToString("yyyy-MM-dd HH:mm:ss");
        }
    }
}
