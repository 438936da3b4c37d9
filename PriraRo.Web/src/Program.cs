/*
 * Starts the box. It turns on visual styles and GDI text rendering, then sets FormMain.Instance
 * before Application.Run so other code can reach the form.
 */
using System;
using System.Windows.Forms;
using PriraRo.Web.UI;

namespace PriraRo.Web
{
    static class Program
    {
        /// <summary>
        /// 盒子的入口
        /// </summary>
        [STAThread]
        static void Main()
        {
            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);
            FormMain.Instance = new FormMain();
            Application.Run(FormMain.Instance);
        }
    }
}
