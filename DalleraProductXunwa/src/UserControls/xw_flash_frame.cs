/*
 * Hosts a left menu of three image buttons and swaps the single page shown in panel_right when one
 * is chosen. The selected button's name is kept in str_current_btn_down. Each repaint picks the
 * selected, normal, hovered or disabled resource image by finding "flash", "custom" or "patch" in
 * a button's name and comparing the name with that field. On Load the one-click page is chosen
 * through LoadUI, which checks the connection and the connected phone, then picks a page and hides
 * or disables the other buttons.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using Dallera.Product.Xunwa;
using Dallera.Product.Xunwa.Plugin.Core;
using PhoneInformation = Dallera.Product.Xunwa.Plugin.Core.PhoneInformation;

namespace Dallera.Product.Xunwa.UserControls
{
    /// <summary>
    /// 刷机
    /// </summary>
    public partial class xw_flash_frame : UserControl
    {
        #region 全局变量

        /// <summary>
        /// Shared lookup for the menu images. Each image property below asks it by resource name on
        /// every read, and nothing is cached in this class.
        /// </summary>
        System.Resources.ResourceManager rmManager = Dallera.Product.Xunwa.Properties.Resources.ResourceManager;
        /// <summary>
        /// Holds the name of the selected menu button, or empty at start and after a failed
        /// connection check. Each page switch returns early when this already equals its own
        /// button's name, so clearing it is what allows a page to be loaded again.
        /// </summary>
        public String str_current_btn_down = String.Empty;

        #endregion 全局变量
        #region 初始化
        /// <summary>
        /// 构造方法
        /// </summary>
        public xw_flash_frame()
        {
            InitializeComponent();
            // The DoCustomVoid handlers load the right-hand page for each button. The mouse
            // handlers wired below only change button images.
            xw_btn_custom.DoCustomVoid += new xw_btn_normal.DoWork(FlashCustom);
            xw_btn_flash.DoCustomVoid += new xw_btn_normal.DoWork(FlashOneClick);
            xw_btn_patch.DoCustomVoid += new xw_btn_normal.DoWork(CheckPatch);

            xw_btn_flash.mouseEnterEvent += new EventHandler(MouseEnterEvent);
            xw_btn_patch.mouseEnterEvent += new EventHandler(MouseEnterEvent);
            xw_btn_custom.mouseEnterEvent += new EventHandler(MouseEnterEvent);

            xw_btn_flash.mouseLeaveEvent += new EventHandler(MouseLeaveEvent);
            xw_btn_patch.mouseLeaveEvent += new EventHandler(MouseLeaveEvent);
            xw_btn_custom.mouseLeaveEvent += new EventHandler(MouseLeaveEvent);

            // All three buttons share CustomMouseUp, which paints the clicked button as selected
            // and every other enabled button as normal.
            xw_btn_flash.mouseEvent += new MouseEventHandler(CustomMouseUp);
            xw_btn_patch.mouseEvent += new MouseEventHandler(CustomMouseUp);
            xw_btn_custom.mouseEvent += new MouseEventHandler(CustomMouseUp);
        }

        #endregion 初始化

        #region 皮肤资源
        /// <summary>
        /// Each image property returns whatever is found under that resource name at the moment of
        /// the read. A name missing from the project resources gives null through the cast.
        /// </summary>
        Image flash_select
        {
            get
            {
                return (Image)rmManager.GetObject("menu_yijianshuaji_selected");
            }
        }
        Image flash_normal
        {
            get
            {
                return (Image)rmManager.GetObject("menu_yijianshuaji_normal");
            }
        }
        Image flash_disable
        {
            get
            {
                return (Image)rmManager.GetObject("menu_yijianshuaji_disabled");
            }
        }

        Image custom_select
        {
            get
            {
                return (Image)rmManager.GetObject("menu_custom_selected");
            }
        }
        Image custom_normal
        {
            get
            {
                return (Image)rmManager.GetObject("menu_custom_normal");
            }
        }
        Image custom_disable
        {
            get
            {
                return (Image)rmManager.GetObject("menu_custom_disabled");
            }
        }
        Image patch_select
        {
            get
            {
                return (Image)rmManager.GetObject("menu_patch_selected");
            }
        }
        Image patch_normal
        {
            get
            {
                return (Image)rmManager.GetObject("menu_patch_normal");
            }
        }
        Image patch_disable
        {
            get
            {
                return (Image)rmManager.GetObject("menu_patch_disabled");
            }
        }

        Image flash_hover
        {
            get
            {
                return (Image)rmManager.GetObject("menu_yijianshuaji_hovered");
            }
        }
        Image patch_hover
        {
            get
            {
                return (Image)rmManager.GetObject("menu_patch_hovered");
            }
        }
        Image custom_hover
        {
            get
            {
                return (Image)rmManager.GetObject("menu_custom_hovered");
            }
        }

        #endregion 皮肤资源


        #region 顶部按钮控制事件
        /// <summary>
        /// 鼠标悬浮
        /// </summary>
        void MouseEnterEvent(object sender, EventArgs e)
        {
            // The sender must be a Label inside the button, and its Parent is taken as the hovered
            // button. Any other sender type makes the cast throw.
            xw_btn_normal currentbutton = (xw_btn_normal)((Label)sender).Parent;
            foreach (Control c in panel_left_menu.Controls)
            {
                if (c is xw_btn_normal)
                {
                    xw_btn_normal m = (xw_btn_normal)c;
                    // Disabled buttons are skipped, so their disabled images survive a hover.
                    if (m.Enabled)
                    {
                        // The selected button is repainted with its selected image, so a hover
                        // never replaces it.
                        if (m.Name == str_current_btn_down)
                        {
                            if (m.Name.Contains("flash"))
                            {
                                m.BackgroundImage = flash_select;
                            }
                            else if (m.Name.Contains("custom"))
                            {
                                m.BackgroundImage = custom_select;
                            }
                            else if (m.Name.Contains("patch"))
                            {
                                m.BackgroundImage = patch_select;
                            }
                        }
                        else
                        {
                            // The hover image goes on the hovered button, not on m. It is applied
                            // only when at least one enabled button is unselected, and the
                            // selected button never gets a hover image.
                            if (currentbutton.Name.Contains("flash") && currentbutton.Name != str_current_btn_down)
                            {
                                currentbutton.BackgroundImage = flash_hover;
                            }
                            else if (currentbutton.Name.Contains("custom") && currentbutton.Name != str_current_btn_down)
                            {
                                currentbutton.BackgroundImage = custom_hover;
                            }
                            else if (currentbutton.Name.Contains("patch") && currentbutton.Name != str_current_btn_down)
                            {
                                currentbutton.BackgroundImage = patch_hover;
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// 按选中状态恢复按钮图片
        /// </summary>
        void ChangeButtonStatus(xw_btn_normal xwbtn)
        {
            // UpdateBtnState uses this for buttons it enables: the selected image when the button
            // is the recorded selection, the normal image otherwise. A name containing none of the
            // three keywords is left unchanged.
            if (xwbtn.Name == str_current_btn_down)
            {
                if (xwbtn.Name.Contains("flash"))
                {
                    xwbtn.BackgroundImage = flash_select;
                }
                else if (xwbtn.Name.Contains("custom"))
                {
                    xwbtn.BackgroundImage = custom_select;
                }
                else if (xwbtn.Name.Contains("patch"))
                {
                    xwbtn.BackgroundImage = patch_select;
                }
            }
            else
            {
                if (xwbtn.Name.Contains("flash"))
                {
                    xwbtn.BackgroundImage = flash_normal;
                }
                else if (xwbtn.Name.Contains("custom"))
                {
                    xwbtn.BackgroundImage = custom_normal;
                }
                else if (xwbtn.Name.Contains("patch"))
                {
                    xwbtn.BackgroundImage = patch_normal;
                }
            }
        }

        /// <summary>
        /// 鼠标离开
        /// </summary>
        void MouseLeaveEvent(object sender, EventArgs e)
        {
            // Mirrors MouseEnterEvent. The selected button is repainted as selected, and the
            // button the pointer left returns to its normal image unless it is the selected one.
            xw_btn_normal currentbutton = (xw_btn_normal)((Label)sender).Parent;
            foreach (Control c in panel_left_menu.Controls)
            {
                if (c is xw_btn_normal)
                {
                    xw_btn_normal m = (xw_btn_normal)c;
                    if (m.Enabled)
                    {
                        if (m.Name == str_current_btn_down)
                        {
                            if (m.Name.Contains("flash"))
                            {
                                m.BackgroundImage = flash_select;
                            }
                            else if (m.Name.Contains("custom"))
                            {
                                m.BackgroundImage = custom_select;
                            }
                            else if (m.Name.Contains("patch"))
                            {
                                m.BackgroundImage = patch_select;
                            }
                        }
                        else
                        {
                            if (currentbutton.Name.Contains("flash") && currentbutton.Name != str_current_btn_down)
                            {
                                currentbutton.BackgroundImage = flash_normal;
                            }
                            else if (currentbutton.Name.Contains("custom") && currentbutton.Name != str_current_btn_down)
                            {
                                currentbutton.BackgroundImage = custom_normal;
                            }
                            else if (currentbutton.Name.Contains("patch") && currentbutton.Name != str_current_btn_down)
                            {
                                currentbutton.BackgroundImage = patch_normal;
                            }
                        }
                    }
                }
            }
        }


        /// <summary>
        /// 鼠标按下
        /// </summary>
        void CustomMouseUp(object sender, MouseEventArgs e)
        {
            // panel_right must hold at least one page here, because its first control is read to
            // detect the offline page.
            xw_btn_normal currentbutton = (xw_btn_normal)((Label)sender).Parent;
            // Recorded before repainting, unless the click ended on the offline page: that click
            // selected nothing and can be repeated once the connection is back.
            if (!(panel_right.Controls[0] is xw_right_internet_unconnected))
            {
                str_current_btn_down = currentbutton.Name;
            }
            // The clicked button gets its selected image even when the record above was skipped.
            // On the offline page it therefore looks selected while the field stays empty.
            if (currentbutton.Name.Contains("flash"))
            {
                currentbutton.BackgroundImage = flash_select;
            }
            else if (currentbutton.Name.Contains("custom"))
            {
                currentbutton.BackgroundImage = custom_select;
            }
            else if (currentbutton.Name.Contains("patch"))
            {
                currentbutton.BackgroundImage = patch_select;
            }
            foreach (Control c in panel_left_menu.Controls)
            {
                if (c is xw_btn_normal)
                {
                    xw_btn_normal m = (xw_btn_normal)c;
                    if (m.Enabled)
                    {
                        // Other enabled buttons are reset to normal. Disabled buttons keep their
                        // current image.
                        if (m.Name != currentbutton.Name)
                        {
                            if (m.Name.Contains("flash"))
                            {
                                m.BackgroundImage = flash_normal;
                            }
                            else if (m.Name.Contains("custom"))
                            {
                                m.BackgroundImage = custom_normal;
                            }
                            else if (m.Name.Contains("patch"))
                            {
                                m.BackgroundImage = patch_normal;
                            }
                        }
                    }
                }
            }
        }
        #endregion 顶部按钮控制事件
        #region 切换内容
        /// <summary>
        ///一键刷机
        /// </summary>
        private void FlashOneClick()
        {
            // Skips the reload when this page is already selected. The first call from Load always
            // passes because the field starts empty. The selection is recorded only after LoadUI,
            // so UpdateBtnState inside it still sees the previous selection, and only when LoadUI
            // was not stopped by the internet check, so the click can be repeated once online.
            if (str_current_btn_down == xw_btn_flash.Name)
            {
                return;
            }
            //检查手机基本信息
            if (!LoadUI())
                return;
            //选中菜单按钮
            xw_btn_flash.BackgroundImage = flash_select;
            //记录选中菜单名称
            str_current_btn_down = xw_btn_flash.Name;
            // This is reached only when LoadUI returned true, so an unsupported phone still ends
            // here with flash recorded as selected.
            xw_btn_flash.CustomFontColor = Color.White;
        }

        /// <summary>
        /// 自定义刷机
        /// </summary>
        private void FlashCustom()
        {
            // A repeated click on the selected custom button does nothing. This page gets only the
            // connection check, with no phone check.
            if (str_current_btn_down == xw_btn_custom.Name)
            {
                return;
            }
            //选中菜单按钮
            xw_btn_custom.BackgroundImage = custom_select;
            //记录选中菜单名称
            str_current_btn_down = xw_btn_custom.Name;
            // When offline, CheckIntnet clears the selection again, so the click can be repeated
            // once the connection is back.
            if (!CheckIntnet())
                return;
            // Clear removes the previous page before the version chooser is added. This keeps
            // panel_right to one page, which CustomMouseUp relies on when it reads Controls[0].
            xw_right_ver_choose xrvc = new xw_right_ver_choose();
            panel_right.Controls.Clear();
            panel_right.Controls.Add(xrvc);

        }

        /// <summary>
        /// Switches to the patch page with no connection or phone check. The page is built first
        /// and the selection is recorded afterwards.
        /// </summary>
        void CheckPatch()
        {
            if (str_current_btn_down == xw_btn_patch.Name)
            {
                return;
            }
            xw_right_patch ui = new xw_right_patch();
            panel_right.Controls.Clear();
            panel_right.Controls.Add(ui);
            //选中菜单按钮
            xw_btn_patch.BackgroundImage = patch_select;
            //记录选中菜单名称
            str_current_btn_down = xw_btn_patch.Name;
        }

        /// <summary>
        /// Choosing the one-click page on Load means the first page depends on the connection and
        /// the phone found at that moment.
        /// </summary>
        private void xw_flash_frame_Load(object sender, EventArgs e)
        {
            FlashOneClick();
        }

        #endregion 切换内容
        #region 检查手机信息

        private bool LoadUI()
        {
            // When offline, the offline page is shown, the button states are left as they were and
            // false is returned.
            if (!CheckIntnet())
                return false;
            #region 该机型不支持

            // For an unsupported phone, the unsupported tip is shown, custom stays visible but
            // disabled, and patch is hidden and disabled. True is returned so FlashOneClick still
            // records flash as selected, and the patch visibility step at the end is skipped.
            if (PhoneInformation.SystemConnectedPhones.Current.IsSupportedByGaltetia == false)
            {
                xw_right_unsupport_tip xrut = new xw_right_unsupport_tip();
                panel_right.Controls.Clear();
                panel_right.Controls.Add(xrut);
                xw_btn_custom.Enabled = false;
                xw_btn_patch.Enabled = false;
                // UpdateBtnState still sees the earlier selection here, so a button that was
                // selected keeps its selected image even while disabled. From Load the selection
                // is empty, so both buttons get disabled images.
                UpdateBtnState(xw_btn_custom.Name, true, false);
                UpdateBtnState(xw_btn_patch.Name, false, false);
                return true;
            }

            #endregion

            #region 该机型支持
          // 获取手机型号显示
            String phonedevice = PhoneInformation.SystemConnectedPhones.Current.PhoneDevice.Trim();

                #region 原厂系统默认界面
                // A non-empty GaltetiaVersion shows the welcome page and leaves the menu buttons
                // as they are.
                if (!String.IsNullOrEmpty(PhoneInformation.SystemConnectedPhones.Current.GaltetiaVersion))
                {
                    xw_right_welcome xrw = new xw_right_welcome();
                    panel_right.Controls.Clear();
                    panel_right.Controls.Add(xrw);
                }

                #endregion
                else
                {

                    // Empty GaltetiaVersion: custom and patch are disabled, custom stays visible
                    // and patch is hidden.
                    xw_btn_custom.BackgroundImage = custom_disable;
                    // These disabled images are set directly and then again by UpdateBtnState
                    // below. That call shows the selected image instead if the button is the
                    // recorded selection.
                    xw_btn_patch.BackgroundImage = patch_disable;
                    xw_btn_custom.Enabled = false;
                    xw_btn_patch.Enabled = false;

                    UpdateBtnState(xw_btn_custom.Name, true, false);
                    UpdateBtnState(xw_btn_patch.Name, false, false);
                    #region 自动刷官方界面
                    if (Const.FirstFlashOnlinePhoneList != null)
                    {
                        // The match is a case-insensitive substring test on the whole list string.
                        // For example, a trimmed device name "abc" matches the list "XABCD,EFG"
                        // and gives the online flash page; a device that does not match gets the
                        // default flash page.
                        if (Const.FirstFlashOnlinePhoneList.ToUpper().Contains(phonedevice.ToUpper()))
                        {
                            xw_right_online_flash xrof = new xw_right_online_flash();
                            panel_right.Controls.Clear();
                            panel_right.Controls.Add(xrof);
                        }
                        else
                        {
                            xw_right_default_flash xrdf = new xw_right_default_flash();
                            panel_right.Controls.Clear();
                            panel_right.Controls.Add(xrdf);
                        }
                    }
                    else{
                        // With no list loaded, the error is logged, panel_right keeps its current
                        // contents (none on the first load), and LoadUI still returns true.
                        CommonFun.WriteErrorLog("没读取到手机列表");
                    }
                    #endregion
                }

            // Reached from both the welcome branch and the disabled branch. It only ever shows the
            // patch button and never enables or hides it, so after the disabled branch the patch
            // button can be visible yet disabled.
            if (PhoneInformation.SystemConnectedPhones.Current.IsExistPatch)
            {
                xw_btn_patch.Visible = true;
            }

            #endregion
            return true;
        }

        #endregion 检查手机信息
        /// <summary>
        /// 控制右侧栏按钮显示隐藏
        /// </summary>
        public void UpdateBtnState(String BtnName, bool IsVisible, bool IsEnable)
        {
            // Buttons are matched by substring, so every menu control whose name contains BtnName
            // is changed, and each match must be an xw_btn_normal or the cast throws. A name that
            // matches nothing changes nothing.
            xw_btn_normal xbn = null;
            foreach (Control c in panel_left_menu.Controls)
            {
                if (c.Name.IndexOf(BtnName) > -1)
                {
                    xbn = (xw_btn_normal)c;
                    xbn.Visible = IsVisible;
                    xbn.Enabled = IsEnable;
                    // Enabled buttons get their selected or normal image from ChangeButtonStatus.
                    // The rest of the loop body handles disabled buttons only.
                    if (IsEnable)
                    {
                        ChangeButtonStatus(xbn);
                        continue;
                    }
                    // A disabled button that is the current selection keeps its selected image.
                    // Any other disabled button shows its disabled image.
                    if (xbn.Name == str_current_btn_down)
                    {
                        if (xbn.Name.Contains("flash"))
                        {
                            xbn.BackgroundImage = flash_select;
                        }
                        else if (xbn.Name.Contains("custom"))
                        {
                            xbn.BackgroundImage = custom_select;
                        }
                        else if (xbn.Name.Contains("patch"))
                        {
                            xbn.BackgroundImage = patch_select;
                        }
                    }
                    else if (xbn.Name.Contains("flash"))
                    {
                        xbn.BackgroundImage = flash_disable;
                    }
                    else if (xbn.Name.Contains("custom"))
                    {
                        xbn.BackgroundImage = custom_disable;
                    }
                    else if (xbn.Name.Contains("patch"))
                    {
                        xbn.BackgroundImage = patch_disable;
                    }
                }
            }

        }


        #region 外网未连通
        private Boolean CheckIntnet()
        {
            // Replaces the right panel with the offline page, which clears the selection. Callers
            // must stop when this returns false.
            if (!CommonFun.IsInternetConnected())
            {
                // Emptying the selection lets the next click on any button pass its early-return
                // check.
                str_current_btn_down = String.Empty;
                xw_right_internet_unconnected xriu = new xw_right_internet_unconnected();
                panel_right.Controls.Clear();
                panel_right.Controls.Add(xriu);
                return false;
            }
            return true;
        }
        #endregion
    }
}
