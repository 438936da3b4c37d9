/*
 * Gives a borderless form its own caption buttons, drag strip and resize grip, without changing
 * the window class style. The constructor hooks double-click and panelTop dragging; the Load
 * handler, wired in the designer, creates the buttons and grip from the box flags and
 * NotAllowResize as they stand at that moment. Dragging and grip sizing release capture and pass
 * the gesture to the form through FormStyleAPI.SendMessage. MaxButton links the Load-time builder
 * to FormStateMaxClick, which swaps its image on each toggle while the button exists (it is not
 * built when ControlBox is off).
 */
using System;
using System.Windows.Forms;
using System.Drawing;
using System.Drawing.Imaging;

namespace PriraRo.Web.Common
{
    public partial class ShadowMainForm:Form
    {
        /// <summary>
        /// Point from the latest mouse move on the form or panelTop, relative to whichever of the
        /// two raised it.
        /// </summary>
        private System.Drawing.Point _MouseLocation;

        internal System.Drawing.Point MouseLocation
        {
            get
            {
                return this._MouseLocation;
            }
        }

        /// <summary>
        /// One slot per WindowButtonType; disabled buttons leave their slot null, and placement
        /// follows slot order.
        /// </summary>
        internal System.Windows.Forms.Button[] m_WindowButtons { get; set; }

        System.Windows.Forms.Button MaxButton;

        System.Windows.Forms.Button MinButton;

        System.Windows.Forms.Button CloseButton;

        /// <summary>
        /// Raised by a left press on the grip and dropped by the next move with the button held,
        /// limiting each press to one sizing request.
        /// </summary>
        bool IsResize;

        FormWindowState oldWindowState = FormWindowState.Maximized;

        internal int ShadowWidth = 15;


        public ShadowMainForm()
            : base()
        {
            // panelTop exists only after InitializeComponent, so the hook below must come after
            // it.
            InitializeComponent();
            // Must be allocated before Load, where AddWindowButton writes into it.
            m_WindowButtons = new System.Windows.Forms.Button[3];
            this.FormBorderStyle = FormBorderStyle.None;
            this.ShowInTaskbar = true;
            // Double-click on bare surface shares the max button's toggle and its MaximizeBox
            // guard.
            this.DoubleClick += FormStateMaxClick;
            // Moves over the 5-pixel strip go to panelTop, not the form, so the strip needs its
            // own drag hook.
            panelTop.MouseMove += new MouseEventHandler(ControlMouseMove);
        }

        /// <summary>
        /// 不允许调整尺寸
        /// </summary>
        public bool NotAllowResize { get; set; }

        /// <summary>
        /// 无需关闭
        /// </summary>
        public bool NoClose
        {
            get;
            set;
        }

        /// <summary>
        /// Fires on every move over panelTop; only moves with the left button held start a drag, by
        /// releasing capture and sending the form WM_NCLBUTTONDOWN with HTCAPTION.
        /// </summary>
        public void ControlMouseMove(object sender, MouseEventArgs e)
        {
            _MouseLocation = e.Location;
            if (e.Button == System.Windows.Forms.MouseButtons.Left)
            {
                // The press gave capture to the control under the cursor, so it is released before
                // the message is sent to the form's handle.
                FormStyleAPI.ReleaseCapture();
                FormStyleAPI.SendMessage(this.Handle, FormStyleAPI.WM_NCLBUTTONDOWN, FormStyleAPI.HTCAPTION, 0);
            }
        }

        /// <summary>
        /// 关闭按钮
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnClose_Click(object sender, EventArgs e)
        {
            // NoClose turns the close button into a call to ProcessHide; Close is never reached in
            // that case.
            if (!NoClose)
            {
                this.Close();
                return;
            }
            // Does nothing unless a subclass overrides ProcessHide.
            ProcessHide();
        }

        /// <summary>
        /// 处理关闭事件
        /// </summary>
        public virtual void ProcessHide()
        {
            
        }

        protected override void OnClosing(System.ComponentModel.CancelEventArgs e)
        {
            base.OnClosing(e);
        }

