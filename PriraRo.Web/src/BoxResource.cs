/*
 * Supplies the window-button and user icons as blank bitmaps of fixed size. The bitmaps are made
 * once, when the class is first used, and every reader shares them: 32×32 for the user icons and
 * 16×16 for the buttons.
 */
using System.Drawing;

namespace PriraRo.Web
{
    /// <summary>
    /// 窗口按钮图片（空白占位图）
    /// </summary>
    internal static class BoxResource
    {
        private static Bitmap Blank(int width, int height)
        {
            // A new Bitmap of this size is 32-bit ARGB with every pixel fully transparent.
            return new Bitmap(width, height);
        }

        /// <summary>未登录的用户图标</summary>
        internal static readonly Image UserLoggedOut = Blank(32, 32);

        /// <summary>已登录的用户图标</summary>
        internal static readonly Image UserLoggedIn = Blank(32, 32);

        /// <summary>最大化</summary>
        internal static readonly Image Maximize = Blank(16, 16);

        /// <summary>最小化</summary>
        internal static readonly Image Minimize = Blank(16, 16);

        /// <summary>还原</summary>
        internal static readonly Image Restore = Blank(16, 16);

        /// <summary>关闭</summary>
        internal static readonly Image Close = Blank(16, 16);

        /// <summary>关闭（鼠标悬停）</summary>
        internal static readonly Image CloseHover = Blank(16, 16);

        /// <summary>调整大小</summary>
        internal static readonly Image ResizeGrip = Blank(16, 16);
    }
}
