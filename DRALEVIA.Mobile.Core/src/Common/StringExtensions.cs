/*
 * Display and parsing helpers for money amounts, card and bank numbers, due dates and product
 * names, plus a Luhn check for card digits. An amount is shown as two parts: GetInteger gives the
 * whole part and GetFraction gives a dot and the cents, and both round to two places first.
 * LastFour, MaskNumber and the tag cleanup all build on Right or plain substring work.
 */
using System;
using System.Linq;
using System.Text.RegularExpressions;

namespace DRALEVIA.Mobile.Common
{
    public static class StringExtensions
    {
        /// <summary>
        /// Whitespace-only text counts as missing, so "   " returns defaultValue.
        /// </summary>
        public static string GetValueOrDefault(this string value, string defaultValue)
        {
            if (string.IsNullOrWhiteSpace(value))
            {
                return defaultValue;
            }

            return value;
        }

        public static bool HasValue(this string value)
        {
            return !string.IsNullOrWhiteSpace(value);
        }

        /// <summary>
        /// Lowercases the text and drops its first and last characters, e.g. "{AB-CD}" gives
        /// "ab-cd". The value needs at least two characters for the Substring call.
        /// </summary>
        public static string ParseGuid(this string value)
        {
            if (value.HasValue())
            {
                return value.ToLower().Substring(1, value.Length - 2);
            }

            return string.Empty;
        }
        /// <summary>
        /// Rounds to cents as GetFraction does, then truncates toward zero, e.g. -2.7 gives "-2" and
        /// 12.996 gives "13". Formatting follows the current culture.
        /// </summary>
        public static string GetInteger(this decimal amount)
        {
            return Math.Truncate(Math.Round(amount, 2, MidpointRounding.AwayFromZero)).ToString();
        }

        /// <summary>
        /// "F" formats with the culture's number of decimal digits, e.g. 3.1 gives "3.10" and so
        /// ".10". When the culture's separator is a comma there is no '.', the split yields one
        /// part, and the result is ".00".
        /// </summary>
        public static string GetFraction(this decimal amount)
        {
            var amountAsArround = amount.ToString("F");
            var arrAmount = amountAsArround.Split('.');
            if (arrAmount != null && arrAmount.Length == 2)
                return "." + arrAmount[1];

            return ".00";
        }

        /// <summary>
        /// Parses with the current culture. Null or unparseable input returns 0.
        /// </summary>
        public static decimal ToDecimal(this string number)
        {
            var isValid = decimal.TryParse(number, out decimal value);
            if (isValid)
            {
                return value;
            }
            return 0.00M;
        }

        /// <summary>
        /// A token ending in "0000" loses those four zeros first, e.g. "123456780000" gives "5678".
        /// A null token gives "" because Right is checked before Length.
        /// </summary>
        public static string LastFour(this string token)
        {
            if (token.Right(4) == "0000" && token.Length > 4)
            {
                return token.Substring(0, token.Length - 4).Right(4);
            }

            return token.Right(4);
        }

        /// <summary>
        /// Returns the four characters that end four places from the end, e.g. "1111222233334444"
        /// gives "3333". Text of eight characters or fewer comes back unchanged.
        /// </summary>
        public static string LastFourFromToken(this string str)
        {
            if (str.Length > 8)
            {
                return str.Substring(str.Length - 8, 4);
            }

            return str;
        }
        /// <summary>
        /// Splitting on single spaces keeps runs of spaces as empty words, so "hELLO  wORLD" gives
        /// "Hello  World".
        /// </summary>
        public static string TitleCaseString(this string s)
        {
            if (s == null) return s;

            string[] words = s.Split(' ');
            for (int i = 0; i < words.Length; i++)
            {
                if (words[i].Length == 0) continue;

                char firstChar = char.ToUpper(words[i][0]);
                string rest = "";
                if (words[i].Length > 1)
                {
                    rest = words[i].Substring(1).ToLower();
                }
                words[i] = firstChar + rest;
            }
            return string.Join(" ", words);
        }

