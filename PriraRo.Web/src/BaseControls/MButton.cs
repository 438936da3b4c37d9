/*
 * Makes a flat dark button with light text and a light border, and swaps the text and fill colours
 * when the button is disabled.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace PriraRo.Web.BaseControls
{
    /// <summary>
    /// The constructor sets the enabled colours, and OnEnabledChanged sets them again on every
    /// change, so both places must stay in step.
    /// </summary>
    public class MButton : Button
    {
        private System.ComponentModel.IContainer components;

        public MButton()
        {
            InitializeComponent();
            this.FlatAppearance.BorderColor = System.Drawing.Color.FromArgb(215, 218, 218);
            this.FlatAppearance.BorderSize = 2;
            this.FlatAppearance.MouseDownBackColor = System.Drawing.Color.FromArgb(38, 50, 56);
            this.FlatAppearance.MouseOverBackColor = System.Drawing.Color.FromArgb(96, 125, 139);
            this.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.Font = new System.Drawing.Font("微软雅黑", 11F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(134)));
            this.ForeColor = System.Drawing.Color.FromArgb(215, 218, 218);
            this.BackColor = System.Drawing.Color.FromArgb(55, 71, 79);
        }
        protected override void OnPaint(PaintEventArgs pe)
        {
            base.OnPaint(pe);
        }

        protected override void OnEnabledChanged(EventArgs e)
        {
            base.OnEnabledChanged(e);
            // The border colour is the same in both states.
            this.FlatAppearance.BorderColor = System.Drawing.Color.FromArgb(215, 218, 218);
            if (this.Enabled)
            {
                this.ForeColor = System.Drawing.Color.FromArgb(215, 218, 218);
                this.BackColor = System.Drawing.Color.FromArgb(55, 71, 79);
                return;
            }
            // Disabled: the dark and light colours swap, giving dark text on a light fill.
            this.ForeColor = System.Drawing.Color.FromArgb(55, 71, 79);
            this.BackColor = System.Drawing.Color.FromArgb(215, 218, 218);
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            components = new System.ComponentModel.Container();
        }
    }
}
