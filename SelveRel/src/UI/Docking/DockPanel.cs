using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;

namespace SelveRel.UI.Docking
{
    /// <summary>
    /// 停靠面板：上方是文档标签条（按 Skin 的文档渐变和字体绘制），下方显示当前文档
    /// </summary>
    public class DockPanel : Panel
    {
        #region 字段
        private readonly List<DockContent> contents = new List<DockContent>();
        private readonly Panel strip;
        #endregion

        #region 构造函数
        public DockPanel()
        {
            strip = new Panel() { Dock = DockStyle.Top, Height = 24 };
            strip.Paint += Strip_Paint;
            strip.MouseClick += Strip_MouseClick;
            Controls.Add(strip);
        }
        #endregion

        #region 属性
        public bool AllowEndUserDocking { get; set; }

        public bool AllowEndUserNestedDocking { get; set; }

        public Size DefaultFloatWindowSize { get; set; }

        /// <summary>
        /// 左侧停靠区占的比例
        /// </summary>
        public double DockLeftPortion { get; set; }

        public DockPanelSkin Skin { get; set; }

        /// <summary>
        /// 当前显示的文档
        /// </summary>
        private DockContent ActiveDocument { get; set; }
        #endregion

        #region 文档
        /// <summary>
        /// 加入文档并使其成为当前文档；文档关闭后移出
        /// </summary>
        internal void AddContent(DockContent content)
        {
            if (!contents.Contains(content))
            {
                contents.Add(content);
                content.TextChanged += (s, e) => strip.Invalidate();
                content.Disposed += (s, e) => RemoveContent(content);
                Controls.Add(content);
            }
            Activate(content);
        }

        private void RemoveContent(DockContent content)
        {
            contents.Remove(content);
            if (ActiveDocument == content)
            {
                ActiveDocument = null;
                if (contents.Count > 0)
                {
                    Activate(contents[contents.Count - 1]);
                }
            }
            strip.Invalidate();
        }

        private void Activate(DockContent content)
        {
            ActiveDocument = content;
            // 最前面的控件最后参与停靠，所以铺满的是标签条以下的部分
            content.BringToFront();
            strip.Invalidate();
        }
        #endregion

        #region 标签条
        /// <summary>
        /// 标签文字的字体：皮肤的文档标签字体，没有时为面板字体
        /// </summary>
        private Font TabFont
        {
            get { return Skin != null && Skin.DockPaneStripSkin != null && Skin.DockPaneStripSkin.TextFont != null ? Skin.DockPaneStripSkin.TextFont : Font; }
        }

        private Rectangle TabBounds(Graphics g, Font font, int index, ref int left)
        {
            int width = (int)g.MeasureString(contents[index].Text, font).Width + 16;
            Rectangle r = new Rectangle(left, 2, width, strip.Height - 2);
            left += width + 2;
            return r;
        }

        private void Strip_Paint(object sender, PaintEventArgs e)
        {
            DockPaneStripGradient skin = Skin != null && Skin.DockPaneStripSkin != null ? Skin.DockPaneStripSkin.DocumentGradient : null;
            Font font = TabFont;
            if (skin != null && skin.DockStripGradient != null)
            {
                Fill(e.Graphics, strip.ClientRectangle, skin.DockStripGradient, LinearGradientMode.Vertical);
            }
            int left = 2;
            for (int i = 0; i < contents.Count; i++)
            {
                Rectangle r = TabBounds(e.Graphics, font, i, ref left);
                TabGradient tab = skin == null ? null : (contents[i] == ActiveDocument ? skin.ActiveTabGradient : skin.InactiveTabGradient);
                Color text = SystemColors.ControlText;
                if (tab != null)
                {
                    Fill(e.Graphics, r, tab, tab.LinearGradientMode);
                    text = tab.TextColor;
                }
                e.Graphics.DrawRectangle(SystemPens.ControlDark, r.X, r.Y, r.Width - 1, r.Height);
                TextRenderer.DrawText(e.Graphics, contents[i].Text, font, r, text, TextFormatFlags.HorizontalCenter | TextFormatFlags.VerticalCenter);
            }
        }

        private static void Fill(Graphics g, Rectangle r, DockPanelGradient gradient, LinearGradientMode mode)
        {
            if (r.Width <= 0 || r.Height <= 0)
            {
                return;
            }
            using (LinearGradientBrush brush = new LinearGradientBrush(r, gradient.StartColor, gradient.EndColor, mode))
            {
                g.FillRectangle(brush, r);
            }
        }

        private void Strip_MouseClick(object sender, MouseEventArgs e)
        {
            Font font = TabFont;
            using (Graphics g = strip.CreateGraphics())
            {
                int left = 2;
                for (int i = 0; i < contents.Count; i++)
                {
                    if (TabBounds(g, font, i, ref left).Contains(e.Location))
                    {
                        Activate(contents[i]);
                        return;
                    }
                }
            }
        }
        #endregion
    }
}
