using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace Dallera.Product.Xunwa.UserControls
{
    /// <summary>
    /// 图片按钮：背景图随鼠标进入、离开、按下、抬起切换，内部的 Label 铺满按钮并显示文字。
    /// The events are raised by that Label, so a handler's sender is the Label and its Parent is
    /// this button.
    /// </summary>
    public partial class xw_btn_normal : UserControl
    {
        public delegate void DoWork();

        /// <summary>
        /// 单击按钮
        /// </summary>
        public event DoWork DoCustomVoid;

        /// <summary>
        /// 鼠标抬起（sender 为内部的 Label）
        /// </summary>
        public event MouseEventHandler mouseEvent;

        /// <summary>
        /// 鼠标进入（sender 为内部的 Label）
        /// </summary>
        public event EventHandler mouseEnterEvent;

        /// <summary>
        /// 鼠标离开（sender 为内部的 Label）
        /// </summary>
        public event EventHandler mouseLeaveEvent;

        private Font customFont;
        private Color customFontColor = Color.Empty;

        public xw_btn_normal()
        {
            InitializeComponent();
        }

        #region 属性

        [Description("按钮上显示的文字")]
        public string ButtonText
        {
            get { return lab_text.Text; }
            set { lab_text.Text = value; }
        }

        /// <summary>
        /// Null keeps the button's own Font for the text.
        /// </summary>
        [Description("按钮文字的字体，为空时使用按钮的字体")]
        public Font CustomFont
        {
            get { return customFont; }
            set
            {
                customFont = value;
                if (value == null)
                {
                    lab_text.ResetFont();
                }
                else
                {
                    lab_text.Font = value;
                }
            }
        }

        /// <summary>
        /// Color.Empty keeps the button's own ForeColor for the text.
        /// </summary>
        [Description("按钮文字的颜色，为空时使用按钮的前景色")]
        public Color CustomFontColor
        {
            get { return customFontColor; }
            set
            {
                customFontColor = value;
                if (value.IsEmpty)
                {
                    lab_text.ResetForeColor();
                }
                else
                {
                    lab_text.ForeColor = value;
                }
            }
        }

        [Description("鼠标按下时的背景图片")]
        public Image MouseDownImage { get; set; }

        [Description("鼠标进入时的背景图片")]
        public Image MouseEnterImage { get; set; }

        [Description("鼠标离开时的背景图片")]
        public Image MouseleaveImage { get; set; }

        [Description("鼠标抬起时的背景图片")]
        public Image MouseUpImage { get; set; }

        #endregion

        #region 事件

        // Each handler swaps the background first (only when that image is set), then raises the
        // public event, so a caller's handler can still choose another image.

        private void lab_text_Click(object sender, EventArgs e)
        {
            if (DoCustomVoid != null)
            {
                DoCustomVoid();
            }
        }

        private void lab_text_MouseDown(object sender, MouseEventArgs e)
        {
            if (MouseDownImage != null)
            {
                this.BackgroundImage = MouseDownImage;
            }
        }

        private void lab_text_MouseUp(object sender, MouseEventArgs e)
        {
            if (MouseUpImage != null)
            {
                this.BackgroundImage = MouseUpImage;
            }
            if (mouseEvent != null)
            {
                mouseEvent(sender, e);
            }
        }

        private void lab_text_MouseEnter(object sender, EventArgs e)
        {
            if (MouseEnterImage != null)
            {
                this.BackgroundImage = MouseEnterImage;
            }
            if (mouseEnterEvent != null)
            {
                mouseEnterEvent(sender, e);
            }
        }

        private void lab_text_MouseLeave(object sender, EventArgs e)
        {
            if (MouseleaveImage != null)
            {
                this.BackgroundImage = MouseleaveImage;
            }
            if (mouseLeaveEvent != null)
            {
                mouseLeaveEvent(sender, e);
            }
        }

        #endregion
    }
}
