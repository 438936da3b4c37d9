/*
 * Declares user32's ReleaseCapture and SendMessage along with the message and hit-test constants.
 * These let a borderless form be moved as if by its caption or be sized from its bottom-right
 * corner.
 */
using System;
using System.Runtime.InteropServices;

namespace PriraRo.Web.Common
{
    /// <summary>
    /// 无边框窗口的移动和调整大小
    /// </summary>
    public static class FormStyleAPI
    {
        public const int WM_NCLBUTTONDOWN = 0x00A1;
        public const int HTCAPTION = 2;
        public const int WM_SYSCOMMAND = 0x0112;
        /// <summary>
        /// A WMSZ_ edge value is added to this command. SC_SIZE + WMSZ_BOTTOMRIGHT gives 0xF008.
        /// </summary>
        public const int SC_SIZE = 0xF000;
        public const int WMSZ_BOTTOMRIGHT = 8;

        [DllImport("user32.dll", EntryPoint = "ReleaseCapture")]
        public static extern bool ReleaseCapture();

        [DllImport("user32.dll", EntryPoint = "SendMessage")]
        public static extern bool SendMessage(IntPtr hwnd, int wMsg, int wParam, int lParam);
    }
}
