/*
 * Describes one payment and turns its nullable Status, PaymentMedium and PaymentMethod enums into
 * boolean flags and a text description. Each flag checks HasValue first, so a missing enum makes
 * that flag false rather than throwing. The medium flags build on each other: IsApple requires
 * IsWallet, and IsBank is true only when card, wallet and rewards are all false.
 * PaymentMethodDescription tests them in that same order. OperationDate and OperationAmount expose
 * PostingDate and Amount for IHistoryDataItem.
 */
using System;
using System.Collections.Generic;
using DRALEVIA.Mobile.Common;
using DRALEVIA.Mobile.Core.DataServices;
using static DRALEVIA.Services.Client.Models.PaymentData;

namespace DRALEVIA.Mobile.Models
{
    public class PaymentHistoryModel : IHistoryDataItem
    {
        public DateTime? PostingDate { get; set; }
        public double? Amount { get; set; }
        public string ContractAccountNumber { get; set; }
        public string ProfileId { get; set; }
        public string DisplayAccountNumber { get; set; }
        public string ConfirmationId { get; set; }
        public StatusEnum? Status { get; set; }
        public PaymentMediumEnum? PaymentMedium { get; set; }
        public PaymentMethodEnum? PaymentMethod { get; set; }
        /// <summary>
        /// Only the method value Z1 counts as auto-pay; a null method gives false.
        /// </summary>
        public bool IsAutoPay
        {
            get
            {
                if (PaymentMethod.HasValue)
                    return PaymentMethod.Value == PaymentMethodEnum.Z1;
                return false;
            }
        }
        /// <summary>
        /// Each status flag tests one StatusEnum value, so at most one of the five can be true, and
        /// all are false when Status is null.
        /// </summary>
        public bool HasPaymentScheduled
        {
            get
            {
                if (Status.HasValue)
                    return Status.Value == StatusEnum.SCHEDULED;
                return false;
            }
        }
        public bool HasPaymentCancelled
        {
            get
            {
                if (Status.HasValue)
                    return Status.Value == StatusEnum.CANCELLED;
                return false;
            }
        }
        public bool HasPaymentReceived
        {
            get
            {
                if (Status.HasValue)
                    return Status.Value == StatusEnum.RECEIVED;
                return false;
            }
        }
        public bool HasPendingPayment
        {
            get
            {
                if (Status.HasValue)
                    return Status.Value == StatusEnum.PENDING;
                return false;
            }
        }
        public bool HasUnknownPayment
        {
            get
            {
                if (Status.HasValue)
                    return Status.Value == StatusEnum.UNKNOWN;
                return false;
            }
        }
        public DateTime? OperationDate { get => PostingDate; }
        public bool IsExpanded { get; set; }
        /// <summary>
        /// After the HasValue check, GetValueOrDefault returns the stored value, just as Value
        /// would.
        /// </summary>
        public bool IsCard
        {
            get
            {
                if (PaymentMedium.HasValue)
                    return PaymentMedium.GetValueOrDefault() == PaymentMediumEnum.CC;

                return false;
            }
        }
        /// <summary>
        /// Either APPLEPAY or GPAY counts as a wallet.
        /// </summary>
        public bool IsWallet
        {
            get
            {
                if (PaymentMedium.HasValue)
                    return PaymentMedium.GetValueOrDefault() == PaymentMediumEnum.APPLEPAY ||
                        PaymentMedium.GetValueOrDefault() == PaymentMediumEnum.GPAY;

                return false;
            }
        }
        public bool IsApple
        {
            get
            {
                if (IsWallet)
                {
                    return PaymentMedium.GetValueOrDefault() == PaymentMediumEnum.APPLEPAY;
                }
                return false;
            }
        }
        public bool IsRewards
        {
            get
            {
                if (PaymentMedium.HasValue)
                    return PaymentMedium.GetValueOrDefault() == PaymentMediumEnum.EMPOWERREWARD;

                return false;
            }
        }
        /// <summary>
        /// Derived by exclusion, so a null PaymentMedium, or any medium other than CC, APPLEPAY,
        /// GPAY and EMPOWERREWARD, reports a bank payment.
        /// </summary>
        public bool IsBank
        {
            get
            {
                return !IsCard && !IsWallet && !IsRewards;
            }
        }
        public string PaymentMethodDescription
        {
            get
            {
                // Trims asterisks from both ends only, e.g. "****1234" becomes "1234". It runs
                // before the branch, and a null DisplayAccountNumber gives null digits.
                var digits = DisplayAccountNumber?.Trim(new char[] { '*' });
                // Card is checked before wallet and rewards. Example: medium CC with
                // DisplayAccountNumber "****1234" gives "Card ending in 1234". With a null number,
                // the concatenation treats null as empty and gives "Card ending in ".
                if (IsCard)
                {
                    return "Card ending in " + digits;
                }
                else if (IsWallet)
                {
                    // The wallet text comes from the GetStringValue extension on the medium, not
                    // from DisplayAccountNumber.
                    return PaymentMedium.GetStringValue();
                }
                else if (IsRewards)
                {
                    return "Rewards";
                }
                else
                {
                    // Reached for any medium the flags classify as bank, including a null
                    // PaymentMedium.
                    return "Account ending in " + digits;
                }
            }
        }
        public double? OperationAmount { get => Amount; }
        public int ItemPosition { get; set; }
    }
}
