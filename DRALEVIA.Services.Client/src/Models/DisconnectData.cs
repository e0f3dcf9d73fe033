using System;
using System.Linq;
using System.Text;
using System.Collections.Generic;
using System.Runtime.Serialization;
using Newtonsoft.Json;
using Newtonsoft.Json.Converters;
using System.ComponentModel.DataAnnotations;
using OpenAPIDateConverter = DRALEVIA.Services.Client.Client.OpenAPIDateConverter;

namespace DRALEVIA.Services.Client.Models
{
    /// <summary>
    /// Model of one pending disconnection, compared by value. Newtonsoft reads the DataContract and
    /// DataMember names. EmitDefaultValue=false drops every null member from ToJson output, so an
    /// absent JSON field and a null property mean the same thing. Both enums are written as their
    /// EnumMember text through StringEnumConverter. Changing an EnumMember value changes the wire
    /// text, while the numbers stay local to this code. Equality and hashing cover all ten members,
    /// so a new member has to be added to Equals, GetHashCode and ToString together.
    /// </summary>
    [DataContract]
    public class DisconnectData : IEquatable<DisconnectData>
    { 
        /// <summary>
        /// Gets or Sets ReconnectionType
        /// </summary>
        [JsonConverter(typeof(StringEnumConverter))]
        public enum ReconnectionTypeEnum
        {
            /// <summary>
            /// Enum Unknown for Unknown
            /// </summary>
            [EnumMember(Value = "Unknown")]
            Unknown = 0,
            /// <summary>
            /// Enum HolidayFridaySaturdayReconnects for HolidayFridaySaturdayReconnects
            /// </summary>
            [EnumMember(Value = "HolidayFridaySaturdayReconnects")]
            HolidayFridaySaturdayReconnects = 1,
            /// <summary>
            /// Enum HolidayNextDayReconnects for HolidayNextDayReconnects
            /// </summary>
            [EnumMember(Value = "HolidayNextDayReconnects")]
            HolidayNextDayReconnects = 2,
            /// <summary>
            /// Enum HolidaySameDayOnlyReconnects for HolidaySameDayOnlyReconnects
            /// </summary>
            [EnumMember(Value = "HolidaySameDayOnlyReconnects")]
            HolidaySameDayOnlyReconnects = 3,
            /// <summary>
            /// Enum HolidaySameDayReconnects for HolidaySameDayReconnects
            /// </summary>
            [EnumMember(Value = "HolidaySameDayReconnects")]
            HolidaySameDayReconnects = 4,
            /// <summary>
            /// Enum PriorityReconnect for PriorityReconnect
            /// </summary>
            [EnumMember(Value = "PriorityReconnect")]
            PriorityReconnect = 5,
            /// <summary>
            /// Enum PriorityReconnectOnly for PriorityReconnectOnly
            /// </summary>
            [EnumMember(Value = "PriorityReconnectOnly")]
            PriorityReconnectOnly = 6,
            /// <summary>
            /// Enum Standard48HourReconnect for Standard48HourReconnect
            /// </summary>
            [EnumMember(Value = "Standard48HourReconnect")]
            Standard48HourReconnect = 7,
            /// <summary>
            /// Enum StandardSameDayReconnect for StandardSameDayReconnect
            /// </summary>
            [EnumMember(Value = "StandardSameDayReconnect")]
            StandardSameDayReconnect = 8,
            /// <summary>
            /// Enum WeekendSaturdayReconnects for WeekendSaturdayReconnects
            /// </summary>
            [EnumMember(Value = "WeekendSaturdayReconnects")]
            WeekendSaturdayReconnects = 9,
            /// <summary>
            /// Enum WeekendSundayOnlyReconnects for WeekendSundayOnlyReconnects
            /// </summary>
            [EnumMember(Value = "WeekendSundayOnlyReconnects")]
            WeekendSundayOnlyReconnects = 10,
            /// <summary>
            /// Enum WeekendSundayReconnects for WeekendSundayReconnects
            /// </summary>
            [EnumMember(Value = "WeekendSundayReconnects")]
            WeekendSundayReconnects = 11,
            /// <summary>
            /// Enum Standard24HourReconnect for Standard24HourReconnect
            /// </summary>
            [EnumMember(Value = "Standard24HourReconnect")]
            Standard24HourReconnect = 12,
            /// <summary>
            /// Enum StandardWeekendReconnect for StandardWeekendReconnect
            /// </summary>
            [EnumMember(Value = "StandardWeekendReconnect")]
            StandardWeekendReconnect = 13,
            /// <summary>
            /// Enum Holiday48hourReconnect for Holiday48hourReconnect
            /// </summary>
            [EnumMember(Value = "Holiday48hourReconnect")]
            Holiday48hourReconnect = 14,
            /// <summary>
            /// Enum AMSRStandardReconnectMorning for AMSRStandardReconnectMorning
            /// </summary>
            [EnumMember(Value = "AMSRStandardReconnectMorning")]
            AMSRStandardReconnectMorning = 15,
            /// <summary>
            /// Enum AMSRStandardReconnectEvening for AMSRStandardReconnectEvening
            /// </summary>
            [EnumMember(Value = "AMSRStandardReconnectEvening")]
            AMSRStandardReconnectEvening = 16,
            /// <summary>
            /// Enum AMSRHoliday for AMSRHoliday
            /// </summary>
            [EnumMember(Value = "AMSRHoliday")]
            AMSRHoliday = 17,
            /// <summary>
            /// Enum AMSRWeekEnd for AMSRWeekEnd
            /// </summary>
            [EnumMember(Value = "AMSRWeekEnd")]
            AMSRWeekEnd = 18
        }
        /// <summary>
        /// Gets or Sets ReconnectionType
        /// </summary>
        [DataMember(Name="ReconnectionType", EmitDefaultValue=false)]
        public ReconnectionTypeEnum? ReconnectionType { get; set; }
        /// <summary>
        /// Gets or Sets TDSP
        /// </summary>
        [JsonConverter(typeof(StringEnumConverter))]
        public enum TDSPEnum
        {
            /// <summary>
            /// Enum Unknown for Unknown
            /// </summary>
            [EnumMember(Value = "Unknown")]
            Unknown = 0,
            /// <summary>
            /// Enum AEPCentral for AEP_Central
            /// </summary>
            [EnumMember(Value = "AEP_Central")]
            AEPCentral = 1,
            /// <summary>
            /// Enum AEPNorth for AEP_North
            /// </summary>
            [EnumMember(Value = "AEP_North")]
            AEPNorth = 2,
            /// <summary>
            /// Enum Centerpoint for Centerpoint
            /// </summary>
            [EnumMember(Value = "Centerpoint")]
            Centerpoint = 3,
            /// <summary>
            /// Enum NuecesElectricCoOp for NuecesElectricCo_Op
            /// </summary>
            [EnumMember(Value = "NuecesElectricCo_Op")]
            NuecesElectricCoOp = 4,
            /// <summary>
            /// Enum OncorElectric for OncorElectric
            /// </summary>
            [EnumMember(Value = "OncorElectric")]
            OncorElectric = 5,
            /// <summary>
            /// Enum SharylandUtilities for SharylandUtilities
            /// </summary>
            [EnumMember(Value = "SharylandUtilities")]
            SharylandUtilities = 6,
            /// <summary>
            /// Enum TexasNewMexicoPower for TexasNewMexicoPower
            /// </summary>
            [EnumMember(Value = "TexasNewMexicoPower")]
            TexasNewMexicoPower = 7
        }

