namespace Dallera.Product.Xunwa.UserControls
{
    partial class xw_right_default_flash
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
            this.label1 = new System.Windows.Forms.Label();
            this.xw_left_phonemodel_show1 = new Dallera.Product.Xunwa.UserControls.xw_left_phonemodel_show();
            this.xw_btn_default_flash = new Dallera.Product.Xunwa.UserControls.xw_btn_normal();
            this.SuspendLayout();
            // 
            // label1
            // 
            this.label1.Font = new System.Drawing.Font("微软雅黑", 14.5F);
            this.label1.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(77)))), ((int)(((byte)(95)))), ((int)(((byte)(122)))));
            this.label1.Location = new System.Drawing.Point(257, 107);
            this.label1.Margin = new System.Windows.Forms.Padding(0);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(365, 71);
            this.label1.TabIndex = 0;
            this.label1.Text = "刷入乐蛙ROM会给您带来全新的感受 请点击【刷机】开始吧";
            this.label1.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // xw_left_phonemodel_show1
            // 
            this.xw_left_phonemodel_show1.BackColor = System.Drawing.Color.Transparent;
            this.xw_left_phonemodel_show1.Location = new System.Drawing.Point(0, 0);
            this.xw_left_phonemodel_show1.Name = "xw_left_phonemodel_show1";
            this.xw_left_phonemodel_show1.Size = new System.Drawing.Size(232, 430);
            this.xw_left_phonemodel_show1.TabIndex = 33;
            // 
            // xw_btn_default_flash
            // 
            this.xw_btn_default_flash.BackColor = System.Drawing.Color.Transparent;
            this.xw_btn_default_flash.BackgroundImage = global::Dallera.Product.Xunwa.Properties.Resources.bt_shuauji_normal;
            this.xw_btn_default_flash.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.xw_btn_default_flash.ButtonText = "";
            this.xw_btn_default_flash.Cursor = System.Windows.Forms.Cursors.Hand;
            this.xw_btn_default_flash.CustomFont = null;
            this.xw_btn_default_flash.CustomFontColor = System.Drawing.Color.Empty;
            this.xw_btn_default_flash.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.xw_btn_default_flash.Location = new System.Drawing.Point(359, 314);
            this.xw_btn_default_flash.Margin = new System.Windows.Forms.Padding(0);
            this.xw_btn_default_flash.MouseDownImage = global::Dallera.Product.Xunwa.Properties.Resources.bt_shuauji_normal;
            this.xw_btn_default_flash.MouseEnterImage = global::Dallera.Product.Xunwa.Properties.Resources.bt_shuauji_hovered;
            this.xw_btn_default_flash.MouseleaveImage = global::Dallera.Product.Xunwa.Properties.Resources.bt_shuauji_normal;
            this.xw_btn_default_flash.MouseUpImage = null;
            this.xw_btn_default_flash.Name = "xw_btn_default_flash";
            this.xw_btn_default_flash.Size = new System.Drawing.Size(162, 42);
            this.xw_btn_default_flash.TabIndex = 32;
            // 
            // xw_right_default_flash
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.Transparent;
            this.Controls.Add(this.xw_left_phonemodel_show1);
            this.Controls.Add(this.xw_btn_default_flash);
            this.Controls.Add(this.label1);
            this.Margin = new System.Windows.Forms.Padding(0);
            this.Name = "xw_right_default_flash";
            this.Size = new System.Drawing.Size(681, 433);
            this.Load += new System.EventHandler(this.xw_right_default_flash_Load);
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.Label label1;
        private xw_btn_normal xw_btn_default_flash;
        private xw_left_phonemodel_show xw_left_phonemodel_show1;

    }
}
