namespace PriraRo.Web.Controls
{
    /// <summary>
    /// 首页：即 MyInfo 网页控件（其设计器名称为 Home）
    /// </summary>
    public class Home : MyInfo
    {
    }
}