        /// <summary>
        /// Gets or Sets TDSP
        /// </summary>
        [DataMember(Name="TDSP", EmitDefaultValue=false)]
        public TDSPEnum? TDSP { get; set; }

        /// <summary>
        /// Initializes a new instance of the <see cref="DisconnectData" /> class.
        /// </summary>
        /// <param name="ContractAccountNumber">A number that identifies an existing customer contract account.</param>
        /// <param name="ContractAccountNickName">A user-provided name associated with the contract account number.</param>
        /// <param name="DisconnectionDate">The date service is scheduled to be disconnected.</param>
        /// <param name="DisconnectionNoticeDate">The date of when two days past date the last bill was sent.</param>
        /// <param name="PastDueAmount">The part of a total bill that reflects previous charges not paid in full by the disconnect (cut-off) date.</param>
        /// <param name="PastDueDate">The date when the balance on the bill will become past due.</param>
        /// <param name="ServiceContractId">The system-generated ID value associated with an installed product&#39;s contract.</param>
        /// <param name="ReconnectionType">ReconnectionType.</param>
        /// <param name="TDSP">TDSP.</param>
        /// <param name="Attributes">Custom service attributes represented as key/value pairs.</param>
        public DisconnectData(string ContractAccountNumber = default(string), string ContractAccountNickName = default(string), DateTime? DisconnectionDate = default(DateTime?), DateTime? DisconnectionNoticeDate = default(DateTime?), double? PastDueAmount = default(double?), DateTime? PastDueDate = default(DateTime?), string ServiceContractId = default(string), ReconnectionTypeEnum? ReconnectionType = default(ReconnectionTypeEnum?), TDSPEnum? TDSP = default(TDSPEnum?), Dictionary<string, string> Attributes = default(Dictionary<string, string>))
        {
            // Every argument is optional and stored as passed, with no checks. An instance built
            // with no arguments has all members null. Attributes keeps the caller's dictionary
            // reference, so later edits to that dictionary show through this object and change its
            // equality.
            this.ContractAccountNumber = ContractAccountNumber;
            this.ContractAccountNickName = ContractAccountNickName;
            this.DisconnectionDate = DisconnectionDate;
            this.DisconnectionNoticeDate = DisconnectionNoticeDate;
            this.PastDueAmount = PastDueAmount;
            this.PastDueDate = PastDueDate;
            this.ServiceContractId = ServiceContractId;
            this.ReconnectionType = ReconnectionType;
            this.TDSP = TDSP;
            this.Attributes = Attributes;
        }

