/*
 * Turns loosely typed values such as database cells into strings and numbers without throwing,
 * reads the WinINet cookie string of an address, and wraps Newtonsoft.Json. The number and boolean
 * conversions all go through ToStringByCheck, so null and DBNull first become empty text and then
 * the type's default value.
 */
using System;
using System.Text;
using Newtonsoft.Json;

namespace SelveRel.Utils
{
    /// <summary>
    /// 类型转换扩展
    /// </summary>
    public static class Extensions
    {
        public static string ToStringByCheck(this object value)
        {
            if (value == null || value == DBNull.Value)
            {
                return string.Empty;
            }
            return value.ToString();
        }

        public static int ToInt(this object value)
        {
            int ret;
            // The parse result is ignored, so text such as "abc" or "1.5" gives 0.
            int.TryParse(value.ToStringByCheck(), out ret);
            return ret;
        }

        /// <summary>
        /// 1/0、true/false 均可
        /// </summary>
        public static bool ToBoolean(this object value)
        {
            string text = value.ToStringByCheck().Trim();
            bool ret;
            if (bool.TryParse(text, out ret))
            {
                return ret;
            }
            // Text that is not true or false (in any letter case) falls back to ToInt, so "1" and
            // "-1" give true, while "0", "" and "yes" give false.
            return text.ToInt() != 0;
        }

        public static long ToLong(this object value)
        {
            long ret;
            long.TryParse(value.ToStringByCheck(), out ret);
            return ret;
        }

        public static double ToDouble(this object value)
        {
            double ret;
            double.TryParse(value.ToStringByCheck(), out ret);
            return ret;
        }

        /// <summary>
        /// 浏览器中该地址的 Cookie（name=value; name2=value2）
        /// </summary>
        public static string GetCookies(string url)
        {
            int size = 4096;
            StringBuilder data = new StringBuilder(size);
            if (!Win32API.InternetGetCookie(url, null, data, ref size))
            {
                // After a failed call, a size still at most 4096 is taken as no cookie; a larger
                // size is the length WinINet needs, so the call is repeated once with a buffer
                // that big.
                if (size <= 4096)
                {
                    return string.Empty;
                }
                data = new StringBuilder(size);
                if (!Win32API.InternetGetCookie(url, null, data, ref size))
                {
                    return string.Empty;
                }
            }
            return data.ToString();
        }

        public static string ToJson(this object value)
        {
            return JsonConvert.SerializeObject(value);
        }

        public static T FromJsonTo<T>(this string json)
        {
            return JsonConvert.DeserializeObject<T>(json);
        }
    }
}
