/*
 * Draws a borderless window with a separate shadow window behind it, plus its own caption buttons
 * and a resize grip. The Load handler creates the shadow (Skin), adds the buttons and the grip.
 * After that, moves and resize ends call ReDrawSkin so the shadow keeps a ShadowWidth margin
 * around the form. Dragging and resizing hand the mouse to Windows through FormStyleAPI messages
 * instead of moving the window by hand. Skin stays null until Load has run, so members that call
 * Skin.Show or Skin.Hide directly need the form to have loaded first.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using System.Drawing;

namespace PriraRo.Web.Common
{
    public partial class ShadowForm : Form
    {
        /// <summary>
        /// Updated on every mouse move over the form or panelTop, in the coordinates of whichever
        /// of those raised the event.
        /// </summary>
        private Point _MouseLocation;
        /// <summary>
        /// Created in the Load handler and closed when the form closes; null before Load and in
        /// design mode.
        /// </summary>
        private ShadowFormSkin Skin;
        /// <summary>
        /// 标题窗体按钮需要
        /// </summary>
        private Button MaxButton, MinButton, CloseButton;
        internal Point MouseLocation { get { return _MouseLocation; } }
        /// <summary>
        /// Three slots indexed by (int)WindowButtonType; a slot stays null when that button was not
        /// added, and layout skips it.
        /// </summary>
        internal Button[] m_WindowButtons { get; set; }
        /// <summary>
        /// Margin in pixels that the shadow window extends past each edge of the form.
        /// </summary>
        internal int ShadowWidth = 15;

        private bool _ShowTaskBar;
        /// <summary>
        /// Set by a left press on the resize grip and cleared as soon as the next mouse move with
        /// the button held starts the system resize.
        /// </summary>
        private bool IsResize = false;

        public ShadowForm()
        {
            InitializeComponent();

            m_WindowButtons = new Button[3];

            this.FormBorderStyle = FormBorderStyle.None;
            this.ShowInTaskbar = true;

            // A double-click on the form body toggles maximise, the same as the max button.
            this.DoubleClick += FormStateMaxClick;
            // The thin top panel would swallow mouse moves, so it shares the form's drag handling.
            this.panelTop.MouseMove += ControlMouseMove;
        }

        public bool ShowTaskBar
        {
            get
            {
                return _ShowTaskBar;
            }
            set
            {
                _ShowTaskBar = value;
                // Turning on restores the state saved when it was last turned off (Maximized at
                // first) and shows both the form and its shadow; this needs Skin, so only after
                // Load.
                if (value == true)
                {
                    this.WindowState = oldWindowState;
                    this.ShowInTaskbar = value;
                    this.Show();
                    Skin.Show();
                    Activate();
                    this.BringToFront();
                }
                else
                {
                    // Remember the current state so the next show can restore it, then minimise.
                    oldWindowState = WindowState;
                    this.WindowState = FormWindowState.Minimized;
                    this.ShowInTaskbar = value;
                }
            }
        }

        public bool NotAllowResize { get; set; }

        public bool NoClose { get; set; }

        public void ControlMouseMove(object sender, MouseEventArgs e)
        {
            _MouseLocation = e.Location;
            // Releasing capture and sending a caption left-button-down lets Windows move the
            // window until the button is released.
            if (e.Button == MouseButtons.Left)
            {
                FormStyleAPI.ReleaseCapture();
                FormStyleAPI.SendMessage(Handle, FormStyleAPI.WM_NCLBUTTONDOWN, FormStyleAPI.HTCAPTION, 0);
            }
        }

        private void btnClose_Click(object sender, EventArgs e)
        {
            // With NoClose set, the close button calls ProcessHide instead of closing.
            if (!this.NoClose)
                this.Close();
            else
                this.ProcessHide();
        }
        protected override void OnClosing(CancelEventArgs e)
        {
            base.OnClosing(e);

            // The shadow is a separate window, so it has to be closed along with the form, but not
            // when a closing handler cancelled the close.
            if (Skin != null && !e.Cancel)

                Skin.Close();
        }

        /// <summary>
        /// Hook for subclasses; empty here, so with NoClose set the close button does nothing
        /// unless it is overridden.
        /// </summary>
        public virtual void ProcessHide()
        {

        }
        public void FormStateMaxClick(object sender, EventArgs e)
        {
            // With MaximizeBox off, both double-click and the max button do nothing.
            if (this.MaximizeBox == false) return;
            if (this.WindowState == FormWindowState.Maximized)
            {
                this.WindowState = FormWindowState.Normal;
                if (MaxButton != null)
                    MaxButton.Image = BoxResource.Maximize;
            }
            else
            {
                this.WindowState = FormWindowState.Maximized;
                if (MaxButton != null)
                    MaxButton.Image = BoxResource.Restore;
            }
        }

        private void btnMin_Click(object sender, EventArgs e)
        {
            WindowState = FormWindowState.Minimized;
        }

        private void BtnClose_MouseEnter(object sender, EventArgs e)
        {
            (sender as Button).Image = BoxResource.CloseHover;
        }

        private void BtnClose_MouseLeave(object sender, EventArgs e)
        {
            (sender as Button).Image = BoxResource.Close;
        }

        private void IrregularForm_Load(object sender, EventArgs e)
        {
            //加载阴影窗体
            if (this.DesignMode) return;
            // Skip in design mode so the designer never opens a shadow window.
            Skin = new ShadowFormSkin(this);
            // Position the shadow before showing it, so it appears already around the form.
            ReDrawSkin();
            Skin.BackColor = Color.Red;
            Skin.Show();

            if (this.ControlBox)
            {
                // Buttons are placed right to left in array-slot order by
                // UpdateWindowButtonPosition, not in this call order.
                CloseButton = this.AddWindowButton(WindowButtonType.Close);
                MaxButton = this.AddWindowButton(WindowButtonType.Max);
                MinButton = this.AddWindowButton(WindowButtonType.Min);
                UpdateWindowButtonPosition();
            }

            // The grip is only added when resizing is allowed.
            if (!this.NotAllowResize)
            {
                AddResizeImage();
            }

        }

        private void AddResizeImage()
        {
            var pictureBox = new PictureBox();

            pictureBox.Image = BoxResource.ResizeGrip;

            // A 25x25 box in the bottom-right corner; the anchor keeps it there as the form
            // resizes.
            pictureBox.Location = new Point(this.ClientRectangle.Width - 25, this.ClientRectangle.Height - 25);

            pictureBox.Size = new Size(25, 25);

            pictureBox.TabStop = false;

            pictureBox.Anchor = AnchorStyles.Right | AnchorStyles.Bottom;

            pictureBox.MouseEnter += PictureBox_MouseEnter;

            pictureBox.MouseLeave += PictureBox_MouseLeave;

            pictureBox.MouseDown += PictureBox_MouseDown;

            pictureBox.MouseMove += PictureBox_MouseMove;

            this.Controls.Add(pictureBox);
        }

        private void PictureBox_MouseMove(object sender, MouseEventArgs e)
        {
            // The resize waits for the first move with the button still held, so a plain click on
            // the grip, or a later hover, does not start a resize.
            if (IsResize && e.Button == MouseButtons.Left)
            {
                FormStyleAPI.ReleaseCapture();
                // The system command starts a Windows sizing loop from the bottom-right corner,
                // which follows the mouse until release.
                FormStyleAPI.SendMessage(this.Handle, FormStyleAPI.WM_SYSCOMMAND, FormStyleAPI.SC_SIZE + FormStyleAPI.WMSZ_BOTTOMRIGHT, 0);
                IsResize = false;
            }
        }

        private void PictureBox_MouseDown(object sender, MouseEventArgs e)
        {
            if (e.Button == MouseButtons.Left)
                IsResize = true;
        }

        private void PictureBox_MouseLeave(object sender, EventArgs e)
        {
            this.Cursor = Cursors.Default;
        }

        private void PictureBox_MouseEnter(object sender, EventArgs e)
        {
            this.Cursor = Cursors.SizeNWSE;
        }


        /// <summary>
        /// Always returns a button; when the max or min box is disabled it returns early, so that
        /// button is never added to Controls or stored in m_WindowButtons.
        /// </summary>
        private Button AddWindowButton(WindowButtonType buttonType)
        {
            Button btn = new Button();


            btn.Anchor = AnchorStyles.Right | AnchorStyles.Top;
            btn.FlatAppearance.BorderColor = Color.FromArgb(251, 251, 251);
            btn.FlatAppearance.BorderSize = 0;
            btn.Size = new Size(30, 30);
            btn.FlatStyle = FlatStyle.Flat;
            btn.UseVisualStyleBackColor = true;

            switch (buttonType)
            {
                case WindowButtonType.Max:
                    {
                        if (this.MaximizeBox == false) return btn;

                        btn.FlatAppearance.MouseOverBackColor = Color.FromArgb(215, 218, 218);
                        btn.Image = BoxResource.Maximize;
                        btn.Name = "btnMax";
                        btn.Click += FormStateMaxClick;
                        // Storing the button lets UpdateWindowButtonPosition find it.
                        m_WindowButtons[(int)buttonType] = btn;
                        Controls.Add(btn);
                        break;
                    }
                case WindowButtonType.Min:
                    {
                        if (this.MinimizeBox == false) return btn;
                        btn.FlatAppearance.MouseOverBackColor = Color.FromArgb(215, 218, 218);
                        btn.Image = BoxResource.Minimize;
                        btn.Name = "btnMin";
                        btn.Click += btnMin_Click;
                        m_WindowButtons[(int)buttonType] = btn;
                        Controls.Add(btn);
                        break;
                    }
                case WindowButtonType.Close:
                    {
                        btn.FlatAppearance.MouseOverBackColor = Color.Red;
                        btn.BackColor = Color.Red;
                        btn.Image = BoxResource.CloseHover;

                        btn.Name = "btnClose";
                        btn.Click += btnClose_Click;
                        m_WindowButtons[(int)buttonType] = btn;
                        Controls.Add(btn);
                        break;
                    }
            }
            return btn;
        }

        private void UpdateWindowButtonPosition()
        {
            if (!this.ControlBox) return;
            // Starts 30 px from the right edge and steps 30 px left per present button; with a
            // client width of 284 the buttons sit at x = 254, 224 and 194, 5 px down.
            Point startPoint = new Point(this.ClientRectangle.Width - 30, 5);
            foreach (Button btn in m_WindowButtons)
            {
                if (btn != null)
                {
                    btn.Location = startPoint;
                    startPoint.Offset(-30, 0);
                }
            }

        }

        private void SetStyles()
        {
            SetStyle(ControlStyles.UserPaint
                | ControlStyles.ResizeRedraw
                | ControlStyles.AllPaintingInWmPaint
                | ControlStyles.DoubleBuffer
                | ControlStyles.OptimizedDoubleBuffer, true);
            UpdateStyles();

            AutoScaleMode = AutoScaleMode.None;
        }

        /// <summary>
        /// Shows or hides the form and its shadow together; needs Skin, so only after Load.
        /// </summary>
        public void Visibility(bool value)
        {
            if (value)
            {
                Show();
                Skin.Show();
            }
            else
            {
                Hide();
                Skin.Hide();
            }
        }

        protected override void OnMouseMove(MouseEventArgs e)
        {
            base.OnMouseMove(e);
            _MouseLocation = e.Location;
            if (e.Button == MouseButtons.Left)
            {
                FormStyleAPI.ReleaseCapture();
                FormStyleAPI.SendMessage(Handle, FormStyleAPI.WM_NCLBUTTONDOWN, FormStyleAPI.HTCAPTION, 0);
            }
        }

        protected override void OnLocationChanged(EventArgs e)
        {
            base.OnLocationChanged(e);
            // Every move and every finished resize re-places the shadow.
            ReDrawSkin();
        }

        protected override void OnResizeEnd(EventArgs e)
        {
            base.OnResizeEnd(e);
            ReDrawSkin();
        }

        private void ShadowForm_LocationChanged(object sender, EventArgs e)
        {
            if (Skin != null)
            {
                if (WindowState == FormWindowState.Minimized)
                {
                    Skin.WindowState = FormWindowState.Minimized;
                }
                else
                {
                    Skin.Location = new Point(this.Left - ShadowWidth, this.Top - ShadowWidth);
                    Skin.Width = this.Width + ShadowWidth * 2;
                    Skin.Height = this.Height + ShadowWidth * 2;
                    Skin.DrawShadow();
                }
            }
        }

        /// <summary>
        /// Starts Maximized, so turning ShowTaskBar on before it was ever turned off maximises the
        /// window.
        /// </summary>
        private FormWindowState oldWindowState = FormWindowState.Maximized;

        private void ReDrawSkin()
        {
            if (Skin == null) return;

            // No shadow while minimised or maximised; it is shown again on the next redraw in the
            // normal state.
            if (WindowState == FormWindowState.Minimized)
            {
                Skin.Hide();
                return;
            }

            if (WindowState == FormWindowState.Maximized)
            {
                Skin.Hide();
                return;
            }

            Skin.Show();

            // A form at (100,100) sized 800x600 with ShadowWidth 15 gets a shadow at (85,85) sized
            // 830x630.
            Skin.Location = new Point(this.Left - ShadowWidth, this.Top - ShadowWidth);
            Skin.Width = this.Width + ShadowWidth * 2;
            Skin.Height = this.Height + ShadowWidth * 2;
            Skin.DrawShadow();
        }

        private void ShadowForm_SizeChanged(object sender, EventArgs e)
        {

        }

        private void ShadowForm_Resize(object sender, EventArgs e)
        {

        }

        private void ShadowForm_Activated(object sender, EventArgs e)
        {

        }
    }
}
