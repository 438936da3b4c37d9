namespace SelveRel.BoxClient
{
    /// <summary>
    /// 连接后发送的问候信息
    /// </summary>
    public class WelcomInfo
    {
        public WelcomInfo(string source, string userName)
        {
            Source = source;
            UserName = userName;
        }

        /// <summary>
        /// 来源：盒子;盒子名、辅助;盒子名、tmp盒子;盒子名
        /// </summary>
        public string Source { get; set; }

        public string UserName { get; set; }
    }
}
