using System;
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
            return text.ToInt() != 0;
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
