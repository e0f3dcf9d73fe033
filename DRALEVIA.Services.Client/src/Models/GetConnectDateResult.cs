using System;
using System.Linq;
using System.Text;
using System.Collections.Generic;
using System.Runtime.Serialization;
using Newtonsoft.Json;
using Newtonsoft.Json.Converters;
using System.ComponentModel.DataAnnotations;

namespace DRALEVIA.Services.Client.Models
{ 
    /// <summary>
    /// Connection-date options for a service point. Keys are sent exactly as the DataMember names
    /// are written, and their casing is mixed: "priorityConnectFee", "StanderdConnectFee",
    /// "meterType", "Result", "Messages". Changing one changes the wire contract. Fees and dates
    /// are plain strings that are not parsed or checked here. MeterType travels as its EnumMember
    /// string. Result has this same type, so results can nest.
    /// </summary>
    [DataContract]
    public class GetConnectDateResult :  IEquatable<GetConnectDateResult>
    { 

        /// <summary>
        /// Defines MeterType
        /// </summary>
        [JsonConverter(typeof(StringEnumConverter))]
        public enum MeterTypeEnum
        {
            
            /// <summary>
            /// Enum AMSR for value: AMSR
            /// </summary>
            [EnumMember(Value = "AMSR")]
            AMSR = 0,
            
            /// <summary>
            /// Enum AMSM for value: AMSM
            /// </summary>
            [EnumMember(Value = "AMSM")]
            AMSM = 1,
            
            /// <summary>
            /// Enum Remove for value: Remove
            /// </summary>
            [EnumMember(Value = "Remove")]
            Remove = 2,
            
            /// <summary>
            /// Enum Standard for value: Standard
            /// </summary>
            [EnumMember(Value = "Standard")]
            Standard = 3
        }

        /// <summary>
        /// Gets or Sets MeterType
        /// </summary>
        [DataMember(Name="meterType", EmitDefaultValue=false)]
        public MeterTypeEnum? MeterType { get; set; }
        /// <summary>
        /// Initializes a new instance of the <see cref="GetConnectDateResult" /> class.
        /// </summary>
        /// <param name="PriorityConnectFee">PriorityConnectFee.</param>
        /// <param name="StanderdConnectFee">StanderdConnectFee.</param>
        /// <param name="Append">Append.</param>
        /// <param name="DefaultDate">DefaultDate.</param>
        /// <param name="MeterType">MeterType.</param>
        /// <param name="SpecDates">SpecDates.</param>
        /// <param name="AvailableSaturday">AvailableSaturday.</param>
        /// <param name="Result">Result.</param>
        /// <param name="Messages">Messages.</param>
        public GetConnectDateResult(string PriorityConnectFee = default(string), string StanderdConnectFee = default(string), string Append = default(string), string DefaultDate = default(string), MeterTypeEnum? MeterType = default(MeterTypeEnum?), string SpecDates = default(string), bool? AvailableSaturday = default(bool?), GetConnectDateResult Result = default(GetConnectDateResult), List<string> Messages = default(List<string>))
        {
            // Every parameter defaults to null, so an empty result is valid and serializes as
            // "{}".
            this.PriorityConnectFee = PriorityConnectFee;
            this.StanderdConnectFee = StanderdConnectFee;
            this.Append = Append;
            this.DefaultDate = DefaultDate;
            this.MeterType = MeterType;
            this.SpecDates = SpecDates;
            // Only null is omitted, so AvailableSaturday = false is still written.
            this.AvailableSaturday = AvailableSaturday;
            // A chain of nested Result objects must end. A cycle makes ToString, Equals and
            // GetHashCode recurse without end.
            this.Result = Result;
            this.Messages = Messages;
        }
        
        /// <summary>
        /// Gets or Sets PriorityConnectFee
        /// </summary>
        [DataMember(Name="priorityConnectFee", EmitDefaultValue=false)]
        public string PriorityConnectFee { get; set; }

        /// <summary>
        /// Gets or Sets StanderdConnectFee
        /// </summary>
        [DataMember(Name="StanderdConnectFee", EmitDefaultValue=false)]
        public string StanderdConnectFee { get; set; }

        /// <summary>
        /// Gets or Sets Append
        /// </summary>
        [DataMember(Name="append", EmitDefaultValue=false)]
        public string Append { get; set; }

        /// <summary>
        /// Gets or Sets DefaultDate
        /// </summary>
        [DataMember(Name="defaultDate", EmitDefaultValue=false)]
        public string DefaultDate { get; set; }

        /// <summary>
        /// Gets or Sets SpecDates
        /// </summary>
        [DataMember(Name="specDates", EmitDefaultValue=false)]
        public string SpecDates { get; set; }

        /// <summary>
        /// Gets or Sets AvailableSaturday
        /// </summary>
        [DataMember(Name="availableSaturday", EmitDefaultValue=false)]
        public bool? AvailableSaturday { get; set; }

        /// <summary>
        /// Gets or Sets Result
        /// </summary>
        [DataMember(Name="Result", EmitDefaultValue=false)]
        public GetConnectDateResult Result { get; set; }

        /// <summary>
        /// Gets or Sets Messages
        /// </summary>
        [DataMember(Name="Messages", EmitDefaultValue=false)]
        public List<string> Messages { get; set; }

