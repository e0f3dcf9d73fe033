using System;
using System.Linq;
using System.Text;
using System.Collections.Generic;
using System.Runtime.Serialization;
using Newtonsoft.Json;

namespace DRALEVIA.Services.Client.Models
{
    /// <summary>
    /// Information about a specific account
    /// </summary>
    [DataContract]
        public class AccountDetail : IEquatable<AccountDetail>
    { 
        /// <summary>
        /// Initializes a new instance of the <see cref="AccountDetail" /> class.
        /// </summary>
        /// <param name="ContractAccountNumber">Account associated with contract.</param>
        /// <param name="ContractID">unique contract identifier.</param>
        /// <param name="EsiId">Electric service indentifier.</param>
        /// <param name="EsiDescription">Describes whether it is Residential or Commercial plan..</param>
        /// <param name="Deposit">Deposits held by DRALEVIA Energy..</param>
        /// <param name="EarlyCancelFee">Penalty amount for canceling contract..</param>
        /// <param name="PlanId">Unique plan identifier.</param>
        /// <param name="PlanDescription">Description of plan.</param>
        /// <param name="PlanDuration">Plan&#x27;s monthly charge..</param>
        /// <param name="PlanTerm">Plan&#x27;s rate..</param>
        /// <param name="ContractEnd">Contract end date..</param>
        /// <param name="Documents">Collection of Information Documents.</param>
        public AccountDetail(string ContractAccountNumber = default(string), string ContractID = default(string), string EsiId = default(string), string EsiDescription = default(string), string Deposit = default(string), string EarlyCancelFee = default(string), string PlanId = default(string), string PlanDescription = default(string), string PlanDuration = default(string), string PlanTerm = default(string), DateTime? ContractEnd = default(DateTime?), List<InformationalDocument> Documents = default(List<InformationalDocument>))
        {
            // All arguments default to null and none is validated. Documents is kept by reference,
            // so later changes to the caller's list are seen by Equals, ToString and ToJson.
            this.ContractAccountNumber = ContractAccountNumber;
            this.ContractID = ContractID;
            this.EsiId = EsiId;
            this.EsiDescription = EsiDescription;
            this.Deposit = Deposit;
            this.EarlyCancelFee = EarlyCancelFee;
            this.PlanId = PlanId;
            this.PlanDescription = PlanDescription;
            this.PlanDuration = PlanDuration;
            this.PlanTerm = PlanTerm;
            this.ContractEnd = ContractEnd;
            this.Documents = Documents;
        }
        
        /// <summary>
        /// Account associated with contract
        /// </summary>
        /// <value>Account associated with contract</value>
        [DataMember(Name="ContractAccountNumber", EmitDefaultValue=false)]
        public string ContractAccountNumber { get; set; }

        /// <summary>
        /// unique contract identifier
        /// </summary>
        /// <value>unique contract identifier</value>
        [DataMember(Name="ContractID", EmitDefaultValue=false)]
        public string ContractID { get; set; }

        /// <summary>
        /// Electric service indentifier
        /// </summary>
        /// <value>Electric service indentifier</value>
        [DataMember(Name="EsiId", EmitDefaultValue=false)]
        public string EsiId { get; set; }

        /// <summary>
        /// Describes whether it is Residential or Commercial plan.
        /// </summary>
        /// <value>Describes whether it is Residential or Commercial plan.</value>
        [DataMember(Name="EsiDescription", EmitDefaultValue=false)]
        public string EsiDescription { get; set; }

        /// <summary>
        /// Deposits held by DRALEVIA Energy.
        /// </summary>
        /// <value>Deposits held by DRALEVIA Energy.</value>
        [DataMember(Name="Deposit", EmitDefaultValue=false)]
        public string Deposit { get; set; }

        /// <summary>
        /// Penalty amount for canceling contract.
        /// </summary>
        /// <value>Penalty amount for canceling contract.</value>
        [DataMember(Name="EarlyCancelFee", EmitDefaultValue=false)]
        public string EarlyCancelFee { get; set; }

        /// <summary>
        /// Unique plan identifier
        /// </summary>
        /// <value>Unique plan identifier</value>
        [DataMember(Name="PlanId", EmitDefaultValue=false)]
        public string PlanId { get; set; }

