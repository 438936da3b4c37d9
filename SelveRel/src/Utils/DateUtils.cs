using System;

namespace SelveRel.Utils
{
    public static class DateUtils
    {
        /// <summary>
        /// 当前时间的毫秒数（自 1970-01-01 UTC）
        /// </summary>
        public static long TimeTicks
        {
            get { return (DateTime.UtcNow.Ticks - new DateTime(1970, 1, 1, 0, 0, 0, DateTimeKind.Utc).Ticks) / TimeSpan.TicksPerMillisecond; }
        }
    }
}
