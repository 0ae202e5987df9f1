/*
 * Groups four URL strings for a phone; each is null until assigned.
 */
namespace Dallera.Product.Xunwa.Plugin.Core
{
    public struct PhoneURLInfo
    {
        public string ImageUrl;

        public string RecoveryUrl;

        public string DriverUrl;

        public string LessonUrl;
    }
}
