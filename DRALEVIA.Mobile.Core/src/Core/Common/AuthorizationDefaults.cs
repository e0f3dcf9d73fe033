/*
 * Holds string constants for authorization: two header names, a default HTTP verb, a bearer prefix
 * ending in a space, and three names for hiding header, footer and ribbon.
 */
namespace DRALEVIA.Mobile.Core.Common
{
    public class AuthorizationDefaults
    {
        public const string HeaderName = "Authorization-Token";
        public const string TargetHeaderName = "Authorization-Target";
        public const string DefaultHttpMethod = "GET";
        public const string AuthorizationMethodName = "Bearer ";
        public const string HideHeader = "authorization-header";
        public const string HideFooter = "authorization-footer";
        public const string HideRibbon = "authorization-ribbon";
    }
}
