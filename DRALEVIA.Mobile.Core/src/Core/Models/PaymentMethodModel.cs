/*
 * Describes one stored payment method for display and editing, with shared fields plus a card-only
 * group and a bank-only group. Read-only properties turn the nullable PaymentType and Expiration
 * into flags and text. They are recomputed on every read, so setting either of those two values
 * updates them at once.
 */
using System;
using DRALEVIA.Services.Client.Models;

namespace DRALEVIA.Mobile.Core.Models
{
    public class PaymentMethodModel
    {
        public PaymentMethodInformation.TenderEnum? Tender { get; set; }

        public PaymentMethodInformation.PaymentTypeEnum? PaymentType { get; set; }

        public string ProfileId { get; set; }

        public string HoldersName { get; set; }

        public string Nickname { get; set; }

        public string Description { get; set; }

        public string AccountId { get; set; }

        /// <summary>
        /// Empty when Expiration is null. Otherwise it gives the month as two digits, a slash, then
        /// the last two digits of the year: month 3 of a year ending in 27 gives "03/27".
        /// </summary>
        public string ExpirationText => !Expiration.HasValue ? string.Empty : Expiration.Value.ToString("MM/yy");

        public string DisplayAccountNumber { get; set; }

        #region Card fields

        public CardInformation.CardTypeEnum? CardType { get; set; }

        public DateTime? Expiration { get; set; }

        public string VerificationValue { get; set; }

        public string BillingPostalCode { get; set; }

        #endregion

        #region Bank fields

        public BankAccountInformation.BankAcountTypeEnum? BankAcountType { get; set; }

        public string RoutingNumber { get; set; }

        public string InternationalBankAccount { get; set; }

        public string BankCountryKey { get; set; }

        #endregion

        public string ChangeCategory { get; set; }

        public bool IsAutopayEnabled { get; set; }

        /// <summary>
        /// IsBank, IsCard and IsWallet are each false when PaymentType is null, so a method with no
        /// type matches none of them.
        /// </summary>
        public bool IsBank => PaymentType.HasValue && PaymentType.Value == PaymentMethodInformation.PaymentTypeEnum.Bank;

        public bool IsCard => PaymentType.HasValue && PaymentType.Value == PaymentMethodInformation.PaymentTypeEnum.Card;

        public bool IsWallet => PaymentType.HasValue && PaymentType.Value == PaymentMethodInformation.PaymentTypeEnum.Wallet;

        public bool CanDelete { get; set; }

        public bool ShowToolTip { get; set; }

        public string ExpiryDateText { get; set; }

        /// <summary>
        /// False when Expiration is null. Otherwise it is true once Expiration is earlier than
        /// DateTime.Now, comparing the full date and time rather than just the month.
        /// </summary>
        public bool IsPaymentMethodExpired => (Expiration != null) && ((Expiration < DateTime.Now) ? true : false);
    }
}
