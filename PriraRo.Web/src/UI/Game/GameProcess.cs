/*
 * Starts the programs behind a game. This is either the helper, given a JSON description of the
 * current user, server and options, or a platform client kept in a subfolder of the install
 * directory. Both run directly, without the shell, with the working directory set to the program's
 * folder, and the started Process is returned.
 */
using System.Diagnostics;
using System.IO;
using PriraRo.Web.Utils;
using PriraRo.Web.Vo;
using SelveRel.Interface.Default;
using SelveRel.Utils;

namespace PriraRo.Web.UI.Game
{
    /// <summary>
    /// 启动游戏的程序：辅助（AppMain.exe，参数为 OpenGameInfo 的 JSON）或平台的客户端
    /// </summary>
    public static class GameProcess
    {
        /// <summary>
        /// 为一个配置打开辅助
        /// </summary>
        public static Process StartAssist(GameSetupInfo info, string configID)
        {
            OpenGameInfo openInfo = new OpenGameInfo()
            {
                GameName = info.GameName,
                ConfigID = configID,
                BoxName = GlobalData.BoxName,
                UserName = GlobalData.CurrentUser.UserName,
                Password = GlobalData.CurrentUser.Password,
                UserToken = GlobalData.clientName,
                AgentCode = GlobalData.CurrentUser.UserAgent,
                ServerIP = GlobalData.localUser.ServerIP,
                ServerPort = GlobalData.localUser.ServerPort,
                UseIE = !GlobalData.boxConfig.IsUseMBrowser
            };
            // Backslashes are doubled before quotes are escaped, so the backslashes added for
            // quotes are not doubled again. The outer quotes keep the whole JSON as one argument.
            // Example: {"A":"b"} becomes "{\"A\":\"b\"}".
            string argument = "\"" + openInfo.ToJson().Replace("\\", "\\\\").Replace("\"", "\\\"") + "\"";
            return Process.Start(new ProcessStartInfo(info.ExeFile, argument) { WorkingDirectory = info.ExePath, UseShellExecute = false });
        }

        /// <summary>
        /// 平台客户端：盒子目录\GamePath\平台名\ExeFile
        /// </summary>
        public static string PlatformExe(GameSetupInfo info, GameUrl platform)
        {
            // Example: ExePath D:\Box\G, Name P and ExeFile c.exe give D:\Box\G\P\c.exe. If
            // ExeFile is rooted, Path.Combine returns it on its own.
            return Path.Combine(Path.Combine(info.ExePath, platform.Name), platform.ExeFile);
        }

        public static Process StartPlatform(GameSetupInfo info, GameUrl platform)
        {
            string exe = PlatformExe(info, platform);
            // The platform's Url is the only command-line argument; the client runs in its own
            // folder.
            return Process.Start(new ProcessStartInfo(exe, platform.Url) { WorkingDirectory = Path.GetDirectoryName(exe), UseShellExecute = false });
        }
    }
}
