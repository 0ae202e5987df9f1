/*
 * Reuses the default one-click flash page and changes only its prompt text, which is set after the
 * base constructor has built the controls.
 */
namespace Dallera.Product.Xunwa.UserControls
{
    /// <summary>
    /// 在线首刷机型（原厂系统，且在服务器的在线首刷列表中）的刷机页：与 xw_right_default_flash 同一个一键刷机
    /// </summary>
    public class xw_right_online_flash : xw_right_default_flash
    {
        public xw_right_online_flash()
        {
            this.Controls["label1"].Text = "您的手机已支持在线刷入乐蛙ROM\r\n请点击【刷机】开始吧";
        }
    }
}
