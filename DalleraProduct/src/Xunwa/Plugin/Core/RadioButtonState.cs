/*
 * Enumerates radio button states; Checked is zero, so an unset value reads as checked.
 */
namespace Dallera.Product.Xunwa.Plugin.Core
{
    public enum RadioButtonState
    {
        Checked,
        Unchecked,
        Disable
    }
}
