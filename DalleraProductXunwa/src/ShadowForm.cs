/*
 * A borderless layered window whose whole look comes from a 32-bit alpha bitmap pushed with
 * UpdateLayeredWindow, not from normal painting. The constructors take the bitmap from resources
 * or from the caller and call SetBits. Reading Handle there creates the window, so CreateParams
 * has to give it the layered style by then. Mouse-down events are passed on to whatever DoEvent
 * holds.
 */
using System;
using System.Windows.Forms;
using System.Drawing;

using C = Dallera.Product.Xunwa.Common;

namespace Dallera.Product.Xunwa
{
    public class ShadowForm : Form
    {
        private const int WS_CLIPCHILDREN = 0x02000000;
        private const int WS_MINIMIZEBOX = 0x00020000;
        private const int WS_MAXIMIZEBOX = 0x00010000;
        private const int WS_SYSMENU = 0x00080000;
        private const int WS_EX_LAYERED = 0x00080000;
        private const int CS_DBLCLKS = 0x0008;        

        /// <summary>
        /// A public delegate field, not an event. It is null until a caller assigns it, and from
        /// then on it receives every mouse-down.
        /// </summary>
        public MouseEventHandler DoEvent;

        /// <summary>
        /// 构造函数
        /// </summary>
        public ShadowForm()
        {
            this.WindowState = FormWindowState.Normal;
            this.FormBorderStyle = FormBorderStyle.None;
            MouseDown += new MouseEventHandler(ShadowForm_MouseDown);
            System.Resources.ResourceManager rm = Properties.Resources.ResourceManager;
            this.SetBits((Bitmap)rm.GetObject("bg_start_back"));
            this.Icon = (Icon)rm.GetObject("xunwa_logo");
            this.Text = "星辰一键刷机";
        }

        public ShadowForm(Bitmap bitmap)
        {
            this.WindowState = FormWindowState.Normal;
            MouseDown += new MouseEventHandler(ShadowForm_MouseDown);
            this.SetBits(bitmap);
        }

        void ShadowForm_MouseDown(object sender, MouseEventArgs e)
        {
            if (DoEvent != null)
            {
                DoEvent(sender, e);
            }
        }

        protected override void OnHandleCreated(EventArgs e)
        {
            SetStyle(ControlStyles.OptimizedDoubleBuffer, true);
            SetStyle(ControlStyles.AllPaintingInWmPaint, true);
            SetStyle(ControlStyles.UserPaint, true);

            UpdateStyles();
            base.OnHandleCreated(e);
        }

        protected override CreateParams CreateParams
        {
            get
            {
                CreateParams cp = base.CreateParams;
                // Style is assigned, not combined, so the base border and caption styles are
                // dropped. WS_EX_LAYERED is what lets UpdateLayeredWindow set the window's pixels,
                // and CS_DBLCLKS lets it receive double-click messages.
                cp.Style = WS_CLIPCHILDREN | WS_MINIMIZEBOX | WS_MAXIMIZEBOX | WS_SYSMENU;
                cp.ExStyle |= WS_EX_LAYERED;
                cp.ClassStyle = CS_DBLCLKS;
                return cp;
            }
        }

        /// <summary>
        /// 设置一个透明窗体的内容
        /// </summary>
        /// <param name="bitmap">图片必须是32位带Alhpa通道的图片。</param>
        public void SetBits(Bitmap bitmap)
        {
            // A 24-bit RGB bitmap, for example, fails the alpha check and throws before any GDI
            // handle is taken.
            if (!Bitmap.IsCanonicalPixelFormat(bitmap.PixelFormat) || !Bitmap.IsAlphaPixelFormat(bitmap.PixelFormat))
            {
                throw new ApplicationException("图片必须是32位带Alhpa通道的图片。");
            }
            IntPtr oldBits = IntPtr.Zero;
            IntPtr screenDC = C.Win32API.GetDC(IntPtr.Zero);
            IntPtr hBitmap = IntPtr.Zero;
            IntPtr memDc = C.Win32API.CreateCompatibleDC(screenDC);

            try
            {
                C.Win32API.Point topLoc = new C.Win32API.Point(Left, Top);
                C.Win32API.Size bitMapSize = new C.Win32API.Size(bitmap.Width, bitmap.Height);
                C.Win32API.BLENDFUNCTION blendFunc = new C.Win32API.BLENDFUNCTION();
                C.Win32API.Point srcLoc = new C.Win32API.Point(0, 0);
                hBitmap = bitmap.GetHbitmap(Color.FromArgb(0));
                oldBits = C.Win32API.SelectObject(memDc, hBitmap);

                blendFunc.BlendOp = C.Win32API.AC_SRC_OVER;
                // A constant alpha of 0xff adds no overall fade, and AC_SRC_ALPHA lets each
                // pixel's own alpha decide how transparent it is.
                blendFunc.SourceConstantAlpha = 0xff;
                blendFunc.AlphaFormat = C.Win32API.AC_SRC_ALPHA;
                blendFunc.BlendFlags = 0;

                // The window stays at its current Left and Top and is resized to the bitmap,
                // copying from the bitmap's top-left corner.
                C.Win32API.UpdateLayeredWindow(Handle, screenDC, ref topLoc, ref bitMapSize, memDc, ref srcLoc, 0, ref blendFunc, C.Win32API.ULW_ALPHA);
            }
            finally
            {
                // The old object is selected back before the bitmap is deleted, because GDI will
                // not free a bitmap still selected into a DC. Both DCs are released whether or not
                // the update succeeded.
                if (hBitmap != IntPtr.Zero)
                {
                    C.Win32API.SelectObject(memDc, oldBits);
                    C.Win32API.DeleteObject(hBitmap);
                }
                C.Win32API.ReleaseDC(IntPtr.Zero, screenDC);
                C.Win32API.DeleteDC(memDc);
            }
        }
    }
}
