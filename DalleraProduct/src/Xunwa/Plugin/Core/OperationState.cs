/*
 * Enumerates operation states, stored in one byte; Ready is zero and the default value.
 */
namespace Dallera.Product.Xunwa.Plugin.Core
{
    public enum OperationState : byte
    {
        Ready,
        UnsupportedPhone,
        VersionChoose,
        Downloading,
        Flashing,
        BackingUpOrRestoring,
        Done
    }
}
