namespace DRALEVIA.Mobile.Common
{
    public class RegularExpressions
    {
        public RegularExpressions()
        {
        }
        public static string EmailRegEx = @"[a-z0-9!#$%&'*+/=?^_`{|}~-]+(?:\.[a-z0-9!#$%&'*+/=?^_`{|}~-]+)*@(?:[a-z0-9](?:[a-z0-9-]*[a-z0-9])?\.)+[a-z0-9](?:[a-z0-9-]*[a-z0-9])?";
        /// <summary>
        /// Patterns are anchored and take exactly the first two card digits, e.g. "37" matches Amex
        /// but "3712" matches nothing.
        /// </summary>
        public static string Amex2dEx = "^3[47]$";
        public static string Master2dEx = "^5[1-5]$";
        public static string Visa2dEx = "^4[0-9]$";
        public static string Discover2dEx = "^6[0542]$";
    }
}
