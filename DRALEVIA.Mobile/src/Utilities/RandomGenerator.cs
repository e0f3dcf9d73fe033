/*
 * Produces random identifier strings: a 15-digit one from a cryptographic generator and a short
 * one from the non-cryptographic Random class.
 */
using System;
using System.Security.Cryptography;
using System.Text;

namespace DRALEVIA.Mobile.Utilities
{
    public static class RandomGenerator
    {
        public static string GetRandomTransactionIdentifier()
        {
            string identifierString = string.Empty;

            using (RNGCryptoServiceProvider random = new RNGCryptoServiceProvider())
            {
                var abyte = new byte[8];
                random.GetBytes(abyte);
                // "D15" left-pads to at least 15 digits and Substring keeps the first 15, so 42
                // becomes "000000000000042" and a 19-digit value keeps its leading 15 digits.
                identifierString = Math.Abs(BitConverter.ToInt64(abyte, 0)).ToString("D15").Substring(0, 15);
            }

            return identifierString;
        }

        public static string GetShortRandomNumber()
        {
            int minNumber = 0;
            int maxNumber = 9999;
            Random random = new Random();
            // The upper bound of Next is exclusive, so results run from "0" to "9998".
            string randomNumber = random.Next(minNumber, maxNumber).ToString();

            return randomNumber;
        }
    }
}
