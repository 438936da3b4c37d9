using System.Drawing;
using System.Drawing.Drawing2D;

namespace SelveRel.UI.Docking
{
    /// <summary>
    /// 停靠面板的外观：自动隐藏条与窗格标签条
    /// </summary>
    public class DockPanelSkin
    {
        public AutoHideStripSkin AutoHideStripSkin { get; set; }

        public DockPaneStripSkin DockPaneStripSkin { get; set; }
    }

    /// <summary>
    /// 自动隐藏条的外观
    /// </summary>
    public class AutoHideStripSkin
    {
        public DockPanelGradient DockStripGradient { get; set; }

        public TabGradient TabGradient { get; set; }

        public Font TextFont { get; set; }
    }

    /// <summary>
    /// 窗格标签条的外观：文档标签与工具窗口标签
    /// </summary>
    public class DockPaneStripSkin
    {
        public DockPaneStripGradient DocumentGradient { get; set; }

        public DockPaneStripToolWindowGradient ToolWindowGradient { get; set; }

        public Font TextFont { get; set; }
    }

    /// <summary>
    /// 标签条的渐变：当前标签、其他标签与标签条底色
    /// </summary>
    public class DockPaneStripGradient
    {
        public TabGradient ActiveTabGradient { get; set; }

        public TabGradient InactiveTabGradient { get; set; }

        public DockPanelGradient DockStripGradient { get; set; }
    }

    /// <summary>
    /// 工具窗口标签条的渐变，另有标题栏的渐变
    /// </summary>
    public class DockPaneStripToolWindowGradient : DockPaneStripGradient
    {
        public TabGradient ActiveCaptionGradient { get; set; }

        public TabGradient InactiveCaptionGradient { get; set; }
    }

    /// <summary>
    /// 从 StartColor 到 EndColor 的渐变
    /// </summary>
    public class DockPanelGradient
    {
        public Color StartColor { get; set; }

        public Color EndColor { get; set; }
    }

    /// <summary>
    /// 标签的渐变与文字颜色
    /// </summary>
    public class TabGradient : DockPanelGradient
    {
        public TabGradient()
        {
            LinearGradientMode = LinearGradientMode.Horizontal;
        }

        public Color TextColor { get; set; }

        public LinearGradientMode LinearGradientMode { get; set; }
    }
}
