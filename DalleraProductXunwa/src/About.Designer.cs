namespace Dallera.Product.Xunwa
{
    partial class About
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

        #region Windows Form Designer generated code

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(About));
            this.linkLabel1 = new System.Windows.Forms.LinkLabel();
            this.picbox_close = new System.Windows.Forms.PictureBox();
            this.label1 = new System.Windows.Forms.Label();
            this.timer_show = new System.Windows.Forms.Timer(this.components);
            this.xw_btn_tencent = new Dallera.Product.Xunwa.UserControls.xw_btn_normal();
            this.xw_btn_sina = new Dallera.Product.Xunwa.UserControls.xw_btn_normal();
            ((System.ComponentModel.ISupportInitialize)(this.picbox_close)).BeginInit();
            this.SuspendLayout();
            // 
            // linkLabel1
            // 
            this.linkLabel1.ActiveLinkColor = System.Drawing.Color.Red;
            this.linkLabel1.AutoSize = true;
            this.linkLabel1.BackColor = System.Drawing.Color.Transparent;
            this.linkLabel1.Font = new System.Drawing.Font("微软雅黑", 12F);
            this.linkLabel1.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(77)))), ((int)(((byte)(95)))), ((int)(((byte)(122)))));
            this.linkLabel1.LinkColor = System.Drawing.Color.FromArgb(((int)(((byte)(17)))), ((int)(((byte)(167)))), ((int)(((byte)(221)))));
            this.linkLabel1.Location = new System.Drawing.Point(28, 230);
            this.linkLabel1.Margin = new System.Windows.Forms.Padding(0);
            this.linkLabel1.Name = "linkLabel1";
            this.linkLabel1.Size = new System.Drawing.Size(74, 21);
            this.linkLabel1.TabIndex = 2;
            this.linkLabel1.TabStop = true;
            this.linkLabel1.Text = "乐蛙论坛";
            this.linkLabel1.MouseLeave += new System.EventHandler(this.linkLabel1_MouseLeave);
            this.linkLabel1.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.linkLabel1_LinkClicked);
            this.linkLabel1.MouseEnter += new System.EventHandler(this.linkLabel1_MouseEnter);
            // 
            // picbox_close
            // 
            this.picbox_close.BackColor = System.Drawing.Color.Transparent;
            this.picbox_close.BackgroundImage = global::Dallera.Product.Xunwa.Properties.Resources.off_1_normal;
            this.picbox_close.Cursor = System.Windows.Forms.Cursors.Hand;
            this.picbox_close.Location = new System.Drawing.Point(445, 0);
            this.picbox_close.Margin = new System.Windows.Forms.Padding(0);
            this.picbox_close.Name = "picbox_close";
            this.picbox_close.Size = new System.Drawing.Size(36, 40);
            this.picbox_close.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.picbox_close.TabIndex = 5;
            this.picbox_close.TabStop = false;
            this.picbox_close.MouseUp += new System.Windows.Forms.MouseEventHandler(this.picbox_close_MouseUp);
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.BackColor = System.Drawing.Color.Transparent;
            this.label1.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.label1.ForeColor = System.Drawing.Color.White;
            this.label1.Location = new System.Drawing.Point(25, 93);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(41, 17);
            this.label1.TabIndex = 7;
            this.label1.Text = "v2.0.6";
            // 
            // timer_show
            // 
            this.timer_show.Enabled = true;
            this.timer_show.Interval = 20;
            this.timer_show.Tick += new System.EventHandler(this.timer_show_Tick);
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
            this.xw_btn_tencent.Location = new System.Drawing.Point(131, 234);
            this.xw_btn_tencent.Margin = new System.Windows.Forms.Padding(0);
            this.xw_btn_tencent.MouseDownImage = null;
            this.xw_btn_tencent.MouseEnterImage = null;
            this.xw_btn_tencent.MouseleaveImage = null;
            this.xw_btn_tencent.MouseUpImage = null;
            this.xw_btn_tencent.Name = "xw_btn_tencent";
            this.xw_btn_tencent.Size = new System.Drawing.Size(16, 16);
            this.xw_btn_tencent.TabIndex = 9;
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
            this.xw_btn_sina.Location = new System.Drawing.Point(106, 234);
            this.xw_btn_sina.Margin = new System.Windows.Forms.Padding(0);
            this.xw_btn_sina.MouseDownImage = null;
            this.xw_btn_sina.MouseEnterImage = null;
            this.xw_btn_sina.MouseleaveImage = null;
            this.xw_btn_sina.MouseUpImage = null;
            this.xw_btn_sina.Name = "xw_btn_sina";
            this.xw_btn_sina.Size = new System.Drawing.Size(16, 16);
            this.xw_btn_sina.TabIndex = 8;
            // 
            // About
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackgroundImage = global::Dallera.Product.Xunwa.Properties.Resources.bg_about;
            this.ClientSize = new System.Drawing.Size(482, 302);
            this.Controls.Add(this.xw_btn_tencent);
            this.Controls.Add(this.xw_btn_sina);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.picbox_close);
            this.Controls.Add(this.linkLabel1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "About";
            this.Opacity = 0D;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "关于乐蛙一键刷机";
            this.Load += new System.EventHandler(this.About_Load);
            this.MouseUp += new System.Windows.Forms.MouseEventHandler(this.About_MouseUp);
            this.MouseDown += new System.Windows.Forms.MouseEventHandler(this.About_MouseDown);
            this.MouseMove += new System.Windows.Forms.MouseEventHandler(this.About_MouseMove);
            ((System.ComponentModel.ISupportInitialize)(this.picbox_close)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.LinkLabel linkLabel1;
        private System.Windows.Forms.PictureBox picbox_close;
        private System.Windows.Forms.Label label1;
        private Dallera.Product.Xunwa.UserControls.xw_btn_normal xw_btn_tencent;
        private Dallera.Product.Xunwa.UserControls.xw_btn_normal xw_btn_sina;
        private System.Windows.Forms.Timer timer_show;
    }
}
