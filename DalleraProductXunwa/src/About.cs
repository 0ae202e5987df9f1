/*
 * Shows a borderless about box with rounded corners that the user drags by its body and closes
 * with an image button. The designer creates the form at zero opacity with a 20 ms timer already
 * running, and the first tick makes it visible. Resizing rebuilds the rounded clip region. The
 * link and both social buttons open web pages through CommFun.OpenUrl.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using Dallera.Product.Xunwa.Common;

namespace Dallera.Product.Xunwa
{
    public partial class About : Form
    {
        public About()
        {

            InitializeComponent();
            this.ShowInTaskbar = false;
            // Each social button's DoCustomVoid event is wired here to a method that opens one
            // page, because the designer attaches no handler to these buttons.
            this.xw_btn_sina.DoCustomVoid += new UserControls.xw_btn_normal.DoWork(OpenSina);
            this.xw_btn_tencent.DoCustomVoid += new UserControls.xw_btn_normal.DoWork(OpenTencent);
        }

        #region 圆角窗口效果
        /// <summary>
        /// Disposes the old region and rebuilds it from the new size, so the rounded clip always
        /// matches the current bounds.
        /// </summary>
        protected override void OnResize(EventArgs e)
        {
            base.OnResize(e);
            // The old region is detached before it is disposed, so the form never holds a disposed
            // Region. A new one is then built for the new Width and Height.
            Region old = this.Region;
            this.Region = null;
            if (old != null)
            {
                old.Dispose();
            }
            this.SetWindowRegion();
        }

        public void SetWindowRegion()
        {
            Rectangle rect = new Rectangle(0, 0, this.Width, this.Height);
            using (System.Drawing.Drawing2D.GraphicsPath FormPath = this.GetRoundedRectPath(rect, 10))
            {
                // Region keeps its own copy of the path's shape, so the path can be disposed when
                // the using block ends.
                this.Region = new Region(FormPath);
            }
        }

        /// <summary>
        /// Arc box is diameter wide, so 10 gives a 10 px corner curve, i.e. a 5 px rounding.
        /// Corners are added clockwise from top-left so the arcs join into one outline.
        /// </summary>
        private System.Drawing.Drawing2D.GraphicsPath GetRoundedRectPath(Rectangle rect, int diameter)
        {
            Rectangle arcRect = new Rectangle(rect.Location, new Size(diameter, diameter));
            System.Drawing.Drawing2D.GraphicsPath path = new System.Drawing.Drawing2D.GraphicsPath();
            // 左上角
            path.AddArc(arcRect, 180, 90);
            // 右上角
            arcRect.X = rect.Right - diameter;
            path.AddArc(arcRect, 270, 90);
            // 右下角
            arcRect.Y = rect.Bottom - diameter;
            path.AddArc(arcRect, 0, 90);
            // 左下角
            arcRect.X = rect.Left;
            path.AddArc(arcRect, 90, 90);
            path.CloseFigure();

            return path;
        } 
        #endregion

        #region 窗口移动
        /// <summary>
        /// isMouseDown is set only by a left-button press and cleared only by a left-button
        /// release. mouseoffset is added to the screen cursor position to give the form's new
        /// top-left corner.
        /// </summary>
        bool isMouseDown = false;
        Point mouseoffset;

        private void About_MouseMove(object sender, MouseEventArgs e)
        {
            if (isMouseDown)
            {
                Point mousePt = Control.MousePosition;
                mousePt.Offset(mouseoffset.X, mouseoffset.Y);
                this.Location = mousePt;
            }
        }

        private void About_MouseUp(object sender, MouseEventArgs e)
        {
            if (e.Button == MouseButtons.Left)
            {
                isMouseDown = false;
            }
        }

        private void About_MouseDown(object sender, MouseEventArgs e)
        {
            if (e.Button == MouseButtons.Left)
            {
                //窗体边框大小常量
                int wid = -e.X - SystemInformation.FrameBorderSize.Width + 5;
                int hei = -e.Y - SystemInformation.FrameBorderSize.Height + 5;
                // For example, a press at client point (100, 40) with a 4 px frame border gives an
                // offset of (-99, -39). While dragging, the form's top-left corner then stays 99
                // px left of and 39 px above the cursor.
                mouseoffset = new Point(wid, hei);
                isMouseDown = true;
            }
        } 
        #endregion

        private void picbox_close_MouseUp(object sender, MouseEventArgs e)
        {
            if (e.Button == MouseButtons.Left)
            {
                // The box closes when the left button is released over the image, not when it is
                // pressed.
                this.Close();
            }
        }

        private void linkLabel1_MouseEnter(object sender, EventArgs e)
        {
            // Hover turns the link orange. Leaving restores the same colour the designer sets as
            // LinkColor.
            this.linkLabel1.LinkColor = Color.FromArgb(255, 255, 121, 0);
        }

        private void linkLabel1_MouseLeave(object sender, EventArgs e)
        {
            this.linkLabel1.LinkColor = Color.FromArgb(17, 167, 221);
        }

        private void linkLabel1_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            CommFun.OpenUrl("http://bbs.forum.example/forum.php");
            // The box closes as soon as the forum address has been passed to OpenUrl.
            this.Close();
        }

        private void About_Load(object sender, EventArgs e)
        {
            Common.CommFun.SetSoftFont(this.Controls);
        }

        private void OpenSina()
        {
            CommFun.OpenUrl("http://e.weibo.com/sampleos?ref=http%3A%2F%2Fs.weibo.com%2Fweibo%2Fsample%26Refer%3DSTopic_box");
        }
        private void OpenTencent()
        {
            CommFun.OpenUrl("http://e.t.qq.com/sampleos");
        }

        private void timer_show_Tick(object sender, EventArgs e)
        {

            // The first tick reveals the form that the designer left at zero opacity. Disabling
            // the timer makes this run only once.
            this.Opacity = 1;
            this.timer_show.Enabled = false;
        }

    }
}
