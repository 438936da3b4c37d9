/*
 * Shows the shared setup form for installing or uninstalling a helper, and records the result once
 * an install finishes. The install constructor gives the base a download entry built from the
 * setup info. The uninstall constructor passes the flag straight through. On close, a completed
 * install writes Version.txt, replaces the game's entry in GlobalData.MyGames, saves MyGame.json
 * and asks the main form to rebuild its list.
 */
using System.IO;
using System.Windows.Forms;
using PriraRo.Web.Utils;
using PriraRo.Web.Vo;
using SelveRel.Interface.Default;

namespace PriraRo.Web.UI
{
    /// <summary>
    /// 安装、更新或卸载辅助：即 FormSetupWxplay，辅助的安装包解压到它的 ExePath
    /// </summary>
    public class FormProgress : FormSetupWxplay
    {
        public FormProgress(GameSetupInfo info)
            : base(info, new GameUrl() { Name = string.Empty, DownloadPath = info.DownloadPath, ExeFile = info.ExeFile })
        {
            // Searches child controls recursively; indexing [0] throws if the base form has no
            // control with that name.
            Controls.Find("labelCaption", true)[0].Text = string.Format("正在安装【{0}】【{1}】", info.GameName, info.VerName);
        }

        public FormProgress(GameSetupInfo info, bool isUnInstall)
            : base(info, isUnInstall)
        {
        }

        /// <summary>
        /// 安装完成：记录版本，加入我的游戏并显示按钮
        /// </summary>
        protected override void OnFormClosed(FormClosedEventArgs e)
        {
            base.OnFormClosed(e);
            if (!IsComplete || IsUnInstall)
                return;
            // GameSetupInfo.MyVer reads this file back, trimmed; a null version name writes an
            // empty file.
            File.WriteAllText(Path.Combine(setupInfo.ExePath, "Version.txt"), setupInfo.VerName ?? string.Empty);
            // Removing by name before adding keeps one entry per game, so a reinstall replaces the
            // old entry.
            GlobalData.MyGames.RemoveAll(n => n.GameName == setupInfo.GameName);
            GlobalData.MyGames.Add(setupInfo);
            UserTools.WriteMyGame(GlobalData.MyGames);
            // BeginInvoke returns without waiting while the main form rebuilds its list on its own
            // thread.
            FormMain.Instance.BeginInvoke(new MethodInvoker(() => FormMain.Instance.CreateMyAssistItem(GlobalData.MyGames)));
        }
    }
}
