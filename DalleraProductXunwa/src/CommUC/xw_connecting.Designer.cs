namespace Dallera.Product.Xunwa.CommUC
{
    partial class xw_connecting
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
            this.uc_line_process1 = new uc_line_process();
            this.lab_connecting = new System.Windows.Forms.Label();
            this.SuspendLayout();
            // 
            // uc_line_process1
            // 
            this.uc_line_process1.BackColor = System.Drawing.Color.Transparent;
            this.uc_line_process1.BackgroundImage = global::Dallera.Product.Xunwa.Properties.Resources.bg_dashed;
            this.uc_line_process1.CoverImage = global::Dallera.Product.Xunwa.Properties.Resources.bg_dashed_action;
            this.uc_line_process1.Location = new System.Drawing.Point(185, 56);
            this.uc_line_process1.Margin = new System.Windows.Forms.Padding(0);
            this.uc_line_process1.Name = "uc_line_process1";
            this.uc_line_process1.Size = new System.Drawing.Size(430, 2);
            this.uc_line_process1.Start = false;
            this.uc_line_process1.TabIndex = 0;
            // 
            // lab_connecting
            // 
            this.lab_connecting.BackColor = System.Drawing.Color.Transparent;
            this.lab_connecting.Font = new System.Drawing.Font("微软雅黑", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.lab_connecting.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(77)))), ((int)(((byte)(95)))), ((int)(((byte)(122)))));
            this.lab_connecting.Location = new System.Drawing.Point(185, 66);
            this.lab_connecting.Margin = new System.Windows.Forms.Padding(0);
            this.lab_connecting.Name = "lab_connecting";
            this.lab_connecting.Size = new System.Drawing.Size(430, 24);
            this.lab_connecting.TabIndex = 1;
            this.lab_connecting.Text = "正在连接手机，读取手机信息，请稍候......";
            this.lab_connecting.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // xw_connecting
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.Transparent;
            this.BackgroundImage = global::Dallera.Product.Xunwa.Properties.Resources.setp_2;
            this.Controls.Add(this.lab_connecting);
            this.Controls.Add(this.uc_line_process1);
            this.Margin = new System.Windows.Forms.Padding(0);
            this.Name = "xw_connecting";
            this.Size = new System.Drawing.Size(800, 102);
            this.Load += new System.EventHandler(this.xw_connecting_Load);
            this.ResumeLayout(false);

        }

        #endregion

        private uc_line_process uc_line_process1;
        private System.Windows.Forms.Label lab_connecting;
    }
}
