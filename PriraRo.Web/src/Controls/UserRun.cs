/*
 * Scrolls two 895-pixel image labels rightward across an 800-pixel strip, one pixel per timer
 * tick, and leapfrogs them so the strip appears to run endlessly. Start must come after Load,
 * because Load disables the timer and sets the starting points.
 */
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;

namespace PriraRo.Web.Controls
{
    public class UserRun : UserControl
    {
        private IContainer components;
        internal Label labRun2;
        internal Timer TimerRun;
        internal Label labRun1;

        public UserRun()
        {
            InitializeComponent();
        }
        public Point Point1 { get; private set; }
        public Point Point2 { get; private set; }
        private void TimerRun_Tick(object sender, System.EventArgs e)
        {
            Point1 = new Point(Point1.X + 1, Point1.Y);
            Point2 = new Point(Point2.X + 1, Point2.Y);
            labRun1.Location = Point1;
            labRun2.Location = Point2;
            // When labRun2 reaches -89, labRun1 (then at 622) is sent back to -800; when labRun1
            // later reaches -189, labRun2 (then at 522) is sent back, and the cycle repeats.
            if (Point2.X == -89)
            {
                Point1 = new Point(-800, Point1.Y);
                labRun1.Location = Point1;
            }
            if (Point1.X == -189)
            {
                Point2 = new Point(-800, Point2.Y);
                labRun2.Location = Point2;
            }
        }
        private void UserRun_Load(object sender, System.EventArgs e)
        {
            TimerRun.Enabled = false;
            Point1 = new Point(-89, 0);
            Point2 = new Point(-800, 0);
        }
        public void Start()
        {
            TimerRun.Enabled = true;
        }
        public void Stop()
        {
            TimerRun.Enabled = false;
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.components = new Container();
            ComponentResourceManager resources = new ComponentResourceManager(typeof(UserRun));
            this.labRun2 = new Label();
            this.TimerRun = new Timer(this.components);
            this.labRun1 = new Label();
            this.SuspendLayout();
            // 
            // labRun2
            // 
            this.labRun2.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            this.labRun2.Image = ((Image)(resources.GetObject("labRun2.Image")));
            this.labRun2.Location = new Point(-89, 0);
            this.labRun2.Name = "labRun2";
            this.labRun2.Size = new Size(895, 11);
            this.labRun2.TabIndex = 3;
            // 
            // TimerRun
            // 
            this.TimerRun.Interval = 1;
            this.TimerRun.Tick += new System.EventHandler(this.TimerRun_Tick);
            // 
            // labRun1
            // 
            this.labRun1.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            this.labRun1.Image = ((Image)(resources.GetObject("labRun1.Image")));
            this.labRun1.Location = new Point(-89, 0);
            this.labRun1.Name = "labRun1";
            this.labRun1.Size = new Size(895, 11);
            this.labRun1.TabIndex = 2;
            // 
            // UserRun
            // 
            this.AutoScaleDimensions = new SizeF(6F, 12F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.Controls.Add(this.labRun2);
            this.Controls.Add(this.labRun1);
            this.Name = "UserRun";
            this.Size = new Size(800, 11);
            this.Load += new System.EventHandler(this.UserRun_Load);
            this.ResumeLayout(false);
        }
    }
}
