namespace Dallera.Product.Xunwa.UserControls
{
    partial class xw_btn_normal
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
            this.lab_text = new System.Windows.Forms.Label();
            this.SuspendLayout();
            // 
            // lab_text
            // 
            this.lab_text.BackColor = System.Drawing.Color.Transparent;
            this.lab_text.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lab_text.Location = new System.Drawing.Point(0, 0);
            this.lab_text.Margin = new System.Windows.Forms.Padding(0);
            this.lab_text.Name = "lab_text";
            this.lab_text.Size = new System.Drawing.Size(162, 42);
            this.lab_text.TabIndex = 0;
            this.lab_text.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.lab_text.Click += new System.EventHandler(this.lab_text_Click);
            this.lab_text.MouseDown += new System.Windows.Forms.MouseEventHandler(this.lab_text_MouseDown);
            this.lab_text.MouseUp += new System.Windows.Forms.MouseEventHandler(this.lab_text_MouseUp);
            this.lab_text.MouseEnter += new System.EventHandler(this.lab_text_MouseEnter);
            this.lab_text.MouseLeave += new System.EventHandler(this.lab_text_MouseLeave);
            // 
            // xw_btn_normal
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.BackColor = System.Drawing.Color.Transparent;
            this.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.Controls.Add(this.lab_text);
            this.Margin = new System.Windows.Forms.Padding(0);
            this.Name = "xw_btn_normal";
            this.Size = new System.Drawing.Size(162, 42);
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.Label lab_text;
    }
}