        /// <summary>
        /// Returns the string presentation of the object
        /// </summary>
        /// <returns>String presentation of the object</returns>
        public override string ToString()
        {
            var sb = new StringBuilder();
            sb.Append("class GetConnectDateResult {\n");
            sb.Append("  PriorityConnectFee: ").Append(PriorityConnectFee).Append("\n");
            sb.Append("  StanderdConnectFee: ").Append(StanderdConnectFee).Append("\n");
            sb.Append("  Append: ").Append(Append).Append("\n");
            sb.Append("  DefaultDate: ").Append(DefaultDate).Append("\n");
            sb.Append("  MeterType: ").Append(MeterType).Append("\n");
            sb.Append("  SpecDates: ").Append(SpecDates).Append("\n");
            sb.Append("  AvailableSaturday: ").Append(AvailableSaturday).Append("\n");
            // The nested Result is rendered by its own ToString, inside this text.
            sb.Append("  Result: ").Append(Result).Append("\n");
            // A List appends as its type name, not its messages.
            sb.Append("  Messages: ").Append(Messages).Append("\n");
            sb.Append("}\n");
            return sb.ToString();
        }
  
        /// <summary>
        /// Returns the JSON string presentation of the object
        /// </summary>
        /// <returns>JSON string presentation of the object</returns>
        public string ToJson()
        {
            // Keys, null skipping and the MeterType string follow the attributes above.
            return JsonConvert.SerializeObject(this, Formatting.Indented);
        }

        /// <summary>
        /// Returns true if objects are equal
        /// </summary>
        /// <param name="input">Object to be compared</param>
        /// <returns>Boolean</returns>
        public override bool Equals(object input)
        {
            // A non-matching type becomes null through the "as" cast and compares unequal.
            return this.Equals(input as GetConnectDateResult);
        }

        /// <summary>
        /// Returns true if GetConnectDateResult instances are equal
        /// </summary>
        /// <param name="input">Instance of GetConnectDateResult to be compared</param>
        /// <returns>Boolean</returns>
        public bool Equals(GetConnectDateResult input)
        {
            if (input == null)
                return false;

            // Two nulls count as equal, and a null this member against a set one as unequal.
            // Strings compare ordinally and case-sensitively. Result is compared recursively
            // through this same method. Messages match only with the same strings in the same
            // order.
            return 
                (
                    this.PriorityConnectFee == input.PriorityConnectFee ||
                    (this.PriorityConnectFee != null &&
                    this.PriorityConnectFee.Equals(input.PriorityConnectFee))
                ) && 
                (
                    this.StanderdConnectFee == input.StanderdConnectFee ||
                    (this.StanderdConnectFee != null &&
                    this.StanderdConnectFee.Equals(input.StanderdConnectFee))
                ) && 
                (
                    this.Append == input.Append ||
                    (this.Append != null &&
                    this.Append.Equals(input.Append))
                ) && 
                (
                    this.DefaultDate == input.DefaultDate ||
                    (this.DefaultDate != null &&
                    this.DefaultDate.Equals(input.DefaultDate))
                ) && 
                (
                    this.MeterType == input.MeterType ||
                    (this.MeterType != null &&
                    this.MeterType.Equals(input.MeterType))
                ) && 
                (
                    this.SpecDates == input.SpecDates ||
                    (this.SpecDates != null &&
                    this.SpecDates.Equals(input.SpecDates))
                ) && 
                (
                    this.AvailableSaturday == input.AvailableSaturday ||
                    (this.AvailableSaturday != null &&
                    this.AvailableSaturday.Equals(input.AvailableSaturday))
                ) && 
                (
                    this.Result == input.Result ||
                    (this.Result != null &&
                    this.Result.Equals(input.Result))
                ) && 
                (
                    this.Messages == input.Messages ||
                    this.Messages != null && input.Messages != null &&
                    this.Messages.SequenceEqual(input.Messages)
                );
        }

        /// <summary>
        /// Gets the hash code
        /// </summary>
        /// <returns>Hash code</returns>
        public override int GetHashCode()
        {
            // The hash starts at 41 and multiplies by 59 before adding each non-null member, in
            // declaration order. A nested Result adds its own recursive hash. With only
            // AvailableSaturday = true the result is 41 * 59 + 1 = 2420, since true hashes to 1.
            // With only MeterType = Standard it is 41 * 59 + 3 = 2422. Members are settable, so an
            // instance must not change while it is a key in a hash-based collection.
            unchecked // Overflow is fine, just wrap
            {
                int hashCode = 41;
                if (this.PriorityConnectFee != null)
                    hashCode = hashCode * 59 + this.PriorityConnectFee.GetHashCode();
                if (this.StanderdConnectFee != null)
                    hashCode = hashCode * 59 + this.StanderdConnectFee.GetHashCode();
                if (this.Append != null)
                    hashCode = hashCode * 59 + this.Append.GetHashCode();
                if (this.DefaultDate != null)
                    hashCode = hashCode * 59 + this.DefaultDate.GetHashCode();
                if (this.MeterType != null)
                    hashCode = hashCode * 59 + this.MeterType.GetHashCode();
                if (this.SpecDates != null)
                    hashCode = hashCode * 59 + this.SpecDates.GetHashCode();
                if (this.AvailableSaturday != null)
                    hashCode = hashCode * 59 + this.AvailableSaturday.GetHashCode();
                if (this.Result != null)
                    hashCode = hashCode * 59 + this.Result.GetHashCode();
                if (this.Messages != null)
                    hashCode = hashCode * 59 + this.Messages.Aggregate(41, (h, d) => h * 59 + (d != null ? d.GetHashCode() : 0));
                return hashCode;
            }
        }
    }

}
