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
    /// Eligibile
    /// </summary>
    [DataContract]
    public class Eligibile :  IEquatable<Eligibile>
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="Eligibile" /> class.
        /// </summary>
        /// <param name="PartialAmountDue">Partial Amount Due (required).</param>
        /// <param name="DeferralDates">Deferral dates (required).</param>
        public Eligibile(double? PartialAmountDue = default(double?), List<DateTime?> DeferralDates = default(List<DateTime?>))
        {
            // The values documented as required are not checked here, so a null amount or list is
            // kept. The list is stored by reference.
            this.PartialAmountDue = PartialAmountDue;
            this.DeferralDates = DeferralDates;
        }
        
        /// <summary>
        /// Partial Amount Due
        /// </summary>
        /// <value>Partial Amount Due</value>
        [DataMember(Name="PartialAmountDue", EmitDefaultValue=false)]
        public double? PartialAmountDue { get; set; }

        /// <summary>
        /// Deferral dates
        /// </summary>
        /// <value>Deferral dates</value>
        [DataMember(Name="DeferralDates", EmitDefaultValue=false)]
        public List<DateTime?> DeferralDates { get; set; }

        /// <summary>
        /// Returns the string presentation of the object
        /// </summary>
        /// <returns>String presentation of the object</returns>
        public override string ToString()
        {
            var sb = new StringBuilder();
            sb.Append("class Eligibile {\n");
            sb.Append("  PartialAmountDue: ").Append(PartialAmountDue).Append("\n");
            sb.Append("  DeferralDates: ").Append(DeferralDates).Append("\n");
            sb.Append("}\n");
            return sb.ToString();
        }
  
        /// <summary>
        /// Returns the JSON string presentation of the object
        /// </summary>
        /// <returns>JSON string presentation of the object</returns>
        public string ToJson()
        {
            // A null PartialAmountDue or DeferralDates is left out of the JSON, since both use
            // EmitDefaultValue=false.
            return Newtonsoft.Json.JsonConvert.SerializeObject(this, Newtonsoft.Json.Formatting.Indented);
        }

        /// <summary>
        /// Returns true if objects are equal
        /// </summary>
        /// <param name="input">Object to be compared</param>
        /// <returns>Boolean</returns>
        public override bool Equals(object input)
        {
            return this.Equals(input as Eligibile);
        }

        /// <summary>
        /// Returns true if Eligibile instances are equal
        /// </summary>
        /// <param name="input">Instance of Eligibile to be compared</param>
        /// <returns>Boolean</returns>
        public bool Equals(Eligibile input)
        {
            if (input == null)
                return false;

            // The amount must match exactly, so 0.1 + 0.2 does not equal 0.3. NaN still equals NaN
            // through the Equals branch, because == is false for NaN. The dates must match in the
            // same order, and DateTime equality compares ticks only, so two dates with equal ticks
            // but different Kind count as equal.
            return 
                (
                    this.PartialAmountDue == input.PartialAmountDue ||
                    (this.PartialAmountDue != null &&
                    this.PartialAmountDue.Equals(input.PartialAmountDue))
                ) && 
                (
                    this.DeferralDates == input.DeferralDates ||
                    this.DeferralDates != null &&
                    input.DeferralDates != null &&
                    this.DeferralDates.SequenceEqual(input.DeferralDates)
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
                // With both members null the result stays 41. With only PartialAmountDue set it is
                // 41 * 59 + its hash, which is 2419 plus that hash.
                int hashCode = 41;
                if (this.PartialAmountDue != null)
                    hashCode = hashCode * 59 + this.PartialAmountDue.GetHashCode();
                if (this.DeferralDates != null)
                    hashCode = hashCode * 59 + this.DeferralDates.Aggregate(41, (h, d) => h * 59 + (d != null ? d.GetHashCode() : 0));
                return hashCode;
            }
        }

    }

}
