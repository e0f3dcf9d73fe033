/*
 * Groups four small enums inside one class. Each member's underlying value is its declaration
 * position counted from 0, so inserting or reordering members changes any stored or compared
 * numbers.
 */
namespace DRALEVIA.Mobile.Models
{
    public class AppEnums
    {
        public enum AuthenticationEnum
        {
            LoginSuccess,
            ServiceError,
            AuthenticationError,
            ReloadFailed,
            ReloadSuccess
        }

        public enum DeviceOSEnum
        {
            Android,
            IOS
        }

        public enum PageEnum
        {
            LoginPage,
            ResetCredentialsPage
        }

        public enum Language
        {
            English,
            Spanish
        }

      
    }
}
