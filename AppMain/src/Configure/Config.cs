/*
 * A serializable settings record, exposed through IConfig, for launching a game session and
 * logging into it. It holds the role, the game and its URL, the account credentials, the server,
 * the login port and the function version. Only the Server and IsAutoLogin properties have their
 * own logic. Server normalizes its input, and IsAutoLogin is fixed.
 */
using System;

using SelveRel.Interface;

namespace AppMain.Configure
{
    [Serializable]
   public class Config:IConfig
    {
        #region 方法(L)
        /// <summary>
        /// Backing field for Server. It starts empty, so Server never returns null before its first
        /// set. The setter removes every 's' and 'S', so "s105" or "S105" becomes "105". Assigning
        /// null throws, because Replace is called on the value.
        /// </summary>
        private string _Server = string.Empty;
        public Config()
        {
        }
        #endregion
        #region 属性(L)
        public string RoleId { get; set; }

        public string RoleName { get; set; }
        /// <summary>
        /// 自动打开游戏
        /// </summary>
        public bool IsAutoOpen { get; set; }
        /// <summary>
        /// 游戏标识名
        /// </summary>
        public string GameName { get; set; }

        /// <summary>
        /// 顺序
        /// </summary>
        public string Index { get; set; }

        /// <summary>
        /// 配置名称
        /// </summary>
        public string Name { get; set; }
        public string GameUrl { get; set; }
        public string UrlName { get; set; }

        /// <summary>
        /// 帐号
        /// </summary>
        public string Account { get; set; }

        /// <summary>
        /// 密码
        /// </summary>
        public string Password { get; set; }

        /// <summary>
        /// 区服
        /// </summary>
        public string Server { get { return _Server; } set { _Server = value.Replace("s","").Replace("S",""); } }

        /// <summary>
        /// 网关端口
        /// </summary>
        public int LoginPort { get; set; }

        public string loginInfo { get; set; }

        /// <summary>
        /// 游戏功能版本
        /// </summary>
        public string FunctionVer { get; set; }
        /// <summary>
        /// Read-only and hard-wired to true. With no setter, any value read from saved data can't
        /// change it.
        /// </summary>
        public bool IsAutoLogin
        {
            get { return true; }
        }
        #endregion
    }
}