        /// <summary>
        /// A number that identifies an existing customer contract account.
        /// </summary>
        /// <value>A number that identifies an existing customer contract account.</value>
        [DataMember(Name="ContractAccountNumber", EmitDefaultValue=false)]
        public string ContractAccountNumber { get; set; }

        /// <summary>
        /// A user-provided name associated with the contract account number.
        /// </summary>
        /// <value>A user-provided name associated with the contract account number.</value>
        [DataMember(Name="ContractAccountNickName", EmitDefaultValue=false)]
        public string ContractAccountNickName { get; set; }

        /// <summary>
        /// The date service is scheduled to be disconnected.
        /// </summary>
        /// <value>The date service is scheduled to be disconnected.</value>
        [DataMember(Name="DisconnectionDate", EmitDefaultValue=false)]
        public DateTime? DisconnectionDate { get; set; }

        /// <summary>
        /// The date of when two days past date the last bill was sent.
        /// </summary>
        /// <value>The date of when two days past date the last bill was sent.</value>
        [DataMember(Name="DisconnectionNoticeDate", EmitDefaultValue=false)]
        public DateTime? DisconnectionNoticeDate { get; set; }

        /// <summary>
        /// The part of a total bill that reflects previous charges not paid in full by the disconnect (cut-off) date.
        /// </summary>
        /// <value>The part of a total bill that reflects previous charges not paid in full by the disconnect (cut-off) date.</value>
        [DataMember(Name="PastDueAmount", EmitDefaultValue=false)]
        public double? PastDueAmount { get; set; }

