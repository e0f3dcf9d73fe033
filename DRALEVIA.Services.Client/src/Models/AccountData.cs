using System;
using System.Linq;
using System.Text;
using System.Collections.Generic;
using System.Runtime.Serialization;
using Newtonsoft.Json;

namespace DRALEVIA.Services.Client.Models
{
    /// <summary>
    /// Account Data
    /// </summary>
    [DataContract]
        public class AccountData : IEquatable<AccountData>
    { 
        /// <summary>
        /// Initializes a new instance of the <see cref="AccountData" /> class.
        /// </summary>
        /// <param name="AccountDetail">Collection of Account Details.</param>
        /// <param name="ContractAccountNumber">Account number associated with Invoice.</param>
        /// <param name="DueDate">Date when payment is expected for Invoice..</param>
        /// <param name="AmountDue">Account&#x27;s amount due..</param>
        /// <param name="AccountNickname">Account Nickname.</param>
        /// <param name="PaperlessBillingEnabled">PaperlessBillingEnabled.</param>
        /// <param name="RecurringPaymentsEnabled">RecurringPaymentsEnabled.</param>
        /// <param name="IsSaverBill">IsSaverBill.</param>
        /// <param name="IsStandardAddress">True if service address is standadized false otherwise.</param>
        /// <param name="ServiceAddress">ServiceAddress.</param>
        public AccountData(List<AccountDetail> AccountDetail = default(List<AccountDetail>), string ContractAccountNumber = default(string), DateTime? DueDate = default(DateTime?), double? AmountDue = default(double?), string AccountNickname = default(string), bool? PaperlessBillingEnabled = default(bool?), bool? RecurringPaymentsEnabled = default(bool?), bool? IsSaverBill = default(bool?), bool? IsStandardAddress = default(bool?), Address ServiceAddress = default(Address))
        {
            // Every argument is optional and none is checked, so new AccountData() leaves every
            // field null. The list and the address are stored by reference, not copied. Later
            // edits the caller makes to them show up here, in Equals and in ToJson.
            this.AccountDetail = AccountDetail;
            this.ContractAccountNumber = ContractAccountNumber;
            this.DueDate = DueDate;
            this.AmountDue = AmountDue;
            this.AccountNickname = AccountNickname;
            this.PaperlessBillingEnabled = PaperlessBillingEnabled;
            this.RecurringPaymentsEnabled = RecurringPaymentsEnabled;
            this.IsSaverBill = IsSaverBill;
            this.IsStandardAddress = IsStandardAddress;
            this.ServiceAddress = ServiceAddress;
        }
        
        /// <summary>
        /// Collection of Account Details
        /// </summary>
        /// <value>Collection of Account Details</value>
        [DataMember(Name="AccountDetail", EmitDefaultValue=false)]
        public List<AccountDetail> AccountDetail { get; set; }

        /// <summary>
        /// Account number associated with Invoice.
        /// </summary>
        /// <value>Account number associated with Invoice.</value>
        [DataMember(Name="ContractAccountNumber", EmitDefaultValue=false)]
        public string ContractAccountNumber { get; set; }

        /// <summary>
        /// Date when payment is expected for Invoice.
        /// </summary>
        /// <value>Date when payment is expected for Invoice.</value>
        [DataMember(Name="DueDate", EmitDefaultValue=false)]
        public DateTime? DueDate { get; set; }

        /// <summary>
        /// Account&#x27;s amount due.
        /// </summary>
        /// <value>Account&#x27;s amount due.</value>
        [DataMember(Name="AmountDue", EmitDefaultValue=false)]
        public double? AmountDue { get; set; }

        /// <summary>
        /// Account Nickname
        /// </summary>
        /// <value>Account Nickname</value>
        [DataMember(Name="AccountNickname", EmitDefaultValue=false)]
        public string AccountNickname { get; set; }

        /// <summary>
        /// Gets or Sets PaperlessBillingEnabled
        /// </summary>
        [DataMember(Name="PaperlessBillingEnabled", EmitDefaultValue=false)]
        public bool? PaperlessBillingEnabled { get; set; }

