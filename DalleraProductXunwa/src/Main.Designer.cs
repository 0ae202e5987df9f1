namespace Dallera.Product.Xunwa
{
    partial class Main
    {
        /// <summary>
        /// 必需的设计器变量。
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// 释放所有正在使用的资源。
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
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(Main));
            this.picbox_close = new System.Windows.Forms.PictureBox();
            this.picbox_min = new System.Windows.Forms.PictureBox();
            this.picbox_about = new System.Windows.Forms.PictureBox();
            this.timer_driver_install = new System.Windows.Forms.Timer(this.components);
            this.lab_conn_phone = new System.Windows.Forms.Label();
            this.panel_state = new System.Windows.Forms.Panel();
            this.panel_middle = new System.Windows.Forms.Panel();
            this.picbox_title = new System.Windows.Forms.Panel();
            this.timer_flash = new System.Windows.Forms.Timer(this.components);
            ((System.ComponentModel.ISupportInitialize)(this.picbox_close)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.picbox_min)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.picbox_about)).BeginInit();
            this.panel_state.SuspendLayout();
            this.picbox_title.SuspendLayout();
            this.SuspendLayout();
            // 
            // picbox_close
            // 
            this.picbox_close.BackgroundImage = global::Dallera.Product.Xunwa.Properties.Resources.off_0_normal;
            this.picbox_close.Cursor = System.Windows.Forms.Cursors.Hand;
            this.picbox_close.Location = new System.Drawing.Point(764, 0);
            this.picbox_close.Name = "picbox_close";
            this.picbox_close.Size = new System.Drawing.Size(36, 40);
            this.picbox_close.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.picbox_close.TabIndex = 1;
            this.picbox_close.TabStop = false;
            this.picbox_close.MouseLeave += new System.EventHandler(this.picbox_close_MouseLeave);
            this.picbox_close.MouseDown += new System.Windows.Forms.MouseEventHandler(this.picbox_close_MouseDown);
            this.picbox_close.MouseUp += new System.Windows.Forms.MouseEventHandler(this.picbox_close_MouseUp);
            this.picbox_close.MouseEnter += new System.EventHandler(this.picbox_close_MouseEnter);
            // 
            // picbox_min
            // 
            this.picbox_min.BackgroundImage = global::Dallera.Product.Xunwa.Properties.Resources.minimize_0_normal;
            this.picbox_min.Cursor = System.Windows.Forms.Cursors.Hand;
            this.picbox_min.Location = new System.Drawing.Point(728, 0);
            this.picbox_min.Name = "picbox_min";
            this.picbox_min.Size = new System.Drawing.Size(36, 40);
            this.picbox_min.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.picbox_min.TabIndex = 0;
            this.picbox_min.TabStop = false;
            this.picbox_min.MouseLeave += new System.EventHandler(this.picbox_min_MouseLeave);
            this.picbox_min.MouseDown += new System.Windows.Forms.MouseEventHandler(this.picbox_min_MouseDown);
            this.picbox_min.MouseUp += new System.Windows.Forms.MouseEventHandler(this.picbox_min_MouseUp);
            this.picbox_min.MouseEnter += new System.EventHandler(this.picbox_min_MouseEnter);
            // 
            // picbox_about
            // 
            this.picbox_about.BackgroundImage = global::Dallera.Product.Xunwa.Properties.Resources.info_0_normal;
            this.picbox_about.Cursor = System.Windows.Forms.Cursors.Hand;
            this.picbox_about.Location = new System.Drawing.Point(693, 0);
            this.picbox_about.Name = "picbox_about";
            this.picbox_about.Size = new System.Drawing.Size(36, 40);
            this.picbox_about.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.picbox_about.TabIndex = 2;
            this.picbox_about.TabStop = false;
            this.picbox_about.MouseLeave += new System.EventHandler(this.picbox_about_MouseLeave);
            this.picbox_about.MouseUp += new System.Windows.Forms.MouseEventHandler(this.picbox_about_MouseUp);
            this.picbox_about.MouseEnter += new System.EventHandler(this.picbox_about_MouseEnter);
            // 
            // timer_driver_install
            // 
            this.timer_driver_install.Interval = 3500;
            this.timer_driver_install.Tick += new System.EventHandler(this.timer_driver_install_Tick);
            // 
            // lab_conn_phone
            // 
            this.lab_conn_phone.AutoSize = true;
            this.lab_conn_phone.BackColor = System.Drawing.Color.Transparent;
            this.lab_conn_phone.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.lab_conn_phone.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(136)))), ((int)(((byte)(148)))), ((int)(((byte)(167)))));
            this.lab_conn_phone.Location = new System.Drawing.Point(8, 2);
            this.lab_conn_phone.Name = "lab_conn_phone";
            this.lab_conn_phone.Size = new System.Drawing.Size(68, 17);
            this.lab_conn_phone.TabIndex = 1;
            this.lab_conn_phone.Text = "未连接设备";
            // 
            // panel_state
            // 
            this.panel_state.BackColor = System.Drawing.Color.Transparent;
            this.panel_state.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.panel_state.Controls.Add(this.lab_conn_phone);
            this.panel_state.Location = new System.Drawing.Point(0, 475);
            this.panel_state.Margin = new System.Windows.Forms.Padding(0);
            this.panel_state.Name = "panel_state";
            this.panel_state.Size = new System.Drawing.Size(800, 20);
            this.panel_state.TabIndex = 3;
            this.panel_state.Paint += new System.Windows.Forms.PaintEventHandler(this.panel_state_Paint);
            // 
            // panel_middle
            // 
            this.panel_middle.BackColor = System.Drawing.Color.Transparent;
            this.panel_middle.Location = new System.Drawing.Point(0, 44);
            this.panel_middle.Name = "panel_middle";
            this.panel_middle.Size = new System.Drawing.Size(800, 431);
            this.panel_middle.TabIndex = 4;
            // 
            // picbox_title
            // 
            this.picbox_title.BackColor = System.Drawing.Color.Transparent;
            this.picbox_title.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.picbox_title.Controls.Add(this.picbox_about);
            this.picbox_title.Controls.Add(this.picbox_close);
            this.picbox_title.Controls.Add(this.picbox_min);
            this.picbox_title.Location = new System.Drawing.Point(0, 0);
            this.picbox_title.Name = "picbox_title";
            this.picbox_title.Size = new System.Drawing.Size(800, 44);
            this.picbox_title.TabIndex = 0;
            this.picbox_title.MouseDown += new System.Windows.Forms.MouseEventHandler(this.picbox_title_MouseDown);
            // 
            // timer_flash
            // 
            this.timer_flash.Interval = 20;
            this.timer_flash.Tick += new System.EventHandler(this.timer_flash_Tick);
            // 
            // Main
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.SystemColors.Control;
            this.BackgroundImage = global::Dallera.Product.Xunwa.Properties.Resources.bg_start_no_border;
            this.ClientSize = new System.Drawing.Size(800, 495);
            this.ControlBox = false;
            this.Controls.Add(this.picbox_title);
            this.Controls.Add(this.panel_middle);
            this.Controls.Add(this.panel_state);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "Main";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "晨星一键刷机";
            this.Load += new System.EventHandler(this.Main_Load);
            this.Move += new System.EventHandler(this.Main_Move);
            this.Resize += new System.EventHandler(this.Main_Resize);
            ((System.ComponentModel.ISupportInitialize)(this.picbox_close)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.picbox_min)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.picbox_about)).EndInit();
            this.panel_state.ResumeLayout(false);
            this.panel_state.PerformLayout();
            this.picbox_title.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion
        private System.Windows.Forms.Timer timer_driver_install;
        private System.Windows.Forms.Panel picbox_title;
        private System.Windows.Forms.Panel panel_middle;
        private System.Windows.Forms.Panel panel_state;
        private System.Windows.Forms.Label lab_conn_phone;
        private System.Windows.Forms.PictureBox picbox_close;
        private System.Windows.Forms.PictureBox picbox_min;
        private System.Windows.Forms.Timer timer_flash;
        private System.Windows.Forms.PictureBox picbox_about;

    }
}
