namespace Dallera.Product.Xunwa.UserControls
{
    partial class xw_right_flash_checking
    {
        /// <summary> 
        /// 必需的设计器变量。
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary> 
        /// 清理所有正在使用的资源。
        /// </summary>
        /// <param name="disposing">如果应释放托管资源，为 true；否则为 false。</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region 组件设计器生成的代码

        /// <summary> 
        /// 设计器支持所需的方法 - 不要
        /// 使用代码编辑器修改此方法的内容。
        /// </summary>
        private void InitializeComponent()
        {
            this.lab_title = new System.Windows.Forms.Label();
            this.uc_line_process1 = new Dallera.Product.Xunwa.CommUC.uc_line_process();
            this.SuspendLayout();
            // 
            // lab_title
            // 
            this.lab_title.Font = new System.Drawing.Font("微软雅黑", 14.5F);
            this.lab_title.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(77)))), ((int)(((byte)(95)))), ((int)(((byte)(122)))));
            this.lab_title.Location = new System.Drawing.Point(90, 150);
            this.lab_title.Margin = new System.Windows.Forms.Padding(0);
            this.lab_title.Name = "lab_title";
            this.lab_title.Size = new System.Drawing.Size(500, 30);
            this.lab_title.TabIndex = 0;
            this.lab_title.Text = "正在检测手机存储卡，请稍候......";
            this.lab_title.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // uc_line_process1
            // 
            this.uc_line_process1.BackColor = System.Drawing.Color.Transparent;
            this.uc_line_process1.BackgroundImage = global::Dallera.Product.Xunwa.Properties.Resources.bg_dashed;
            this.uc_line_process1.CoverImage = global::Dallera.Product.Xunwa.Properties.Resources.bg_dashed_action;
            this.uc_line_process1.Location = new System.Drawing.Point(125, 206);
            this.uc_line_process1.Margin = new System.Windows.Forms.Padding(0);
            this.uc_line_process1.Name = "uc_line_process1";
            this.uc_line_process1.Size = new System.Drawing.Size(430, 2);
            this.uc_line_process1.Start = false;
            this.uc_line_process1.TabIndex = 1;
            // 
            // xw_right_flash_checking
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.Transparent;
            this.Controls.Add(this.uc_line_process1);
            this.Controls.Add(this.lab_title);
            this.Margin = new System.Windows.Forms.Padding(0);
            this.Name = "xw_right_flash_checking";
            this.Size = new System.Drawing.Size(681, 433);
            this.Load += new System.EventHandler(this.xw_right_flash_checking_Load);
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.Label lab_title;
        private Dallera.Product.Xunwa.CommUC.uc_line_process uc_line_process1;
    }
}