        /// <summary>
        /// Gets or Sets RecurringPaymentsEnabled
        /// </summary>
        [DataMember(Name="RecurringPaymentsEnabled", EmitDefaultValue=false)]
        public bool? RecurringPaymentsEnabled { get; set; }

        /// <summary>
        /// Gets or Sets IsSaverBill
        /// </summary>
        [DataMember(Name="IsSaverBill", EmitDefaultValue=false)]
        public bool? IsSaverBill { get; set; }

        /// <summary>
        /// True if service address is standadized false otherwise
        /// </summary>
        /// <value>True if service address is standadized false otherwise</value>
        [DataMember(Name="IsStandardAddress", EmitDefaultValue=false)]
        public bool? IsStandardAddress { get; set; }

        /// <summary>
        /// Gets or Sets ServiceAddress
        /// </summary>
        [DataMember(Name="ServiceAddress", EmitDefaultValue=false)]
        public Address ServiceAddress { get; set; }
        /// <summary>
        /// Returns the string presentation of the object
        /// </summary>
        /// <returns>String presentation of the object</returns>
        public override string ToString()
        {
            // A null field appends nothing, so its label is followed by an empty value. DueDate
            // and AmountDue are formatted with the current culture.
            var sb = new StringBuilder();
            sb.Append("class AccountData {\n");
            // Appending a List writes its type name, not its entries.
            sb.Append("  AccountDetail: ").Append(AccountDetail).Append("\n");
            sb.Append("  ContractAccountNumber: ").Append(ContractAccountNumber).Append("\n");
            sb.Append("  DueDate: ").Append(DueDate).Append("\n");
            sb.Append("  AmountDue: ").Append(AmountDue).Append("\n");
            sb.Append("  AccountNickname: ").Append(AccountNickname).Append("\n");
            sb.Append("  PaperlessBillingEnabled: ").Append(PaperlessBillingEnabled).Append("\n");
            sb.Append("  RecurringPaymentsEnabled: ").Append(RecurringPaymentsEnabled).Append("\n");
            sb.Append("  IsSaverBill: ").Append(IsSaverBill).Append("\n");
            sb.Append("  IsStandardAddress: ").Append(IsStandardAddress).Append("\n");
            sb.Append("  ServiceAddress: ").Append(ServiceAddress).Append("\n");
            sb.Append("}\n");
            return sb.ToString();
        }
  
        /// <summary>
        /// Returns the JSON string presentation of the object
        /// </summary>
        /// <returns>JSON string presentation of the object</returns>
        public string ToJson()
        {
            // With [DataContract], Newtonsoft.Json writes only the [DataMember] properties, under
            // the given names. EmitDefaultValue=false drops null properties, so an instance with
            // every field null serializes to "{}".
            return JsonConvert.SerializeObject(this, Formatting.Indented);
        }

        /// <summary>
        /// Returns true if objects are equal
        /// </summary>
        /// <param name="input">Object to be compared</param>
        /// <returns>Boolean</returns>
        public override bool Equals(object input)
        {
            // The "as" cast yields null for null or for any other type, and the typed overload
            // turns that into false.
            return this.Equals(input as AccountData);
        }

