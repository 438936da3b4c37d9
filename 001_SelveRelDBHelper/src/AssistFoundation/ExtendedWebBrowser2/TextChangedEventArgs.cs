using System;

namespace SelveRel.AssistFoundation.ExtendedWebBrowser2
{
    public class TextChangedEventArgs : EventArgs
    {
        public string Text { get; set; }
    }
}
