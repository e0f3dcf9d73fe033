/*
 * Static helpers that turn payment amounts, account details and payment results into display text
 * for bill and payment screens. Amounts are split into an integer part and a two-digit cents part,
 * and both parts are rounded to two decimals first so they agree. The nickname helpers fall back
 * to the account type plus a short account suffix when no nickname is given. The two Convert
 * methods build one Xamarin.Forms FormattedString per payment by joining localized pieces from a
 * ContentDictionary with payment fields and showing the values in bold. Both Convert methods
 * return null for a null list.
 */
using System;
using System.Collections.Generic;
using Xamarin.Forms;
using DRALEVIA.Mobile.Common;
using DRALEVIA.Mobile.Core.Models;

namespace DRALEVIA.Mobile.ViewModels.Helpers
{
    public static class BillAndPaymentsHelper
    {
        /// <summary>
        /// Rounds to two decimals before flooring so the integer part agrees with
        /// GetAmountDecimalPartAsText: 2.999 rounds to 3.00 and gives "3" with cents "00", not "2".
        /// The minus sign comes from the unrounded amount and is placed in front of the absolute
        /// value.
        /// </summary>
        public static string GetAmountIntegerPartAsText(decimal amount)
        {
            var absAmount = Math.Abs(amount);
            var floorPart = Math.Floor(decimal.Round(absAmount, 2));
            return amount < decimal.Zero ? $"-{floorPart}" : $"{floorPart}";
        }

        /// <summary>
        /// Returns the cents as exactly two unsigned digits. Example: -12.345 becomes 12.34 under
        /// decimal.Round's default to-even midpoint rule, minus floor 12 leaves 0.34, times 100 is
        /// 34, giving "34". An amount of 5.07 gives 7, which is padded to "07", and a whole amount
        /// gives "00".
        /// </summary>
        public static string GetAmountDecimalPartAsText(decimal amount)
        {
            amount = decimal.Round(Math.Abs(amount), 2);
            var floorPart = Math.Floor(amount);

            var decimalPart = amount - floorPart;
            decimalPart = decimal.Round(decimalPart, 2); //need to deal with decimalPart like 0.99999999999999999998; without it result will be '99'
            var hundredth = decimalPart * 100m;
            decimal tenDelta = 10;
            // Rounding to two places caps hundredth at 99, so padding values below 10 makes the
            // result always two characters.
            var isOneDigit = hundredth < tenDelta;

            var result = $"{Convert.ToInt32(hundredth)}";
            if (isOneDigit)
            {
                result = "0" + result;
            }

            return result;
        }

        /// <summary>
        /// A blank or whitespace-only nickname is replaced by the card type, a space and the suffix
        /// that LastFourFromToken returns for the token; any other nickname is returned trimmed.
        /// The token is read only when the nickname is blank.
        /// </summary>
        public static string GetDefaultNickNameForCardIfEmpty(string nickName, string cardType, string ccToken)
        {
            return string.IsNullOrWhiteSpace(nickName) ? $"{cardType} {ccToken.LastFourFromToken()}" : nickName.Trim();
        }

        /// <summary>
        /// Same fallback for bank accounts: "Checking" with account number 123456789 gives
        /// "Checking 6789", and an account number of four characters or fewer is used whole. accNum
        /// is read only when the nickname is blank, and it must then be non-null.
        /// </summary>
        public static string GetDefaultNickNameForBankIfEmpty(string nickName, string accountType, string accNum)
        {
            return string.IsNullOrWhiteSpace(nickName)
                       ? $"{accountType} {(accNum.Length <= 4 ? accNum : accNum.Substring(accNum.Length - 4))}"
                       : nickName.Trim();
        }