        /// <summary>
        /// The date when the balance on the bill will become past due.
        /// </summary>
        /// <value>The date when the balance on the bill will become past due.</value>
        [DataMember(Name="PastDueDate", EmitDefaultValue=false)]
        public DateTime? PastDueDate { get; set; }

        /// <summary>
        /// The system-generated ID value associated with an installed product&#39;s contract.
        /// </summary>
        /// <value>The system-generated ID value associated with an installed product&#39;s contract.</value>
        [DataMember(Name="ServiceContractId", EmitDefaultValue=false)]
        public string ServiceContractId { get; set; }

        /// <summary>
        /// Custom service attributes represented as key/value pairs.
        /// </summary>
        /// <value>Custom service attributes represented as key/value pairs.</value>
        [DataMember(Name="Attributes", EmitDefaultValue=false)]
        public Dictionary<string, string> Attributes { get; set; }

        /// <summary>
        /// Returns the string presentation of the object
        /// </summary>
        /// <returns>String presentation of the object</returns>
        public override string ToString()
        {
            // This is debug text, not a parse format. A null member appends nothing, leaving the
            // label followed directly by the newline. Dates and the amount use the current
            // culture. Attributes prints the dictionary's type name rather than its pairs, because
            // Dictionary does not override ToString.
            StringBuilder sb = new StringBuilder();
            sb.Append("class DisconnectData {\n");
            sb.Append("  ContractAccountNumber: ").Append(ContractAccountNumber).Append("\n");
            sb.Append("  ContractAccountNickName: ").Append(ContractAccountNickName).Append("\n");
            sb.Append("  DisconnectionDate: ").Append(DisconnectionDate).Append("\n");
            sb.Append("  DisconnectionNoticeDate: ").Append(DisconnectionNoticeDate).Append("\n");
            sb.Append("  PastDueAmount: ").Append(PastDueAmount).Append("\n");
            sb.Append("  PastDueDate: ").Append(PastDueDate).Append("\n");
            sb.Append("  ServiceContractId: ").Append(ServiceContractId).Append("\n");
            sb.Append("  ReconnectionType: ").Append(ReconnectionType).Append("\n");
            sb.Append("  TDSP: ").Append(TDSP).Append("\n");
            sb.Append("  Attributes: ").Append(Attributes).Append("\n");
            sb.Append("}\n");
            return sb.ToString();
        }
  
        /// <summary>
        /// Returns the JSON string presentation of the object
        /// </summary>
        /// <returns>JSON string presentation of the object</returns>
        public string ToJson()
        {
            // Produces indented JSON with null members omitted. With only ContractAccountNumber
            // set, the output holds that single property.
            return JsonConvert.SerializeObject(this, Formatting.Indented);
        }

        /// <summary>
        /// Returns true if objects are equal
        /// </summary>
        /// <param name="input">Object to be compared</param>
        /// <returns>Boolean</returns>
        public override bool Equals(object input)
        {
            // The as cast turns a null or non-DisconnectData argument into null, which the typed
            // overload rejects.
            return this.Equals(input as DisconnectData);
        }

