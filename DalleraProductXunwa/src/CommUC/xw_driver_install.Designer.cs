namespace Dallera.Product.Xunwa.CommUC
{
    partial class xw_driver_install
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(xw_driver_install));
            this.uc_line_process1 = new uc_line_process();
            this.SuspendLayout();
            // 
            // uc_line_process1
            // 
            this.uc_line_process1.BackColor = System.Drawing.Color.Transparent;
            this.uc_line_process1.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("uc_line_process1.BackgroundImage")));
            this.uc_line_process1.CoverImage = global::Dallera.Product.Xunwa.Properties.Resources.bg_dashed_action;
            this.uc_line_process1.Location = new System.Drawing.Point(185, 56);
            this.uc_line_process1.Margin = new System.Windows.Forms.Padding(0);
            this.uc_line_process1.Name = "uc_line_process1";
            this.uc_line_process1.Size = new System.Drawing.Size(430, 2);
            this.uc_line_process1.Start = false;
            this.uc_line_process1.TabIndex = 0;
            // 
            // xw_driver_install
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.Transparent;
            this.BackgroundImage = global::Dallera.Product.Xunwa.Properties.Resources.setp_3;
            this.Controls.Add(this.uc_line_process1);
            this.Margin = new System.Windows.Forms.Padding(0);
            this.Name = "xw_driver_install";
            this.Size = new System.Drawing.Size(800, 102);
            this.Load += new System.EventHandler(this.xw_driver_install_Load);
            this.ResumeLayout(false);

        }

        #endregion

        private uc_line_process uc_line_process1;
    }
}
