using System;

namespace SelveRel.Interface.Default
{
    /// <summary>
    /// 盒子打开辅助时传给辅助程序的信息（命令行参数为其 JSON）
    /// </summary>
    [Serializable]
    public class OpenGameInfo
    {
        public string GameName { get; set; }

        public string ConfigID { get; set; }

        public string BoxName { get; set; }

        public string UserName { get; set; }

        public string Password { get; set; }

        public string UserToken { get; set; }

        /// <summary>
        /// 代理编码
        /// </summary>
        public string AgentCode { get; set; }

        public string ServerIP { get; set; }

        public int ServerPort { get; set; }

        /// <summary>
        /// 使用 IE 内核；否则使用 M 浏览器
        /// </summary>
        public bool UseIE { get; set; }

        public bool IsStartAssist { get; set; }
    }
}
