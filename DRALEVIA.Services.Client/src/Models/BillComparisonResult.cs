/*
 * Models the outcome of comparing bills: changes in usage, billing days and temperature, a flag
 * for whether to show the temperature change, the graph points, and a usage scale with its row
 * count. It follows the same pattern as the other models here: a constructor that copies optional
 * arguments, DataMember attributes that name the serialized fields and leave out nulls, and text
 * and JSON views. Equality and hashing cover the nested GraphEntries list element by element, so
 * two results built from separate but identical lists still compare and hash as equal.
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
    /// Only the DataMember properties reach JSON or DataContract output. A null GraphEntries list
    /// is omitted, while an empty one is written as an empty array.
    /// </summary>
    [DataContract]
    public class BillComparisonResult : IEquatable<BillComparisonResult>
    { 
        /// <summary>
        /// The GraphEntries argument is stored as the same list reference, not copied into a new
        /// list. Later changes through either reference are therefore visible to both the caller
        /// and this object.
        /// </summary>
        public BillComparisonResult(double? UsageChangePercent = null, int? BillingDaysChange = null, bool? DisplayAverageTemperatureChange = null, double? AverageTemperatureChange = null, int? HighTemperatureDaysChange = null, List<BillComparisonItemGraphEntry> GraphEntries = null, double? UsageScale = null, int? UsageScaleRows = null)
        {
            this.UsageChangePercent = UsageChangePercent;
            this.BillingDaysChange = BillingDaysChange;
            this.DisplayAverageTemperatureChange = DisplayAverageTemperatureChange;
            this.AverageTemperatureChange = AverageTemperatureChange;
            this.HighTemperatureDaysChange = HighTemperatureDaysChange;
            // The this. prefix is needed because the parameter hides the property of the same
            // name.
            this.GraphEntries = GraphEntries;
            this.UsageScale = UsageScale;
            this.UsageScaleRows = UsageScaleRows;
        }
        
        /// <summary>
        /// Gets or Sets UsageChangePercent
        /// </summary>
        [DataMember(Name="UsageChangePercent", EmitDefaultValue=false)]
        public double? UsageChangePercent { get; set; }

        /// <summary>
        /// Gets or Sets BillingDaysChange
        /// </summary>
        [DataMember(Name="BillingDaysChange", EmitDefaultValue=false)]
        public int? BillingDaysChange { get; set; }

        /// <summary>
        /// Gets or Sets DisplayAverageTemperatureChange
        /// </summary>
        [DataMember(Name="DisplayAverageTemperatureChange", EmitDefaultValue=false)]
        public bool? DisplayAverageTemperatureChange { get; set; }

        /// <summary>
        /// Gets or Sets AverageTemperatureChange
        /// </summary>
        [DataMember(Name="AverageTemperatureChange", EmitDefaultValue=false)]
        public double? AverageTemperatureChange { get; set; }

        /// <summary>
        /// Gets or Sets HighTemperatureDaysChange
        /// </summary>
        [DataMember(Name="HighTemperatureDaysChange", EmitDefaultValue=false)]
        public int? HighTemperatureDaysChange { get; set; }

        /// <summary>
        /// Gets or Sets GraphEntries
        /// </summary>
        [DataMember(Name="GraphEntries", EmitDefaultValue=false)]
        public List<BillComparisonItemGraphEntry> GraphEntries { get; set; }

        /// <summary>
        /// Gets or Sets UsageScale
        /// </summary>
        [DataMember(Name="UsageScale", EmitDefaultValue=false)]
        public double? UsageScale { get; set; }

        /// <summary>
        /// Gets or Sets UsageScaleRows
        /// </summary>
        [DataMember(Name="UsageScaleRows", EmitDefaultValue=false)]
        public int? UsageScaleRows { get; set; }

        /// <summary>
        /// Returns the string presentation of the object
        /// </summary>
        /// <returns>String presentation of the object</returns>
        public override string ToString()
        {
            var sb = new StringBuilder();
            sb.Append("class BillComparisonResult {\n");
            sb.Append("  UsageChangePercent: ").Append(UsageChangePercent).Append("\n");
            sb.Append("  BillingDaysChange: ").Append(BillingDaysChange).Append("\n");
            sb.Append("  DisplayAverageTemperatureChange: ").Append(DisplayAverageTemperatureChange).Append("\n");
            sb.Append("  AverageTemperatureChange: ").Append(AverageTemperatureChange).Append("\n");
            sb.Append("  HighTemperatureDaysChange: ").Append(HighTemperatureDaysChange).Append("\n");
            // StringBuilder.Append(object) calls the list's own ToString, which for List<T>
            // produces the type name. The individual graph entries therefore do not appear in this
            // text; ToJson shows them.
            sb.Append("  GraphEntries: ").Append(GraphEntries).Append("\n");
            sb.Append("  UsageScale: ").Append(UsageScale).Append("\n");
            sb.Append("  UsageScaleRows: ").Append(UsageScaleRows).Append("\n");
            sb.Append("}\n");
            return sb.ToString();
        }
  
        /// <summary>
        /// Returns the JSON string presentation of the object
        /// </summary>
        /// <returns>JSON string presentation of the object</returns>
        public string ToJson()
        {
            // Nested BillComparisonItemGraphEntry objects are serialized through their own
            // DataMember rules, so their null fields are omitted inside the GraphEntries array as
            // well.
            return JsonConvert.SerializeObject(this, Formatting.Indented);
        }

        /// <summary>
        /// Returns true if objects are equal
        /// </summary>
        /// <param name="input">Object to be compared</param>
        /// <returns>Boolean</returns>
        public override bool Equals(object input)
        {
            // Null, or any object that is not a BillComparisonResult, reaches the typed overload
            // as null and yields false.
            return this.Equals(input as BillComparisonResult);
        }

        /// <summary>
        /// Returns true if BillComparisonResult instances are equal
        /// </summary>
        /// <param name="input">Instance of BillComparisonResult to be compared</param>
        /// <returns>Boolean</returns>
        public bool Equals(BillComparisonResult input)
        {
            if (input == null)
                return false;

            // The scalar clauses treat two nulls as equal and use Equals so that NaN doubles
            // match. For GraphEntries, the same reference or two null lists are equal. Otherwise
            // both lists must be non-null and SequenceEqual must hold, which needs equal length
            // and equal entries in the same order under BillComparisonItemGraphEntry.Equals. A
            // null list never equals an empty one, and two lists holding the same entries in a
            // different order are unequal.
            return 
                (
                    this.UsageChangePercent == input.UsageChangePercent ||
                    (this.UsageChangePercent != null &&
                    this.UsageChangePercent.Equals(input.UsageChangePercent))
                ) && 
                (
                    this.BillingDaysChange == input.BillingDaysChange ||
                    (this.BillingDaysChange != null &&
                    this.BillingDaysChange.Equals(input.BillingDaysChange))
                ) && 
                (
                    this.DisplayAverageTemperatureChange == input.DisplayAverageTemperatureChange ||
                    (this.DisplayAverageTemperatureChange != null &&
                    this.DisplayAverageTemperatureChange.Equals(input.DisplayAverageTemperatureChange))
                ) && 
                (
                    this.AverageTemperatureChange == input.AverageTemperatureChange ||
                    (this.AverageTemperatureChange != null &&
                    this.AverageTemperatureChange.Equals(input.AverageTemperatureChange))
                ) && 
                (
                    this.HighTemperatureDaysChange == input.HighTemperatureDaysChange ||
                    (this.HighTemperatureDaysChange != null &&
                    this.HighTemperatureDaysChange.Equals(input.HighTemperatureDaysChange))
                ) && 
                (
                    this.GraphEntries == input.GraphEntries ||
                    this.GraphEntries != null &&
                    input.GraphEntries != null &&
                    this.GraphEntries.SequenceEqual(input.GraphEntries)
                ) && 
                (
                    this.UsageScale == input.UsageScale ||
                    (this.UsageScale != null &&
                    this.UsageScale.Equals(input.UsageScale))
                ) && 
                (
                    this.UsageScaleRows == input.UsageScaleRows ||
                    (this.UsageScaleRows != null &&
                    this.UsageScaleRows.Equals(input.UsageScaleRows))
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
                // Each non-null property is combined with the running code in declaration order.
                // Reordering these steps would change every hash, but equal objects would still
                // hash alike.
                int hashCode = 41;
                if (this.UsageChangePercent != null)
                    hashCode = hashCode * 59 + this.UsageChangePercent.GetHashCode();
                if (this.BillingDaysChange != null)
                    hashCode = hashCode * 59 + this.BillingDaysChange.GetHashCode();
                if (this.DisplayAverageTemperatureChange != null)
                    hashCode = hashCode * 59 + this.DisplayAverageTemperatureChange.GetHashCode();
                if (this.AverageTemperatureChange != null)
                    hashCode = hashCode * 59 + this.AverageTemperatureChange.GetHashCode();
                if (this.HighTemperatureDaysChange != null)
                    hashCode = hashCode * 59 + this.HighTemperatureDaysChange.GetHashCode();
                // The list is first reduced to one value: it starts at 41, and for each element it
                // multiplies by 59 and adds the element's hash, or 0 for a null element. An empty
                // list therefore gives 41, so the total becomes 41 * 59 + 41 = 2460 when nothing
                // else is set. A null list is skipped and leaves 41, which keeps null and empty
                // apart just as Equals does.
                if (this.GraphEntries != null)
                    hashCode = hashCode * 59 + this.GraphEntries.Aggregate(41, (h, d) => h * 59 + (d != null ? d.GetHashCode() : 0));
                if (this.UsageScale != null)
                    hashCode = hashCode * 59 + this.UsageScale.GetHashCode();
                if (this.UsageScaleRows != null)
                    hashCode = hashCode * 59 + this.UsageScaleRows.GetHashCode();
                return hashCode;
            }
        }

    }
}
