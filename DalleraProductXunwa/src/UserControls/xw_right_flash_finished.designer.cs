namespace Dallera.Product.Xunwa.UserControls
{
    partial class xw_right_flash_finished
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
            this.label2 = new System.Windows.Forms.Label();
            this.pictureBox1 = new System.Windows.Forms.PictureBox();
            this.xw_btn_check = new Dallera.Product.Xunwa.UserControls.xw_btn_normal();
            this.xw_btn_flash_finished = new Dallera.Product.Xunwa.UserControls.xw_btn_normal();
            this.panel_share = new System.Windows.Forms.Panel();
            this.xw_btn_renren = new Dallera.Product.Xunwa.UserControls.xw_btn_normal();
            this.xw_btn_tencent = new Dallera.Product.Xunwa.UserControls.xw_btn_normal();
            this.xw_btn_sina = new Dallera.Product.Xunwa.UserControls.xw_btn_normal();
            this.label3 = new System.Windows.Forms.Label();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).BeginInit();
            this.panel_share.SuspendLayout();
            this.SuspendLayout();
            // 
            // label1
            // 
            this.label1.Font = new System.Drawing.Font("微软雅黑", 14.5F);
            this.label1.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(77)))), ((int)(((byte)(95)))), ((int)(((byte)(122)))));
            this.label1.Location = new System.Drawing.Point(145, 96);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(394, 26);
            this.label1.TabIndex = 0;
            this.label1.Text = "恭喜,刷机已成功";
            this.label1.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // label2
            // 
            this.label2.Font = new System.Drawing.Font("微软雅黑", 9F);
            this.label2.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(249)))), ((int)(((byte)(121)))), ((int)(((byte)(122)))));
            this.label2.Location = new System.Drawing.Point(145, 126);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(394, 18);
            this.label2.TabIndex = 33;
            this.label2.Text = "请检查您的手机是否需要刷补丁包";
            this.label2.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.label2.Visible = false;
            // 
            // pictureBox1
            // 
            this.pictureBox1.BackgroundImage = global::Dallera.Product.Xunwa.Properties.Resources.bg_progressbar_action_all;
            this.pictureBox1.Location = new System.Drawing.Point(125, 215);
            this.pictureBox1.Name = "pictureBox1";
            this.pictureBox1.Size = new System.Drawing.Size(431, 12);
            this.pictureBox1.TabIndex = 35;
            this.pictureBox1.TabStop = false;
            // 
            // xw_btn_check
            // 
            this.xw_btn_check.BackColor = System.Drawing.Color.Transparent;
            this.xw_btn_check.BackgroundImage = global::Dallera.Product.Xunwa.Properties.Resources.bt_check_normal;
            this.xw_btn_check.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.xw_btn_check.ButtonText = "";
            this.xw_btn_check.Cursor = System.Windows.Forms.Cursors.Hand;
            this.xw_btn_check.CustomFont = null;
            this.xw_btn_check.CustomFontColor = System.Drawing.Color.Empty;
            this.xw_btn_check.Font = new System.Drawing.Font("微软雅黑", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.xw_btn_check.Location = new System.Drawing.Point(259, 380);
            this.xw_btn_check.Margin = new System.Windows.Forms.Padding(0);
            this.xw_btn_check.MouseDownImage = global::Dallera.Product.Xunwa.Properties.Resources.bt_check_pressed;
            this.xw_btn_check.MouseEnterImage = global::Dallera.Product.Xunwa.Properties.Resources.bt_check_hovered;
            this.xw_btn_check.MouseleaveImage = global::Dallera.Product.Xunwa.Properties.Resources.bt_check_normal;
            this.xw_btn_check.MouseUpImage = null;
            this.xw_btn_check.Name = "xw_btn_check";
            this.xw_btn_check.Size = new System.Drawing.Size(162, 42);
            this.xw_btn_check.TabIndex = 34;
            this.xw_btn_check.Visible = false;
            // 
            // xw_btn_flash_finished
            // 
            this.xw_btn_flash_finished.BackColor = System.Drawing.Color.Transparent;
            this.xw_btn_flash_finished.BackgroundImage = global::Dallera.Product.Xunwa.Properties.Resources.bt_complete_normal;
            this.xw_btn_flash_finished.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.xw_btn_flash_finished.ButtonText = "";
            this.xw_btn_flash_finished.Cursor = System.Windows.Forms.Cursors.Hand;
            this.xw_btn_flash_finished.CustomFont = null;
            this.xw_btn_flash_finished.CustomFontColor = System.Drawing.Color.Empty;
            this.xw_btn_flash_finished.Font = new System.Drawing.Font("微软雅黑", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.xw_btn_flash_finished.Location = new System.Drawing.Point(259, 328);
            this.xw_btn_flash_finished.Margin = new System.Windows.Forms.Padding(0);
            this.xw_btn_flash_finished.MouseDownImage = global::Dallera.Product.Xunwa.Properties.Resources.bt_complete_pressed;
            this.xw_btn_flash_finished.MouseEnterImage = global::Dallera.Product.Xunwa.Properties.Resources.bt_complete_hovered;
            this.xw_btn_flash_finished.MouseleaveImage = global::Dallera.Product.Xunwa.Properties.Resources.bt_complete_normal;
            this.xw_btn_flash_finished.MouseUpImage = null;
            this.xw_btn_flash_finished.Name = "xw_btn_flash_finished";
            this.xw_btn_flash_finished.Size = new System.Drawing.Size(162, 42);
            this.xw_btn_flash_finished.TabIndex = 32;
            // 
            // panel_share
            // 
            this.panel_share.Controls.Add(this.xw_btn_renren);
            this.panel_share.Controls.Add(this.xw_btn_tencent);
            this.panel_share.Controls.Add(this.xw_btn_sina);
            this.panel_share.Controls.Add(this.label3);
            this.panel_share.Location = new System.Drawing.Point(259, 147);
            this.panel_share.Name = "panel_share";
            this.panel_share.Size = new System.Drawing.Size(162, 31);
            this.panel_share.TabIndex = 40;
            // 
            // xw_btn_renren
            // 
            this.xw_btn_renren.BackColor = System.Drawing.Color.Transparent;
            this.xw_btn_renren.BackgroundImage = global::Dallera.Product.Xunwa.Properties.Resources.renren;
            this.xw_btn_renren.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.xw_btn_renren.ButtonText = "";
            this.xw_btn_renren.Cursor = System.Windows.Forms.Cursors.Hand;
            this.xw_btn_renren.CustomFont = null;
            this.xw_btn_renren.CustomFontColor = System.Drawing.Color.Empty;
            this.xw_btn_renren.Location = new System.Drawing.Point(117, 6);
            this.xw_btn_renren.Margin = new System.Windows.Forms.Padding(0);
            this.xw_btn_renren.MouseDownImage = null;
            this.xw_btn_renren.MouseEnterImage = null;
            this.xw_btn_renren.MouseleaveImage = null;
            this.xw_btn_renren.MouseUpImage = null;
            this.xw_btn_renren.Name = "xw_btn_renren";
            this.xw_btn_renren.Size = new System.Drawing.Size(16, 16);
            this.xw_btn_renren.TabIndex = 6;
            // 
            // xw_btn_tencent
            // 
            this.xw_btn_tencent.BackColor = System.Drawing.Color.Transparent;
            this.xw_btn_tencent.BackgroundImage = global::Dallera.Product.Xunwa.Properties.Resources.tencent_weibo;
            this.xw_btn_tencent.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.xw_btn_tencent.ButtonText = "";
            this.xw_btn_tencent.Cursor = System.Windows.Forms.Cursors.Hand;
            this.xw_btn_tencent.CustomFont = null;
            this.xw_btn_tencent.CustomFontColor = System.Drawing.Color.Empty;
            this.xw_btn_tencent.Location = new System.Drawing.Point(87, 6);
            this.xw_btn_tencent.Margin = new System.Windows.Forms.Padding(0);
            this.xw_btn_tencent.MouseDownImage = null;
            this.xw_btn_tencent.MouseEnterImage = null;
            this.xw_btn_tencent.MouseleaveImage = null;
            this.xw_btn_tencent.MouseUpImage = null;
            this.xw_btn_tencent.Name = "xw_btn_tencent";
            this.xw_btn_tencent.Size = new System.Drawing.Size(16, 16);
            this.xw_btn_tencent.TabIndex = 5;
            // 
            // xw_btn_sina
            // 
            this.xw_btn_sina.BackColor = System.Drawing.Color.Transparent;
            this.xw_btn_sina.BackgroundImage = global::Dallera.Product.Xunwa.Properties.Resources.sina_weibo;
            this.xw_btn_sina.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.xw_btn_sina.ButtonText = "";
            this.xw_btn_sina.Cursor = System.Windows.Forms.Cursors.Hand;
            this.xw_btn_sina.CustomFont = null;
            this.xw_btn_sina.CustomFontColor = System.Drawing.Color.Empty;
            this.xw_btn_sina.Location = new System.Drawing.Point(57, 6);
            this.xw_btn_sina.Margin = new System.Windows.Forms.Padding(0);
            this.xw_btn_sina.MouseDownImage = null;
            this.xw_btn_sina.MouseEnterImage = null;
            this.xw_btn_sina.MouseleaveImage = null;
            this.xw_btn_sina.MouseUpImage = null;
            this.xw_btn_sina.Name = "xw_btn_sina";
            this.xw_btn_sina.Size = new System.Drawing.Size(16, 16);
            this.xw_btn_sina.TabIndex = 4;
            // 
            // label3
            // 
            this.label3.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.label3.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(77)))), ((int)(((byte)(95)))), ((int)(((byte)(122)))));
            this.label3.Location = new System.Drawing.Point(13, 6);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(37, 15);
            this.label3.TabIndex = 0;
            this.label3.Text = "分享:";
            // 
            // xw_right_flash_finished
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.Transparent;
            this.Controls.Add(this.panel_share);
            this.Controls.Add(this.pictureBox1);
            this.Controls.Add(this.xw_btn_check);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.xw_btn_flash_finished);
            this.Controls.Add(this.label1);
            this.Name = "xw_right_flash_finished";
            this.Size = new System.Drawing.Size(681, 433);
            this.Load += new System.EventHandler(this.xw_right_flash_finished_Load);
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).EndInit();
            this.panel_share.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.Label label1;
        private xw_btn_normal xw_btn_flash_finished;
        private System.Windows.Forms.Label label2;
        private xw_btn_normal xw_btn_check;
        private System.Windows.Forms.PictureBox pictureBox1;
        private System.Windows.Forms.Panel panel_share;
        private xw_btn_normal xw_btn_renren;
        private xw_btn_normal xw_btn_tencent;
        private xw_btn_normal xw_btn_sina;
        private System.Windows.Forms.Label label3;
    }
}
