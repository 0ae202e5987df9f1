/*
 * A borderless, half-transparent black form that covers an owner form's bounds. When it appears,
 * it shows the wrapped dialog modally and takes that dialog's result as its own.
 */
using System;
using System.Windows.Forms;
using System.Drawing;

namespace Dallera.Product.Xunwa.Common
{
    public class OpLayer : Form
    {
        private Form dialog;

        public OpLayer() : base() 
        { 
            this.FormBorderStyle = FormBorderStyle.None;
            this.ShowInTaskbar = false;
            this.BackColor = Color.Black;
            this.Opacity = 0.5;
            this.StartPosition = FormStartPosition.CenterParent;
            this.Shown += new EventHandler(OpLayer_Shown);
        }

        void OpLayer_Shown(object sender, EventArgs e)
        {
            if (dialog != null)
            {
                // Setting DialogResult on a modal form closes it, so the overlay goes away as soon
                // as the dialog returns.
                this.DialogResult = dialog.ShowDialog();
            }
              
        }

        public OpLayer(Form frm, Form tip_dialog)
            : this()
        {
            this.Bounds = frm.Bounds;
            this.Owner = frm;
            dialog = tip_dialog;            
        }
    }
}
