using System.Windows.Forms;

namespace PriraRo.Web.UI
{
    /// <summary>
    /// 下载网页链接的文件
    /// </summary>
    public class FormDownload : Form
    {
        public FormDownload(string title, string href)
        {
            Text = title;
        }
    }
}
