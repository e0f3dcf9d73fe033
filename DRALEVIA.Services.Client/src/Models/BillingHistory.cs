/*
 * Models an account's billing history: reward points, balance forward, current charges, the list
 * of invoices, and a contract account number. As with the other models, the constructor copies
 * optional arguments, the DataMember attributes control serialized names and omit nulls, and
 * ToString and ToJson give text forms. Equals compares Invoices in order through the default
 * equality of Invoice. GetHashCode mixes the invoices straight into the running hash code.
 */
using System;
using System.Linq;
using System.Text;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.Runtime.Serialization;
using Newtonsoft.Json;
using Newtonsoft.Json.Converters;

namespace DRALEVIA.Services.Client.Models
{ 
    /// <summary>
    /// Only DataMember properties are serialized, so an unset ContractAccountNumber or Invoices
    /// list is left out of the output.
    /// </summary>
    [DataContract]
    public class BillingHistory : IEquatable<BillingHistory>
    { 
        /// <summary>
        /// The Invoices list reference is stored as is, so the caller and this object share one
        /// list.
        /// </summary>
        public BillingHistory(int? RewardPoints = null, double? BalanceForward = null, double? CurrentCharges = null, List<Invoice> Invoices = null, string ContractAccountNumber = null)
        {
            this.RewardPoints = RewardPoints;
            this.BalanceForward = BalanceForward;
            this.CurrentCharges = CurrentCharges;
            this.Invoices = Invoices;
            this.ContractAccountNumber = ContractAccountNumber;
        }
        
        /// <summary>
        /// Gets or Sets RewardPoints
        /// </summary>
        [DataMember(Name="RewardPoints", EmitDefaultValue=false)]
        public int? RewardPoints { get; set; }

        /// <summary>
        /// Gets or Sets BalanceForward
        /// </summary>
        [DataMember(Name="BalanceForward", EmitDefaultValue=false)]
        public double? BalanceForward { get; set; }

        /// <summary>
        /// Gets or Sets CurrentCharges
        /// </summary>
        [DataMember(Name="CurrentCharges", EmitDefaultValue=false)]
        public double? CurrentCharges { get; set; }

        /// <summary>
        /// Gets or Sets Invoices
        /// </summary>
        [DataMember(Name="Invoices", EmitDefaultValue=false)]
        public List<Invoice> Invoices { get; set; }

        /// <summary>
        /// Gets or Sets ContractAccountNumber
        /// </summary>
        [DataMember(Name="ContractAccountNumber", EmitDefaultValue=false)]
        public string ContractAccountNumber { get; set; }

        /// <summary>
        /// Returns the string presentation of the object
        /// </summary>
        /// <returns>String presentation of the object</returns>
        public override string ToString()
        {
            var sb = new StringBuilder();
            sb.Append("class BillingHistory {\n");
            sb.Append("  RewardPoints: ").Append(RewardPoints).Append("\n");
            sb.Append("  BalanceForward: ").Append(BalanceForward).Append("\n");
            sb.Append("  CurrentCharges: ").Append(CurrentCharges).Append("\n");
            // The list's own ToString is appended, which for List<T> is its type name, so the
            // individual invoices are not shown here.
            sb.Append("  Invoices: ").Append(Invoices).Append("\n");
            sb.Append("  ContractAccountNumber: ").Append(ContractAccountNumber).Append("\n");
            sb.Append("}\n");
            return sb.ToString();
        }
  
        /// <summary>
        /// Returns the JSON string presentation of the object
        /// </summary>
        /// <returns>JSON string presentation of the object</returns>
        public string ToJson()
        {
            // Each invoice is serialized by its own attributes inside the Invoices array.
            return JsonConvert.SerializeObject(this, Formatting.Indented);
        }

        /// <summary>
        /// Returns true if objects are equal
        /// </summary>
        /// <param name="input">Object to be compared</param>
        /// <returns>Boolean</returns>
        public override bool Equals(object input)
        {
            return this.Equals(input as BillingHistory);
        }

        /// <summary>
        /// Returns true if BillingHistory instances are equal
        /// </summary>
        /// <param name="input">Instance of BillingHistory to be compared</param>
        /// <returns>Boolean</returns>
        public bool Equals(BillingHistory input)
        {
            if (input == null)
                return false;

            // Two null lists, or the same list reference, count as equal. Otherwise SequenceEqual
            // requires equal length and pairwise equal invoices in the same order, so a null list
            // never equals an empty one. ContractAccountNumber uses string ==, which compares
            // contents ordinally and is case-sensitive.
            return 
                (
                    this.RewardPoints == input.RewardPoints ||
                    (this.RewardPoints != null &&
                    this.RewardPoints.Equals(input.RewardPoints))
                ) && 
                (
                    this.BalanceForward == input.BalanceForward ||
                    (this.BalanceForward != null &&
                    this.BalanceForward.Equals(input.BalanceForward))
                ) && 
                (
                    this.CurrentCharges == input.CurrentCharges ||
                    (this.CurrentCharges != null &&
                    this.CurrentCharges.Equals(input.CurrentCharges))
                ) && 
                (
                    this.Invoices == input.Invoices ||
                    this.Invoices != null &&
                    input.Invoices != null &&
                    this.Invoices.SequenceEqual(input.Invoices)
                ) && 
                (
                    this.ContractAccountNumber == input.ContractAccountNumber ||
                    (this.ContractAccountNumber != null &&
                    this.ContractAccountNumber.Equals(input.ContractAccountNumber))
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
                // The seed of 41 and the factor of 59 are shared with the other models. Overflow
                // wraps because of the unchecked block.
                int hashCode = 41;
                if (this.RewardPoints != null)
                    hashCode = hashCode * 59 + this.RewardPoints.GetHashCode();
                if (this.BalanceForward != null)
                    hashCode = hashCode * 59 + this.BalanceForward.GetHashCode();
                if (this.CurrentCharges != null)
                    hashCode = hashCode * 59 + this.CurrentCharges.GetHashCode();
                // Unlike BillComparisonResult, which reduces its list to one value first, each
                // invoice here is multiplied into the running code directly, with a null invoice
                // adding 0. An empty list therefore changes nothing and hashes the same as a null
                // list. That is still consistent with Equals, which only requires equal objects to
                // share a hash.
                if (this.Invoices != null)
                    foreach (var invoice in this.Invoices)
                        hashCode = hashCode * 59 + (invoice == null ? 0 : invoice.GetHashCode());
                if (this.ContractAccountNumber != null)
                    hashCode = hashCode * 59 + this.ContractAccountNumber.GetHashCode();
                return hashCode;
            }
        }

    }
}
