/*
 * Holds state for the version chooser: a flag that blocks flashing until a version is picked, and
 * the phone's development and stable upgrade info.
 */
using System.Windows.Forms;
using Dallera.Product.Xunwa.Plugin.Core;

namespace Dallera.Product.Xunwa.UserControls
{
    public partial class xw_right_ver_choose : UserControl
    {
        /// <summary>
        /// 是否已选择版本
        /// </summary>
        private bool IsSelectedItem = false;

        /// <summary>
        /// Both set in the constructor from the current phone; their size and version label the
        /// rows, and the picked one goes to the flash-check page.
        /// </summary>
        private Plugin.Core.PhoneInformation.OSUpGradeInfo dev_os_info;
        private Plugin.Core.PhoneInformation.OSUpGradeInfo stable_os_info;

    }
}
