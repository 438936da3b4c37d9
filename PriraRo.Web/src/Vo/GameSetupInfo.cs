/*
 * Describes one installed game or helper and derives its locations from the program folder and
 * GamePath: install directory, executable, run database and recorded version. ExeFile and MyVer
 * check the file system on every access, so their results follow files being added or removed.
 */
using System;
using System.IO;
using System.Windows.Forms;

namespace PriraRo.Web.Vo
{
    /// <summary>
    /// 我的游戏：安装位置、版本和下载地址
    /// </summary>
    [Serializable]
    public class GameSetupInfo
    {
        /// <summary>
        /// 游戏辅助名称，M 开头为辅助
        /// </summary>
        public string GameName { get; set; }

        /// <summary>
        /// 安装目录（盒子目录下）
        /// </summary>
        public string GamePath { get; set; }

        public string DownloadPath { get; set; }

        public string VerID { get; set; }

        public string VerName { get; set; }

        /// <summary>
        /// 盒子目录\GamePath
        /// </summary>
        public string ExePath
        {
            get { return Path.Combine(Application.StartupPath, GamePath); }
        }

        /// <summary>
        /// 辅助为 AppMain.exe，否则为 游戏名.exe
        /// </summary>
        public string ExeFile
        {
            get
            {
                string appMain = Path.Combine(ExePath, "AppMain.exe");
                // AppMain.exe is chosen if it exists or if the name starts with a case-sensitive
                // M, otherwise GameName.exe. Example: GamePath G, GameName Foo and no AppMain.exe
                // give <program folder>\G\Foo.exe.
                return File.Exists(appMain) || GameName.StartsWith("M") ? appMain : Path.Combine(ExePath, GameName + ".exe");
            }
        }

        public string DbPath
        {
            get { return Path.Combine(ExePath, "GameFile"); }
        }

        /// <summary>
        /// 辅助运行数据库，即辅助程序的 GameFile\PlugInterface
        /// </summary>
        public string DbFile
        {
            get { return Path.Combine(DbPath, "PlugInterface"); }
        }

        /// <summary>
        /// 已安装的版本（安装时记录在 Version.txt）
        /// </summary>
        public string MyVer
        {
            get
            {
                string file = Path.Combine(ExePath, "Version.txt");
                // Empty when no Version.txt exists, e.g. before an install completes; surrounding
                // whitespace is trimmed.
                return File.Exists(file) ? File.ReadAllText(file).Trim() : string.Empty;
            }
        }

        public string GameButtonName
        {
            // Both control names come from GamePath, so two entries with the same GamePath produce
            // the same names.
            get { return "gamebutton" + GamePath; }
        }

        public string GameListControlName
        {
            get { return "gamepage" + GamePath; }
        }

        public GameSetupInfo Clone()
        {
            // Shallow copy; every stored field is a string, so the copy can be changed without
            // affecting the original.
            return (GameSetupInfo)MemberwiseClone();
        }
    }
}
