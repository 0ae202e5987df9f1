namespace Dallera.Product.Xunwa.UserControls
{
    partial class xw_right_online_flash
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
            this.label_tip = new System.Windows.Forms.Label();
            this.xw_left_phonemodel_show1 = new Dallera.Product.Xunwa.UserControls.xw_left_phonemodel_show();
            this.xw_btn_online_flash = new Dallera.Product.Xunwa.UserControls.xw_btn_normal();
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
            this.label1.Text = "您的手机已支持在线刷入乐蛙ROM\r\n请点击【刷机】开始吧";
            this.label1.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // label_tip
            // 
            this.label_tip.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.label_tip.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(136)))), ((int)(((byte)(148)))), ((int)(((byte)(167)))));
            this.label_tip.Location = new System.Drawing.Point(257, 182);
            this.label_tip.Margin = new System.Windows.Forms.Padding(0);
            this.label_tip.Name = "label_tip";
            this.label_tip.Size = new System.Drawing.Size(365, 20);
            this.label_tip.TabIndex = 1;
            this.label_tip.Text = "刷机将自动下载ROM，并清除手机中的数据，请先备份";
            this.label_tip.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // xw_left_phonemodel_show1
            // 
            this.xw_left_phonemodel_show1.BackColor = System.Drawing.Color.Transparent;
            this.xw_left_phonemodel_show1.Location = new System.Drawing.Point(0, 0);
            this.xw_left_phonemodel_show1.Name = "xw_left_phonemodel_show1";
            this.xw_left_phonemodel_show1.Size = new System.Drawing.Size(232, 430);
            this.xw_left_phonemodel_show1.TabIndex = 33;
            // 
            // xw_btn_online_flash
            // 
            this.xw_btn_online_flash.BackColor = System.Drawing.Color.Transparent;
            this.xw_btn_online_flash.BackgroundImage = global::Dallera.Product.Xunwa.Properties.Resources.bt_shuauji_normal;
            this.xw_btn_online_flash.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.xw_btn_online_flash.ButtonText = "";
            this.xw_btn_online_flash.Cursor = System.Windows.Forms.Cursors.Hand;
            this.xw_btn_online_flash.CustomFont = null;
            this.xw_btn_online_flash.CustomFontColor = System.Drawing.Color.Empty;
            this.xw_btn_online_flash.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.xw_btn_online_flash.Location = new System.Drawing.Point(359, 314);
            this.xw_btn_online_flash.Margin = new System.Windows.Forms.Padding(0);
            this.xw_btn_online_flash.MouseDownImage = global::Dallera.Product.Xunwa.Properties.Resources.bt_shuauji_pressed;
            this.xw_btn_online_flash.MouseEnterImage = global::Dallera.Product.Xunwa.Properties.Resources.bt_shuauji_hovered;
            this.xw_btn_online_flash.MouseleaveImage = global::Dallera.Product.Xunwa.Properties.Resources.bt_shuauji_normal;
            this.xw_btn_online_flash.MouseUpImage = null;
            this.xw_btn_online_flash.Name = "xw_btn_online_flash";
            this.xw_btn_online_flash.Size = new System.Drawing.Size(162, 42);
            this.xw_btn_online_flash.TabIndex = 32;
            // 
            // xw_right_online_flash
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.Transparent;
            this.Controls.Add(this.xw_left_phonemodel_show1);
            this.Controls.Add(this.xw_btn_online_flash);
            this.Controls.Add(this.label_tip);
            this.Controls.Add(this.label1);
            this.Margin = new System.Windows.Forms.Padding(0);
            this.Name = "xw_right_online_flash";
            this.Size = new System.Drawing.Size(681, 433);
            this.Load += new System.EventHandler(this.xw_right_online_flash_Load);
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label label_tip;
        private xw_btn_normal xw_btn_online_flash;
        private xw_left_phonemodel_show xw_left_phonemodel_show1;

    }
}
