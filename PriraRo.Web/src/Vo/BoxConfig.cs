namespace PriraRo.Web.Vo
{
    /// <summary>
    /// 盒子选项（BoxFile\BoxConfig.json）
    /// </summary>
    public class BoxConfig
    {
        /// <summary>
        /// 使用M浏览器打开游戏
        /// </summary>
        public bool IsUseMBrowser { get; set; }

        /// <summary>
        /// XP/2003 兼容：直接连接，不压缩数据
        /// </summary>
        public bool IsXp2W { get; set; }
    }
}