        /// <summary>
        /// Returns true if DisconnectData instances are equal
        /// </summary>
        /// <param name="input">Instance of DisconnectData to be compared</param>
        /// <returns>Boolean</returns>
        public bool Equals(DisconnectData input)
        {
            // Null never equals an instance. There is no reference shortcut, so comparing an
            // instance with itself still walks every member.
            if (input == null)
                return false;

            // For each scalar member, two nulls match and a null never matches a value. Strings
            // compare ordinally and case-sensitively. DateTime compares ticks only and ignores
            // Kind. When == fails on PastDueAmount, double Equals is tried, so NaN matches NaN
            // even though NaN == NaN is false. Attributes match only when both are null or both
            // enumerate the same pairs in the same order.
            return 
                (
                    this.ContractAccountNumber == input.ContractAccountNumber ||
                    (this.ContractAccountNumber != null &&
                    this.ContractAccountNumber.Equals(input.ContractAccountNumber))
                ) && 
                (
                    this.ContractAccountNickName == input.ContractAccountNickName ||
                    (this.ContractAccountNickName != null &&
                    this.ContractAccountNickName.Equals(input.ContractAccountNickName))
                ) && 
                (
                    this.DisconnectionDate == input.DisconnectionDate ||
                    (this.DisconnectionDate != null &&
                    this.DisconnectionDate.Equals(input.DisconnectionDate))
                ) && 
                (
                    this.DisconnectionNoticeDate == input.DisconnectionNoticeDate ||
                    (this.DisconnectionNoticeDate != null &&
                    this.DisconnectionNoticeDate.Equals(input.DisconnectionNoticeDate))
                ) && 
                (
                    this.PastDueAmount == input.PastDueAmount ||
                    (this.PastDueAmount != null &&
                    this.PastDueAmount.Equals(input.PastDueAmount))
                ) && 
                (
                    this.PastDueDate == input.PastDueDate ||
                    (this.PastDueDate != null &&
                    this.PastDueDate.Equals(input.PastDueDate))
                ) && 
                (
                    this.ServiceContractId == input.ServiceContractId ||
                    (this.ServiceContractId != null &&
                    this.ServiceContractId.Equals(input.ServiceContractId))
                ) && 
                (
                    this.ReconnectionType == input.ReconnectionType ||
                    (this.ReconnectionType != null &&
                    this.ReconnectionType.Equals(input.ReconnectionType))
                ) && 
                (
                    this.TDSP == input.TDSP ||
                    (this.TDSP != null &&
                    this.TDSP.Equals(input.TDSP))
                ) && 
                (
                    this.Attributes == input.Attributes ||
                    this.Attributes != null &&
                    input.Attributes != null &&
                    this.Attributes.SequenceEqual(input.Attributes)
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
                // Starts at 41, and each non-null member folds in as hash*59 + memberHash. Null
                // members are skipped, not counted as zero. With only ContractAccountNumber set to
                // a string hashing to h, the result is 41*59 + h = 2419 + h; with no members set
                // it is 41. Equal instances must give equal codes, so any change to Equals must be
                // mirrored here. String hashes are randomized per process on .NET Core, so the
                // value must not be stored or sent.
                int hashCode = 41;
                if (this.ContractAccountNumber != null)
                    hashCode = hashCode * 59 + this.ContractAccountNumber.GetHashCode();
                if (this.ContractAccountNickName != null)
                    hashCode = hashCode * 59 + this.ContractAccountNickName.GetHashCode();
                if (this.DisconnectionDate != null)
                    hashCode = hashCode * 59 + this.DisconnectionDate.GetHashCode();
                if (this.DisconnectionNoticeDate != null)
                    hashCode = hashCode * 59 + this.DisconnectionNoticeDate.GetHashCode();
                if (this.PastDueAmount != null)
                    hashCode = hashCode * 59 + this.PastDueAmount.GetHashCode();
                if (this.PastDueDate != null)
                    hashCode = hashCode * 59 + this.PastDueDate.GetHashCode();
                if (this.ServiceContractId != null)
                    hashCode = hashCode * 59 + this.ServiceContractId.GetHashCode();
                if (this.ReconnectionType != null)
                    hashCode = hashCode * 59 + this.ReconnectionType.GetHashCode();
                if (this.TDSP != null)
                    hashCode = hashCode * 59 + this.TDSP.GetHashCode();
                if (this.Attributes != null)
                    hashCode = hashCode * 59 + this.Attributes.Aggregate(17, (h, p) => (h * 59 + p.Key.GetHashCode()) * 59 + (p.Value != null ? p.Value.GetHashCode() : 0));
                return hashCode;
            }
        }
    }
}