        /// <summary>
        /// Description of plan
        /// </summary>
        /// <value>Description of plan</value>
        [DataMember(Name="PlanDescription", EmitDefaultValue=false)]
        public string PlanDescription { get; set; }

        /// <summary>
        /// Plan&#x27;s monthly charge.
        /// </summary>
        /// <value>Plan&#x27;s monthly charge.</value>
        [DataMember(Name="PlanDuration", EmitDefaultValue=false)]
        public string PlanDuration { get; set; }

        /// <summary>
        /// Plan&#x27;s rate.
        /// </summary>
        /// <value>Plan&#x27;s rate.</value>
        [DataMember(Name="PlanTerm", EmitDefaultValue=false)]
        public string PlanTerm { get; set; }

        /// <summary>
        /// Contract end date.
        /// </summary>
        /// <value>Contract end date.</value>
        [DataMember(Name="ContractEnd", EmitDefaultValue=false)]
        public DateTime? ContractEnd { get; set; }

        /// <summary>
        /// Collection of Information Documents
        /// </summary>
        /// <value>Collection of Information Documents</value>
        [DataMember(Name="Documents", EmitDefaultValue=false)]
        public List<InformationalDocument> Documents { get; set; }
        /// <summary>
        /// Returns the string presentation of the object
        /// </summary>
        /// <returns>String presentation of the object</returns>
        public override string ToString()
        {
            // Null fields print as an empty value after their label. ContractEnd is formatted with
            // the current culture.
            var sb = new StringBuilder();
            sb.Append("class AccountDetail {\n");
            sb.Append("  ContractAccountNumber: ").Append(ContractAccountNumber).Append("\n");
            sb.Append("  ContractID: ").Append(ContractID).Append("\n");
            sb.Append("  EsiId: ").Append(EsiId).Append("\n");
            sb.Append("  EsiDescription: ").Append(EsiDescription).Append("\n");
            sb.Append("  Deposit: ").Append(Deposit).Append("\n");
            sb.Append("  EarlyCancelFee: ").Append(EarlyCancelFee).Append("\n");
            sb.Append("  PlanId: ").Append(PlanId).Append("\n");
            sb.Append("  PlanDescription: ").Append(PlanDescription).Append("\n");
            sb.Append("  PlanDuration: ").Append(PlanDuration).Append("\n");
            sb.Append("  PlanTerm: ").Append(PlanTerm).Append("\n");
            sb.Append("  ContractEnd: ").Append(ContractEnd).Append("\n");
            // Appending the list writes its type name rather than the documents it holds.
            sb.Append("  Documents: ").Append(Documents).Append("\n");
            sb.Append("}\n");
            return sb.ToString();
        }
  
        /// <summary>
        /// Returns the JSON string presentation of the object
        /// </summary>
        /// <returns>JSON string presentation of the object</returns>
        public string ToJson()
        {
            // Only [DataMember] properties are written, under their DataMember names. Null
            // properties are left out because EmitDefaultValue is false.
            return JsonConvert.SerializeObject(this, Formatting.Indented);
        }

        /// <summary>
        /// Returns true if objects are equal
        /// </summary>
        /// <param name="input">Object to be compared</param>
        /// <returns>Boolean</returns>
        public override bool Equals(object input)
        {
            // Null or a different type becomes null through "as" and so compares unequal.
            return this.Equals(input as AccountDetail);
        }

