using System;
using System.Runtime.InteropServices;
using System.Windows.Forms;

namespace SelveRel.AssistFoundation
{
    /// <summary>
    /// 系统热键：按下时注册的窗口收到 WM_HOTKEY，WParam 为注册时的 id
    /// </summary>
    public static class HotKey
    {
        /// <summary>
        /// 与热键同按的组合键
        /// </summary>
        [Flags]
        public enum KeyModifiers
        {
            only = 0,
            Alt = 1
        }

        [DllImport("user32.dll", EntryPoint = "RegisterHotKey", SetLastError = true)]
        public static extern bool RegisterHotKey(IntPtr hWnd, int id, KeyModifiers fsModifiers, Keys vk);
    }
}
