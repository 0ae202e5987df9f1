/*
 * Declares the native structs, flags and user32/gdi32 entry points used to paint a layered window
 * from an off-screen bitmap. A typical call gets a screen DC, creates a compatible memory DC,
 * selects a bitmap into it and calls UpdateLayeredWindow. It then restores the old selection and
 * releases every handle. Win32 requires a GetDC result to go back through ReleaseDC and a
 * CreateCompatibleDC result through DeleteDC.
 */
using System;
using System.Runtime.InteropServices;

namespace Dallera.Product.Xunwa.Common
{
    /// <summary>
    /// 分层窗口（ShadowForm）所需的 user32 / gdi32 函数
    /// </summary>
    public class Win32API
    {
        #region 结构

        /// <summary>
        /// Sequential layout of two 32-bit ints matches the native POINT, so it can be passed by
        /// ref.
        /// </summary>
        [StructLayout(LayoutKind.Sequential)]
        public struct Point
        {
            public Int32 x;
            public Int32 y;

            public Point(Int32 x, Int32 y)
            {
                this.x = x;
                this.y = y;
            }
        }

        [StructLayout(LayoutKind.Sequential)]
        public struct Size
        {
            public Int32 cx;
            public Int32 cy;

            public Size(Int32 cx, Int32 cy)
            {
                this.cx = cx;
                this.cy = cy;
            }
        }

        /// <summary>
        /// Field order and byte sizes follow the native BLENDFUNCTION (4 bytes in all).
        /// </summary>
        [StructLayout(LayoutKind.Sequential, Pack = 1)]
        public struct BLENDFUNCTION
        {
            /// <summary>
            /// Win32 requires BlendOp to be AC_SRC_OVER and BlendFlags to be zero; AlphaFormat
            /// AC_SRC_ALPHA makes the per-pixel alpha of a premultiplied bitmap take effect.
            /// </summary>
            public byte BlendOp;
            public byte BlendFlags;
            public byte SourceConstantAlpha;
            public byte AlphaFormat;
        }

        #endregion

        #region 常量

        public const byte AC_SRC_OVER = 0x00;
        public const byte AC_SRC_ALPHA = 0x01;
        /// <summary>
        /// Passed as dwFlags so that UpdateLayeredWindow blends using pblend.
        /// </summary>
        public const Int32 ULW_ALPHA = 0x00000002;

        #endregion

        #region user32

        [DllImport("user32.dll", ExactSpelling = true, SetLastError = true)]
        public static extern IntPtr GetDC(IntPtr hWnd);

        [DllImport("user32.dll", ExactSpelling = true)]
        public static extern int ReleaseDC(IntPtr hWnd, IntPtr hDC);

        /// <summary>
        /// Moves the layered window to pptDst, sizes it to psize and paints it from hdcSrc.
        /// </summary>
        [DllImport("user32.dll", ExactSpelling = true, SetLastError = true)]
        public static extern bool UpdateLayeredWindow(IntPtr hwnd, IntPtr hdcDst, ref Point pptDst, ref Size psize, IntPtr hdcSrc, ref Point pprSrc, Int32 crKey, ref BLENDFUNCTION pblend, Int32 dwFlags);

        #endregion

        #region gdi32

        [DllImport("gdi32.dll", ExactSpelling = true, SetLastError = true)]
        public static extern IntPtr CreateCompatibleDC(IntPtr hDC);

        [DllImport("gdi32.dll", ExactSpelling = true, SetLastError = true)]
        public static extern bool DeleteDC(IntPtr hdc);

        /// <summary>
        /// Returns the previously selected object, which should be selected back before the bitmap
        /// is deleted.
        /// </summary>
        [DllImport("gdi32.dll", ExactSpelling = true)]
        public static extern IntPtr SelectObject(IntPtr hDC, IntPtr hObject);

        [DllImport("gdi32.dll", ExactSpelling = true, SetLastError = true)]
        public static extern bool DeleteObject(IntPtr hObject);

        #endregion
    }
}
