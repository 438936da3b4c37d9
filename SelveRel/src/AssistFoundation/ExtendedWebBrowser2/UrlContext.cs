using System;

namespace SelveRel.AssistFoundation.ExtendedWebBrowser2
{
    /// <summary>
    /// 新窗口的来源标志（NWMF）
    /// </summary>
    [Flags]
    public enum UrlContext
    {
        None = 0,
        OverrideKey = 0x08,
        HtmlDialog = 0x20
    }
}
