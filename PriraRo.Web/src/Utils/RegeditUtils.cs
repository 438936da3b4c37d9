/*
 * Writes a per-user browser emulation setting for one program.
 */
using System.IO;
using Microsoft.Win32;

namespace PriraRo.Web.Utils
{
    public static class RegeditUtils
    {
        /// <summary>
        /// 让该程序里的浏览器控件按 IE11 的标准模式显示网页
        /// </summary>
        public static void SetBrowserEmulation(string exeFile)
        {
            using (RegistryKey key = Registry.CurrentUser.CreateSubKey(@"Software\Microsoft\Internet Explorer\Main\FeatureControl\FEATURE_BROWSER_EMULATION"))
            {
                // Keyed by file name only, so any program with that name gets the setting;
                // CreateSubKey opens the key if it already exists.
                key.SetValue(Path.GetFileName(exeFile), 11001, RegistryValueKind.DWord);
            }
        }
    }
}