        /// <summary>
        /// Reverses the digits and turns each into its value (48 is '0'). Every second digit from
        /// the right is doubled, less 9 when over 9, and the sum must be a multiple of 10, e.g.
        /// "79927398713" passes. An empty string sums to 0 and returns true.
        /// </summary>
        public static bool Luhn(this string digits)
        {
            if (digits.All(char.IsDigit))
            {
                return digits.Reverse()
                        .Select(c => c - 48)
                        .Select((thisNum, i) => i % 2 == 0
                            ? thisNum
                            : ((thisNum *= 2) > 9 ? thisNum - 9 : thisNum)).Sum() % 10 == 0;
            }

            return false;
        }

        /// <summary>
        /// Keeps the last characters and stars out the rest to the original length, e.g.
        /// ("1234567890", 4) gives "******7890". Null, empty or too-short input comes back as is.
        /// </summary>
        public static string MaskNumber(this string number, int last)
        {
            if (string.IsNullOrEmpty(number) == false &&
                number.Length >= last)
            {
                return number.Substring(number.Length - last).PadLeft(number.Length, '*');
            }

            return number;
        }

        /// <summary>
        /// Puts a space after every four characters and trims the final one, e.g.
        /// "4111111111111111" gives "4111 1111 1111 1111".
        /// </summary>
        public static string FormatCard(this string number)
        {
            return Regex.Replace(number, ".{4}", "$0 ").TrimEnd();
        }

        /// <summary>
        /// Always writes eight stars whatever the account length, and needs at least four
        /// characters.
        /// </summary>
        public static string FormatBankAccountNumber(this string number)
        {
            return "********" + number.Substring(number.Length - 4);
        }

        /// <summary>
        /// Uses the full culture month name and a two-digit day, e.g. March 3 gives "March 03rd".
        /// </summary>
        public static string FormatDueDate(this DateTime date)
        {
            return string.Format("{0:MMMM} {0:dd}{1}", date, date.GetDateSuffix());
        }

        /// <summary>
        /// 11, 12 and 13 get "th", while 21, 22 and 23 get "st", "nd" and "rd".
        /// </summary>
        public static string GetDateSuffix(this DateTime date)
        {
            if (date.Day % 10 == 1 && date.Day != 11)
            {
                return "st";
            }

            if (date.Day % 10 == 2 && date.Day != 12)
            {
                return "nd";
            }

            if (date.Day % 10 == 3 && date.Day != 13)
            {
                return "rd";
            }

            return "th";
        }
        public static string Right(this string sValue, int iMaxLength)
        {
            if (string.IsNullOrEmpty(sValue))
            {
                sValue = string.Empty;
            }
            else if (sValue.Length > iMaxLength)
            {
                sValue = sValue.Substring(sValue.Length - iMaxLength, iMaxLength);
            }

            return sValue;
        }

        /// <summary>
        /// Only the first matching marker kind is swapped for its symbol. The regex then strips
        /// every tag but keeps the text inside, so "A&lt;sup&gt;TM&lt;/sup&gt;
        /// B&lt;sup&gt;SM&lt;/sup&gt;" gives "A™ BSM".
        /// </summary>
        public static string FormatProductName(this string productName)
        {
            if (productName.Contains("<sup>TM</sup>"))
            {
                productName = productName.Replace("<sup>TM</sup>", "\u2122");
            }
            else if (productName.Contains("<sup>SM</sup>"))
            {
                productName = productName.Replace("<sup>SM</sup>", "\u2120");
            } else if (productName.Contains("<sup>&reg;</sup>"))
            {
                productName = productName.Replace("<sup>&reg;</sup>", "\u00AE");
            }

            return Regex.Replace(productName, "<[^>]*>", string.Empty, RegexOptions.IgnoreCase);
        }
    }
}
