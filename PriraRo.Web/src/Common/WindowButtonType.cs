namespace PriraRo.Web.Common
{
    /// <summary>
    /// 标题栏按钮，值为 m_WindowButtons 的下标（从右到左排列）
    /// </summary>
    public enum WindowButtonType
    {
        Close = 0,
        Max = 1,
        Min = 2
    }
}
