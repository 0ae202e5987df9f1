/*
 * Enumerates ADB driver install states; Default, being zero, is what an unassigned field holds.
 */
namespace Dallera.Product.Xunwa.Plugin.Core
{
    public enum ADBDriverInstallState
    {
        Default,
        NoDevices,
        UnGetDrivers,
        DownLoading,
        UnCompressing,
        Installing,
        Failed,
        Success
    }
}
