namespace Dallera.Product.Xunwa.Common
{
    partial class TipDialog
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

        #region Windows 窗体设计器生成的代码

        /// <summary>
        /// 设计器支持所需的方法 - 不要
        /// 使用代码编辑器修改此方法的内容。
        /// </summary>
        private void InitializeComponent()
        {
            this.lab_title = new System.Windows.Forms.Label();
            this.lab_content = new System.Windows.Forms.Label();
            this.picbox_close = new System.Windows.Forms.PictureBox();
            this.xw_btn_ok = new Dallera.Product.Xunwa.UserControls.xw_btn_normal();
            this.xw_btn_cancel = new Dallera.Product.Xunwa.UserControls.xw_btn_normal();
            ((System.ComponentModel.ISupportInitialize)(this.picbox_close)).BeginInit();
            this.SuspendLayout();
            // 
            // lab_title
            // 
            this.lab_title.BackColor = System.Drawing.Color.Transparent;
            this.lab_title.Font = new System.Drawing.Font("微软雅黑", 10.5F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.lab_title.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(77)))), ((int)(((byte)(95)))), ((int)(((byte)(122)))));
            this.lab_title.Location = new System.Drawing.Point(15, 10);
            this.lab_title.Margin = new System.Windows.Forms.Padding(0);
            this.lab_title.Name = "lab_title";
            this.lab_title.Size = new System.Drawing.Size(330, 24);
            this.lab_title.TabIndex = 0;
            this.lab_title.Text = "提示";
            this.lab_title.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // lab_content
            // 
            this.lab_content.BackColor = System.Drawing.Color.Transparent;
            this.lab_content.Font = new System.Drawing.Font("微软雅黑", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.lab_content.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(77)))), ((int)(((byte)(95)))), ((int)(((byte)(122)))));
            this.lab_content.Location = new System.Drawing.Point(30, 50);
            this.lab_content.Margin = new System.Windows.Forms.Padding(0);
            this.lab_content.Name = "lab_content";
            this.lab_content.Size = new System.Drawing.Size(340, 86);
            this.lab_content.TabIndex = 1;
            this.lab_content.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // picbox_close
            // 
            this.picbox_close.BackColor = System.Drawing.Color.Transparent;
            this.picbox_close.BackgroundImage = global::Dallera.Product.Xunwa.Properties.Resources.off_1_normal;
            this.picbox_close.Cursor = System.Windows.Forms.Cursors.Hand;
            this.picbox_close.Location = new System.Drawing.Point(364, 0);
            this.picbox_close.Margin = new System.Windows.Forms.Padding(0);
            this.picbox_close.Name = "picbox_close";
            this.picbox_close.Size = new System.Drawing.Size(36, 40);
            this.picbox_close.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.picbox_close.TabIndex = 4;
            this.picbox_close.TabStop = false;
            this.picbox_close.MouseUp += new System.Windows.Forms.MouseEventHandler(this.picbox_close_MouseUp);
            // 
            // xw_btn_ok
            // 
            this.xw_btn_ok.BackColor = System.Drawing.Color.Transparent;
            this.xw_btn_ok.BackgroundImage = global::Dallera.Product.Xunwa.Properties.Resources.bt_dialog_normal;
            this.xw_btn_ok.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.xw_btn_ok.ButtonText = "确定";
            this.xw_btn_ok.Cursor = System.Windows.Forms.Cursors.Hand;
            this.xw_btn_ok.CustomFont = new System.Drawing.Font("微软雅黑", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.xw_btn_ok.CustomFontColor = System.Drawing.Color.FromArgb(((int)(((byte)(77)))), ((int)(((byte)(95)))), ((int)(((byte)(122)))));
            this.xw_btn_ok.Location = new System.Drawing.Point(90, 152);
            this.xw_btn_ok.Margin = new System.Windows.Forms.Padding(0);
            this.xw_btn_ok.MouseDownImage = global::Dallera.Product.Xunwa.Properties.Resources.bt_dialog_pressed;
            this.xw_btn_ok.MouseEnterImage = global::Dallera.Product.Xunwa.Properties.Resources.bt_dialog_hovered;
            this.xw_btn_ok.MouseleaveImage = global::Dallera.Product.Xunwa.Properties.Resources.bt_dialog_normal;
            this.xw_btn_ok.MouseUpImage = global::Dallera.Product.Xunwa.Properties.Resources.bt_dialog_normal;
            this.xw_btn_ok.Name = "xw_btn_ok";
            this.xw_btn_ok.Size = new System.Drawing.Size(100, 32);
            this.xw_btn_ok.TabIndex = 2;
            // 
            // xw_btn_cancel
            // 
            this.xw_btn_cancel.BackColor = System.Drawing.Color.Transparent;
            this.xw_btn_cancel.BackgroundImage = global::Dallera.Product.Xunwa.Properties.Resources.bt_dialog_normal;
            this.xw_btn_cancel.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.xw_btn_cancel.ButtonText = "取消";
            this.xw_btn_cancel.Cursor = System.Windows.Forms.Cursors.Hand;
            this.xw_btn_cancel.CustomFont = new System.Drawing.Font("微软雅黑", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.xw_btn_cancel.CustomFontColor = System.Drawing.Color.FromArgb(((int)(((byte)(77)))), ((int)(((byte)(95)))), ((int)(((byte)(122)))));
            this.xw_btn_cancel.Location = new System.Drawing.Point(210, 152);
            this.xw_btn_cancel.Margin = new System.Windows.Forms.Padding(0);
            this.xw_btn_cancel.MouseDownImage = global::Dallera.Product.Xunwa.Properties.Resources.bt_dialog_pressed;
            this.xw_btn_cancel.MouseEnterImage = global::Dallera.Product.Xunwa.Properties.Resources.bt_dialog_hovered;
            this.xw_btn_cancel.MouseleaveImage = global::Dallera.Product.Xunwa.Properties.Resources.bt_dialog_normal;
            this.xw_btn_cancel.MouseUpImage = global::Dallera.Product.Xunwa.Properties.Resources.bt_dialog_normal;
            this.xw_btn_cancel.Name = "xw_btn_cancel";
            this.xw_btn_cancel.Size = new System.Drawing.Size(100, 32);
            this.xw_btn_cancel.TabIndex = 3;
            // 
            // TipDialog
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.White;
            this.BackgroundImage = global::Dallera.Product.Xunwa.Properties.Resources.bg_dialog;
            this.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.ClientSize = new System.Drawing.Size(400, 200);
            this.Controls.Add(this.xw_btn_cancel);
            this.Controls.Add(this.xw_btn_ok);
            this.Controls.Add(this.picbox_close);
            this.Controls.Add(this.lab_content);
            this.Controls.Add(this.lab_title);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "TipDialog";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "提示";
            this.Load += new System.EventHandler(this.TipDialog_Load);
            ((System.ComponentModel.ISupportInitialize)(this.picbox_close)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.Label lab_title;
        private System.Windows.Forms.Label lab_content;
        private System.Windows.Forms.PictureBox picbox_close;
        private Dallera.Product.Xunwa.UserControls.xw_btn_normal xw_btn_ok;
        private Dallera.Product.Xunwa.UserControls.xw_btn_normal xw_btn_cancel;
    }
}
