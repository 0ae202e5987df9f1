/*
 * Draws a three-part progress bar into the PictureBox that covers the control: a left cap, a tiled
 * middle and a right cap whose right edge sits at the progress position. Setting ProcessValue
 * stores the number and calls ChangeProcess, which turns it into pixels from the
 * CustomMinNum..CustomMaxNum range and the control width. DrawProcess then rebuilds the picture
 * from a fresh copy of the bg_progressbar resource. Drawing reads left_img, middle_img and
 * right_img, which only the three image property setters fill, so those must be assigned before a
 * positive ProcessValue once the handle exists.
 */
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;
using System.Resources;
using Dallera.Product.Xunwa.Properties;
namespace Dallera.Product.Xunwa.CommUC
{
    public partial class uc_flash_processbar : UserControl
    {
        #region 属性自定义

        private int customMinNum;
        private int customMaxNum = 100;
        /// <summary>  
        /// 自定义进度条最小值   
        /// </summary>   
        [Description("自定义进度条最小值")]
        public int CustomMinNum
        {
            get { return customMinNum; }
            set
            {
                // Clamps to 0..customMaxNum; with a maximum of 100, setting -5 gives 0 and 150
                // gives 100.
                if (value <= 0)
                {
                    value = 0;
                }
                if (value >= customMaxNum)
                {
                    value = customMaxNum;
                }
                customMinNum = value;
            }
        }
        /// <summary>  
        /// 自定义进度条最大值   
        /// </summary>   
        [Description("自定义进度条最大值")]
        public int CustomMaxNum
        {
            get { return customMaxNum; }
            set
            {
                // Clamps to 0..Width, then raises it to at least CustomMinNum; with Width 431 and
                // a minimum of 10, setting 500 gives 431 and 5 gives 10. Width is read at set
                // time, so the maximum can't exceed the pixel width the control had then.
                if (value <= 0)
                {
                    value = 0;
                }
                if (value >= this.Width)
                {
                    value = this.Width;
                }
                if (value <= CustomMinNum)
                {
                    value = CustomMinNum;
                }
                customMaxNum = value;
            }
        }

        private int processValue;
        /// <summary>  
        /// 进度条的值   
        /// </summary>   
        [Description("进度条的值")]
        public int ProcessValue
        {
            get { return this.processValue; }
            set
            {
                // The raw value is kept even when ChangeProcess draws nothing, so the getter
                // returns what was set, not what is shown.
                processValue = value;
                ChangeProcess(value);
            }
        }



        string defaultBackgroundImagePath = string.Empty;

        /// <summary>  
        /// 默认进度条背景图片路径   
        /// </summary>   
        [Description("默认进度条背景图片路径")]
        public string DefaultBackgroundImagePath
        {
            get { return defaultBackgroundImagePath; }
            set
            {
                defaultBackgroundImagePath = value;
            }
        }

        /// <summary>
        /// Lets DrawProcess load a new background copy on every redraw instead of painting over
        /// earlier progress.
        /// </summary>
        System.Resources.ResourceManager rmManager = Resources.ResourceManager;
        Image left_img = null; //进度左边图片
        Image middle_img = null;//进度中间图片
        Image right_img = null; //进度右边图片


        Image processLeftImage;
        /// <summary>  
        /// 进度条左边图片 
        /// </summary>   
        [Description("进度条左边图片")]
        public Image ProcessLeftImage
        {
            set
            {
                this.processLeftImage = value;
                left_img = value;
            }
            get { return this.processLeftImage; }
        }

        Image processRightImage;
        /// <summary>  
        /// 进度条右边图片  
        /// </summary>   
        [Description("进度条右边图片")]
        public Image ProcessRightImage
        {
            set
            {
                this.processRightImage = value;
                right_img = value;
            }
            get { return this.processRightImage; }
        }

        Image processMiddleImage;
        /// <summary>  
        /// 进度条中间图片 
        /// </summary>   
        [Description("进度条中间图片")]
        public Image ProcessMiddleImage
        {
            set
            {
                this.processMiddleImage = value;
                middle_img = value;
            }
            get { return this.processMiddleImage; }
        }
        #endregion

        #region 构造函数
        public uc_flash_processbar()
        {
            InitializeComponent();
        }

        #endregion

        #region 自定义函数
        /// <summary>
        /// 进度改变
        /// </summary>
        /// <param name="value">当期进度值</param>
        private void ChangeProcess(int value)
        {
            // Zero or less returns before drawing, so the previous picture stays on screen.
            if (value <= 0)
            {
                return;
            }
            float width = 0;
            // An empty range would divide by zero, so the whole width is used as the size of one
            // unit instead.
            if (CustomMinNum == CustomMaxNum)
            {
                width = this.Width;
            }
            else
            {
                // Pixels per unit; e.g. Width 431, range 0..100 gives 4.31 px, so a value of 50
                // draws 215.5 px. The value is counted from CustomMinNum.
                width = (float)this.Width / (CustomMaxNum - CustomMinNum);
            }

            int height = this.Height;
            // With minimum 20, maximum 70 and Width 431, one unit is 8.62 px, so a value of 45
            // gives 25 × 8.62 = 215.5 px.
            float processWidth = (value - CustomMinNum) * width;



            DrawProcess(processWidth, height);
        }


        private void DrawProcess(float width, int height)
        {
            // Before the handle exists nothing is drawn, and nothing in this class redraws the
            // stored value later.
            if (IsHandleCreated)
            {
                if (pictureBox1.BackgroundImage != null)
                {
                    pictureBox1.BackgroundImage.Dispose();
                }

                using (Image background = (Image)rmManager.GetObject("bg_progressbar"))
                {
                    // Copying into a new Bitmap lets the resource image be disposed at once while
                    // the copy stays usable as the drawing surface.
                    pictureBox1.BackgroundImage = new Bitmap(background);
                }

                using (Graphics g = Graphics.FromImage(pictureBox1.BackgroundImage))
                {
                    //进度左边
                    g.DrawImage(left_img, new Rectangle(0, 0, left_img.Width, this.Height),
                        new Rectangle(0, 0, left_img.Width, this.Height),
                        GraphicsUnit.Pixel);
                    //进度中间 （进度总宽度 - 左边图片宽度 - 右边图片宽度 = 实际进度宽度
                    using (TextureBrush texBrush = new TextureBrush(middle_img))
                    {
                        texBrush.WrapMode = WrapMode.Tile;
                        // The middle runs from the left cap's right edge to the right cap's left
                        // edge; with width 215.5 and two 5 px caps it spans x 5 to 210.5.
                        g.FillRectangle(texBrush, new RectangleF(left_img.Width, 0, width - left_img.Width - right_img.Width, this.Height));
                    }
                    //进度右边
                    g.DrawImage(right_img, new RectangleF(width - right_img.Width, 0, right_img.Width, this.Height),
                        new RectangleF(0, 0, right_img.Width, this.Height),
                        GraphicsUnit.Pixel);
                }
            }
        }
        #endregion
    }
}
