/*
 * Holds one customer account's contact, address and billing state. Its read-only properties are
 * recomputed from the stored fields on every read.
 */
using System;
using DRALEVIA.Mobile.Common;
using static DRALEVIA.Services.Client.Models.ContractAccountDetail;

namespace DRALEVIA.Mobile.Models
{
    public class CustomerAccountModel
    {
        public string EmailAddress { get; set; }
        public bool HasNickname => Nickname.HasValue();
        public string Nickname { get; set; }
        public string AccountNumber { get; set; }
        public bool IsDefaultAccount { get; set; }
        public string EsiId { get; set; }
        public bool IsActive { get; set; }
        public ServiceAddress ServiceAddress { get; set; }
        /// <summary>
        /// Calls ServiceAddress.ToString, so it throws NullReferenceException when ServiceAddress
        /// is null.
        /// </summary>
        public string FormattedServiceAddressString => ServiceAddress.ToString();
        public Address MailingAddress { get; set; }
        public DateTime? DueDate { get; set; }
        public decimal AmountDue { get; set; }
        public decimal PastDueAmount { get; set; }
        /// <summary>
        /// Past due only when DueDate is strictly before today's local date and AmountDue is above
        /// zero; PastDueAmount is not consulted. Example: due yesterday with 40.00 owed gives true,
        /// due today gives false, and a missing DueDate gives false.
        /// </summary>
        public bool IsPastDue
        {
            get
            {
                if (DueDate.HasValue && DueDate.Value < DateTime.Today)
                    return AmountDue > default(decimal);

                return false;
            }
        }
        public DateTime? DisconnectionDate { get; set; }
        public DunningLevelEnum? DunningLevel { get; set; }
        public AccountStatusEnum? AccountStatus { get; set; }

        /// <summary>
        /// A null DunningLevel compares unequal to both values, so it yields false.
        /// </summary>
        public bool IsAccountInDisconnectPath =>
            DunningLevel == DunningLevelEnum.FinalNotice || DunningLevel == DunningLevelEnum.DisconnectNotice;
    }

}
