/*
 * Holds validation patterns as plain strings for emails, card-number prefixes, login fields,
 * phone, ZIP, card and bank details, and US state codes; callers must build a Regex from them.
 */
namespace DRALEVIA.Mobile.Common
{
    public class RegularExpressions
    {
        public RegularExpressions()
        {
        }
        /// <summary>
        /// Not anchored, so it matches an address inside a longer string, and the letter classes
        /// are lowercase only unless matched case-insensitively.
        /// </summary>
        public static string EmailRegEx = @"[a-z0-9!#$%&'*+/=?^_`{|}~-]+(?:\.[a-z0-9!#$%&'*+/=?^_`{|}~-]+)*@(?:[a-z0-9](?:[a-z0-9-]*[a-z0-9])?\.)+[a-z0-9](?:[a-z0-9-]*[a-z0-9])?";
        /// <summary>
        /// Patterns are anchored and take exactly the first two card digits, e.g. "37" matches Amex
        /// but "3712" matches nothing.
        /// </summary>
        public static string Amex2dEx = "^3[47]$";
        public static string Master2dEx = "^5[1-5]$";
        public static string Visa2dEx = "^4[0-9]$";
        public static string Discover2dEx = "^6[0542]$";
        public static string USERNAME = @"^[A-Za-z0-9._@-]{3,50}$";
        /// <summary>
        /// The lookaheads need at least one letter and one digit somewhere; the rest may be any
        /// characters, eight or more.
        /// </summary>
        public static string PASSWORD = @"^(?=.*[A-Za-z])(?=.*\d).{8,}$";
        public static string ACCOUNTNUMBERREGEX = @"^\d{12}$";
        /// <summary>
        /// Brackets and separators are optional, e.g. "(123) 456-7890" and "1234567890" both match.
        /// </summary>
        public static string PHONENUMBERREGEX = @"^\(?\d{3}\)?[-. ]?\d{3}[-. ]?\d{4}$";
        public static string ZIPCODEREGEX = @"^\d{5}(-\d{4})?$";
        public static string CVV_NUMBER_REGEX = @"^\d{3,4}$";
        public static string CC_HOLDERS_NAME = @"^[a-z A-Z]{1,25}$";
        public static string CC_NICK_NAME = @"^[a-zA-Z0-9\s]{4,25}$";
        public static string ROUTING_NUMBER = @"^\d{9}$";
        public static string ACCOUNT_NUMBER = @"^\d{1,17}$";
        public static string US_STATE_REGEX = "^(A[KLRZ]|C[AOT]|D[CE]|FL|GA|HI|I[ADLN]|K[SY]|LA|M[ADEINOST]|N[CDEHJMVY]|O[HKR]|PA|RI|S[CD]|T[NX]|UT|V[AT]|W[AIVY])$";
    }
}
