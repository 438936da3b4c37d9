namespace SelveRel.Interface.Default
{
    /// <summary>
    /// 用户登录、注册信息
    /// </summary>
    public class UserRegInfo
    {
        public string Name { get; set; }

        /// <summary>
        /// DES 加密后的密码
        /// </summary>
        public string Password { get; set; }

        public string Email { get; set; }

        /// <summary>
        /// 代理编码
        /// </summary>
        public string PMCode { get; set; }
    }
}
