/*
 * Stand-in for the MetroFramework control library (not served): the controls and members that the
 * box's designers set, as plain Windows Forms controls.
 */
using System.Windows.Forms;

namespace MetroFramework.Drawing
{
    public enum MetroFontSize
    {
        Small,
        Medium,
        Tall
    }
}

namespace MetroFramework.Controls
{
    public class MetroLabel : Label
    {
    }

    public class MetroButton : Button
    {
    }

    public class MetroCheckBox : CheckBox
    {
    }

    public class MetroTextBox : TextBox
    {
        /// <summary>
        /// Windows hands a text change from another thread to the control's own thread; Mono's
        /// text box does not, so this does it here.
        /// </summary>
        public override string Text
        {
            get { return base.Text; }
            set
            {
                if (InvokeRequired)
                    Invoke(new MethodInvoker(() => base.Text = value));
                else
                    base.Text = value;
            }
        }
    }

    public class MetroTabControl : TabControl
    {
        public MetroFramework.Drawing.MetroFontSize FontSize { get; set; }

        /// <summary>Colour style name, such as "Green".</summary>
        public string Style { get; set; }

        /// <summary>
        /// When a page that holds the focus is removed, Mono moves the focus on before the selected
        /// index follows the pages that are left, and its OnEnter would read a page that is gone.
        /// </summary>
        protected override void OnEnter(System.EventArgs e)
        {
            if (SelectedIndex < TabCount)
                base.OnEnter(e);
        }
    }

    public class MetroTabPage : TabPage
    {
        public bool HorizontalScrollbarBarColor { get; set; }

        public bool VerticalScrollbarBarColor { get; set; }
    }
}
