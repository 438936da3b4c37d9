using System;

namespace SelveRel.AssistFoundation.ExtendedWebBrowser2
{
    /// <summary>
    /// 状态栏文字改变（WindowManager.StatusTextChanged）
    /// </summary>
    public class TextChangedEventArgs : EventArgs
    {
    }
}
