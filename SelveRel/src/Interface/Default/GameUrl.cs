using System;

namespace SelveRel.Interface.Default
{
    /// <summary>
    /// 游戏地址（辅助的登录入口），或游戏的平台（微玩）
    /// </summary>
    [Serializable]
    public class GameUrl
    {
        public string Name { get; set; }

        public string Url { get; set; }

        /// <summary>
        /// 保存 Cookie 的主域名，多个用 ; 分隔
        /// </summary>
        public string MasterUrl { get; set; }

        /// <summary>
        /// 登录成功后跳转地址中的标记
        /// </summary>
        public string RedirectTag { get; set; }

        /// <summary>
        /// 平台程序的下载地址
        /// </summary>
        public string DownloadPath { get; set; }

        /// <summary>
        /// 平台程序的文件名
        /// </summary>
        public string ExeFile { get; set; }

        /// <summary>
        /// 平台渠道编码
        /// </summary>
        public string PlantKey { get; set; }
    }
}
