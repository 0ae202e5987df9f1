/*
 * Enumerates card states; NoCardExisted is zero, so an unassigned CardState reads as it.
 */
namespace Dallera.Product.Xunwa.Plugin.Core
{
    public enum CardState
    {
        NoCardExisted,
        CardExisted,
        SpaceNotEnough,
        IsAvailable
    }
}
