namespace Dallera.Product.Xunwa.UserControls
{
    partial class xw_flash_frame
    {
        /// <summary> 
        /// 必需的设计器变量。
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        private System.Windows.Forms.Panel panel_left_menu;
        private System.Windows.Forms.Panel panel_right;
        private xw_btn_normal xw_btn_custom;
        private xw_btn_normal xw_btn_flash;
        private xw_btn_normal xw_btn_patch;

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
            this.panel_left_menu = new System.Windows.Forms.Panel();
            this.panel_right = new System.Windows.Forms.Panel();
            this.xw_btn_patch = new xw_btn_normal();
            this.xw_btn_custom = new xw_btn_normal();
            this.xw_btn_flash = new xw_btn_normal();
            this.panel_left_menu.SuspendLayout();
            this.SuspendLayout();
            // 
            // panel_left_menu
            // 
            this.panel_left_menu.Controls.Add(this.xw_btn_patch);
            this.panel_left_menu.Controls.Add(this.xw_btn_custom);
            this.panel_left_menu.Controls.Add(this.xw_btn_flash);
            this.panel_left_menu.Location = new System.Drawing.Point(0, 0);
            this.panel_left_menu.Margin = new System.Windows.Forms.Padding(0);
            this.panel_left_menu.Name = "panel_left_menu";
            this.panel_left_menu.Size = new System.Drawing.Size(119, 433);
            this.panel_left_menu.TabIndex = 0;
            // 
            // panel_right
            // 
            this.panel_right.BackColor = System.Drawing.Color.Transparent;
            this.panel_right.Location = new System.Drawing.Point(119, 0);
            this.panel_right.Margin = new System.Windows.Forms.Padding(0);
            this.panel_right.Name = "panel_right";
            this.panel_right.Size = new System.Drawing.Size(681, 433);
            this.panel_right.TabIndex = 1;
            // 
            // xw_btn_patch
            // 
            this.xw_btn_patch.BackColor = System.Drawing.Color.Transparent;
            this.xw_btn_patch.BackgroundImage = global::Dallera.Product.Xunwa.Properties.Resources.menu_patch_normal;
            this.xw_btn_patch.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.xw_btn_patch.ButtonText = "";
            this.xw_btn_patch.Cursor = System.Windows.Forms.Cursors.Hand;
            this.xw_btn_patch.CustomFont = new System.Drawing.Font("微软雅黑", 10F);
            this.xw_btn_patch.CustomFontColor = System.Drawing.Color.Empty;
            this.xw_btn_patch.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.xw_btn_patch.Location = new System.Drawing.Point(0, 98);
            this.xw_btn_patch.Margin = new System.Windows.Forms.Padding(0);
            this.xw_btn_patch.MouseDownImage = null;
            this.xw_btn_patch.MouseEnterImage = null;
            this.xw_btn_patch.MouseleaveImage = null;
            this.xw_btn_patch.MouseUpImage = null;
            this.xw_btn_patch.Name = "xw_btn_patch";
            this.xw_btn_patch.Size = new System.Drawing.Size(119, 49);
            this.xw_btn_patch.TabIndex = 3;
            this.xw_btn_patch.Visible = false;
            // 
            // xw_btn_custom
            // 
            this.xw_btn_custom.BackColor = System.Drawing.Color.Transparent;
            this.xw_btn_custom.BackgroundImage = global::Dallera.Product.Xunwa.Properties.Resources.menu_custom_normal;
            this.xw_btn_custom.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.xw_btn_custom.ButtonText = "";
            this.xw_btn_custom.Cursor = System.Windows.Forms.Cursors.Hand;
            this.xw_btn_custom.CustomFont = new System.Drawing.Font("微软雅黑", 10F);
            this.xw_btn_custom.CustomFontColor = System.Drawing.Color.Empty;
            this.xw_btn_custom.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.xw_btn_custom.Location = new System.Drawing.Point(0, 49);
            this.xw_btn_custom.Margin = new System.Windows.Forms.Padding(0);
            this.xw_btn_custom.MouseDownImage = null;
            this.xw_btn_custom.MouseEnterImage = null;
            this.xw_btn_custom.MouseleaveImage = null;
            this.xw_btn_custom.MouseUpImage = null;
            this.xw_btn_custom.Name = "xw_btn_custom";
            this.xw_btn_custom.Size = new System.Drawing.Size(119, 49);
            this.xw_btn_custom.TabIndex = 1;
            // 
            // xw_btn_flash
            // 
            this.xw_btn_flash.BackColor = System.Drawing.Color.Transparent;
            this.xw_btn_flash.BackgroundImage = global::Dallera.Product.Xunwa.Properties.Resources.menu_yijianshuaji_normal;
            this.xw_btn_flash.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.xw_btn_flash.ButtonText = "";
            this.xw_btn_flash.Cursor = System.Windows.Forms.Cursors.Hand;
            this.xw_btn_flash.CustomFont = new System.Drawing.Font("微软雅黑", 10F);
            this.xw_btn_flash.CustomFontColor = System.Drawing.Color.Empty;
            this.xw_btn_flash.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.xw_btn_flash.ForeColor = System.Drawing.Color.Black;
            this.xw_btn_flash.Location = new System.Drawing.Point(0, 0);
            this.xw_btn_flash.Margin = new System.Windows.Forms.Padding(0);
            this.xw_btn_flash.MouseDownImage = null;
            this.xw_btn_flash.MouseEnterImage = null;
            this.xw_btn_flash.MouseleaveImage = null;
            this.xw_btn_flash.MouseUpImage = null;
            this.xw_btn_flash.Name = "xw_btn_flash";
            this.xw_btn_flash.Size = new System.Drawing.Size(119, 49);
            this.xw_btn_flash.TabIndex = 0;
            // 
            // xw_flash_frame
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.Transparent;
            this.Controls.Add(this.panel_right);
            this.Controls.Add(this.panel_left_menu);
            this.Margin = new System.Windows.Forms.Padding(0);
            this.Name = "xw_flash_frame";
            this.Size = new System.Drawing.Size(800, 433);
            this.Load += new System.EventHandler(this.xw_flash_frame_Load);
            this.panel_left_menu.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion
    }
}
