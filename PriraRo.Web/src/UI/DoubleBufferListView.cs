/*
 * Turns on the control's double buffering in its constructor, so redraws are painted off screen
 * first.
 */
using System.Windows.Forms;

namespace PriraRo.Web.UI
{
    /// <summary>
    /// 双缓冲的 ListView，刷新时不闪烁
    /// </summary>
    public class DoubleBufferListView : ListView
    {
        public DoubleBufferListView()
        {
            DoubleBuffered = true;
        }
    }
}
