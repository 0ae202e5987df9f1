using System;
using System.ComponentModel;
using System.Resources;
using System.Windows.Forms;
using Dallera.Product.Xunwa.Plugin.Core;
using PhoneInformation = Dallera.Product.Xunwa.Plugin.Core.PhoneInformation;

namespace Dallera.Product.Xunwa.UserControls
{
    public partial class xw_right_ver_choose
    {
        private System.ComponentModel.IContainer components = null;

        private System.Windows.Forms.Label lab_title;
        private System.Windows.Forms.Label lab_dev_full_desc;
        private System.Windows.Forms.Label lab_dev_full_size;
        private System.Windows.Forms.Label lab_dev_full;
        private System.Windows.Forms.PictureBox radio_dev_Full;
        private System.Windows.Forms.Label lab_stable_full_desc;
        private System.Windows.Forms.Label lab_stable_full_size;
        private System.Windows.Forms.Label lab_stable_full;
        private System.Windows.Forms.PictureBox radio_stable_full;
        private System.Windows.Forms.Label label13;
        private System.Windows.Forms.PictureBox checkbox_del_data;
        private System.Windows.Forms.Label label14;
        private xw_btn_normal xw_btn_flash;
        private System.Windows.Forms.PictureBox radio_custom;
        private System.Windows.Forms.TextBox txtLocalrom;
        private xw_btn_normal xw_btn_normal_scan;
        private System.Windows.Forms.Label label_current_ver;
        private xw_left_phonemodel_show xw_left_phonemodel_show1;
        private System.Windows.Forms.Panel panel_latest_dev;
        private System.Windows.Forms.Panel panel_latest_stable;
        private System.Windows.Forms.Panel panel_lacal_rom;
        private System.Windows.Forms.Panel panel1;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.lab_title = new System.Windows.Forms.Label();
            this.lab_dev_full_desc = new System.Windows.Forms.Label();
            this.lab_dev_full_size = new System.Windows.Forms.Label();
            this.lab_dev_full = new System.Windows.Forms.Label();
            this.lab_stable_full_desc = new System.Windows.Forms.Label();
            this.lab_stable_full_size = new System.Windows.Forms.Label();
            this.lab_stable_full = new System.Windows.Forms.Label();
            this.label13 = new System.Windows.Forms.Label();
            this.label14 = new System.Windows.Forms.Label();
            this.label_current_ver = new System.Windows.Forms.Label();
            this.panel_latest_dev = new System.Windows.Forms.Panel();
            this.radio_dev_Full = new System.Windows.Forms.PictureBox();
            this.panel_latest_stable = new System.Windows.Forms.Panel();
            this.radio_stable_full = new System.Windows.Forms.PictureBox();
            this.panel_lacal_rom = new System.Windows.Forms.Panel();
            this.panel1 = new System.Windows.Forms.Panel();
            this.txtLocalrom = new System.Windows.Forms.TextBox();
            this.radio_custom = new System.Windows.Forms.PictureBox();
            this.xw_btn_normal_scan = new xw_btn_normal();
            this.checkbox_del_data = new System.Windows.Forms.PictureBox();
            this.xw_left_phonemodel_show1 = new xw_left_phonemodel_show();
            this.xw_btn_flash = new xw_btn_normal();
            this.panel_latest_dev.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.radio_dev_Full)).BeginInit();
            this.panel_latest_stable.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.radio_stable_full)).BeginInit();
            this.panel_lacal_rom.SuspendLayout();
            this.panel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.radio_custom)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkbox_del_data)).BeginInit();
            this.SuspendLayout();
            // 
            // lab_title
            // 
            this.lab_title.Font = new System.Drawing.Font("微软雅黑", 14.5F);
            this.lab_title.ForeColor = System.Drawing.Color.FromArgb(77, 95, 122);
            this.lab_title.Location = new System.Drawing.Point(275, 34);
            this.lab_title.Margin = new System.Windows.Forms.Padding(0);
            this.lab_title.Name = "lab_title";
            this.lab_title.Size = new System.Drawing.Size(215, 26);
            this.lab_title.TabIndex = 0;
            this.lab_title.Text = "请选择您要刷入的版本";
            this.lab_title.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // lab_dev_full_desc
            // 
            this.lab_dev_full_desc.Font = new System.Drawing.Font("微软雅黑", 9F);
            this.lab_dev_full_desc.ForeColor = System.Drawing.Color.FromArgb(136, 148, 167);
            this.lab_dev_full_desc.Location = new System.Drawing.Point(35, 29);
            this.lab_dev_full_desc.Margin = new System.Windows.Forms.Padding(0);
            this.lab_dev_full_desc.Name = "lab_dev_full_desc";
            this.lab_dev_full_desc.Size = new System.Drawing.Size(312, 17);
            this.lab_dev_full_desc.TabIndex = 10;
            this.lab_dev_full_desc.Text = "开发版着重于新功能尝鲜，每周更新一次";
            // 
            // lab_dev_full_size
            // 
            this.lab_dev_full_size.BackColor = System.Drawing.Color.Transparent;
            this.lab_dev_full_size.Font = new System.Drawing.Font("微软雅黑", 9F);
            this.lab_dev_full_size.ForeColor = System.Drawing.Color.FromArgb(77, 95, 122);
            this.lab_dev_full_size.Location = new System.Drawing.Point(131, 9);
            this.lab_dev_full_size.Name = "lab_dev_full_size";
            this.lab_dev_full_size.Size = new System.Drawing.Size(88, 18);
            this.lab_dev_full_size.TabIndex = 9;
            this.lab_dev_full_size.Text = "12.3.04 (80M)";
            this.lab_dev_full_size.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // lab_dev_full
            // 
            this.lab_dev_full.BackColor = System.Drawing.Color.Transparent;
            this.lab_dev_full.Font = new System.Drawing.Font("微软雅黑", 12F);
            this.lab_dev_full.ForeColor = System.Drawing.Color.FromArgb(77, 95, 122);
            this.lab_dev_full.Location = new System.Drawing.Point(34, 4);
            this.lab_dev_full.Margin = new System.Windows.Forms.Padding(0);
            this.lab_dev_full.Name = "lab_dev_full";
            this.lab_dev_full.Size = new System.Drawing.Size(91, 23);
            this.lab_dev_full.TabIndex = 7;
            this.lab_dev_full.Text = "最新开发版";
            this.lab_dev_full.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // lab_stable_full_desc
            // 
            this.lab_stable_full_desc.Font = new System.Drawing.Font("微软雅黑", 9F);
            this.lab_stable_full_desc.ForeColor = System.Drawing.Color.FromArgb(136, 148, 167);
            this.lab_stable_full_desc.Location = new System.Drawing.Point(35, 28);
            this.lab_stable_full_desc.Margin = new System.Windows.Forms.Padding(0);
            this.lab_stable_full_desc.Name = "lab_stable_full_desc";
            this.lab_stable_full_desc.Size = new System.Drawing.Size(312, 17);
            this.lab_stable_full_desc.TabIndex = 20;
            this.lab_stable_full_desc.Text = "稳定版着重于稳定性，每月更新一次";
            // 
            // lab_stable_full_size
            // 
            this.lab_stable_full_size.BackColor = System.Drawing.Color.Transparent;
            this.lab_stable_full_size.Font = new System.Drawing.Font("微软雅黑", 9F);
            this.lab_stable_full_size.ForeColor = System.Drawing.Color.FromArgb(77, 95, 122);
            this.lab_stable_full_size.Location = new System.Drawing.Point(131, 9);
            this.lab_stable_full_size.Name = "lab_stable_full_size";
            this.lab_stable_full_size.Size = new System.Drawing.Size(88, 18);
            this.lab_stable_full_size.TabIndex = 19;
            this.lab_stable_full_size.Text = "12.3.04 (80M)";
            this.lab_stable_full_size.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // lab_stable_full
            // 
            this.lab_stable_full.BackColor = System.Drawing.Color.Transparent;
            this.lab_stable_full.Font = new System.Drawing.Font("微软雅黑", 12F);
            this.lab_stable_full.ForeColor = System.Drawing.Color.FromArgb(77, 95, 122);
            this.lab_stable_full.Location = new System.Drawing.Point(32, 4);
            this.lab_stable_full.Margin = new System.Windows.Forms.Padding(0);
            this.lab_stable_full.Name = "lab_stable_full";
            this.lab_stable_full.Size = new System.Drawing.Size(91, 23);
            this.lab_stable_full.TabIndex = 17;
            this.lab_stable_full.Text = "最新稳定版";
            this.lab_stable_full.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // label13
            // 
            this.label13.AutoSize = true;
            this.label13.Font = new System.Drawing.Font("微软雅黑", 12F);
            this.label13.ForeColor = System.Drawing.Color.FromArgb(77, 95, 122);
            this.label13.Location = new System.Drawing.Point(274, 313);
            this.label13.Name = "label13";
            this.label13.Size = new System.Drawing.Size(74, 21);
            this.label13.TabIndex = 21;
            this.label13.Text = "双清数据";
            // 
            // label14
            // 
            this.label14.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.label14.ForeColor = System.Drawing.Color.FromArgb(136, 148, 167);
            this.label14.Location = new System.Drawing.Point(274, 343);
            this.label14.Name = "label14";
            this.label14.Size = new System.Drawing.Size(162, 57);
            this.label14.TabIndex = 23;
            this.label14.Text = "清除已安装软件、通讯录、短信、通话记录等数据，双清后刷机会让系统更稳定。";
            // 
            // label_current_ver
            // 
            this.label_current_ver.Font = new System.Drawing.Font("微软雅黑", 9F);
            this.label_current_ver.ForeColor = System.Drawing.Color.FromArgb(136, 148, 167);
            this.label_current_ver.Location = new System.Drawing.Point(277, 60);
            this.label_current_ver.Margin = new System.Windows.Forms.Padding(0);
            this.label_current_ver.Name = "label_current_ver";
            this.label_current_ver.Size = new System.Drawing.Size(215, 16);
            this.label_current_ver.TabIndex = 35;
            this.label_current_ver.Text = " 您当前的版本是开发版  v10.23.5";
            this.label_current_ver.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // panel_latest_dev
            // 
            this.panel_latest_dev.Controls.Add(this.radio_dev_Full);
            this.panel_latest_dev.Controls.Add(this.lab_dev_full);
            this.panel_latest_dev.Controls.Add(this.lab_dev_full_size);
            this.panel_latest_dev.Controls.Add(this.lab_dev_full_desc);
            this.panel_latest_dev.Location = new System.Drawing.Point(245, 105);
            this.panel_latest_dev.Name = "panel_latest_dev";
            this.panel_latest_dev.Size = new System.Drawing.Size(420, 47);
            this.panel_latest_dev.TabIndex = 37;
            // 
            // radio_dev_Full
            // 
            this.radio_dev_Full.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.radio_dev_Full.Image = Dallera.Product.Xunwa.Properties.Resources.ic_radiobox_unselected;
            this.radio_dev_Full.Location = new System.Drawing.Point(3, 13);
            this.radio_dev_Full.Margin = new System.Windows.Forms.Padding(0);
            this.radio_dev_Full.Name = "radio_dev_Full";
            this.radio_dev_Full.Size = new System.Drawing.Size(20, 21);
            this.radio_dev_Full.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.radio_dev_Full.TabIndex = 6;
            this.radio_dev_Full.TabStop = false;
            this.radio_dev_Full.Click += new System.EventHandler(this.Radio_Clicked);
            // 
            // panel_latest_stable
            // 
            this.panel_latest_stable.Controls.Add(this.radio_stable_full);
            this.panel_latest_stable.Controls.Add(this.lab_stable_full);
            this.panel_latest_stable.Controls.Add(this.lab_stable_full_size);
            this.panel_latest_stable.Controls.Add(this.lab_stable_full_desc);
            this.panel_latest_stable.Location = new System.Drawing.Point(245, 165);
            this.panel_latest_stable.Name = "panel_latest_stable";
            this.panel_latest_stable.Size = new System.Drawing.Size(420, 47);
            this.panel_latest_stable.TabIndex = 38;
            // 
            // radio_stable_full
            // 
            this.radio_stable_full.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.radio_stable_full.Image = Dallera.Product.Xunwa.Properties.Resources.ic_radiobox_unselected;
            this.radio_stable_full.Location = new System.Drawing.Point(3, 13);
            this.radio_stable_full.Name = "radio_stable_full";
            this.radio_stable_full.Size = new System.Drawing.Size(20, 21);
            this.radio_stable_full.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.radio_stable_full.TabIndex = 16;
            this.radio_stable_full.TabStop = false;
            this.radio_stable_full.Click += new System.EventHandler(this.Radio_Clicked);
            // 
            // panel_lacal_rom
            // 
            this.panel_lacal_rom.Controls.Add(this.panel1);
            this.panel_lacal_rom.Controls.Add(this.radio_custom);
            this.panel_lacal_rom.Controls.Add(this.xw_btn_normal_scan);
            this.panel_lacal_rom.Location = new System.Drawing.Point(245, 229);
            this.panel_lacal_rom.Name = "panel_lacal_rom";
            this.panel_lacal_rom.Size = new System.Drawing.Size(420, 47);
            this.panel_lacal_rom.TabIndex = 39;
            // 
            // panel1
            // 
            this.panel1.BackColor = System.Drawing.Color.Transparent;
            this.panel1.BackgroundImage = Dallera.Product.Xunwa.Properties.Resources.bg_textbox;
            this.panel1.Controls.Add(this.txtLocalrom);
            this.panel1.Location = new System.Drawing.Point(35, 6);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(285, 35);
            this.panel1.TabIndex = 34;
            // 
            // txtLocalrom
            // 
            this.txtLocalrom.BackColor = System.Drawing.SystemColors.Menu;
            this.txtLocalrom.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.txtLocalrom.Font = new System.Drawing.Font("微软雅黑", 10F);
            this.txtLocalrom.ForeColor = System.Drawing.Color.Gray;
            this.txtLocalrom.Location = new System.Drawing.Point(4, 8);
            this.txtLocalrom.Name = "txtLocalrom";
            this.txtLocalrom.Size = new System.Drawing.Size(278, 18);
            this.txtLocalrom.TabIndex = 32;
            this.txtLocalrom.Text = "点击浏览，选择要刷入的ROM";
            // 
            // radio_custom
            // 
            this.radio_custom.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.radio_custom.Image = Dallera.Product.Xunwa.Properties.Resources.ic_radiobox_unselected;
            this.radio_custom.Location = new System.Drawing.Point(3, 13);
            this.radio_custom.Margin = new System.Windows.Forms.Padding(0);
            this.radio_custom.Name = "radio_custom";
            this.radio_custom.Size = new System.Drawing.Size(20, 21);
            this.radio_custom.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.radio_custom.TabIndex = 11;
            this.radio_custom.TabStop = false;
            this.radio_custom.Click += new System.EventHandler(this.Radio_Clicked);
            // 
            // xw_btn_normal_scan
            // 
            this.xw_btn_normal_scan.BackColor = System.Drawing.Color.Transparent;
            this.xw_btn_normal_scan.BackgroundImage = Dallera.Product.Xunwa.Properties.Resources.bt_browse_normal;
            this.xw_btn_normal_scan.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.xw_btn_normal_scan.ButtonText = "";
            this.xw_btn_normal_scan.Cursor = System.Windows.Forms.Cursors.Hand;
            this.xw_btn_normal_scan.CustomFont = null;
            this.xw_btn_normal_scan.CustomFontColor = System.Drawing.Color.Empty;
            this.xw_btn_normal_scan.Location = new System.Drawing.Point(319, 6);
            this.xw_btn_normal_scan.Margin = new System.Windows.Forms.Padding(0);
            this.xw_btn_normal_scan.MouseDownImage = Dallera.Product.Xunwa.Properties.Resources.bt_browse_pressed;
            this.xw_btn_normal_scan.MouseEnterImage = Dallera.Product.Xunwa.Properties.Resources.bt_browse_hovered;
            this.xw_btn_normal_scan.MouseleaveImage = Dallera.Product.Xunwa.Properties.Resources.bt_browse_normal;
            this.xw_btn_normal_scan.MouseUpImage = null;
            this.xw_btn_normal_scan.Name = "xw_btn_normal_scan";
            this.xw_btn_normal_scan.Size = new System.Drawing.Size(76, 35);
            this.xw_btn_normal_scan.TabIndex = 33;
            // 
            // checkbox_del_data
            // 
            this.checkbox_del_data.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.checkbox_del_data.Image = Dallera.Product.Xunwa.Properties.Resources.ic_checkbox_unselected;
            this.checkbox_del_data.Location = new System.Drawing.Point(248, 313);
            this.checkbox_del_data.Name = "checkbox_del_data";
            this.checkbox_del_data.Size = new System.Drawing.Size(20, 21);
            this.checkbox_del_data.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.checkbox_del_data.TabIndex = 22;
            this.checkbox_del_data.TabStop = false;
            this.checkbox_del_data.Click += new System.EventHandler(this.checkbox_del_data_Click);
            // 
            // xw_left_phonemodel_show1
            // 
            this.xw_left_phonemodel_show1.BackColor = System.Drawing.Color.Transparent;
            this.xw_left_phonemodel_show1.Location = new System.Drawing.Point(0, 0);
            this.xw_left_phonemodel_show1.Name = "xw_left_phonemodel_show1";
            this.xw_left_phonemodel_show1.Size = new System.Drawing.Size(240, 430);
            this.xw_left_phonemodel_show1.TabIndex = 36;
            // 
            // xw_btn_flash
            // 
            this.xw_btn_flash.BackColor = System.Drawing.Color.Transparent;
            this.xw_btn_flash.BackgroundImage = Dallera.Product.Xunwa.Properties.Resources.bt_shuauji_normal;
            this.xw_btn_flash.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.xw_btn_flash.ButtonText = "";
            this.xw_btn_flash.Cursor = System.Windows.Forms.Cursors.Hand;
            this.xw_btn_flash.CustomFont = null;
            this.xw_btn_flash.CustomFontColor = System.Drawing.Color.Empty;
            this.xw_btn_flash.Location = new System.Drawing.Point(477, 354);
            this.xw_btn_flash.Margin = new System.Windows.Forms.Padding(0);
            this.xw_btn_flash.MouseDownImage = Dallera.Product.Xunwa.Properties.Resources.bt_shuauji_pressed;
            this.xw_btn_flash.MouseEnterImage = Dallera.Product.Xunwa.Properties.Resources.bt_shuauji_hovered;
            this.xw_btn_flash.MouseleaveImage = Dallera.Product.Xunwa.Properties.Resources.bt_shuauji_normal;
            this.xw_btn_flash.MouseUpImage = null;
            this.xw_btn_flash.Name = "xw_btn_flash";
            this.xw_btn_flash.Size = new System.Drawing.Size(162, 42);
            this.xw_btn_flash.TabIndex = 31;
            // 
            // xw_right_ver_choose
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.Transparent;
            this.Controls.Add(this.panel_lacal_rom);
            this.Controls.Add(this.panel_latest_stable);
            this.Controls.Add(this.panel_latest_dev);
            this.Controls.Add(this.xw_left_phonemodel_show1);
            this.Controls.Add(this.label_current_ver);
            this.Controls.Add(this.xw_btn_flash);
            this.Controls.Add(this.label14);
            this.Controls.Add(this.checkbox_del_data);
            this.Controls.Add(this.label13);
            this.Controls.Add(this.lab_title);
            this.DoubleBuffered = true;
            this.Margin = new System.Windows.Forms.Padding(0);
            this.Name = "xw_right_ver_choose";
            this.Size = new System.Drawing.Size(681, 433);
            this.Load += new System.EventHandler(this.xw_right_ver_choose_Load);
            this.panel_latest_dev.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.radio_dev_Full)).EndInit();
            this.panel_latest_stable.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.radio_stable_full)).EndInit();
            this.panel_lacal_rom.ResumeLayout(false);
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.radio_custom)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkbox_del_data)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private System.Resources.ResourceManager rmManager = Dallera.Product.Xunwa.Properties.Resources.ResourceManager;
        public xw_right_ver_choose()
        {
            InitializeComponent();

            //双缓冲
            SetStyle(ControlStyles.AllPaintingInWmPaint, true);
            SetStyle(ControlStyles.DoubleBuffer, true);
            SetStyle(ControlStyles.UserPaint, true);
            SetStyle(ControlStyles.ResizeRedraw, true);


            xw_btn_flash.DoCustomVoid += SetNextUI;
            xw_btn_normal_scan.DoCustomVoid += SelectLocalRom;

            //版本的信息
            dev_os_info = PhoneInformation.SystemConnectedPhones.Current.DevOSInfo;
            stable_os_info = PhoneInformation.SystemConnectedPhones.Current.StableOSInfo;

            SetVersionChooseUI();
        }


        private System.Drawing.Image ImgSelected
        {
            get
            {
                return (System.Drawing.Image)rmManager.GetObject("ic_radiobox_selected");
            }
        }
        private System.Drawing.Image ImgUnSelected
        {
            get
            {
                return (System.Drawing.Image)rmManager.GetObject("ic_radiobox_unselected");
            }
        }
        private System.Drawing.Image ChkImgSelected
        {
            get
            {
                return (System.Drawing.Image)rmManager.GetObject("ic_checkbox_selected");
            }
        }
        private System.Drawing.Image ChkImgUnSelected
        {
            get
            {
                return (System.Drawing.Image)rmManager.GetObject("ic_checkbox_unselected");
            }
        }


        //点击flash按扭进入刷机页面 
        private void SetNextUI()
        {
            if (!IsSelectedItem)
            {
                Common.CommFun.ShowDialog(this.FindForm(), "提示", "您还没有选择要刷的ROM版本", Common.CommFun.ButtonType.OK);
                return;
            }

            if (Plugin.Core.Const.FlashRomPacketName == "custom")
            {
                if (txtLocalrom.Text.Trim().Contains("点击浏览") || (string.IsNullOrEmpty(txtLocalrom.Text.Trim())))
                {
                    Common.CommFun.ShowDialog(this.FindForm(), "提示", "您还没有选择要刷的ROM文件", Common.CommFun.ButtonType.OK);
                    return;
                }
            }

            Panel P = this.Parent as Panel;

            #region 刷开发版时提醒
            if (CheckDifOS() && (!Plugin.Core.Const.FlashIsDelData) && Plugin.Core.Const.FlashRomPacketName != "custom")
            {
                if (Common.CommFun.ShowDialog(this.FindForm(), "提示", "请注意，【开发版】与【稳定版】之间互刷需要双清数据，否则会引起系统不稳定点击确认双清刷机，点取消就撤销刷机") == DialogResult.OK)
                {
                    Plugin.Core.Const.FlashIsDelData = true;
                    checkbox_del_data.Image = ChkImgSelected;
                    Application.DoEvents();
                }
                else
                {
                    return;
                }
            }
            #endregion


            xw_right_flash_checking xw_right_flash_checking = new xw_right_flash_checking();
            if (Plugin.Core.Const.FlashRomPacketName == "dev_Full")
            {
                xw_right_flash_checking = new xw_right_flash_checking(dev_os_info);
            }
            else if (Plugin.Core.Const.FlashRomPacketName == "stable_full")
            {
                xw_right_flash_checking = new xw_right_flash_checking(stable_os_info);
            }
            else if (Plugin.Core.Const.FlashRomPacketName == "custom")
            {
                xw_right_flash_checking = new xw_right_flash_checking(null, txtLocalrom.Text);
            }
            Plugin.Core.Const.Flash_PreStep = 2;
            P.Controls.Clear();
            P.Controls.Add(xw_right_flash_checking);
            Application.DoEvents();

        }

        private bool CheckDifOS()
        {
            string curGaltetiaVersionType = PhoneInformation.SystemConnectedPhones.Current.GaltetiaVersionType;

            if (curGaltetiaVersionType == "0" && Plugin.Core.Const.FlashRomPacketName == "stable_full")
            {
                return true;
            }
            else if (curGaltetiaVersionType == "1" && Plugin.Core.Const.FlashRomPacketName == "dev_Full")
            {
                return true;
            }
            return false;
        }

        #region 事件
        private void Radio_Clicked(object sender, EventArgs e)
        {

            PictureBox pic = sender as PictureBox;

            if (pic == null)
            {
                return;
            }
            UpdateSelectItem(pic.Name);
        }

        private void xw_right_ver_choose_Load(object sender, EventArgs e)
        {
            Common.CommFun.SetSoftFont(this.Controls);
        }
        #endregion

        //根据Myphonke的Content更新UI
        private void SetVersionChooseUI()
        {
            if (!string.IsNullOrEmpty(dev_os_info.FullPackSize))
            {
                lab_dev_full_size.Text = "v" + dev_os_info.NewVersion + "  (" + dev_os_info.FullPackSize + ")";
            }
            if (!string.IsNullOrEmpty(stable_os_info.FullPackSize))
            {
                lab_stable_full_size.Text = "v" + stable_os_info.NewVersion + "  (" + stable_os_info.FullPackSize + ")";
            }

            string galtetiaVersion = string.Empty;
            if (PhoneInformation.SystemConnectedPhones.Current.GaltetiaVersion != null)
            {
                galtetiaVersion = PhoneInformation.SystemConnectedPhones.Current.GaltetiaVersion;
            }
            label_current_ver.Text = "您当前的版本是" + ((PhoneInformation.SystemConnectedPhones.Current.GaltetiaVersionType == "0") ? "开发版" : "稳定版") + " v" + galtetiaVersion;

            if (Plugin.Core.Const.FlashIsDelData == true)
            {
                checkbox_del_data.Image = ChkImgSelected;
            }
            Application.DoEvents();


            if (PhoneInformation.SystemConnectedPhones.Current.IsMTKPhone && Convert.ToInt32(PhoneInformation.SystemConnectedPhones.Current.Sdk) > 15)
            {
                panel_latest_stable.Visible = false;
                panel_lacal_rom.Location = panel_latest_stable.Location;
            }
            
            
            //默认选择当前版本 (a hidden stable line is not chosen)
            if (PhoneInformation.SystemConnectedPhones.Current.GaltetiaVersionType == "0")
            {
                UpdateSelectItem(radio_dev_Full.Name);
            }
            else if (panel_latest_stable.Visible)
            {
                UpdateSelectItem(radio_stable_full.Name);
            }
        }

        //双清数据事件
        private void checkbox_del_data_Click(object sender, EventArgs e)
        {
            if ((!Plugin.Core.Const.FlashIsDelData))
            {
                checkbox_del_data.Image = ChkImgSelected;
                Plugin.Core.Const.FlashIsDelData = true;

                if (Common.CommFun.ShowDialog(this.FindForm(), "确认双清刷机", "双清虽然会让系统更稳定,但会丢失您所有数据,是否继续?") != DialogResult.OK)
                {
                    checkbox_del_data.Image = ChkImgSelected;
                    Plugin.Core.Const.FlashIsDelData = false;
                    checkbox_del_data.Image = ChkImgUnSelected;
                }
            }
            else
            {
                Plugin.Core.Const.FlashIsDelData = false;
                checkbox_del_data.Image = ChkImgUnSelected;
            }
        }

        private void UpdateSelectItem(string ItemName)
        {
            foreach (Control c in this.Controls)
            {
                if (c is System.Windows.Forms.Panel)
                {
                    System.Windows.Forms.Panel pane = c as Panel;
                    foreach (Control con in pane.Controls)
                    {
                        if (con is System.Windows.Forms.PictureBox)
                        {
                            System.Windows.Forms.PictureBox pic = con as PictureBox;
                            if (pic.Name.IndexOf("radio_") >= 0)
                            {
                                if (pic.Name == ItemName)
                                {
                                    Plugin.Core.Const.FlashRomPacketName = pic.Name.Replace("radio_", "");
                                    pic.Image = ImgSelected;
                                }
                                else
                                {
                                    if (pic.Enabled)
                                    {
                                        pic.Image = ImgUnSelected;
                                    }
                                }
                            }
                        }
                    }
                }
            }
            this.IsSelectedItem = true;
        }

        //浏览刷机包
        private void SelectLocalRom()
        { 
            System.Windows.Forms.OpenFileDialog dialog = new System.Windows.Forms.OpenFileDialog();
            dialog.Filter = "Zip Files (*.zip)|*.zip|All files (*.*)|*.*";
            dialog.Title = "请选择要刷的ROM文件包";
            dialog.FilterIndex = 1;
            dialog.RestoreDirectory = true;

            if (dialog.ShowDialog() == DialogResult.OK)
            {
                txtLocalrom.Text = dialog.FileName;
                Plugin.Core.Const.FlashRomPacketName = radio_custom.Name.Replace("radio_", "");
                radio_custom.Image = ImgSelected;
                UpdateSelectItem(radio_custom.Name);
                this.IsSelectedItem = true;
            }
            dialog.Dispose();
        }
    }
}
