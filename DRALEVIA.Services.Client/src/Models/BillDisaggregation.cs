/*
 * Models one bill's disaggregation: the bill's start and end dates, its energy usage, and the
 * percentages attributed to weather, cooling and heating. The class copies optional constructor
 * arguments into nullable properties. DataMember attributes give the serialized names and leave
 * out unset values. ToString and ToJson provide readable and JSON forms. Equals and GetHashCode
 * compare and hash all six properties, treating two nulls as a match.
 */
using System;
using System.Linq;
using System.Text;
using System.ComponentModel.DataAnnotations;
using System.Runtime.Serialization;
using Newtonsoft.Json;
using Newtonsoft.Json.Converters;

namespace DRALEVIA.Services.Client.Models
{ 
    /// <summary>
    /// Newtonsoft.Json applies these DataContract rules too, so a null date or percentage is absent
    /// from the JSON output rather than written as null.
    /// </summary>
    [DataContract]
    public class BillDisaggregation : IEquatable<BillDisaggregation>
    { 
        /// <summary>
        /// All arguments are optional and stored as given. Nothing here checks that BillStartDate
        /// precedes BillEndDate or that the percentages fall in any range.
        /// </summary>
        public BillDisaggregation(DateTime? BillStartDate = null, DateTime? BillEndDate = null, double? EnergyUsage = null, double? WeatherPercent = null, double? CoolingPercent = null, double? HeatingPercent = null)
        {
            this.BillStartDate = BillStartDate;
            this.BillEndDate = BillEndDate;
            this.EnergyUsage = EnergyUsage;
            this.WeatherPercent = WeatherPercent;
            this.CoolingPercent = CoolingPercent;
            this.HeatingPercent = HeatingPercent;
        }
        
        /// <summary>
        /// Gets or Sets BillStartDate
        /// </summary>
        [DataMember(Name="BillStartDate", EmitDefaultValue=false)]
        public DateTime? BillStartDate { get; set; }

        /// <summary>
        /// Gets or Sets BillEndDate
        /// </summary>
        [DataMember(Name="BillEndDate", EmitDefaultValue=false)]
        public DateTime? BillEndDate { get; set; }

        /// <summary>
        /// Gets or Sets EnergyUsage
        /// </summary>
        [DataMember(Name="EnergyUsage", EmitDefaultValue=false)]
        public double? EnergyUsage { get; set; }

        /// <summary>
        /// Gets or Sets WeatherPercent
        /// </summary>
        [DataMember(Name="WeatherPercent", EmitDefaultValue=false)]
        public double? WeatherPercent { get; set; }

        /// <summary>
        /// Gets or Sets CoolingPercent
        /// </summary>
        [DataMember(Name="CoolingPercent", EmitDefaultValue=false)]
        public double? CoolingPercent { get; set; }

        /// <summary>
        /// Gets or Sets HeatingPercent
        /// </summary>
        [DataMember(Name="HeatingPercent", EmitDefaultValue=false)]
        public double? HeatingPercent { get; set; }

        /// <summary>
        /// Returns the string presentation of the object
        /// </summary>
        /// <returns>String presentation of the object</returns>
        public override string ToString()
        {
            var sb = new StringBuilder();
            sb.Append("class BillDisaggregation {\n");
            // Unset dates print as nothing after their label. Set dates and doubles use the
            // current culture's format.
            sb.Append("  BillStartDate: ").Append(BillStartDate).Append("\n");
            sb.Append("  BillEndDate: ").Append(BillEndDate).Append("\n");
            sb.Append("  EnergyUsage: ").Append(EnergyUsage).Append("\n");
            sb.Append("  WeatherPercent: ").Append(WeatherPercent).Append("\n");
            sb.Append("  CoolingPercent: ").Append(CoolingPercent).Append("\n");
            sb.Append("  HeatingPercent: ").Append(HeatingPercent).Append("\n");
            sb.Append("}\n");
            return sb.ToString();
        }
  
        /// <summary>
        /// Returns the JSON string presentation of the object
        /// </summary>
        /// <returns>JSON string presentation of the object</returns>
        public string ToJson()
        {
            // Dates are written in Newtonsoft's default ISO 8601 style, so their Kind affects
            // whether a zone offset or Z suffix appears.
            return JsonConvert.SerializeObject(this, Formatting.Indented);
        }

        /// <summary>
        /// Returns true if objects are equal
        /// </summary>
        /// <param name="input">Object to be compared</param>
        /// <returns>Boolean</returns>
        public override bool Equals(object input)
        {
            return this.Equals(input as BillDisaggregation);
        }

        /// <summary>
        /// Returns true if BillDisaggregation instances are equal
        /// </summary>
        /// <param name="input">Instance of BillDisaggregation to be compared</param>
        /// <returns>Boolean</returns>
        public bool Equals(BillDisaggregation input)
        {
            if (input == null)
                return false;

            // DateTime equality compares ticks only, so a UTC and a local date with the same ticks
            // are equal here, even though ToJson writes them differently. For the percentage
            // doubles, Equals lets two NaN values match where == alone would not.
            return 
                (
                    this.BillStartDate == input.BillStartDate ||
                    (this.BillStartDate != null &&
                    this.BillStartDate.Equals(input.BillStartDate))
                ) && 
                (
                    this.BillEndDate == input.BillEndDate ||
                    (this.BillEndDate != null &&
                    this.BillEndDate.Equals(input.BillEndDate))
                ) && 
                (
                    this.EnergyUsage == input.EnergyUsage ||
                    (this.EnergyUsage != null &&
                    this.EnergyUsage.Equals(input.EnergyUsage))
                ) && 
                (
                    this.WeatherPercent == input.WeatherPercent ||
                    (this.WeatherPercent != null &&
                    this.WeatherPercent.Equals(input.WeatherPercent))
                ) && 
                (
                    this.CoolingPercent == input.CoolingPercent ||
                    (this.CoolingPercent != null &&
                    this.CoolingPercent.Equals(input.CoolingPercent))
                ) && 
                (
                    this.HeatingPercent == input.HeatingPercent ||
                    (this.HeatingPercent != null &&
                    this.HeatingPercent.Equals(input.HeatingPercent))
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
                // Nulls are skipped, and each set field multiplies the running value by 59 and
                // adds its own hash. For example, two instances that differ only in whether
                // HeatingPercent is null get different codes, matching Equals.
                int hashCode = 41;
                if (this.BillStartDate != null)
                    hashCode = hashCode * 59 + this.BillStartDate.GetHashCode();
                if (this.BillEndDate != null)
                    hashCode = hashCode * 59 + this.BillEndDate.GetHashCode();
                if (this.EnergyUsage != null)
                    hashCode = hashCode * 59 + this.EnergyUsage.GetHashCode();
                if (this.WeatherPercent != null)
                    hashCode = hashCode * 59 + this.WeatherPercent.GetHashCode();
                if (this.CoolingPercent != null)
                    hashCode = hashCode * 59 + this.CoolingPercent.GetHashCode();
                if (this.HeatingPercent != null)
                    hashCode = hashCode * 59 + this.HeatingPercent.GetHashCode();
                return hashCode;
            }
        }

    }
}
