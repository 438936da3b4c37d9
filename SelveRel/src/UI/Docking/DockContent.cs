using System.Windows.Forms;

namespace SelveRel.UI.Docking
{
    /// <summary>
    /// 可停靠的窗体：Show(DockPanel) 把它作为文档放进停靠面板，铺满标签条下方
    /// </summary>
    public class DockContent : Form
    {
        public DockContent()
        {
            AllowEndUserDocking = true;
            CloseButton = true;
        }

        /// <summary>
        /// 用户能否拖动停靠（本面板只有文档区，不能拖动）
        /// </summary>
        public bool AllowEndUserDocking { get; set; }

        /// <summary>
        /// 标签上是否显示关闭按钮
        /// </summary>
        public bool CloseButton { get; set; }

        /// <summary>
        /// 作为文档显示在停靠面板中
        /// </summary>
        public void Show(DockPanel dockPanel)
        {
            TopLevel = false;
            FormBorderStyle = FormBorderStyle.None;
            Dock = DockStyle.Fill;
            dockPanel.AddContent(this);
            Show();
        }
    }
}
