/*
 * Saves a scaled JPEG of what the screen shows over one of this program's controls.
 */
using System;
using System.Drawing;
using System.Drawing.Imaging;
using System.Windows.Forms;

namespace SelveRel.AssistFoundation
{
    /// <summary>
    /// 截图的大小（原窗口大小的百分比）
    /// </summary>
    public enum Sizetype
    {
        /// <summary>
        /// Used as a percentage: the capture's width and height are multiplied by it and divided by
        /// 100.
        /// </summary>
        Middle = 50
    }

    /// <summary>
    /// 窗口截图
    /// </summary>
    public static class Capturer
    {
        /// <summary>
        /// 把本程序的窗口（控件）在屏幕上显示的部分存为 JPEG 文件，按 size 缩小；文件若存在就覆盖
        /// </summary>
        public static void CaptureControlFile(IntPtr handle, string file, Sizetype size)
        {
            Control control = Control.FromHandle(handle);
            // FromHandle gives null for handles that are not controls of this process, and nothing
            // is saved then.
            if (control == null)
            {
                return;
            }
            // Clipped to the virtual screen; a control that is fully off-screen gives an empty
            // rectangle and no file.
            Rectangle shown = Rectangle.Intersect(control.RectangleToScreen(control.ClientRectangle), SystemInformation.VirtualScreen);
            if (shown.Width <= 0 || shown.Height <= 0)
            {
                return;
            }
            using (Bitmap full = new Bitmap(shown.Width, shown.Height))
            {
                using (Graphics g = Graphics.FromImage(full))
                {
                    // Copies screen pixels, so any window lying over the control is captured as
                    // well.
                    g.CopyFromScreen(shown.Location, Point.Empty, shown.Size);
                }
                // Multiplies before dividing: 801 px at 50 gives 400. Math.Max keeps a 1 px edge
                // from becoming 0.
                int width = Math.Max(1, full.Width * (int)size / 100);
                int height = Math.Max(1, full.Height * (int)size / 100);
                using (Bitmap scaled = new Bitmap(full, width, height))
                {
                    scaled.Save(file, ImageFormat.Jpeg);
                }
            }
        }
    }
}
