namespace Dallera.Product.Xunwa.UserControls
{
    partial class xw_right_sdcard_tip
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
            this.xw_btn_sdcard_back = new Dallera.Product.Xunwa.UserControls.xw_btn_normal();
            this.SuspendLayout();
            // 
            // lab_descript
            // 
            this.lab_descript.Font = new System.Drawing.Font("微软雅黑", 14.5F);
            this.lab_descript.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(77)))), ((int)(((byte)(95)))), ((int)(((byte)(122)))));
            this.lab_descript.Location = new System.Drawing.Point(154, 130);
            this.lab_descript.Name = "lab_descript";
            this.lab_descript.Size = new System.Drawing.Size(372, 27);
            this.lab_descript.TabIndex = 2;
            this.lab_descript.Text = "您的手机存储卡没有插上，无法进行刷机";
            // 
            // xw_btn_sdcard_back
            // 
            this.xw_btn_sdcard_back.BackColor = System.Drawing.Color.Transparent;
            this.xw_btn_sdcard_back.BackgroundImage = global::Dallera.Product.Xunwa.Properties.Resources.bt_back_normal;
            this.xw_btn_sdcard_back.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.xw_btn_sdcard_back.ButtonText = "";
            this.xw_btn_sdcard_back.Cursor = System.Windows.Forms.Cursors.Hand;
            this.xw_btn_sdcard_back.CustomFont = null;
            this.xw_btn_sdcard_back.CustomFontColor = System.Drawing.Color.Empty;
            this.xw_btn_sdcard_back.Location = new System.Drawing.Point(259, 324);
            this.xw_btn_sdcard_back.Margin = new System.Windows.Forms.Padding(0);
            this.xw_btn_sdcard_back.MouseDownImage = global::Dallera.Product.Xunwa.Properties.Resources.bt_back_pressed;
            this.xw_btn_sdcard_back.MouseEnterImage = global::Dallera.Product.Xunwa.Properties.Resources.bt_back_hovered;
            this.xw_btn_sdcard_back.MouseleaveImage = global::Dallera.Product.Xunwa.Properties.Resources.bt_back_normal;
            this.xw_btn_sdcard_back.MouseUpImage = global::Dallera.Product.Xunwa.Properties.Resources.bt_back_normal;
            this.xw_btn_sdcard_back.Name = "xw_btn_sdcard_back";
            this.xw_btn_sdcard_back.Size = new System.Drawing.Size(162, 42);
            this.xw_btn_sdcard_back.TabIndex = 3;
            // 
            // xw_right_sdcard_tip
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.Transparent;
            this.Controls.Add(this.xw_btn_sdcard_back);
            this.Controls.Add(this.lab_descript);
            this.Margin = new System.Windows.Forms.Padding(0);
            this.Name = "xw_right_sdcard_tip";
            this.Size = new System.Drawing.Size(681, 433);
            this.Load += new System.EventHandler(this.xw_right_sdcard_tip_Load);
            this.ResumeLayout(false);

        }

        #endregion

        private xw_btn_normal xw_btn_sdcard_back;
        private System.Windows.Forms.Label lab_descript;
    }
}
