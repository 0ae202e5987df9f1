/*
 * Lists the connected phones and reads the chosen one in the background. Load shows one button per
 * phone when more than one is connected, or else connects the only phone at once. Connecting swaps
 * the hosting panel's contents for a connecting page and starts getphoneinfo. Its DoWork finds the
 * phone's key by display value and reads its details into SystemConnectedPhones.Current, and the
 * completion handler then updates the main form.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Dallera.Product.Xunwa.Plugin.Core;
using System.Resources;
using Dallera.Product.Xunwa.UserControls;
using Dallera.Product.Xunwa.Plugin.Core.PhoneInformation;
using Dallera.Product.Xuwwa.Plugin.Operation.PhoneInformation;


namespace Dallera.Product.Xunwa.CommUC
{
    public partial class xw_device_list : UserControl
    {
        private Main mainfrm;
        private BackgroundWorker getphoneinfo = new BackgroundWorker();
        /// <summary>
        /// Display value of the phone to connect; ConnectPhone writes it before the worker starts,
        /// and DoWork reads it to find the matching key.
        /// </summary>
        private string str_sel_item = string.Empty;
        ResourceManager rmManager = Dallera.Product.Xunwa.Properties.Resources.ResourceManager;

        public xw_device_list()
        {
            InitializeComponent();
            getphoneinfo.DoWork += new DoWorkEventHandler(getphoneinfo_DoWork);
            getphoneinfo.RunWorkerCompleted += new RunWorkerCompletedEventHandler(getphoneinfo_RunWorkerCompleted);
        }

        /// <summary>
        /// This runs on the UI thread after DoWork finishes, so the form can be updated here;
        /// mainfrm is set in ConnectPhone before the worker starts. A phone that could not be read
        /// is logged and shown as not connected.
        /// </summary>
        private void getphoneinfo_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            if (e.Error != null)
            {
                CommonFun.WriteErrorLog("读取手机信息:" + e.Error.ToString());
                mainfrm.SetUIWithoutGetPhoneInfo();
                return;
            }
            mainfrm.SetCurrentPhone();
        }

        private void getphoneinfo_DoWork(object sender, DoWorkEventArgs e)
        {
            // Matches on the dictionary value, so the first phone with that value wins; if none
            // matches, Current is left as it was and the completion handler still calls
            // SetCurrentPhone.
            foreach (var item in SystemConnectedPhones.ConnectedPhones)
            {
                if (item.Value == str_sel_item)
                {
                    // Shared static state written from the worker thread, set just before the
                    // phone details are read.
                    Const.CurrentDeviceName = item.Key;
                    SystemConnectedPhones.Current = new GetPhoneInfo().GetPhoneInfoByDevice();
                    break;
                }
            }
        }


        /// <summary>
        /// Size of each phone button, also used to center the column of buttons.
        /// </summary>
        private int itemwidth = 297;
        private int itemheight = 36;

        private void xw_device_list_Load(object sender, EventArgs e)
        {
            // With zero or one phone no list is shown: the single phone, if any, is connected at
            // once, so RunWorkerAsync is called at most once here.
            if (SystemConnectedPhones.ConnectedPhones.Count > 1)
            {
                // Integer division centers the column: three phones in the 800x286 control give
                // left = (800-297)/2 = 251 and top = (286-108)/2 = 89, so the buttons sit at y 89,
                // 125 and 161. Eight or more phones make top negative.
                int left = (this.Width - itemwidth) / 2;
                int top = (this.Height - itemheight * SystemConnectedPhones.ConnectedPhones.Count) / 2;
                // Removes the designer label too, so AddLable puts a fresh heading at the top.
                this.Controls.Clear();
                AddLable();
                int i = 0;
                foreach (var item in SystemConnectedPhones.ConnectedPhones)
                {
                    xw_btn_normal xwNormal = new xw_btn_normal();
                    // The button's Name carries the phone's display value, which StartToConn reads
                    // back to choose the phone.
                    xwNormal.Name = item.Value;
                    xwNormal.ButtonText = item.Value;
                    xwNormal.Height = itemheight ;
                    xwNormal.Width = itemwidth;
                    xwNormal.Location = new Point(left, top + itemheight * i);
                    xwNormal.Cursor = System.Windows.Forms.Cursors.Hand;
                    xwNormal.CustomFont = new Font("微软雅黑", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
                    // The first button gets the top-of-list images and every other button the
                    // bottom ones.
                    if (i == 0)
                    {
                        xwNormal.BackgroundImage = (System.Drawing.Image)(rmManager.GetObject("bg_list_top_normal"));
                        xwNormal.MouseDownImage = (System.Drawing.Image)(rmManager.GetObject("bg_list_top_pressed"));
                        xwNormal.MouseEnterImage = (System.Drawing.Image)(rmManager.GetObject("bg_list_top_hover"));
                        xwNormal.MouseleaveImage = (System.Drawing.Image)(rmManager.GetObject("bg_list_top_normal"));
                    }
                    else
                    {
                        xwNormal.BackgroundImage = (System.Drawing.Image)(rmManager.GetObject("bg_list_bottom_normal"));
                        xwNormal.MouseDownImage = (System.Drawing.Image)(rmManager.GetObject("bg_list_bottom_pressed"));
                        xwNormal.MouseEnterImage = (System.Drawing.Image)(rmManager.GetObject("bg_list_bottom_hovered"));
                        xwNormal.MouseleaveImage = (System.Drawing.Image)(rmManager.GetObject("bg_list_bottom_normal"));
                    }
                    xwNormal.mouseEvent += new MouseEventHandler(StartToConn);

                    i++;
                    this.Controls.Add(xwNormal);
                }
            }
            else
            {
                foreach (var item in SystemConnectedPhones.ConnectedPhones)
                {
                    ConnectPhone(item.Value);
                }
            }

            CommonFun.WriteErrorLog("设备显示："+DateTime.Now.ToString());
        }

        private void AddLable()
        {
            Label Lab_item = new Label();
            Lab_item.Font = new System.Drawing.Font("微软雅黑", 13F, System.Drawing.FontStyle.Bold);
            Lab_item.ForeColor = System.Drawing.Color.FromArgb(77, 95, 122);
            Lab_item.Location = new System.Drawing.Point(304, 0);
            Lab_item.Name = "label1";
            Lab_item.Size = new System.Drawing.Size(237, 36);
            Lab_item.TabIndex = 0;
            Lab_item.Text = "请选择需要刷机的手机";
            this.Controls.Add(Lab_item);
        }


        private void StartToConn(object sender, MouseEventArgs e)
        {
            // Expects the event to come from a Label inside the button, whose Parent is the
            // xw_btn_normal named after the phone.
            Label lab = (Label)sender;
            xw_btn_normal parent = (xw_btn_normal)lab.Parent;
            ConnectPhone(parent.Name);
        }

        private void ConnectPhone(string phonemodel)
        {
            str_sel_item = phonemodel;
            // The control must sit in a Panel, such as xw_default's panel_down.
            Panel parent = this.Parent as Panel;
            // The form is looked up before the panel is cleared, because clearing removes this
            // control from the form and FindForm would then find none.
            mainfrm = this.FindForm() as Main;
            xw_connecting xwConnect = new xw_connecting();
            xwConnect.Location = new Point(0, 46);
            // Replaces this list, and anything else the panel holds, with the connecting page.
            parent.Controls.Clear();
          
            parent.Controls.Add(xwConnect);
           
            // Lets the connecting page paint before the background read starts.
            Application.DoEvents();
            getphoneinfo.RunWorkerAsync();
        }

        #region  设计器

        /// <summary> 
        /// 必需的设计器变量。
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary> 
        /// 清理所有正在使用的资源。
        /// </summary>
        /// <param name="disposing">如果应释放托管资源，为 true；否则为 false。</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private System.Windows.Forms.ImageList imageList1;
        private System.Windows.Forms.Label label1;

        #region 组件设计器生成的代码

        /// <summary> 
        /// 设计器支持所需的方法 - 不要
        /// 使用代码编辑器修改此方法的内容。
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.imageList1 = new System.Windows.Forms.ImageList(this.components);
            this.label1 = new System.Windows.Forms.Label();
            this.SuspendLayout();
            // 
            // imageList1
            // 
            this.imageList1.ColorDepth = System.Windows.Forms.ColorDepth.Depth8Bit;
            this.imageList1.ImageSize = new System.Drawing.Size(6, 24);
            this.imageList1.TransparentColor = System.Drawing.Color.Transparent;
            // 
            // label1
            // 
            this.label1.Font = new System.Drawing.Font("微软雅黑", 13F, System.Drawing.FontStyle.Bold);
            this.label1.ForeColor = System.Drawing.Color.FromArgb(77, 95, 122);
            this.label1.Location = new System.Drawing.Point(304, 55);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(193, 26);
            this.label1.TabIndex = 0;
            this.label1.Text = "请选择需要刷机的手机";
            // 
            // xw_device_list
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.Transparent;
            this.Controls.Add(this.label1);
            this.Name = "xw_device_list";
            this.Size = new System.Drawing.Size(800, 286);
            this.Load += new System.EventHandler(this.xw_device_list_Load);
            this.ResumeLayout(false);

        }

        #endregion

        #endregion
    }
}
