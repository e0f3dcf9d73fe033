/*
 * BillingPeriodItem holds one billing period's values for a meter and invoice in fifteen nullable
 * properties, which the constructor fills from optional arguments. Because the class is a
 * DataContract and each property has a DataMember with EmitDefaultValue=false, Newtonsoft's
 * serialization in ToJson uses those names and leaves out properties that are null. ToString gives
 * a line-per-field text dump for logs and debugging. Equals and GetHashCode both cover the same
 * fifteen properties, so objects that compare equal also hash equal and can serve as dictionary or
 * set keys.
 */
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
    /// BillingPeriodItem
    /// </summary>
    [DataContract]
    public class BillingPeriodItem : IEquatable<BillingPeriodItem>
    { 
        /// <summary>
        /// Initializes a new instance of the <see cref="BillingPeriodItem" /> class.
        /// </summary>
        /// <param name="GraphPeriod">GraphPeriod.</param>
        /// <param name="PeakDemandUnitType">PeakDemandUnitType.</param>
        /// <param name="MeterID">MeterID.</param>
        /// <param name="BilledUsage">BilledUsage.</param>
        /// <param name="BilledDemand">BilledDemand.</param>
        /// <param name="ActualDemand">ActualDemand.</param>
        /// <param name="InvoiceID">InvoiceID.</param>
        /// <param name="BillingCycleDays">BillingCycleDays.</param>
        /// <param name="BillingChargeAmount">BillingChargeAmount.</param>
        /// <param name="BillingEnd">BillingEnd.</param>
        /// <param name="BillingStart">BillingStart.</param>
        /// <param name="BillingPeriod">BillingPeriod.</param>
        /// <param name="BillingPeriodConsumption">BillingPeriodConsumption.</param>
        /// <param name="AverageConsumptionPerDay">AverageConsumptionPerDay.</param>
        /// <param name="InvoiceDate">InvoiceDate.</param>
        public BillingPeriodItem(DateTime? GraphPeriod = default(DateTime?), string PeakDemandUnitType = default(string), string MeterID = default(string), double? BilledUsage = default(double?), double? BilledDemand = default(double?), double? ActualDemand = default(double?), string InvoiceID = default(string), int? BillingCycleDays = default(int?), double? BillingChargeAmount = default(double?), DateTime? BillingEnd = default(DateTime?), DateTime? BillingStart = default(DateTime?), DateTime? BillingPeriod = default(DateTime?), double? BillingPeriodConsumption = default(double?), double? AverageConsumptionPerDay = default(double?), DateTime? InvoiceDate = default(DateTime?))
        {
            // Each parameter has the same name as its property, so the this. prefix is what makes
            // these lines assign to the property instead of back to the parameter. All arguments
            // default to null, so new BillingPeriodItem() gives an object whose fields are all
            // unset. Named arguments can set any subset, and no value is checked or derived here.
            this.GraphPeriod = GraphPeriod;
            this.PeakDemandUnitType = PeakDemandUnitType;
            this.MeterID = MeterID;
            this.BilledUsage = BilledUsage;
            this.BilledDemand = BilledDemand;
            this.ActualDemand = ActualDemand;
            this.InvoiceID = InvoiceID;
            this.BillingCycleDays = BillingCycleDays;
            this.BillingChargeAmount = BillingChargeAmount;
            this.BillingEnd = BillingEnd;
            this.BillingStart = BillingStart;
            this.BillingPeriod = BillingPeriod;
            this.BillingPeriodConsumption = BillingPeriodConsumption;
            this.AverageConsumptionPerDay = AverageConsumptionPerDay;
            this.InvoiceDate = InvoiceDate;
        }
        
        /// <summary>
        /// Gets or Sets GraphPeriod
        /// </summary>
        [DataMember(Name="GraphPeriod", EmitDefaultValue=false)]
        public DateTime? GraphPeriod { get; set; }

        /// <summary>
        /// Gets or Sets PeakDemandUnitType
        /// </summary>
        [DataMember(Name="PeakDemandUnitType", EmitDefaultValue=false)]
        public string PeakDemandUnitType { get; set; }

        /// <summary>
        /// Gets or Sets MeterID
        /// </summary>
        [DataMember(Name="MeterID", EmitDefaultValue=false)]
        public string MeterID { get; set; }

        /// <summary>
        /// Gets or Sets BilledUsage
        /// </summary>
        [DataMember(Name="BilledUsage", EmitDefaultValue=false)]
        public double? BilledUsage { get; set; }

        /// <summary>
        /// Gets or Sets BilledDemand
        /// </summary>
        [DataMember(Name="BilledDemand", EmitDefaultValue=false)]
        public double? BilledDemand { get; set; }

        /// <summary>
        /// Gets or Sets ActualDemand
        /// </summary>
        [DataMember(Name="ActualDemand", EmitDefaultValue=false)]
        public double? ActualDemand { get; set; }

        /// <summary>
        /// Gets or Sets InvoiceID
        /// </summary>
        [DataMember(Name="InvoiceID", EmitDefaultValue=false)]
        public string InvoiceID { get; set; }

        /// <summary>
        /// Gets or Sets BillingCycleDays
        /// </summary>
        [DataMember(Name="BillingCycleDays", EmitDefaultValue=false)]
        public int? BillingCycleDays { get; set; }

        /// <summary>
        /// Gets or Sets BillingChargeAmount
        /// </summary>
        [DataMember(Name="BillingChargeAmount", EmitDefaultValue=false)]
        public double? BillingChargeAmount { get; set; }

        /// <summary>
        /// Gets or Sets BillingEnd
        /// </summary>
        [DataMember(Name="BillingEnd", EmitDefaultValue=false)]
        public DateTime? BillingEnd { get; set; }

        /// <summary>
        /// Gets or Sets BillingStart
        /// </summary>
        [DataMember(Name="BillingStart", EmitDefaultValue=false)]
        public DateTime? BillingStart { get; set; }

        /// <summary>
        /// Gets or Sets BillingPeriod
        /// </summary>
        [DataMember(Name="BillingPeriod", EmitDefaultValue=false)]
        public DateTime? BillingPeriod { get; set; }

        /// <summary>
        /// Gets or Sets BillingPeriodConsumption
        /// </summary>
        [DataMember(Name="BillingPeriodConsumption", EmitDefaultValue=false)]
        public double? BillingPeriodConsumption { get; set; }

        /// <summary>
        /// Gets or Sets AverageConsumptionPerDay
        /// </summary>
        [DataMember(Name="AverageConsumptionPerDay", EmitDefaultValue=false)]
        public double? AverageConsumptionPerDay { get; set; }

        /// <summary>
        /// Gets or Sets InvoiceDate
        /// </summary>
        [DataMember(Name="InvoiceDate", EmitDefaultValue=false)]
        public DateTime? InvoiceDate { get; set; }

        /// <summary>
        /// Returns the string presentation of the object
        /// </summary>
        /// <returns>String presentation of the object</returns>
        public override string ToString()
        {
            // The result is a block of "Name: value" lines wrapped in "class BillingPeriodItem {"
            // and "}", each ended with "\n" rather than Environment.NewLine. The fields appear in
            // the same order as in the constructor.
            StringBuilder sb = new StringBuilder();
            sb.Append("class BillingPeriodItem {\n");
            // Appending a null nullable adds nothing, so an unset field prints as "  GraphPeriod:
            // " with an empty value. Dates and doubles go through the object overload of Append,
            // so they are formatted by ToString under the current culture and may read differently
            // on other machines.
            sb.Append("  GraphPeriod: ").Append(GraphPeriod).Append("\n");
            sb.Append("  PeakDemandUnitType: ").Append(PeakDemandUnitType).Append("\n");
            sb.Append("  MeterID: ").Append(MeterID).Append("\n");
            sb.Append("  BilledUsage: ").Append(BilledUsage).Append("\n");
            sb.Append("  BilledDemand: ").Append(BilledDemand).Append("\n");
            sb.Append("  ActualDemand: ").Append(ActualDemand).Append("\n");
            sb.Append("  InvoiceID: ").Append(InvoiceID).Append("\n");
            sb.Append("  BillingCycleDays: ").Append(BillingCycleDays).Append("\n");
            sb.Append("  BillingChargeAmount: ").Append(BillingChargeAmount).Append("\n");
            sb.Append("  BillingEnd: ").Append(BillingEnd).Append("\n");
            sb.Append("  BillingStart: ").Append(BillingStart).Append("\n");
            sb.Append("  BillingPeriod: ").Append(BillingPeriod).Append("\n");
            sb.Append("  BillingPeriodConsumption: ").Append(BillingPeriodConsumption).Append("\n");
            sb.Append("  AverageConsumptionPerDay: ").Append(AverageConsumptionPerDay).Append("\n");
            sb.Append("  InvoiceDate: ").Append(InvoiceDate).Append("\n");
            sb.Append("}\n");
            return sb.ToString();
        }
  
        /// <summary>
        /// Returns the JSON string presentation of the object
        /// </summary>
        /// <returns>JSON string presentation of the object</returns>
        public string ToJson()
        {
            // Serializes this object with indented formatting. Since only DataMember properties
            // take part and null ones are skipped, an object built with no arguments serializes to
            // an empty JSON object.
            return Newtonsoft.Json.JsonConvert.SerializeObject(this, Newtonsoft.Json.Formatting.Indented);
        }

        /// <summary>
        /// Returns true if objects are equal
        /// </summary>
        /// <param name="input">Object to be compared</param>
        /// <returns>Boolean</returns>
        public override bool Equals(object input)
        {
            // The as cast yields null for a null argument or for any object that is not a
            // BillingPeriodItem, so both cases end in the typed Equals and return false.
            return this.Equals(input as BillingPeriodItem);
        }

        /// <summary>
        /// Returns true if BillingPeriodItem instances are equal
        /// </summary>
        /// <param name="input">Instance of BillingPeriodItem to be compared</param>
        /// <returns>Boolean</returns>
        public bool Equals(BillingPeriodItem input)
        {
            // This checks for a null reference only, since the class defines no == operator of its
            // own.
            if (input == null)
                return false;

            // Each property must pass one of two tests. The first is the == test, which is true
            // when both sides are null or both hold equal values. The second is a null-guarded
            // Equals. For strings the comparison is ordinal and case-sensitive, so "m1" and "M1"
            // differ. For doubles, == is false when both sides are NaN, but Nullable.Equals defers
            // to double.Equals, which treats NaN as equal to NaN, so two NaN readings still match.
            // Every property has to match, so a difference in any one field makes the objects
            // unequal.
            return 
                (
                    this.GraphPeriod == input.GraphPeriod ||
                    (this.GraphPeriod != null &&
                    this.GraphPeriod.Equals(input.GraphPeriod))
                ) && 
                (
                    this.PeakDemandUnitType == input.PeakDemandUnitType ||
                    (this.PeakDemandUnitType != null &&
                    this.PeakDemandUnitType.Equals(input.PeakDemandUnitType))
                ) && 
                (
                    this.MeterID == input.MeterID ||
                    (this.MeterID != null &&
                    this.MeterID.Equals(input.MeterID))
                ) && 
                (
                    this.BilledUsage == input.BilledUsage ||
                    (this.BilledUsage != null &&
                    this.BilledUsage.Equals(input.BilledUsage))
                ) && 
                (
                    this.BilledDemand == input.BilledDemand ||
                    (this.BilledDemand != null &&
                    this.BilledDemand.Equals(input.BilledDemand))
                ) && 
                (
                    this.ActualDemand == input.ActualDemand ||
                    (this.ActualDemand != null &&
                    this.ActualDemand.Equals(input.ActualDemand))
                ) && 
                (
                    this.InvoiceID == input.InvoiceID ||
                    (this.InvoiceID != null &&
                    this.InvoiceID.Equals(input.InvoiceID))
                ) && 
                (
                    this.BillingCycleDays == input.BillingCycleDays ||
                    (this.BillingCycleDays != null &&
                    this.BillingCycleDays.Equals(input.BillingCycleDays))
                ) && 
                (
                    this.BillingChargeAmount == input.BillingChargeAmount ||
                    (this.BillingChargeAmount != null &&
                    this.BillingChargeAmount.Equals(input.BillingChargeAmount))
                ) && 
                (
                    this.BillingEnd == input.BillingEnd ||
                    (this.BillingEnd != null &&
                    this.BillingEnd.Equals(input.BillingEnd))
                ) && 
                (
                    this.BillingStart == input.BillingStart ||
                    (this.BillingStart != null &&
                    this.BillingStart.Equals(input.BillingStart))
                ) && 
                (
                    this.BillingPeriod == input.BillingPeriod ||
                    (this.BillingPeriod != null &&
                    this.BillingPeriod.Equals(input.BillingPeriod))
                ) && 
                (
                    this.BillingPeriodConsumption == input.BillingPeriodConsumption ||
                    (this.BillingPeriodConsumption != null &&
                    this.BillingPeriodConsumption.Equals(input.BillingPeriodConsumption))
                ) && 
                (
                    this.AverageConsumptionPerDay == input.AverageConsumptionPerDay ||
                    (this.AverageConsumptionPerDay != null &&
                    this.AverageConsumptionPerDay.Equals(input.AverageConsumptionPerDay))
                ) && 
                (
                    this.InvoiceDate == input.InvoiceDate ||
                    (this.InvoiceDate != null &&
                    this.InvoiceDate.Equals(input.InvoiceDate))
                );
        }

        /// <summary>
        /// Gets the hash code
        /// </summary>
        /// <returns>Hash code</returns>
        public override int GetHashCode()
        {
            // The hash is built from the settable properties. If an object is changed after it has
            // been stored in a HashSet or used as a Dictionary key, it will no longer be found
            // under its new hash.
            unchecked // Overflow is fine, just wrap
            {
                // The hash starts at 41, and each non-null field multiplies the running value by
                // 59 and then adds that field's hash. For example, if only MeterID is set, with
                // string hash h, the result is 41*59 + h = 2419 + h. If BillingCycleDays = 30 is
                // also set, the result is (2419 + h)*59 + 30.
                int hashCode = 41;
                // Null fields are skipped rather than hashed as zero, which keeps the hash
                // consistent with Equals, where two nulls count as equal. Because of this, an
                // object with every field null hashes to 41.
                if (this.GraphPeriod != null)
                    hashCode = hashCode * 59 + this.GraphPeriod.GetHashCode();
                if (this.PeakDemandUnitType != null)
                    hashCode = hashCode * 59 + this.PeakDemandUnitType.GetHashCode();
                if (this.MeterID != null)
                    hashCode = hashCode * 59 + this.MeterID.GetHashCode();
                if (this.BilledUsage != null)
                    hashCode = hashCode * 59 + this.BilledUsage.GetHashCode();
                if (this.BilledDemand != null)
                    hashCode = hashCode * 59 + this.BilledDemand.GetHashCode();
                if (this.ActualDemand != null)
                    hashCode = hashCode * 59 + this.ActualDemand.GetHashCode();
                if (this.InvoiceID != null)
                    hashCode = hashCode * 59 + this.InvoiceID.GetHashCode();
                // A nullable int that has a value hashes to the int itself, so 30 cycle days adds
                // exactly 30 at this step.
                if (this.BillingCycleDays != null)
                    hashCode = hashCode * 59 + this.BillingCycleDays.GetHashCode();
                if (this.BillingChargeAmount != null)
                    hashCode = hashCode * 59 + this.BillingChargeAmount.GetHashCode();
                if (this.BillingEnd != null)
                    hashCode = hashCode * 59 + this.BillingEnd.GetHashCode();
                if (this.BillingStart != null)
                    hashCode = hashCode * 59 + this.BillingStart.GetHashCode();
                if (this.BillingPeriod != null)
                    hashCode = hashCode * 59 + this.BillingPeriod.GetHashCode();
                if (this.BillingPeriodConsumption != null)
                    hashCode = hashCode * 59 + this.BillingPeriodConsumption.GetHashCode();
                if (this.AverageConsumptionPerDay != null)
                    hashCode = hashCode * 59 + this.AverageConsumptionPerDay.GetHashCode();
                if (this.InvoiceDate != null)
                    hashCode = hashCode * 59 + this.InvoiceDate.GetHashCode();
                // Fields are folded in the same order they are declared, so swapping the values of
                // two fields of the same type usually changes the hash. Equal objects still always
                // produce the same number.
                return hashCode;
            }
        }

    }

}
