namespace Dallera.Product.Xunwa.UserControls
{
    partial class xw_right_unsupport_tip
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
            this.lab_descript = new System.Windows.Forms.Label();
            this.lab_tip = new System.Windows.Forms.Label();
            this.SuspendLayout();
            // 
            // lab_descript
            // 
            this.lab_descript.Font = new System.Drawing.Font("微软雅黑", 14.5F);
            this.lab_descript.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(77)))), ((int)(((byte)(95)))), ((int)(((byte)(122)))));
            this.lab_descript.Location = new System.Drawing.Point(60, 120);
            this.lab_descript.Margin = new System.Windows.Forms.Padding(0);
            this.lab_descript.Name = "lab_descript";
            this.lab_descript.Size = new System.Drawing.Size(560, 30);
            this.lab_descript.TabIndex = 0;
            this.lab_descript.Text = "很抱歉，乐蛙ROM暂时还不支持您的手机型号";
            this.lab_descript.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // lab_tip
            // 
            this.lab_tip.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.lab_tip.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(136)))), ((int)(((byte)(148)))), ((int)(((byte)(167)))));
            this.lab_tip.Location = new System.Drawing.Point(60, 156);
            this.lab_tip.Margin = new System.Windows.Forms.Padding(0);
            this.lab_tip.Name = "lab_tip";
            this.lab_tip.Size = new System.Drawing.Size(560, 20);
            this.lab_tip.TabIndex = 1;
            this.lab_tip.Text = "我们正在努力适配更多的机型，敬请期待";
            this.lab_tip.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // xw_right_unsupport_tip
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.Transparent;
            this.Controls.Add(this.lab_tip);
            this.Controls.Add(this.lab_descript);
            this.Margin = new System.Windows.Forms.Padding(0);
            this.Name = "xw_right_unsupport_tip";
            this.Size = new System.Drawing.Size(681, 433);
            this.Load += new System.EventHandler(this.xw_right_unsupport_tip_Load);
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.Label lab_descript;
        private System.Windows.Forms.Label lab_tip;
    }
}
