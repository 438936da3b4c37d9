namespace PriraRo.Web.AppControls
{
    partial class GameItem
    {
        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.PictureBox picSmallImage;
        private System.Windows.Forms.Label labLocationVer;
        private System.Windows.Forms.Label labNewVer;
        private System.Windows.Forms.Label labGameName;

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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(GameItem));
            this.labLocationVer = new System.Windows.Forms.Label();
            this.labNewVer = new System.Windows.Forms.Label();
            this.labGameName = new System.Windows.Forms.Label();
            this.picSmallImage = new System.Windows.Forms.PictureBox();
            ((System.ComponentModel.ISupportInitialize)(this.picSmallImage)).BeginInit();
            this.SuspendLayout();
            // 
            // labLocationVer
            // 
            this.labLocationVer.AutoSize = true;
            this.labLocationVer.BackColor = System.Drawing.Color.FromArgb(38, 50, 56);
            this.labLocationVer.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Italic, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.labLocationVer.ForeColor = System.Drawing.Color.FromArgb(215, 218, 218);
            this.labLocationVer.Location = new System.Drawing.Point(91, 31);
            this.labLocationVer.Name = "labLocationVer";
            this.labLocationVer.Size = new System.Drawing.Size(117, 17);
            this.labLocationVer.TabIndex = 24;
            this.labLocationVer.Text = "本地：V1.0.26.0928";
            // 
            // labNewVer
            // 
            this.labNewVer.AutoSize = true;
            this.labNewVer.BackColor = System.Drawing.Color.FromArgb(38, 50, 56);
            this.labNewVer.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Italic, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.labNewVer.ForeColor = System.Drawing.Color.FromArgb(215, 218, 218);
            this.labNewVer.Location = new System.Drawing.Point(91, 52);
            this.labNewVer.Name = "labNewVer";
            this.labNewVer.Size = new System.Drawing.Size(117, 17);
            this.labNewVer.TabIndex = 25;
            this.labNewVer.Text = "最新：V1.0.26.0928";
            // 
            // labGameName
            // 
            this.labGameName.AutoSize = true;
            this.labGameName.BackColor = System.Drawing.Color.FromArgb(38, 50, 56);
            this.labGameName.Font = new System.Drawing.Font("微软雅黑", 11F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.labGameName.ForeColor = System.Drawing.Color.FromArgb(224, 224, 224);
            this.labGameName.Location = new System.Drawing.Point(81, 8);
            this.labGameName.Name = "labGameName";
            this.labGameName.Size = new System.Drawing.Size(69, 19);
            this.labGameName.TabIndex = 26;
            this.labGameName.Text = "大明征途";
            // 
            // picSmallImage
            // 
            this.picSmallImage.BackColor = System.Drawing.Color.FromArgb(55, 71, 79);
            this.picSmallImage.Image = ((System.Drawing.Image)(resources.GetObject("picSmallImage.Image")));
            this.picSmallImage.Location = new System.Drawing.Point(7, 5);
            this.picSmallImage.Name = "picSmallImage";
            this.picSmallImage.Size = new System.Drawing.Size(70, 70);
            this.picSmallImage.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.picSmallImage.TabIndex = 27;
            this.picSmallImage.TabStop = false;
            // 
            // GameItem
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.FromArgb(38, 50, 56);
            this.Controls.Add(this.picSmallImage);
            this.Controls.Add(this.labLocationVer);
            this.Controls.Add(this.labNewVer);
            this.Controls.Add(this.labGameName);
            this.Cursor = System.Windows.Forms.Cursors.Hand;
            this.ForeColor = System.Drawing.Color.FromArgb(215, 218, 218);
            this.Name = "GameItem";
            this.Size = new System.Drawing.Size(227, 80);
            ((System.ComponentModel.ISupportInitialize)(this.picSmallImage)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
