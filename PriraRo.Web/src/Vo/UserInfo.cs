namespace PriraRo.Web.Vo
{
    /// <summary>
    /// 当前登录的用户
    /// </summary>
    public class UserInfo
    {
        public string UserName { get; set; }

        /// <summary>
        /// DES 加密后的密码
        /// </summary>
        public string Password { get; set; }

        /// <summary>
        /// 可用余额
        /// </summary>
        public double balance { get; set; }

        /// <summary>
        /// 代理编码
        /// </summary>
        public string UserAgent { get; set; }

        public string WXOpenID { get; set; }
    }
}
