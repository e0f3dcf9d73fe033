using System;
using System.Linq;
using System.Text;
using System.Runtime.Serialization;
using Newtonsoft.Json;
using Newtonsoft.Json.Converters;
using System.ComponentModel.DataAnnotations;
using FileParameter = DRALEVIA.Services.Client.Client.FileParameter;
using OpenAPIDateConverter = DRALEVIA.Services.Client.Client.OpenAPIDateConverter;

namespace DRALEVIA.Services.Client.Models
{
    /// <summary>
    /// Information about ESaver program
    /// </summary>
    [DataContract]
    public class ESaverDetails :  IEquatable<ESaverDetails>
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="ESaverDetails" /> class.
        /// </summary>
        /// <param name="ProductID">Product Identifier.</param>
        /// <param name="ContractAccountNumber">Contract Account Number.</param>
        /// <param name="Status">Status.</param>
        /// <param name="DiscountRate">Discount Rate.</param>
        /// <param name="PlanName">Plan Name.</param>
        public ESaverDetails(string ProductID = default(string), string ContractAccountNumber = default(string), bool? Status = default(bool?), string DiscountRate = default(string), string PlanName = default(string))
        {
            // Every parameter defaults to null and is stored unchecked, so an instance built with
            // no arguments serializes to an empty JSON object.
            this.ProductID = ProductID;
            this.ContractAccountNumber = ContractAccountNumber;
            this.Status = Status;
            this.DiscountRate = DiscountRate;
            this.PlanName = PlanName;
        }
        
        /// <summary>
        /// Product Identifier
        /// </summary>
        /// <value>Product Identifier</value>
        [DataMember(Name="ProductID", EmitDefaultValue=false)]
        public string ProductID { get; set; }

        /// <summary>
        /// Contract Account Number
        /// </summary>
        /// <value>Contract Account Number</value>
        [DataMember(Name="ContractAccountNumber", EmitDefaultValue=false)]
        public string ContractAccountNumber { get; set; }

        /// <summary>
        /// Status
        /// </summary>
        /// <value>Status</value>
        [DataMember(Name="Status", EmitDefaultValue=false)]
        public bool? Status { get; set; }

        /// <summary>
        /// Discount Rate
        /// </summary>
        /// <value>Discount Rate</value>
        [DataMember(Name="DiscountRate", EmitDefaultValue=false)]
        public string DiscountRate { get; set; }

        /// <summary>
        /// Plan Name
        /// </summary>
        /// <value>Plan Name</value>
        [DataMember(Name="PlanName", EmitDefaultValue=false)]
        public string PlanName { get; set; }

        /// <summary>
        /// Returns the string presentation of the object
        /// </summary>
        /// <returns>String presentation of the object</returns>
        public override string ToString()
        {
            var sb = new StringBuilder();
            sb.Append("class ESaverDetails {\n");
            sb.Append("  ProductID: ").Append(ProductID).Append("\n");
            sb.Append("  ContractAccountNumber: ").Append(ContractAccountNumber).Append("\n");
            // A null Status prints as nothing rather than False, so unset and false read
            // differently here.
            sb.Append("  Status: ").Append(Status).Append("\n");
            sb.Append("  DiscountRate: ").Append(DiscountRate).Append("\n");
            sb.Append("  PlanName: ").Append(PlanName).Append("\n");
            sb.Append("}\n");
            return sb.ToString();
        }
  
        /// <summary>
        /// Returns the JSON string presentation of the object
        /// </summary>
        /// <returns>JSON string presentation of the object</returns>
        public string ToJson()
        {
            // Status false is still written, because for bool? the default skipped by
            // EmitDefaultValue=false is null, not false.
            return Newtonsoft.Json.JsonConvert.SerializeObject(this, Newtonsoft.Json.Formatting.Indented);
        }

        /// <summary>
        /// Returns true if objects are equal
        /// </summary>
        /// <param name="input">Object to be compared</param>
        /// <returns>Boolean</returns>
        public override bool Equals(object input)
        {
            // Any argument that is not an ESaverDetails, including null, compares unequal.
            return this.Equals(input as ESaverDetails);
        }

        /// <summary>
        /// Returns true if ESaverDetails instances are equal
        /// </summary>
        /// <param name="input">Instance of ESaverDetails to be compared</param>
        /// <returns>Boolean</returns>
        public bool Equals(ESaverDetails input)
        {
            if (input == null)
                return false;

            // Strings compare ordinally with case counted, so "Plan A" and "plan a" differ.
            // DiscountRate is text, so "5" and "5.0" are different rates here.
            return 
                (
                    this.ProductID == input.ProductID ||
                    (this.ProductID != null &&
                    this.ProductID.Equals(input.ProductID))
                ) && 
                (
                    this.ContractAccountNumber == input.ContractAccountNumber ||
                    (this.ContractAccountNumber != null &&
                    this.ContractAccountNumber.Equals(input.ContractAccountNumber))
                ) && 
                (
                    this.Status == input.Status ||
                    (this.Status != null &&
                    this.Status.Equals(input.Status))
                ) && 
                (
                    this.DiscountRate == input.DiscountRate ||
                    (this.DiscountRate != null &&
                    this.DiscountRate.Equals(input.DiscountRate))
                ) && 
                (
                    this.PlanName == input.PlanName ||
                    (this.PlanName != null &&
                    this.PlanName.Equals(input.PlanName))
                );
        }

        /// <summary>
        /// Gets the hash code
        /// </summary>
        /// <returns>Hash code</returns>
        public override int GetHashCode()
        {
            // Wrapping must stay allowed: five rounds of multiplying by 59 pass int.MaxValue.
            unchecked // Overflow is fine, just wrap
            {
                // Null members add nothing. An instance with only PlanName set hashes the same as
                // one with only ProductID set to that same string, 2419 plus the string's hash,
                // and only Equals tells them apart.
                int hashCode = 41;
                if (this.ProductID != null)
                    hashCode = hashCode * 59 + this.ProductID.GetHashCode();
                if (this.ContractAccountNumber != null)
                    hashCode = hashCode * 59 + this.ContractAccountNumber.GetHashCode();
                if (this.Status != null)
                    hashCode = hashCode * 59 + this.Status.GetHashCode();
                if (this.DiscountRate != null)
                    hashCode = hashCode * 59 + this.DiscountRate.GetHashCode();
                if (this.PlanName != null)
                    hashCode = hashCode * 59 + this.PlanName.GetHashCode();
                return hashCode;
            }
        }

    }

}