        /// <summary>
        /// Returns true if AccountDetail instances are equal
        /// </summary>
        /// <param name="input">Instance of AccountDetail to be compared</param>
        /// <returns>Boolean</returns>
        public bool Equals(AccountDetail input)
        {
            // A non-null instance cannot equal null.
            if (input == null)
                return false;

            // Deposit, EarlyCancelFee, PlanDuration and PlanTerm are strings, so they compare as
            // exact, case-sensitive text: "50" and "50.00" differ even if they stand for the same
            // amount. ContractEnd compares ticks and ignores DateTimeKind. Documents must hold
            // equal items in the same order, so a reordered list is unequal. An empty list is not
            // equal to null. Evaluation stops at the first mismatching field.
            return 
                (
                    this.ContractAccountNumber == input.ContractAccountNumber ||
                    (this.ContractAccountNumber != null &&
                    this.ContractAccountNumber.Equals(input.ContractAccountNumber))
                ) && 
                (
                    this.ContractID == input.ContractID ||
                    (this.ContractID != null &&
                    this.ContractID.Equals(input.ContractID))
                ) && 
                (
                    this.EsiId == input.EsiId ||
                    (this.EsiId != null &&
                    this.EsiId.Equals(input.EsiId))
                ) && 
                (
                    this.EsiDescription == input.EsiDescription ||
                    (this.EsiDescription != null &&
                    this.EsiDescription.Equals(input.EsiDescription))
                ) && 
                (
                    this.Deposit == input.Deposit ||
                    (this.Deposit != null &&
                    this.Deposit.Equals(input.Deposit))
                ) && 
                (
                    this.EarlyCancelFee == input.EarlyCancelFee ||
                    (this.EarlyCancelFee != null &&
                    this.EarlyCancelFee.Equals(input.EarlyCancelFee))
                ) && 
                (
                    this.PlanId == input.PlanId ||
                    (this.PlanId != null &&
                    this.PlanId.Equals(input.PlanId))
                ) && 
                (
                    this.PlanDescription == input.PlanDescription ||
                    (this.PlanDescription != null &&
                    this.PlanDescription.Equals(input.PlanDescription))
                ) && 
                (
                    this.PlanDuration == input.PlanDuration ||
                    (this.PlanDuration != null &&
                    this.PlanDuration.Equals(input.PlanDuration))
                ) && 
                (
                    this.PlanTerm == input.PlanTerm ||
                    (this.PlanTerm != null &&
                    this.PlanTerm.Equals(input.PlanTerm))
                ) && 
                (
                    this.ContractEnd == input.ContractEnd ||
                    (this.ContractEnd != null &&
                    this.ContractEnd.Equals(input.ContractEnd))
                ) && 
                (
                    this.Documents == input.Documents ||
                    this.Documents != null &&
                    input.Documents != null &&
                    this.Documents.SequenceEqual(input.Documents)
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
                // Seed 41 with multiplier 59, and null fields are skipped. An empty instance
                // hashes to 41. One with only EsiId set hashes to 2419 + EsiId.GetHashCode().
                // String hash codes are not guaranteed to stay the same across processes, so this
                // value should not be stored or sent elsewhere.
                int hashCode = 41;
                if (this.ContractAccountNumber != null)
                    hashCode = hashCode * 59 + this.ContractAccountNumber.GetHashCode();
                if (this.ContractID != null)
                    hashCode = hashCode * 59 + this.ContractID.GetHashCode();
                if (this.EsiId != null)
                    hashCode = hashCode * 59 + this.EsiId.GetHashCode();
                if (this.EsiDescription != null)
                    hashCode = hashCode * 59 + this.EsiDescription.GetHashCode();
                if (this.Deposit != null)
                    hashCode = hashCode * 59 + this.Deposit.GetHashCode();
                if (this.EarlyCancelFee != null)
                    hashCode = hashCode * 59 + this.EarlyCancelFee.GetHashCode();
                if (this.PlanId != null)
                    hashCode = hashCode * 59 + this.PlanId.GetHashCode();
                if (this.PlanDescription != null)
                    hashCode = hashCode * 59 + this.PlanDescription.GetHashCode();
                if (this.PlanDuration != null)
                    hashCode = hashCode * 59 + this.PlanDuration.GetHashCode();
                if (this.PlanTerm != null)
                    hashCode = hashCode * 59 + this.PlanTerm.GetHashCode();
                if (this.ContractEnd != null)
                    hashCode = hashCode * 59 + this.ContractEnd.GetHashCode();
                if (this.Documents != null)
                    foreach (var document in this.Documents)
                        hashCode = hashCode * 59 + (document != null ? document.GetHashCode() : 0);
                // Reordering the field lines above changes the result for every instance that has
                // more than one field set.
                return hashCode;
            }
        }

    }
}
