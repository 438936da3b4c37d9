/*
 * Starts the assist process. With no argument it exits at once. Otherwise it parses the first
 * argument as OpenGameInfo JSON, fills GlobalData's game name and its startup and Browser paths,
 * and runs MainForm.
 */
using System;
using System.IO;
using System.Windows.Forms;
using AppMain.Assist;
using AppMain.UI;
using SelveRel.Interface.Default;
using SelveRel.Utils;

namespace AppMain
{
    static class Program
    {
        /// <summary>
        /// 应用程序的主入口点：盒子启动辅助时传入一个参数，即 OpenGameInfo 的 JSON
        /// </summary>
        [STAThread]
        static void Main(string[] args)
        {
            if (args.Length == 0)
            {
                return;
            }
            // Only args[0] is read, and any further arguments are ignored.
            OpenGameInfo ogi = args[0].FromJsonTo<OpenGameInfo>();
            Application.EnableVisualStyles();
            GlobalData.GameName = ogi.GameName;
            GlobalData.AppPath = Application.StartupPath;
            GlobalData.BrowserPath = Path.Combine(GlobalData.AppPath, "Browser");
            // Instance is set before Run so other code can reach the form while the message loop
            // runs.
            MainForm.Instance = new MainForm(ogi);
            Application.Run(MainForm.Instance);
        }
    }
}
