namespace SelveRel.Interface.Default
{
    /// <summary>
    /// 辅助使用信息
    /// </summary>
    public class AssistUse
    {
        public string UserName { get; set; }

        public string Password { get; set; }

        public string UserToken { get; set; }

        public string BoxName { get; set; }

        public string GameAssistName { get; set; }

        public string ConfigID { get; set; }

        public string FunctionVer { get; set; }

        /// <summary>
        /// 配置的 JSON
        /// </summary>
        public string ConfigFile { get; set; }

        public string UseVer { get; set; }
    }
}
