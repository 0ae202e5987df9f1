/*
 * Enables visual styles, then runs a Main form; the process exits when it closes.
 */
using System;
using System.Windows.Forms;

namespace Dallera.Product.Xunwa
{
    static class Program
    {
        [STAThread]
        static void Main()
        {
            Application.EnableVisualStyles();
            Application.Run(new Main());
        }
    }
}
