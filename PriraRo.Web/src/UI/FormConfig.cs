using PriraRo.Web.Common;

namespace PriraRo.Web.UI
{
    /// <summary>
    /// 配置窗口（FormMain.m_FormConfig）
    /// </summary>
    public class FormConfig : ShadowChildForm
    {
    }

    /// <summary>
    /// M游戏配置窗口（FormMain.m_FormMGameConfig）
    /// </summary>
    public class FormMGameConfig : ShadowChildForm
    {
    }

    /// <summary>
    /// 用户子窗口（FormMain.m_FormUserChild）
    /// </summary>
    public class FormUserChild : ShadowChildForm
    {
    }
}
