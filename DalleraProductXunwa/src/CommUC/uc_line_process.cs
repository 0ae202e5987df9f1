/*
 * Draws a looping progress strip. While Start is true, the 200 ms timer from the designer raises a
 * counter on each tick and redraws the control background as the dashed resource image with
 * CoverImage tiled over a left part that grows with the counter. When the counter times ten
 * reaches the control width, it wraps to zero and the strip fills again from the left. CoverImage
 * must be set before Start is turned on, because every drawn step builds a brush from it.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace Dallera.Product.Xunwa.CommUC
{
    /// <summary>
    /// 线形进度条
    /// </summary>
    public partial class uc_line_process : UserControl
    {

        public uc_line_process()
        {
            InitializeComponent();
        }
        /// <summary>
        /// 进度条覆盖图像
        /// </summary>
        [Description("进度条覆盖图片")]
        public Image CoverImage
        {
            get
            {
                return coverImage;
            }
            set
            {
                coverImage = value;
            }
        }
        Image coverImage;

        /// <summary>
        /// 启动进度条
        /// </summary>
        public Boolean Start
        {
            get
            {
                return start;
            }
            set
            {
                // Setting true restarts the ticks from the current counter. Setting false stops
                // them and leaves the last drawn frame on screen.
                start = value;
                if (value)
                {
                    this.timer_control.Enabled = true;
                    this.timer_control.Start();
                }
                else
                {
                    this.timer_control.Stop();
                    this.timer_control.Enabled = false;
                }
            }
        }

        Boolean start;

        #region  可用于资源文件的方法
        System.Resources.ResourceManager rmManager = Dallera.Product.Xunwa.Properties.Resources.ResourceManager;
        private void ChangeProcess(int value)
        {
            if (value <= 0)
            {
                if (this.BackgroundImage != null)
                {
                    this.BackgroundImage.Dispose();
                    using (Bitmap image = new Bitmap((Image)rmManager.GetObject("bg_dashed")))
                    {
                        this.BackgroundImage = image;
                    }
                }
                return;
            }
            int height = this.Height;
            // The covered width is value times CoverImage.Width. For example, with a 5-pixel-wide
            // cover and value 10, the first 50 pixels are covered.
            this.DrawProcess(value * CoverImage.Width, height);
        }
        private void DrawProcess(float width, int height)
        {
            // Until the window handle exists nothing is drawn, but the tick handler still advances
            // the counter.
            if (this.IsHandleCreated)
            {
                if (this.BackgroundImage != null)
                    this.BackgroundImage.Dispose();
                // Each redraw starts from a fresh copy of the dashed image, so the longer cover
                // from the previous tick is gone once the counter wraps.
                using (Image dashed = (Image)rmManager.GetObject("bg_dashed"))
                {
                    this.BackgroundImage = new Bitmap(dashed);
                }
                using (Graphics g = Graphics.FromImage(this.BackgroundImage))
                using (TextureBrush tBrush = new TextureBrush(CoverImage))
                {
                    tBrush.WrapMode = System.Drawing.Drawing2D.WrapMode.Tile;
                    g.FillRectangle(tBrush, new RectangleF(0, 0, width, this.Height));
                }
            }
        }
        #endregion


        private int value;
        private void timer_control_Tick(object sender, EventArgs e)
        {
            value += 2;
            ChangeProcess(value);
            // With the designer width of 504, the counter resets after drawing 52 (52 × 10 = 520,
            // which is at least 504). A cycle is therefore 26 ticks, about 5.2 seconds at 200 ms.
            if (value * 10 >= this.Width)
            {
                value = 0;
            }
        }
    }
}
