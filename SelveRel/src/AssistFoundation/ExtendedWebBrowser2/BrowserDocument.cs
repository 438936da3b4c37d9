/*
 * Wraps a possibly null page document so callers need no null check before running scripts or
 * finding elements.
 */
using System.Windows.Forms;

namespace SelveRel.AssistFoundation.ExtendedWebBrowser2
{
    /// <summary>
    /// ExtendedWebBrowser 的页面：有页面时交给 HtmlDocument
    /// </summary>
    public class BrowserDocument
    {
        private readonly HtmlDocument document;

        public BrowserDocument(HtmlDocument document)
        {
            this.document = document;
        }

        public object InvokeScript(string scriptName, object[] args)
        {
            // With no document, both methods return null instead of throwing.
            return document == null ? null : document.InvokeScript(scriptName, args);
        }

        public HtmlElementCollection GetElementsByTagName(string tagName)
        {
            return document == null ? null : document.GetElementsByTagName(tagName);
        }
    }
}
