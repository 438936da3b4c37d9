/*
 * Keeps the box's settings and installed-game list as JSON files in a BoxFile folder beside the
 * program. It also has small helpers for login data, install links, message boxes and directory
 * copies. Read and Write catch every exception and log it. Read then falls back to a new object,
 * so callers always get a value. The typed pairs fix the file names: User.json, BoxConfig.json and
 * MyGame.json.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Windows.Forms;
using PriraRo.Web.UI;
using PriraRo.Web.Vo;
using SelveRel.Utils;

namespace PriraRo.Web.Utils
{
    /// <summary>
    /// 本地文件（BoxFile 下的 JSON）和常用操作
    /// </summary>
    public static class UserTools
    {
        private static string BoxFile(string name)
        {
            return Path.Combine(Path.Combine(Application.StartupPath, "BoxFile"), name);
        }

        /// <summary>
        /// A missing file, unreadable JSON or a null result all give new T(); only thrown
        /// exceptions are logged.
        /// </summary>
        private static T Read<T>(string name) where T : new()
        {
            try
            {
                string file = BoxFile(name);
                if (File.Exists(file))
                {
                    T value = File.ReadAllText(file).FromJsonTo<T>();
                    if (value != null)
                        return value;
                }
            }
            catch (Exception ex)
            {
                LogUtil.WriteErrLog("读取" + name, ex.Message);
            }
            return new T();
        }

        /// <summary>
        /// Overwrites the whole file; a failed save is only logged, so the caller cannot tell that
        /// it failed.
        /// </summary>
        private static void Write(string name, object value)
        {
            try
            {
                CreateDirtory(Path.GetDirectoryName(BoxFile(name)));
                File.WriteAllText(BoxFile(name), value.ToJson());
            }
            catch (Exception ex)
            {
                LogUtil.WriteErrLog("保存" + name, ex.Message);
            }
        }

        public static LocalUser ReadUserConfigInfo()
        {
            return Read<LocalUser>("User.json");
        }

        public static void WriteUserConfigInfo(LocalUser user)
        {
            Write("User.json", user);
        }

        public static BoxConfig ReadBoxConfig()
        {
            return Read<BoxConfig>("BoxConfig.json");
        }

        public static void WriteBoxConfig(BoxConfig config)
        {
            Write("BoxConfig.json", config);
        }

        public static List<GameSetupInfo> ReadMyGame()
        {
            return Read<List<GameSetupInfo>>("MyGame.json");
        }

        public static void WriteMyGame(List<GameSetupInfo> games)
        {
            Write("MyGame.json", games);
        }

        /// <summary>
        /// 盒子的代理编码
        /// </summary>
        public static string GetUserAgentCode()
        {
            return FormMain.Instance.AgentCode;
        }

        /// <summary>
        /// 登录成功：由 UserInfo 表建立当前用户
        /// </summary>
        public static void CreateUserInfo(DataSet data, string userName, string password)
        {
            // Only the first row of the UserInfo table is used; a missing table or row throws to
            // the caller. The password is stored exactly as passed in.
            DataRow row = data.Tables["UserInfo"].Rows[0];
            GlobalData.CurrentUser = new UserInfo()
            {
                UserName = userName,
                Password = password,
                balance = row["balance"].ToDouble(),
                UserAgent = row["UserAgent"].ToStringByCheck(),
                WXOpenID = row["WXOpenID"].ToStringByCheck()
            };
        }

        /// <summary>
        /// 网页安装链接的 instdata：游戏名,安装目录,下载地址,版本
        /// </summary>
        public static GameSetupInfo GetGameSetupInfo(string gameID)
        {
            // Fields are split on commas, so no field may contain one. Example:
            // "MGame,MDir,url,1.0" fills all four fields. "MGame" alone gives GamePath MGame with
            // an empty download path and version.
            string[] values = gameID.Split(',');
            return new GameSetupInfo()
            {
                GameName = values[0],
                GamePath = values.Length > 1 ? values[1] : values[0],
                DownloadPath = values.Length > 2 ? values[2] : string.Empty,
                VerName = values.Length > 3 ? values[3] : string.Empty
            };
        }

        public static DialogResult MsgBoxQuestion(string text)
        {
            return MessageBox.Show(text, "M微玩盒子", MessageBoxButtons.YesNo, MessageBoxIcon.Question);
        }

        public static void MsgBoxWarn(string text)
        {
            MessageBox.Show(text, "M微玩盒子", MessageBoxButtons.OK, MessageBoxIcon.Warning);
        }

        public static void CreateDirtory(string path)
        {
            if (!Directory.Exists(path))
            {
                Directory.CreateDirectory(path);
            }
        }

        /// <summary>
        /// 复制目录下的全部文件（覆盖）
        /// </summary>
        public static void CopyFile(string sourceDir, string targetDir)
        {
            // Recurses into each subfolder, creating it under the target and overwriting existing
            // files; target files with no source counterpart are kept. Example: src\a.txt and
            // src\d\b.txt go to dst\a.txt and dst\d\b.txt.
            CreateDirtory(targetDir);
            foreach (string file in Directory.GetFiles(sourceDir))
            {
                File.Copy(file, Path.Combine(targetDir, Path.GetFileName(file)), true);
            }
            foreach (string dir in Directory.GetDirectories(sourceDir))
            {
                CopyFile(dir, Path.Combine(targetDir, Path.GetFileName(dir)));
            }
        }

        public static void DebugMessage(string message)
        {
            LogUtil.WriteDebugLog(message);
        }
    }
}
