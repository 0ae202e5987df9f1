namespace Dallera.Product.Xunwa.UserControls
{
    partial class xw_left_phonemodel_show
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        private void InitializeComponent()
        {
            this.picbox_phone_img = new System.Windows.Forms.PictureBox();
            ((System.ComponentModel.ISupportInitialize)(this.picbox_phone_img)).BeginInit();
            this.SuspendLayout();
            // 
            // picbox_phone_img
            // 
            this.picbox_phone_img.BackColor = System.Drawing.Color.Transparent;
            this.picbox_phone_img.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.picbox_phone_img.Dock = System.Windows.Forms.DockStyle.Fill;
            this.picbox_phone_img.Location = new System.Drawing.Point(0, 0);
            this.picbox_phone_img.Name = "picbox_phone_img";
            this.picbox_phone_img.Size = new System.Drawing.Size(240, 430);
            this.picbox_phone_img.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.picbox_phone_img.TabIndex = 0;
            this.picbox_phone_img.TabStop = false;
            // 
            // xw_left_phonemodel_show
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.White;
            this.Controls.Add(this.picbox_phone_img);
            this.Name = "xw_left_phonemodel_show";
            this.Size = new System.Drawing.Size(240, 430);
            this.Load += new System.EventHandler(this.xw_left_phonemodel_show_Load);
            ((System.ComponentModel.ISupportInitialize)(this.picbox_phone_img)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.PictureBox picbox_phone_img;
    }
}
