using System;

namespace SelveRel.Utils
{
    public static class CombGuid
    {
        /// <summary>
        /// 16 位的唯一字符串
        /// </summary>
        public static string ShortGuid()
        {
            return BitConverter.ToInt64(Guid.NewGuid().ToByteArray(), 0).ToString("x16");
        }
    }
}
