/*
 * Wraps the user32 FlashWindowEx call so that a window's caption and taskbar button flash until
 * the window comes to the foreground.
 */
using System;
using System.Runtime.InteropServices;

namespace Dallera.Product.Xunwa.Plugin.Core.DeviceSpecific
{
    /// <summary>
    /// 任务栏按钮闪烁，直到窗口回到前台
    /// </summary>
    public static class FlashWindow
    {
        private const uint FLASHW_ALL = 3;
        private const uint FLASHW_TIMERNOFG = 12;

        [StructLayout(LayoutKind.Sequential)]
        private struct FLASHWINFO
        {
            public uint cbSize;
            public IntPtr hwnd;
            public uint dwFlags;
            public uint uCount;
            public uint dwTimeout;
        }

        [DllImport("user32.dll")]
        [return: MarshalAs(UnmanagedType.Bool)]
        private static extern bool FlashWindowEx(ref FLASHWINFO pwfi);

        public static bool FlashIt(IntPtr handle)
        {
            FLASHWINFO info = new FLASHWINFO();
            // The API rejects the call unless cbSize holds the struct's marshalled size.
            info.cbSize = (uint)Marshal.SizeOf(typeof(FLASHWINFO));
            info.hwnd = handle;
            // FLASHW_ALL (3) flashes both caption and taskbar button; FLASHW_TIMERNOFG (12) keeps
            // flashing until the window reaches the foreground, so the huge uCount does not limit
            // it.
            info.dwFlags = FLASHW_ALL | FLASHW_TIMERNOFG;
            info.uCount = uint.MaxValue;
            info.dwTimeout = 0;
            return FlashWindowEx(ref info);
        }
    }
}
