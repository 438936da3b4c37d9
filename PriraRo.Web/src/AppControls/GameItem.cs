/*
 * Shows one game as a clickable tile with an icon, a name and two version labels, all highlighted
 * together while the mouse is over any part of it. Each property stores its value and pushes it
 * straight into its child control. Enter and leave events from the tile and from every child run
 * the same colour change. Presses on a child are passed on as the tile's own MouseDown, so a
 * listener only needs to subscribe to the tile.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace PriraRo.Web.AppControls
{
    public partial class GameItem : System.Windows.Forms.UserControl
    {
        private string _GameName;
        private string _LocationVer;
        private string _NewVer;
        private Image _SmallImage;

        /// <summary>
        /// The resting fill, which matches the designer's back colours; hoverColor is the
        /// highlight.
        /// </summary>
        private Color defaultColor = Color.FromArgb(38, 50, 56);
        private Color hoverColor = Color.FromArgb(55, 71, 79);

        public GameItem()
        {
            InitializeComponent();

            this.MouseEnter += GameItem_MouseHover;
            this.MouseLeave += GameItem_MouseLeave;

            // Moving from the tile onto a child raises leave on the tile and then enter on the
            // child, so each child has to re-apply the hover colour.
            labGameName.MouseEnter += GameItem_MouseHover;
            labGameName.MouseLeave += GameItem_MouseLeave;
            // Child presses are raised as the tile's MouseDown, but the event args keep
            // coordinates relative to the child.
            labGameName.MouseDown += Control_MouseDown;

            labLocationVer.MouseEnter += GameItem_MouseHover;
            labLocationVer.MouseLeave += GameItem_MouseLeave;
            labLocationVer.MouseDown += Control_MouseDown;

            labNewVer.MouseEnter += GameItem_MouseHover;
            labNewVer.MouseLeave += GameItem_MouseLeave;
            labNewVer.MouseDown += Control_MouseDown;

            picSmallImage.MouseEnter += GameItem_MouseHover;
            picSmallImage.MouseLeave += GameItem_MouseLeave;
            picSmallImage.MouseDown += Control_MouseDown;

        }
        private void Control_MouseDown(object sender, MouseEventArgs e)
        {
            this.OnMouseDown(e);
        }

        private void GameItem_MouseLeave(object sender, EventArgs e)
        {
            ChangeColorLeave();
        }

        /// <summary>
        /// Public so a caller can reset the highlight, for example when the tile is reused.
        /// </summary>
        public void ChangeColorLeave()
        {
            this.BackColor = defaultColor;
            labGameName.BackColor = defaultColor;
            labLocationVer.BackColor = defaultColor;
            labNewVer.BackColor = defaultColor;
            picSmallImage.BackColor = defaultColor;
        }

        private void GameItem_MouseHover(object sender, EventArgs e)
        {
            ChangeColorHover();
        }

        public void ChangeColorHover()
        {
            this.BackColor = hoverColor;
            labGameName.BackColor = hoverColor;
            labLocationVer.BackColor = hoverColor;
            labNewVer.BackColor = hoverColor;
            picSmallImage.BackColor = hoverColor;
        }

        public string GameName
        {
            get
            {
                return this._GameName;
            }
            set
            {
                this._GameName = value;
                this.labGameName.Text = this._GameName;
            }
        }

        public string LocationVer
        {
            get
            {
                return this._LocationVer;
            }
            set
            {
                this._LocationVer = value;
                // The label shows a fixed prefix followed by the value; a null value shows only
                // the prefix.
                this.labLocationVer.Text = string.Format("本地：{0}", this._LocationVer);
            }
        }

        public string NewVer
        {
            get
            {
                return this._NewVer;
            }
            set
            {
                this._NewVer = value;
                this.labNewVer.Text = string.Format("最新：{0}", this._NewVer);
            }
        }

        public Image SmallImage
        {
            get
            {
                return this._SmallImage;
            }
            set
            {
                this._SmallImage = value;
                // The image reference is shown as given and the picture box stretches it to its
                // size.
                this.picSmallImage.Image = this._SmallImage;
            }
        }
        protected override void OnMouseDown(MouseEventArgs e)
        {
            base.OnMouseDown(e);
        }
    }
}