        /// <summary>
        /// Extension method that returns one FormattedString per payment, in list order; a null
        /// list gives null rather than an empty list. All wording comes from ContentDictionary
        /// keys, and the payment fields supply only the values.
        /// </summary>
        public static List<FormattedString> ConvertPaymentResultInfo(this List<PaymentResultInfo> payments, ContentDictionary CurrentItem)
        {
            if (payments == null)
            {
                return null;
            }

            var result = new List<FormattedString>();

            foreach (var payment in payments)
            {
                var mediumLabelSize = Device.GetNamedSize(NamedSize.Medium, typeof(Label));
                var smallLabelSize = Device.GetNamedSize(NamedSize.Small, typeof(Label));
                var formattedString = new FormattedString();
                //need to add "\\" because 'payment.Confirmation' shows with "D" and only after "\\"
                if (!payment.IsFailed())
                {
            
                    // A successful result starts with the bold confirmation text, then a
                    // blank-line span that separates it from the sentence below.
                    formattedString.Spans.Add(new Span
                    {
                        Text = CurrentItem["LabelConfirmationNumber"] + 
                               payment.Confirmation.Replace(@"\", string.Empty) + "\n",
                        FontAttributes = FontAttributes.Bold,
                        FontSize = smallLabelSize
                    });
                    formattedString.Spans.Add(new Span { Text =string.Empty + "\n" });

                    // Builds one sentence from alternating dictionary pieces and bold values:
                    // amount, date, payment method title and account. The "F" format shows 25.5 as
                    // 25.50, and the date uses the current culture's short date pattern.
                    formattedString.Spans.Add(new Span { Text = CurrentItem["MessageYouPaid"], FontSize = smallLabelSize });
                    formattedString.Spans.Add(new Span { Text = CurrentItem["SuccessDollarText"], FontAttributes = FontAttributes.Bold, FontSize = smallLabelSize });
                    formattedString.Spans.Add(new Span { Text = payment.Amount.ToString("F"), FontAttributes = FontAttributes.Bold, FontSize = smallLabelSize });
                    formattedString.Spans.Add(new Span { Text = CurrentItem["SuccessOnText"], FontSize = smallLabelSize });
                    formattedString.Spans.Add(new Span { Text = payment.PaymentDate.ToShortDateString() + "\n", FontAttributes = FontAttributes.Bold, FontSize = smallLabelSize });
                    formattedString.Spans.Add(new Span { Text = CurrentItem["SuccessWithPaymentMethodText"], FontSize = smallLabelSize });
                    formattedString.Spans.Add(new Span { Text = payment.CardTitle + "\n", FontAttributes = FontAttributes.Bold, FontSize = smallLabelSize });
                    formattedString.Spans.Add(new Span { Text = CurrentItem["SuccessToText"], FontSize = smallLabelSize });
                    formattedString.Spans.Add(new Span { Text = CurrentItem["SuccessAccountNumberText"] + payment.Account, FontAttributes = FontAttributes.Bold, FontSize = smallLabelSize });
                }
                else
                {
                    // A declined payment gets a bold heading, a blank line, a sentence naming the
                    // amount and card, and then the call-for-help text. The dollar sign here is a
                    // literal, not a dictionary entry.
                    formattedString.Spans.Add(new Span
                    {
                        Text = CurrentItem["LabelPaymentDeclined"] + "\n",
                        FontAttributes = FontAttributes.Bold,
                        FontSize = smallLabelSize
                    });

                    formattedString.Spans.Add(new Span { Text =string.Empty + "\n", FontSize = smallLabelSize});
                    formattedString.Spans.Add(new Span { Text = CurrentItem["ErrorYourPaymentOf"], FontSize = smallLabelSize });
                    formattedString.Spans.Add(new Span { Text = "$", FontAttributes = FontAttributes.Bold, FontSize = smallLabelSize });
                    formattedString.Spans.Add(new Span { Text = payment.Amount.ToString("F"), FontAttributes = FontAttributes.Bold, FontSize = smallLabelSize });
                    formattedString.Spans.Add(new Span { Text = CurrentItem["ErrorFrom"], FontSize = smallLabelSize });
                    formattedString.Spans.Add(new Span { Text = payment.CardTitle, FontAttributes = FontAttributes.Bold, FontSize = smallLabelSize });
                    formattedString.Spans.Add(new Span { Text = CurrentItem["ErrorWasDeclined"] + "\n", FontSize = smallLabelSize });
                    formattedString.Spans.Add(new Span { Text = CurrentItem["ErrorPleaseCallDRALEVIA"], FontSize = smallLabelSize });
                    // Colouring runs after all spans are added, so every span of the declined
                    // message is shown in the same red, the blank line included.
                    var colorRed = Color.FromHex("#E72929");
                    foreach (var span in formattedString.Spans)
                    {
                        span.ForegroundColor = colorRed;
                    }
                }

                result.Add(formattedString);
            }

            return result;
        }

        /// <summary>
        /// Plain static method, not an extension, with the same rule that null input gives null.
        /// Each entry reads: payment-of text, dollar label, bold amount, submitted-with text, bold
        /// display account number, a blank line, then the continue message. No colour is applied.
        /// </summary>
        public static List<FormattedString> ConvertPaymentInfo(List<PaymentInfo> payments, ContentDictionary CurrentItem )
        {
            if (payments == null)
            {
                return null;
            }

            var result = new List<FormattedString>();
            foreach (var payment in payments)
            {
                var mediumLabelSize = Device.GetNamedSize(NamedSize.Medium, typeof(Label));
                var smallLabelSize = Device.GetNamedSize(NamedSize.Small, typeof(Label));
                var formattedString = new FormattedString();

                formattedString.Spans.Add(new Span { Text = CurrentItem["MessagePaymentOf"], FontSize = smallLabelSize });
                formattedString.Spans.Add(new Span { Text = CurrentItem["LabelDollar"], FontAttributes = FontAttributes.Bold, FontSize = smallLabelSize });
                formattedString.Spans.Add(new Span { Text = payment.Amount.ToString("F"), FontAttributes = FontAttributes.Bold, FontSize = smallLabelSize });
                formattedString.Spans.Add(new Span { Text = CurrentItem["MessageSubmittedPaymentMethod"], FontSize = smallLabelSize });
                formattedString.Spans.Add(new Span { Text = payment.DisplayAccNumber + "\n\n", FontAttributes = FontAttributes.Bold, FontSize = smallLabelSize });
                formattedString.Spans.Add(new Span { Text = CurrentItem["MessageContinueDuplicateMethod"], FontSize = smallLabelSize });
                result.Add(formattedString);
            }

            return result;
        }
    }
}
