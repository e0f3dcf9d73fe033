/*
 * Models one point of a bill comparison graph: a period, a bar height percentage, a label, usage,
 * charges, cycle length and three temperature figures. Each property is nullable, so a value that
 * was never supplied stays distinct from zero. The constructor only copies its arguments, and the
 * DataMember attributes control the names used on the wire and leave out unset values. Equals and
 * GetHashCode give value semantics over all nine properties, and BillComparisonResult depends on
 * them when it compares and hashes its GraphEntries list.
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
    /// Newtonsoft.Json honours DataContract and DataMember, so ToJson and any JsonConvert call
    /// serialize only the marked properties under their Name values. EmitDefaultValue=false makes a
    /// null property drop out of the output entirely instead of being written as null.
    /// </summary>
    [DataContract]
    public class BillComparisonItemGraphEntry : IEquatable<BillComparisonItemGraphEntry>
    { 
        /// <summary>
        /// Every argument defaults to null, so new BillComparisonItemGraphEntry() is a valid, fully
        /// empty entry. A caller can also set only some values by name, for example TotalUsage: 5.
        /// </summary>
        public BillComparisonItemGraphEntry(DateTime? GraphPeriod = null, double? PercentageHeight = null, string EntryLabel = null, int? TotalUsage = null, double? TotalCharges = null, int? DaysInBillingCycle = null, int? AvgOutdoorTemperature = null, int? HighTemperatureDayCount = null, int? LowTemperatureDayCount = null)
        {
            // The parameters share the properties' names and hide them inside the constructor, so
            // the this. prefix is what sends each value to the property rather than back to the
            // parameter.
            this.GraphPeriod = GraphPeriod;
            this.PercentageHeight = PercentageHeight;
            this.EntryLabel = EntryLabel;
            this.TotalUsage = TotalUsage;
            this.TotalCharges = TotalCharges;
            this.DaysInBillingCycle = DaysInBillingCycle;
            this.AvgOutdoorTemperature = AvgOutdoorTemperature;
            this.HighTemperatureDayCount = HighTemperatureDayCount;
            this.LowTemperatureDayCount = LowTemperatureDayCount;
        }
        
        /// <summary>
        /// Gets or Sets GraphPeriod
        /// </summary>
        [DataMember(Name="GraphPeriod", EmitDefaultValue=false)]
        public DateTime? GraphPeriod { get; set; }

        /// <summary>
        /// Gets or Sets PercentageHeight
        /// </summary>
        [DataMember(Name="PercentageHeight", EmitDefaultValue=false)]
        public double? PercentageHeight { get; set; }

        /// <summary>
        /// Gets or Sets EntryLabel
        /// </summary>
        [DataMember(Name="EntryLabel", EmitDefaultValue=false)]
        public string EntryLabel { get; set; }

        /// <summary>
        /// Gets or Sets TotalUsage
        /// </summary>
        [DataMember(Name="TotalUsage", EmitDefaultValue=false)]
        public int? TotalUsage { get; set; }

        /// <summary>
        /// Gets or Sets TotalCharges
        /// </summary>
        [DataMember(Name="TotalCharges", EmitDefaultValue=false)]
        public double? TotalCharges { get; set; }

        /// <summary>
        /// Gets or Sets DaysInBillingCycle
        /// </summary>
        [DataMember(Name="DaysInBillingCycle", EmitDefaultValue=false)]
        public int? DaysInBillingCycle { get; set; }

        /// <summary>
        /// Gets or Sets AvgOutdoorTemperature
        /// </summary>
        [DataMember(Name="AvgOutdoorTemperature", EmitDefaultValue=false)]
        public int? AvgOutdoorTemperature { get; set; }

        /// <summary>
        /// Gets or Sets HighTemperatureDayCount
        /// </summary>
        [DataMember(Name="HighTemperatureDayCount", EmitDefaultValue=false)]
        public int? HighTemperatureDayCount { get; set; }

        /// <summary>
        /// Gets or Sets LowTemperatureDayCount
        /// </summary>
        [DataMember(Name="LowTemperatureDayCount", EmitDefaultValue=false)]
        public int? LowTemperatureDayCount { get; set; }

        /// <summary>
        /// Returns the string presentation of the object
        /// </summary>
        /// <returns>String presentation of the object</returns>
        public override string ToString()
        {
            // A null nullable appends nothing, so an unset field shows as an empty value after its
            // label. Dates and doubles are formatted with the current culture, so the text can
            // differ between machines.
            var sb = new StringBuilder();
            sb.Append("class BillComparisonItemGraphEntry {\n");
            sb.Append("  GraphPeriod: ").Append(GraphPeriod).Append("\n");
            sb.Append("  PercentageHeight: ").Append(PercentageHeight).Append("\n");
            sb.Append("  EntryLabel: ").Append(EntryLabel).Append("\n");
            sb.Append("  TotalUsage: ").Append(TotalUsage).Append("\n");
            sb.Append("  TotalCharges: ").Append(TotalCharges).Append("\n");
            sb.Append("  DaysInBillingCycle: ").Append(DaysInBillingCycle).Append("\n");
            sb.Append("  AvgOutdoorTemperature: ").Append(AvgOutdoorTemperature).Append("\n");
            sb.Append("  HighTemperatureDayCount: ").Append(HighTemperatureDayCount).Append("\n");
            sb.Append("  LowTemperatureDayCount: ").Append(LowTemperatureDayCount).Append("\n");
            sb.Append("}\n");
            return sb.ToString();
        }
  
        /// <summary>
        /// Returns the JSON string presentation of the object
        /// </summary>
        /// <returns>JSON string presentation of the object</returns>
        public string ToJson()
        {
            // The output follows the DataMember names and EmitDefaultValue rules on the
            // properties, so an entry with only EntryLabel set serializes to an object with that
            // single key.
            return JsonConvert.SerializeObject(this, Formatting.Indented);
        }

        /// <summary>
        /// Returns true if objects are equal
        /// </summary>
        /// <param name="input">Object to be compared</param>
        /// <returns>Boolean</returns>
        public override bool Equals(object input)
        {
            // The as cast turns null, or any object that is not a BillComparisonItemGraphEntry,
            // into null, and the typed overload then returns false.
            return this.Equals(input as BillComparisonItemGraphEntry);
        }

        /// <summary>
        /// Returns true if BillComparisonItemGraphEntry instances are equal
        /// </summary>
        /// <param name="input">Instance of BillComparisonItemGraphEntry to be compared</param>
        /// <returns>Boolean</returns>
        public bool Equals(BillComparisonItemGraphEntry input)
        {
            if (input == null)
                return false;

            // Each clause holds when both sides are null or both hold equal values. The second
            // half of a clause matters for doubles: NaN == NaN is false, but Equals on two NaN
            // values is true, so an entry with NaN charges still equals itself. DateTime equality
            // compares ticks only, so GraphPeriod values with the same ticks and different Kind
            // count as equal.
            return 
                (
                    this.GraphPeriod == input.GraphPeriod ||
                    (this.GraphPeriod != null &&
                    this.GraphPeriod.Equals(input.GraphPeriod))
                ) && 
                (
                    this.PercentageHeight == input.PercentageHeight ||
                    (this.PercentageHeight != null &&
                    this.PercentageHeight.Equals(input.PercentageHeight))
                ) && 
                (
                    this.EntryLabel == input.EntryLabel ||
                    (this.EntryLabel != null &&
                    this.EntryLabel.Equals(input.EntryLabel))
                ) && 
                (
                    this.TotalUsage == input.TotalUsage ||
                    (this.TotalUsage != null &&
                    this.TotalUsage.Equals(input.TotalUsage))
                ) && 
                (
                    this.TotalCharges == input.TotalCharges ||
                    (this.TotalCharges != null &&
                    this.TotalCharges.Equals(input.TotalCharges))
                ) && 
                (
                    this.DaysInBillingCycle == input.DaysInBillingCycle ||
                    (this.DaysInBillingCycle != null &&
                    this.DaysInBillingCycle.Equals(input.DaysInBillingCycle))
                ) && 
                (
                    this.AvgOutdoorTemperature == input.AvgOutdoorTemperature ||
                    (this.AvgOutdoorTemperature != null &&
                    this.AvgOutdoorTemperature.Equals(input.AvgOutdoorTemperature))
                ) && 
                (
                    this.HighTemperatureDayCount == input.HighTemperatureDayCount ||
                    (this.HighTemperatureDayCount != null &&
                    this.HighTemperatureDayCount.Equals(input.HighTemperatureDayCount))
                ) && 
                (
                    this.LowTemperatureDayCount == input.LowTemperatureDayCount ||
                    (this.LowTemperatureDayCount != null &&
                    this.LowTemperatureDayCount.Equals(input.LowTemperatureDayCount))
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
                // Null properties are skipped rather than mixed in, so equal entries, which have
                // the same nulls, always hash alike. For example, with only TotalUsage = 5 set,
                // the result is 41 * 59 + 5 = 2424. Because the properties are settable, changing
                // one after the entry goes into a hashed collection changes its hash, and the
                // collection can then fail to find it.
                int hashCode = 41;
                if (this.GraphPeriod != null)
                    hashCode = hashCode * 59 + this.GraphPeriod.GetHashCode();
                if (this.PercentageHeight != null)
                    hashCode = hashCode * 59 + this.PercentageHeight.GetHashCode();
                if (this.EntryLabel != null)
                    hashCode = hashCode * 59 + this.EntryLabel.GetHashCode();
                if (this.TotalUsage != null)
                    hashCode = hashCode * 59 + this.TotalUsage.GetHashCode();
                if (this.TotalCharges != null)
                    hashCode = hashCode * 59 + this.TotalCharges.GetHashCode();
                if (this.DaysInBillingCycle != null)
                    hashCode = hashCode * 59 + this.DaysInBillingCycle.GetHashCode();
                if (this.AvgOutdoorTemperature != null)
                    hashCode = hashCode * 59 + this.AvgOutdoorTemperature.GetHashCode();
                if (this.HighTemperatureDayCount != null)
                    hashCode = hashCode * 59 + this.HighTemperatureDayCount.GetHashCode();
                if (this.LowTemperatureDayCount != null)
                    hashCode = hashCode * 59 + this.LowTemperatureDayCount.GetHashCode();
                return hashCode;
            }
        }

    }
}
