using System;
using System.Linq;
using System.Text;
using System.Collections.Generic;
using System.Runtime.Serialization;
using Newtonsoft.Json;
using Newtonsoft.Json.Converters;
using System.ComponentModel.DataAnnotations;
using FileParameter = DRALEVIA.Services.Client.Client.FileParameter;
using OpenAPIDateConverter = DRALEVIA.Services.Client.Client.OpenAPIDateConverter;

namespace DRALEVIA.Services.Client.Models
{
    /// <summary>
    /// Billing history
    /// </summary>
    [DataContract]
    public class GetBillingHistoryByCAResponse :  IEquatable<GetBillingHistoryByCAResponse>
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="GetBillingHistoryByCAResponse" /> class.
        /// </summary>
        /// <param name="RewardPoints">Reward points.</param>
        /// <param name="BalanceForward">Balance forward.</param>
        /// <param name="CurrentCharges">Current charges.</param>
        /// <param name="Invoices">Invoice history.</param>
        /// <param name="ContractAccountNumber">Contract Account Number.</param>
        public GetBillingHistoryByCAResponse(int? RewardPoints = default(int?), double? BalanceForward = default(double?), double? CurrentCharges = default(double?), List<Invoice> Invoices = default(List<Invoice>), string ContractAccountNumber = default(string))
        {
            // Invoices is stored by reference and Equals compares it element by element, so
            // changing the caller's list afterwards changes what this instance equals.
            this.RewardPoints = RewardPoints;
            this.BalanceForward = BalanceForward;
            this.CurrentCharges = CurrentCharges;
            this.Invoices = Invoices;
            this.ContractAccountNumber = ContractAccountNumber;
        }
        
        /// <summary>
        /// Reward points
        /// </summary>
        /// <value>Reward points</value>
        [DataMember(Name="RewardPoints", EmitDefaultValue=false)]
        public int? RewardPoints { get; set; }

        /// <summary>
        /// Balance forward
        /// </summary>
        /// <value>Balance forward</value>
        [DataMember(Name="BalanceForward", EmitDefaultValue=false)]
        public double? BalanceForward { get; set; }

        /// <summary>
        /// Current charges
        /// </summary>
        /// <value>Current charges</value>
        [DataMember(Name="CurrentCharges", EmitDefaultValue=false)]
        public double? CurrentCharges { get; set; }

        /// <summary>
        /// Invoice history
        /// </summary>
        /// <value>Invoice history</value>
        [DataMember(Name="Invoices", EmitDefaultValue=false)]
        public List<Invoice> Invoices { get; set; }

        /// <summary>
        /// Contract Account Number
        /// </summary>
        /// <value>Contract Account Number</value>
        [DataMember(Name="ContractAccountNumber", EmitDefaultValue=false)]
        public string ContractAccountNumber { get; set; }

        /// <summary>
        /// Returns the string presentation of the object
        /// </summary>
        /// <returns>String presentation of the object</returns>
        public override string ToString()
        {
            var sb = new StringBuilder();
            sb.Append("class GetBillingHistoryByCAResponse {\n");
            sb.Append("  RewardPoints: ").Append(RewardPoints).Append("\n");
            // Doubles print with the current culture, so 12.5 may read as 12,5. Invoices prints as
            // its list type name.
            sb.Append("  BalanceForward: ").Append(BalanceForward).Append("\n");
            sb.Append("  CurrentCharges: ").Append(CurrentCharges).Append("\n");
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
            // A zero balance, zero charges or zero reward points is still written, since only null
            // counts as the default for these nullable members.
            return Newtonsoft.Json.JsonConvert.SerializeObject(this, Newtonsoft.Json.Formatting.Indented);
        }

        /// <summary>
        /// Returns true if objects are equal
        /// </summary>
        /// <param name="input">Object to be compared</param>
        /// <returns>Boolean</returns>
        public override bool Equals(object input)
        {
            return this.Equals(input as GetBillingHistoryByCAResponse);
        }

        /// <summary>
        /// Returns true if GetBillingHistoryByCAResponse instances are equal
        /// </summary>
        /// <param name="input">Instance of GetBillingHistoryByCAResponse to be compared</param>
        /// <returns>Boolean</returns>
        public bool Equals(GetBillingHistoryByCAResponse input)
        {
            if (input == null)
                return false;

            // Amounts match only when exactly equal, so 0.1 + 0.2 does not equal 0.3. NaN equals
            // NaN through the Equals branch. Invoices must hold equal elements in the same order,
            // and a null list differs from an empty one.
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
            // Five rounds of multiplying by 59 pass int.MaxValue, so wrapping must stay allowed
            // for checked builds.
            unchecked // Overflow is fine, just wrap
            {
                // With every member null the hash is 41. With only RewardPoints = 5 it is 41 * 59
                // + 5 = 2424, since an int hashes to itself.
                int hashCode = 41;
                if (this.RewardPoints != null)
                    hashCode = hashCode * 59 + this.RewardPoints.GetHashCode();
                if (this.BalanceForward != null)
                    hashCode = hashCode * 59 + this.BalanceForward.GetHashCode();
                if (this.CurrentCharges != null)
                    hashCode = hashCode * 59 + this.CurrentCharges.GetHashCode();
                if (this.Invoices != null)
                    hashCode = hashCode * 59 + this.Invoices.Aggregate(41, (h, d) => h * 59 + (d != null ? d.GetHashCode() : 0));
                if (this.ContractAccountNumber != null)
                    hashCode = hashCode * 59 + this.ContractAccountNumber.GetHashCode();
                return hashCode;
            }
        }

    }

}
