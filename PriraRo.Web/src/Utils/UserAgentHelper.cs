/*
 * Reads the current browser user agent through urlmon and sets it for this process to the same
 * string with extra text appended.
 */
using System.Runtime.InteropServices;
using System.Text;

namespace PriraRo.Web.Utils
{
    /// <summary>
    /// 在浏览器内核的 User-Agent 后追加盒子标识
    /// </summary>
    public static class UserAgentHelper
    {
        private const int URLMON_OPTION_USERAGENT = 0x10000001;

        [DllImport("urlmon.dll", EntryPoint = "ObtainUserAgentString")]
        private static extern int ObtainUserAgentString(int dwOption, StringBuilder pcszUAOut, ref int cbSize);

        [DllImport("urlmon.dll", EntryPoint = "UrlMkSetSessionOption")]
        private static extern int UrlMkSetSessionOption(int dwOption, string pBuffer, int dwBufferLength, int dwReserved);

        public static void AppendUserAgent(string appendText)
        {
            int size = 512;
            StringBuilder agent = new StringBuilder(size);
            ObtainUserAgentString(0, agent, ref size);
            string value = agent.ToString();
            // Appends only when the text is not already present. Example: "Mozilla/5.0 (...)" with
            // "Box" becomes "Mozilla/5.0 (...) Box"; Trim leaves just "Box" when the current value
            // is empty.
            if (!value.Contains(appendText))
            {
                value = (value + " " + appendText).Trim();
                // The length passed is the string's character count.
                UrlMkSetSessionOption(URLMON_OPTION_USERAGENT, value, value.Length, 0);
            }
        }
    }
}
