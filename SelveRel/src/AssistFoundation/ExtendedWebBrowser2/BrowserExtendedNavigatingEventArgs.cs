/*
 * Carries a navigation's target and context to handlers, which may cancel it or supply a window
 * object.
 */
using System;
using System.ComponentModel;

namespace SelveRel.AssistFoundation.ExtendedWebBrowser2
{
    public class BrowserExtendedNavigatingEventArgs : CancelEventArgs
    {
        public BrowserExtendedNavigatingEventArgs(Uri url, UrlContext navigationContext)
        {
            Url = url;
            NavigationContext = navigationContext;
        }

        /// <summary>
        /// Null when a new window's address is not an absolute URI.
        /// </summary>
        public Uri Url { get; private set; }

        /// <summary>
        /// None for ordinary navigations; for new windows it holds the control's flags.
        /// </summary>
        public UrlContext NavigationContext { get; private set; }

        /// <summary>
        /// 新窗口：接收内容的浏览器对象
        /// </summary>
        public object AutomationObject { get; set; }
    }
}