        /// <summary>
        /// Returns true if AccountData instances are equal
        /// </summary>
        /// <param name="input">Instance of AccountData to be compared</param>
        /// <returns>Boolean</returns>
        public bool Equals(AccountData input)
        {
            // This instance is never null, so a null argument can only be unequal.
            if (input == null)
                return false;

            // A field pair matches when both sides are null or both hold equal values; null
            // against a value never matches. AccountDetail must be the same list or hold equal
            // entries in the same order. Two empty lists match, but null against an empty list
            // does not. AmountDue uses double.Equals, so NaN matches NaN even though == says it
            // does not. DueDate compares ticks only and ignores DateTimeKind. The chain stops at
            // the first field that differs.
            return 
                (
                    this.AccountDetail == input.AccountDetail ||
                    this.AccountDetail != null &&
                    input.AccountDetail != null &&
                    this.AccountDetail.SequenceEqual(input.AccountDetail)
                ) && 
                (
                    this.ContractAccountNumber == input.ContractAccountNumber ||
                    (this.ContractAccountNumber != null &&
                    this.ContractAccountNumber.Equals(input.ContractAccountNumber))
                ) && 
                (
                    this.DueDate == input.DueDate ||
                    (this.DueDate != null &&
                    this.DueDate.Equals(input.DueDate))
                ) && 
                (
                    this.AmountDue == input.AmountDue ||
                    (this.AmountDue != null &&
                    this.AmountDue.Equals(input.AmountDue))
                ) && 
                (
                    this.AccountNickname == input.AccountNickname ||
                    (this.AccountNickname != null &&
                    this.AccountNickname.Equals(input.AccountNickname))
                ) && 
                (
                    this.PaperlessBillingEnabled == input.PaperlessBillingEnabled ||
                    (this.PaperlessBillingEnabled != null &&
                    this.PaperlessBillingEnabled.Equals(input.PaperlessBillingEnabled))
                ) && 
                (
                    this.RecurringPaymentsEnabled == input.RecurringPaymentsEnabled ||
                    (this.RecurringPaymentsEnabled != null &&
                    this.RecurringPaymentsEnabled.Equals(input.RecurringPaymentsEnabled))
                ) && 
                (
                    this.IsSaverBill == input.IsSaverBill ||
                    (this.IsSaverBill != null &&
                    this.IsSaverBill.Equals(input.IsSaverBill))
                ) && 
                (
                    this.IsStandardAddress == input.IsStandardAddress ||
                    (this.IsStandardAddress != null &&
                    this.IsStandardAddress.Equals(input.IsStandardAddress))
                ) && 
                (
                    this.ServiceAddress == input.ServiceAddress ||
                    (this.ServiceAddress != null &&
                    this.ServiceAddress.Equals(input.ServiceAddress))
                );
        }

        /// <summary>
        /// Gets the hash code
        /// </summary>
        /// <returns>Hash code</returns>
        public override int GetHashCode()
        {
            unchecked // Overflow is fine, just wrap
            {
                // Seed 41, and each non-null field folds in as hash * 59 + fieldHash. With every
                // field null the result is 41. With only IsSaverBill = true it is 41 * 59 + 1 =
                // 2420, and with false it is 2419, so false and null hash differently.
                int hashCode = 41;
                if (this.AccountDetail != null)
                    hashCode = hashCode * 59 + this.AccountDetail.Aggregate(41, (h, d) => h * 59 + (d != null ? d.GetHashCode() : 0));
                if (this.ContractAccountNumber != null)
                    hashCode = hashCode * 59 + this.ContractAccountNumber.GetHashCode();
                if (this.DueDate != null)
                    hashCode = hashCode * 59 + this.DueDate.GetHashCode();
                if (this.AmountDue != null)
                    hashCode = hashCode * 59 + this.AmountDue.GetHashCode();
                if (this.AccountNickname != null)
                    hashCode = hashCode * 59 + this.AccountNickname.GetHashCode();
                if (this.PaperlessBillingEnabled != null)
                    hashCode = hashCode * 59 + this.PaperlessBillingEnabled.GetHashCode();
                if (this.RecurringPaymentsEnabled != null)
                    hashCode = hashCode * 59 + this.RecurringPaymentsEnabled.GetHashCode();
                if (this.IsSaverBill != null)
                    hashCode = hashCode * 59 + this.IsSaverBill.GetHashCode();
                if (this.IsStandardAddress != null)
                    hashCode = hashCode * 59 + this.IsStandardAddress.GetHashCode();
                if (this.ServiceAddress != null)
                    hashCode = hashCode * 59 + this.ServiceAddress.GetHashCode();
                // The value depends on the order fields are folded in, so moving a line changes
                // every hash.
                return hashCode;
            }
        }

    }
}
