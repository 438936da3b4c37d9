/*
 * Makes a borderless form behave like a framed window with a drop shadow. The constructor adds the
 * shadow class style and hooks dragging. The Load handler, wired in the designer, builds the
 * caption buttons and the resize grip once ControlBox, MaximizeBox, MinimizeBox and NotAllowResize
 * are final. Dragging and grip resizing both release mouse capture and pass the gesture to the
 * form through FormStyleAPI.SendMessage, so no move arithmetic is done here. MaxButton is shared
 * between the Load-time builder and FormStateMaxClick, which swaps its image on every toggle
 * while the button exists (it is not built when ControlBox is off).
 */
using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Runtime.InteropServices;
using System.Windows.Forms;

namespace PriraRo.Web.Common
{
    public partial class ShadowChildForm:Form
    {
        /// <summary>
        /// user32 imports used only by the constructor to read the window class style and write it
        /// back with the shadow bit added.
        /// </summary>
        [DllImport("user32.dll", CharSet = CharSet.Auto, EntryPoint = "SetClassLong")]
        public static extern int SetClassLong(IntPtr hwnd, int nIndex, int dwNewLong);

        [DllImport("user32.dll", CharSet = CharSet.Auto, EntryPoint = "GetClassLong")]
        public static extern int GetClassLong(IntPtr hwnd, int nIndex);

        private const int CS_DropSHADOW = 0x20000;

        private const int GCL_STYLE = (-26);

        /// <summary>
        /// Last point from a mouse move on the form or on panelTop; e.Location is relative to the
        /// control that raised the event, so after a move over the strip the point is in panel
        /// coordinates.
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
        /// Caption buttons indexed by (int)WindowButtonType; a slot stays null when its button is
        /// disabled, and UpdateWindowButtonPosition places buttons in index order, not creation
        /// order.
        /// </summary>
        internal System.Windows.Forms.Button[] m_WindowButtons { get; set; }

        System.Windows.Forms.Button MaxButton;

        System.Windows.Forms.Button MinButton;

        System.Windows.Forms.Button CloseButton;

        /// <summary>
        /// Set by a left press on the resize grip and cleared by the first move with the button
        /// still held, so one press starts at most one sizing request.
        /// </summary>
        bool IsResize;

        FormWindowState oldWindowState = FormWindowState.Maximized;

        internal int ShadowWidth = 15;

