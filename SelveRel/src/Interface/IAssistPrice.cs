namespace SelveRel.Interface
{
    /// <summary>
    /// 辅助功能版本的价格
    /// </summary>
    public interface IAssistPrice
    {
        /// <summary>
        /// 功能版本（配置的 FunctionVer）
        /// </summary>
        string ID { get; set; }
    }
}