        //最大化
        public void FormStateMaxClick(object sender, System.EventArgs e)
        {
            // With MaximizeBox false the max button was never shown, so its image is left alone.
            if (!this.MaximizeBox)
            {
                return;
            }
            // Maximized goes to Normal with image Maximize; Normal or Minimized goes to Maximized
            // with image Restore.
            if (this.WindowState == FormWindowState.Maximized )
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
        //最小化
        private void btnMin_Click(object sender, EventArgs e)
        {
            this.WindowState = FormWindowState.Minimized;
        }

        private void BtnClose_MouseEnter(object sender, EventArgs e)
        {
             ((Button)sender).Image = BoxResource.CloseHover;
        }

        private void BtnClose_MouseLeave(object sender, EventArgs e)
        {
            ((Button)sender).Image = BoxResource.Close;
        }

        private void IrregularForm_Load(object sender, EventArgs e)
        {
            // No runtime buttons or grip are added while the form is open in the designer.
            if (this.DesignMode)
            {
                return;
            }
            // Building here lets box flags set after construction but before showing decide which
            // buttons exist.
            if (this.ControlBox)
            {
                CloseButton = AddWindowButton(WindowButtonType.Close);
                MaxButton = AddWindowButton(WindowButtonType.Max);
                MinButton = AddWindowButton(WindowButtonType.Min);
                // Runs after all three buttons exist so every filled slot is positioned.
                this.UpdateWindowButtonPosition();
            }
            // Must be set before Load; later changes neither add nor remove the grip.
            if (!NotAllowResize)
            {
                AddResizeImage();
            }
        }


        /// <summary>
        /// Places a 25x25 grip at the bottom-right; a 284x261 client area puts it at (259, 236).
        /// </summary>
        private void AddResizeImage()
        {
            System.Windows.Forms.PictureBox pb = new PictureBox();
            pb.Image = BoxResource.ResizeGrip;
            pb.Location = new Point(ClientRectangle.Width - 25, ClientRectangle.Height - 25);
            pb.Size = new System.Drawing.Size(25, 25);
            pb.TabStop = false;
            // Anchored to the bottom and right so it follows the corner through every resize.
            pb.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            pb.MouseEnter += PictureBox_MouseEnter;
            pb.MouseLeave += PictureBox_MouseLeave;
            pb.MouseDown += PictureBox_MouseDown;
            pb.MouseMove += PictureBox_MouseMove;
            this.Controls.Add(pb);
        }

        void PictureBox_MouseMove(object sender, MouseEventArgs e)
        {
            // The first move with the left button held after a press on the grip asks for sizing
            // from the bottom-right edge via SC_SIZE plus WMSZ_BOTTOMRIGHT.
            if (this.IsResize && e.Button == System.Windows.Forms.MouseButtons.Left)
            {
                FormStyleAPI.ReleaseCapture();
                FormStyleAPI.SendMessage(this.Handle, FormStyleAPI.WM_SYSCOMMAND, FormStyleAPI.SC_SIZE + FormStyleAPI.WMSZ_BOTTOMRIGHT, 0);
                // Reset at once so one press yields one request.
                this.IsResize = false;
            }
        }

        void PictureBox_MouseDown(object sender, MouseEventArgs e)
        {
            if (e.Button == System.Windows.Forms.MouseButtons.Left)
            {
                this.IsResize = true;
            }
        }

        void PictureBox_MouseLeave(object sender, EventArgs e)
        {
            this.Cursor = Cursors.Default;
        }

        /// <summary>
        /// Sets the form's cursor, which the grip shows since it has none of its own.
        /// </summary>
        void PictureBox_MouseEnter(object sender, EventArgs e)
        {
            this.Cursor = Cursors.SizeNWSE;
        }

        /// <summary>
        /// 增加Window按钮
        /// </summary>
        /// <param name="buttonType"></param>
        private System.Windows.Forms.Button AddWindowButton(WindowButtonType buttonType)
        {
            // Shared flat 30x30 look, border coloured like the form's back colour; the switch adds
            // the type-specific parts.
            System.Windows.Forms.Button vBtn = new System.Windows.Forms.Button();
            vBtn.Anchor = AnchorStyles.Right | AnchorStyles.Top;
            vBtn.FlatAppearance.BorderColor = System.Drawing.Color.FromArgb(251,251,251);
            vBtn.FlatAppearance.BorderSize = 0;
            vBtn.Size = new System.Drawing.Size(30, 30);
            vBtn.FlatStyle = FlatStyle.Flat;
            vBtn.UseVisualStyleBackColor = true;
            switch(buttonType)
            {
                case WindowButtonType.Max:
                    // Disabled max or min: the button is returned but never shown, and its slot
                    // stays null.
                    if (!this.MaximizeBox) return vBtn;
                    vBtn.FlatAppearance.MouseOverBackColor =System.Drawing.Color.FromArgb(215, 218, 218);
                    vBtn.Image =BoxResource.Maximize;
                    vBtn.Name = "btnMax";
                    vBtn.Click += FormStateMaxClick;//最大化按钮
                    m_WindowButtons[(int)buttonType] = vBtn;
                    this.Controls.Add(vBtn);
                    break;
                case WindowButtonType.Min:
                    if (!this.MinimizeBox) return vBtn;//最小化按钮
                    vBtn.FlatAppearance.MouseOverBackColor =System.Drawing.Color.FromArgb(215, 218, 218);
                    vBtn.Image =BoxResource.Minimize;
                    vBtn.Name = "btnMin"; ;
                    vBtn.Click += btnMin_Click;
                    m_WindowButtons[(int)buttonType] = vBtn;
                    this.Controls.Add(vBtn);
                    break;
                // Always shown while ControlBox is true, red at rest and on hover.
                case WindowButtonType.Close:
                    vBtn.FlatAppearance.MouseOverBackColor = Color.Red;
                    vBtn.BackColor = Color.Red;
                    vBtn.Image = BoxResource.CloseHover;
                    vBtn.Name = "btnClose";
                    vBtn.Click += btnClose_Click;
                    m_WindowButtons[(int)buttonType] = vBtn;
                    this.Controls.Add(vBtn);
                    break;
            }

            // The caller always gets a button, even for a disabled type.
            return vBtn;
        }

        /// <summary>
        /// 更新Window按钮位置
        /// </summary>
        private void UpdateWindowButtonPosition()
        {
            if (!this.ControlBox)
            {
                return;
            }
            // Starts 30 pixels in from the right edge and 5 down: 284 wide gives x 254, 224, 194
            // for three buttons.
            System.Drawing.Point vPoint = new System.Drawing.Point(this.ClientRectangle.Width-30, 5);
            foreach (System.Windows.Forms.Button vButton in m_WindowButtons)
            {
                if (vButton != null)
                {
                    vButton.Location = vPoint;
                    // Stepping only after placing a button closes the gap a null slot would leave.
                    vPoint.Offset(-30, 0);
                }
            }

        }
        /// <summary>
        /// 设置窗体样式
        /// </summary>
        private void SetStyles()
        {
            SetStyle(ControlStyles.UserPaint |
                        ControlStyles.ResizeRedraw |
                        ControlStyles.AllPaintingInWmPaint |
                        ControlStyles.DoubleBuffer|
            ControlStyles.OptimizedDoubleBuffer, true);
            UpdateStyles();
            this.AutoScaleMode = AutoScaleMode.None;
        }

        /// <summary>
        /// Show for true, Hide for false; hidden forms stay alive for reuse.
        /// </summary>
        public void Visibility(bool value)
        {
            if (value)
            {
                this.Show();
            }
            else
            {
                this.Hide();
            }
        }

        protected override void OnMouseMove(MouseEventArgs e)
        {
            // Base call first keeps MouseMove subscribers running.
            base.OnMouseMove(e);
            _MouseLocation = e.Location;
            // Left-button moves over bare surface drag the form, as on panelTop.
            if (e.Button == System.Windows.Forms.MouseButtons.Left)
            {
                FormStyleAPI.ReleaseCapture();
                FormStyleAPI.SendMessage(this.Handle, FormStyleAPI.WM_NCLBUTTONDOWN, FormStyleAPI.HTCAPTION, 0);
            }
        }

        protected override void OnLocationChanged(EventArgs e)
        {
            base.OnLocationChanged(e);
        }

        protected override void OnResizeEnd(EventArgs e)
        {
            base.OnResizeEnd(e);
        }

        private void ShadowForm_LocationChanged(object sender, EventArgs e)
        {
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
