/*
 * Static helpers for the application's forms: they restyle a control collection's fonts, show a
 * dialog modally above a dimming OpLayer over the owner form and return that dialog's result, and
 * open a URL in the system browser.
 */
using System;
using System.Windows.Forms;
using System.Drawing;

using Dallera.Product.Xunwa.Plugin.Core;

namespace Dallera.Product.Xunwa.Common
{
    public static class CommFun
    {
        /// <summary>
        /// The button set passed on to TipDialog; the Obsolete message on the three-argument
        /// overload points callers to None.
        /// </summary>
        public enum ButtonType
        {
            None,
            OK,
            Cancel,
            OKAndCancel
        }

        /// <summary>
        /// 设置软键盘的字体
        /// </summary>
        /// <param name="controls"></param>
        public static void SetSoftFont(Control.ControlCollection controls)
        {
            string mySoftFontName = Const.SoftFontName;
            // Fonts are replaced only when the configured name equals this literal. Each control
            // keeps its own size, and only direct children are visited, not controls inside nested
            // containers.
            if (mySoftFontName == "黑体")
            {
                foreach (Control item in controls)
                {
                    item.Font = new System.Drawing.Font(mySoftFontName, item.Font.Size);
                }
            }
        }

        [Obsolete("使用 ShowDialog(Form frm, string title, string content, ButtonType btntype) 并指定为 ButtonType.None 替代")]
        public static DialogResult ShowDialog(Form frm, string title, string content)
        {
            TipDialog dialog = new TipDialog(title, content);
            OpLayer layer = new OpLayer(frm, dialog);
            return layer.ShowDialog();
        }

        /// <summary>
        /// The overlay shows the dialog once it appears and copies the dialog's result, so this
        /// returns what the dialog itself returned.
        /// </summary>
        public static DialogResult ShowDialog(Form frm, string title, string content, ButtonType btntype)
        {
            TipDialog dialog = new TipDialog(title, content, btntype);
            OpLayer layer = new OpLayer(frm, dialog);
            return layer.ShowDialog();
        }

        /// <summary>
        /// Opens the URL in the default browser. Mono's shell execute does not reach xdg-open, so
        /// off Windows xdg-open is run directly.
        /// </summary>
        public static void OpenUrl(string url)
        {
            if (Environment.OSVersion.Platform == PlatformID.Unix)
            {
                // The trimmed URL is wrapped in quotes so a URL with spaces reaches xdg-open as
                // one argument.
                System.Diagnostics.Process.Start("xdg-open", "\"" + url.Trim() + "\"");
                return;
            }
            System.Diagnostics.Process.Start(url);
        }

        public static DialogResult ShowAboutDialog(Form frm)
        {
            About dialog = new About();
            OpLayer layer = new OpLayer(frm, dialog);
            return layer.ShowDialog();
        }
    }
}
