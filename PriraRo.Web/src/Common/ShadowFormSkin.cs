/*
 * Draws a borderless, half-transparent shadow window owned by a ShadowForm. DrawShadow rebuilds
 * its background image at the current size, as nested rectangles that grow more opaque from the
 * outer edge inward.
 */
using System.Drawing;
using System.Windows.Forms;

namespace PriraRo.Web.Common
{
    /// <summary>
    /// ShadowForm 后面的阴影窗口：比窗体每边大 ShadowWidth，边缘由外向内逐渐变深
    /// </summary>
    public class ShadowFormSkin : Form
    {
        private readonly ShadowForm main;

        public ShadowFormSkin(ShadowForm main)
        {
            this.main = main;
            FormBorderStyle = FormBorderStyle.None;
            ShowInTaskbar = false;
            StartPosition = FormStartPosition.Manual;
            Opacity = 0.5;
            Owner = main;
        }

        /// <summary>
        /// 按当前大小重画阴影
        /// </summary>
        public void DrawShadow()
        {
            // At zero size the Bitmap constructor would throw, so the drawing is skipped.
            if (Width <= 0 || Height <= 0)
                return;
            Bitmap shadow = new Bitmap(Width, Height);
            using (Graphics g = Graphics.FromImage(shadow))
            {
                g.Clear(Color.Transparent);
                for (int i = 0; i < main.ShadowWidth; i++)
                {
                    // Ring i has alpha 255*(i+1)/ShadowWidth in integer math. With ShadowWidth 4
                    // the rings get 63, 127, 191 and 255 from the outside in, and Opacity halves
                    // them all.
                    using (Pen pen = new Pen(Color.FromArgb(255 * (i + 1) / main.ShadowWidth, BackColor)))
                    {
                        // DrawRectangle covers width+1 pixels, so the -1 keeps ring i exactly i
                        // pixels inside every edge.
                        g.DrawRectangle(pen, i, i, Width - 2 * i - 1, Height - 2 * i - 1);
                    }
                }
            }
            // The old image is disposed only after the new one is assigned, so the form never
            // holds a disposed image.
            Image old = BackgroundImage;
            BackgroundImage = shadow;
            if (old != null)
                old.Dispose();
        }
    }
}
