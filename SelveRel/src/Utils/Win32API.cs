/*
 * Declares P/Invoke entry points for user32 window lookup and messaging, WinINet cookies and
 * options, and shell32's ShellExecute, along with the message numbers, RECT layout and show
 * commands they take. Extensions.GetCookies reads cookies through InternetGetCookie, and the tests
 * set them through InternetSetCookie.
 */
using System;
using System.Runtime.InteropServices;
using System.Text;

namespace SelveRel.Utils
{
    /// <summary>
    /// Win32 接口（user32、wininet、shell32）
    /// </summary>
    public static class Win32API
    {
        /// <summary>
        /// These are mouse messages for SendMessage; in Win32, lParam carries the point, with x in
        /// the low word and y in the high word.
        /// </summary>
        public const int WM_MOUSEMOVE = 0x0200;
        public const int WM_LBUTTONDOWN = 0x0201;
        public const int WM_LBUTTONUP = 0x0202;

        [DllImport("user32.dll", EntryPoint = "SendMessage")]
        public static extern int SendMessage(IntPtr hWnd, int msg, IntPtr wParam, IntPtr lParam);

        [DllImport("user32.dll", EntryPoint = "FindWindow")]
        public static extern int FindWindow(string lpClassName, string lpWindowName);

        [DllImport("user32.dll", EntryPoint = "FindWindowEx")]
        public static extern int FindWindowEx(int hwndParent, int hwndChildAfter, string lpszClass, string lpszWindow);

        [DllImport("user32.dll", EntryPoint = "GetWindowRect")]
        public static extern bool GetWindowRect(IntPtr hWnd, ref RECT lpRect);

        [DllImport("wininet.dll", EntryPoint = "InternetSetCookie")]
        public static extern bool InternetSetCookie(string lpszUrlName, string lbszCookieName, string lpszCookieData);

        [DllImport("wininet.dll", EntryPoint = "InternetSetCookieEx")]
        public static extern int InternetSetCookieEx(string lpszURL, string lpszCookieName, string lpszCookieData, int dwFlags, int dwReserved);

        [DllImport("wininet.dll", EntryPoint = "InternetGetCookie")]
        public static extern bool InternetGetCookie(string lpszUrlName, string lpszCookieName, StringBuilder lpszCookieData, ref int lpdwSize);

        [DllImport("wininet.dll", EntryPoint = "InternetSetOption")]
        public static extern bool InternetSetOption(IntPtr hInternet, int dwOption, IntPtr lpBuffer, int dwBufferLength);

        [DllImport("shell32.dll", EntryPoint = "ShellExecute")]
        public static extern IntPtr ShellExecute(IntPtr hwnd, string lpOperation, string lpFile, string lpParameters, string lpDirectory, ShowCommands nShowCmd);
    }

    /// <summary>
    /// Sequential layout keeps the fields in Win32 RECT order, so GetWindowRect can fill them with
    /// screen coordinates.
    /// </summary>
    [StructLayout(LayoutKind.Sequential)]
    public struct RECT
    {
        public int left;
        public int top;
        public int right;
        public int bottom;
    }

    public enum ShowCommands : int
    {
        /// <summary>
        /// These are Win32 SW_ values, passed unchanged as ShellExecute's nShowCmd.
        /// </summary>
        SW_NORMAL = 1,
        SW_SHOW = 5
    }
}
