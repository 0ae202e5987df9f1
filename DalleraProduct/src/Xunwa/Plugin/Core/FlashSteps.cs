namespace Dallera.Product.Xunwa.Plugin.Core
{
    /// <summary>
    /// Const.Flash_PreStep 的取值：1 一键刷机页，2 版本选择页，3 欢迎页
    /// </summary>
    public static class FlashSteps
    {
        public const int Step3_DownLoadAndCheckPackage = 3;
    }
}
