/*
 * Holds the login details and server choice that are saved between runs in User.json.
 */
namespace PriraRo.Web.Vo
{
    /// <summary>
    /// 本地保存的登录信息（BoxFile\User.json）
    /// </summary>
    public class LocalUser
    {
        public string UserName { get; set; }

        public string Password { get; set; }

        public bool IsAutoLogin { get; set; }

        /// <summary>
        /// 服务器代码：BJ、SH、GZ ...
        /// </summary>
        public string Server { get; set; }

        /// <summary>
        /// Copied, together with ServerPort, into the launch data of every helper started.
        /// </summary>
        public string ServerIP { get; set; }

        public int ServerPort { get; set; }

        /// <summary>
        /// 登录失败次数
        /// </summary>
        public int ErrCount { get; set; }
    }
}