        public ShadowChildForm()
            : base()
        {
            InitializeComponent();
            // Read-modify-write keeps the existing class style bits and only adds the shadow bit.
            // Reading this.Handle here forces the window handle to be created inside the
            // constructor. Because the style belongs to the window class, it also reaches other
            // windows created from that class.
            SetClassLong(this.Handle, GCL_STYLE, GetClassLong(this.Handle, GCL_STYLE) | CS_DropSHADOW);
            // Three slots, one per WindowButtonType, filled by AddWindowButton during Load.
            m_WindowButtons = new System.Windows.Forms.Button[3];
            this.FormBorderStyle = FormBorderStyle.None;
            this.ShowInTaskbar = true;
            // Double-clicking bare form surface toggles maximise just as the max button does, and
            // does nothing when MaximizeBox is false.
            this.DoubleClick += FormStateMaxClick;
            // panelTop covers the top 5 pixels, so moves over it never reach the form's
            // OnMouseMove; this hook gives the strip the same drag path.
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
        /// Runs on every move over panelTop, not only on press: any move with the left button held
        /// releases capture and sends the form WM_NCLBUTTONDOWN with HTCAPTION.
        /// </summary>
        public void ControlMouseMove(object sender, MouseEventArgs e)
        {
            _MouseLocation = e.Location;
            if (e.Button == System.Windows.Forms.MouseButtons.Left)
            {
                // Capture is released first because the left press gave the mouse capture to the
                // control under the cursor; the message that follows goes to the form's own
                // handle.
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
            // Without NoClose the form closes and the method ends; with it, Close is never called
            // and only the ProcessHide hook runs.
            if (!NoClose)
            {
                this.Close();
                return;
            }
            // ProcessHide is empty here, so with NoClose set and no override the close button does
            // nothing.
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
            // Guard keeps MaxButton untouched when MaximizeBox is false; in that case
            // AddWindowButton returned a button that was never shown.
            if (!this.MaximizeBox)
            {
                return;
            }
            // Toggles between Maximized and Normal; a Minimized form falls into the else branch
            // and goes straight to Maximized. The image follows the new state: Maximize when
            // restored, Restore when maximised, matching the Maximize the button is created with.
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
            // While hosted in the designer the form gets no runtime buttons or grip.
            if (this.DesignMode)
            {
                return;
            }
            // Buttons are built at Load rather than in the constructor so box flags set by a
            // subclass or caller before showing are already in effect.
            if (this.ControlBox)
            {
                CloseButton = AddWindowButton(WindowButtonType.Close);
                MaxButton = AddWindowButton(WindowButtonType.Max);
                MinButton = AddWindowButton(WindowButtonType.Min);
                // Positioning must follow all three AddWindowButton calls, since it walks
                // m_WindowButtons and only filled slots get a place.
                this.UpdateWindowButtonPosition();
            }
            // NotAllowResize only stops the grip from being created, so it has effect only if set
            // before Load.
            if (!NotAllowResize)
            {
                AddResizeImage();
            }
        }


        /// <summary>
        /// Adds a 25x25 grip in the bottom-right corner; with the designer's 284x261 client size it
        /// sits at (259, 236).
        /// </summary>
        private void AddResizeImage()
        {
            System.Windows.Forms.PictureBox pb = new PictureBox();
            pb.Image = BoxResource.ResizeGrip;
            pb.Location = new Point(ClientRectangle.Width - 25, ClientRectangle.Height - 25);
            pb.Size = new System.Drawing.Size(25, 25);
            pb.TabStop = false;
            // Bottom/Right anchoring keeps the grip in the corner as the form grows or shrinks,
            // including during the sizing it starts itself.
            pb.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            pb.MouseEnter += PictureBox_MouseEnter;
            pb.MouseLeave += PictureBox_MouseLeave;
            pb.MouseDown += PictureBox_MouseDown;
            pb.MouseMove += PictureBox_MouseMove;
            this.Controls.Add(pb);
        }

        void PictureBox_MouseMove(object sender, MouseEventArgs e)
        {
            // Sizing starts on the first move with the left button held after a press on the grip,
            // not on the press itself or on a later hover; SC_SIZE plus WMSZ_BOTTOMRIGHT asks for sizing from the bottom-right edge.
            if (this.IsResize && e.Button == System.Windows.Forms.MouseButtons.Left)
            {
                FormStyleAPI.ReleaseCapture();
                FormStyleAPI.SendMessage(this.Handle, FormStyleAPI.WM_SYSCOMMAND, FormStyleAPI.SC_SIZE + FormStyleAPI.WMSZ_BOTTOMRIGHT, 0);
                // Cleared right away so later moves do not send a second request.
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
        /// The form's cursor is changed, not the grip's; the grip has no cursor of its own, so it
        /// shows the form's.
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
            // Every button starts flat and 30x30, with a border colour equal to the designer's
            // form back colour; the switch then adds the type-specific image, hover colour and
            // click handler.
            System.Windows.Forms.Button vBtn = new System.Windows.Forms.Button();
            vBtn.Anchor = AnchorStyles.Right | AnchorStyles.Top;
            vBtn.FlatAppearance.BorderColor = System.Drawing.Color.FromArgb(251, 251, 251);
            vBtn.FlatAppearance.BorderSize = 0;
            vBtn.Size = new System.Drawing.Size(30, 30);
            vBtn.FlatStyle = FlatStyle.Flat;
            vBtn.UseVisualStyleBackColor = true;
            switch (buttonType)
            {
                case WindowButtonType.Max:
                    // A disabled max or min button is returned only partly set up, not stored and
                    // not added to Controls, so it never appears and its slot stays null.
                    if (!this.MaximizeBox) return vBtn;
                    vBtn.FlatAppearance.MouseOverBackColor = System.Drawing.Color.FromArgb(215,218,218);
                    vBtn.Image = BoxResource.Maximize;
                    vBtn.Name = "btnMax";
                    vBtn.Click += FormStateMaxClick;//最大化按钮
                    m_WindowButtons[(int)buttonType] = vBtn;
                    this.Controls.Add(vBtn);
                    break;
                case WindowButtonType.Min:
                    if (!this.MinimizeBox) return vBtn;//最小化按钮
                    vBtn.FlatAppearance.MouseOverBackColor = System.Drawing.Color.FromArgb(215, 218, 218);
                    vBtn.Image = BoxResource.Minimize;
                    vBtn.Name = "btnMin"; ;
                    vBtn.Click += btnMin_Click;
                    m_WindowButtons[(int)buttonType] = vBtn;
                    this.Controls.Add(vBtn);
                    break;
                // The close button has no box flag of its own and is always added while ControlBox
                // is true; it is red both at rest and on hover.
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

            // Returned even for disabled types, so the caller's field is never null after Load
            // when ControlBox is true.
            return vBtn;
        }

        /// <summary>
        /// 更新Window按钮位置
        /// </summary>
        private void UpdateWindowButtonPosition()
        {
            // Repeats the Load handler's ControlBox guard so the method does nothing on its own
            // for a form without caption buttons.
            if (!this.ControlBox)
            {
                return;
            }
            // Buttons are laid right to left from 30 pixels inside the right edge, 5 down: with a
            // 284-wide client area the filled slots go to x 254, 224, then 194.
            System.Drawing.Point vPoint = new System.Drawing.Point(this.ClientRectangle.Width - 30, 5);
            foreach (System.Windows.Forms.Button vButton in m_WindowButtons)
            {
                if (vButton != null)
                {
                    vButton.Location = vPoint;
                    // The point moves only after a placed button, so a null slot leaves no gap.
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
                        ControlStyles.DoubleBuffer |
            ControlStyles.OptimizedDoubleBuffer, true);
            UpdateStyles();
            this.AutoScaleMode = AutoScaleMode.None;
        }

        /// <summary>
        /// true calls Show and false calls Hide; hiding keeps the form and its buttons alive for a
        /// later Show.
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
            // Base call first so MouseMove subscribers still run before the drag check.
            base.OnMouseMove(e);
            _MouseLocation = e.Location;
            // Same drag path as ControlMouseMove, for moves over the form's own surface outside
            // panelTop and the buttons.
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
