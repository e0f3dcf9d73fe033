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
    /// Model of disconnection details and reconnection fees, compared by value.
    /// DisconnectMessageTypeEnum shares member names with DisconnectData.ReconnectionTypeEnum but
    /// not their numbers. It has no Unknown and starts at HolidayFridaySaturdayReconnects = 0. It
    /// lacks Standard24HourReconnect, StandardWeekendReconnect and Holiday48hourReconnect. It
    /// numbers AMSRWeekEnd 13 and AMSRHoliday 14, where the other has AMSRHoliday 17 and
    /// AMSRWeekEnd 18. For example, PriorityReconnect is 4 here and 5 there, so mapping between the
    /// two must go by name, never by casting the number. Null members are left out of JSON by
    /// EmitDefaultValue=false. Because the enum properties are nullable, their default is null, so
    /// an explicit 0 such as DisconnectionStatusTypeEnum.None is still written.
    /// </summary>
    [DataContract]
    public class DisconnectInformation : IEquatable<DisconnectInformation>
    { 
        /// <summary>
        /// Gets or Sets AllowedReconnectionTypes
        /// </summary>
        [JsonConverter(typeof(StringEnumConverter))]
        public enum AllowedReconnectionTypesEnum
        {
            /// <summary>
            /// Enum Standard for Standard
            /// </summary>
            [EnumMember(Value = "Standard")]
            Standard = 0,
            /// <summary>
            /// Enum Priority for Priority
            /// </summary>
            [EnumMember(Value = "Priority")]
            Priority = 1
        }
        /// <summary>
        /// Gets or Sets DisconnectMessageType
        /// </summary>
        [JsonConverter(typeof(StringEnumConverter))]
        public enum DisconnectMessageTypeEnum
        {
            /// <summary>
            /// Enum HolidayFridaySaturdayReconnects for HolidayFridaySaturdayReconnects
            /// </summary>
            [EnumMember(Value = "HolidayFridaySaturdayReconnects")]
            HolidayFridaySaturdayReconnects = 0,
            /// <summary>
            /// Enum HolidayNextDayReconnects for HolidayNextDayReconnects
            /// </summary>
            [EnumMember(Value = "HolidayNextDayReconnects")]
            HolidayNextDayReconnects = 1,
            /// <summary>
            /// Enum HolidaySameDayOnlyReconnects for HolidaySameDayOnlyReconnects
            /// </summary>
            [EnumMember(Value = "HolidaySameDayOnlyReconnects")]
            HolidaySameDayOnlyReconnects = 2,
            /// <summary>
            /// Enum HolidaySameDayReconnects for HolidaySameDayReconnects
            /// </summary>
            [EnumMember(Value = "HolidaySameDayReconnects")]
            HolidaySameDayReconnects = 3,
            /// <summary>
            /// Enum PriorityReconnect for PriorityReconnect
            /// </summary>
            [EnumMember(Value = "PriorityReconnect")]
            PriorityReconnect = 4,
            /// <summary>
            /// Enum PriorityReconnectOnly for PriorityReconnectOnly
            /// </summary>
            [EnumMember(Value = "PriorityReconnectOnly")]
            PriorityReconnectOnly = 5,
            /// <summary>
            /// Enum Standard48HourReconnect for Standard48HourReconnect
            /// </summary>
            [EnumMember(Value = "Standard48HourReconnect")]
            Standard48HourReconnect = 6,
            /// <summary>
            /// Enum StandardSameDayReconnect for StandardSameDayReconnect
            /// </summary>
            [EnumMember(Value = "StandardSameDayReconnect")]
            StandardSameDayReconnect = 7,
            /// <summary>
            /// Enum WeekendSaturdayReconnects for WeekendSaturdayReconnects
            /// </summary>
            [EnumMember(Value = "WeekendSaturdayReconnects")]
            WeekendSaturdayReconnects = 8,
            /// <summary>
            /// Enum WeekendSundayOnlyReconnects for WeekendSundayOnlyReconnects
            /// </summary>
            [EnumMember(Value = "WeekendSundayOnlyReconnects")]
            WeekendSundayOnlyReconnects = 9,
            /// <summary>
            /// Enum WeekendSundayReconnects for WeekendSundayReconnects
            /// </summary>
            [EnumMember(Value = "WeekendSundayReconnects")]
            WeekendSundayReconnects = 10,
            /// <summary>
            /// Enum AMSRStandardReconnectMorning for AMSRStandardReconnectMorning
            /// </summary>
            [EnumMember(Value = "AMSRStandardReconnectMorning")]
            AMSRStandardReconnectMorning = 11,
            /// <summary>
            /// Enum AMSRStandardReconnectEvening for AMSRStandardReconnectEvening
            /// </summary>
            [EnumMember(Value = "AMSRStandardReconnectEvening")]
            AMSRStandardReconnectEvening = 12,
            /// <summary>
            /// Enum AMSRWeekEnd for AMSRWeekEnd
            /// </summary>
            [EnumMember(Value = "AMSRWeekEnd")]
            AMSRWeekEnd = 13,
            /// <summary>
            /// Enum AMSRHoliday for AMSRHoliday
            /// </summary>
            [EnumMember(Value = "AMSRHoliday")]
            AMSRHoliday = 14
        }
        /// <summary>
        /// Gets or Sets DisconnectionStatusType
        /// </summary>
        [JsonConverter(typeof(StringEnumConverter))]
        public enum DisconnectionStatusTypeEnum
        {
            /// <summary>
            /// Enum None for None
            /// </summary>
            [EnumMember(Value = "None")]
            None = 0,
            /// <summary>
            /// Enum PendingDisconnect for PendingDisconnect
            /// </summary>
            [EnumMember(Value = "PendingDisconnect")]
            PendingDisconnect = 1,
            /// <summary>
            /// Enum DisconnectionStarted for DisconnectionStarted
            /// </summary>
            [EnumMember(Value = "DisconnectionStarted")]
            DisconnectionStarted = 2,
            /// <summary>
            /// Enum PendingReconnect for PendingReconnect
            /// </summary>
            [EnumMember(Value = "PendingReconnect")]
            PendingReconnect = 3,
            /// <summary>
            /// Enum Disconnected for Disconnected
            /// </summary>
            [EnumMember(Value = "Disconnected")]
            Disconnected = 4,
            /// <summary>
            /// Enum Closed for Closed
            /// </summary>
            [EnumMember(Value = "Closed")]
            Closed = 5
        }

        /// <summary>
        /// Gets or Sets AllowedReconnectionTypes
        /// </summary>
        [DataMember(Name="AllowedReconnectionTypes", EmitDefaultValue=false)]
        public List<AllowedReconnectionTypesEnum> AllowedReconnectionTypes { get; set; }
        /// <summary>
        /// Gets or Sets DisconnectMessageType
        /// </summary>
        [DataMember(Name="DisconnectMessageType", EmitDefaultValue=false)]
        public DisconnectMessageTypeEnum? DisconnectMessageType { get; set; }
        /// <summary>
        /// Gets or Sets DisconnectionStatusType
        /// </summary>
        [DataMember(Name="DisconnectionStatusType", EmitDefaultValue=false)]
        public DisconnectionStatusTypeEnum? DisconnectionStatusType { get; set; }

        /// <summary>
        /// Initializes a new instance of the <see cref="DisconnectInformation" /> class.
        /// </summary>
        /// <param name="DisconnectionDate">The date service is scheduled to be disconnected..</param>
        /// <param name="DisconnectionNoticeDate">The date of when two days past date the last bill was sent..</param>
        /// <param name="PastDueAmount">The part of a total bill that reflects previous charges not paid in full by the disconnect (cut-off) date..</param>
        /// <param name="PastDueDate">The date when the balance on the bill will become past due..</param>
        /// <param name="PriorityReconnectionFee">The fee that is paid in addition to the standard reconnect fee to expedite the completion of the reconnection two business days..</param>
        /// <param name="StandardReconnectionFee">The charge that is paid to the TDU and ERCOT to restore electric service (within 48 hours).</param>
        /// <param name="AgentAssistFee">The fee that will be charged by the CR for assisting with the disconnection/reconnection..</param>
        /// <param name="AllowedReconnectionTypes">AllowedReconnectionTypes.</param>
        /// <param name="TDU">The transmission and distribution utility..</param>
        /// <param name="DisconnectMessageType">DisconnectMessageType.</param>
        /// <param name="DisconnectionStatusType">DisconnectionStatusType.</param>
        public DisconnectInformation(DateTime? DisconnectionDate = default(DateTime?), DateTime? DisconnectionNoticeDate = default(DateTime?), double? PastDueAmount = default(double?), DateTime? PastDueDate = default(DateTime?), double? PriorityReconnectionFee = default(double?), double? StandardReconnectionFee = default(double?), double? AgentAssistFee = default(double?), List<AllowedReconnectionTypesEnum> AllowedReconnectionTypes = default(List<AllowedReconnectionTypesEnum>), string TDU = default(string), DisconnectMessageTypeEnum? DisconnectMessageType = default(DisconnectMessageTypeEnum?), DisconnectionStatusTypeEnum? DisconnectionStatusType = default(DisconnectionStatusTypeEnum?))
        {
            // All arguments are optional and stored unchecked. AllowedReconnectionTypes keeps the
            // caller's list reference, so adding to that list later changes this instance and its
            // equality. TDU is a free string, unlike the TDSP enum on DisconnectData, so any text
            // is accepted.
            this.DisconnectionDate = DisconnectionDate;
            this.DisconnectionNoticeDate = DisconnectionNoticeDate;
            this.PastDueAmount = PastDueAmount;
            this.PastDueDate = PastDueDate;
            this.PriorityReconnectionFee = PriorityReconnectionFee;
            this.StandardReconnectionFee = StandardReconnectionFee;
            this.AgentAssistFee = AgentAssistFee;
            this.AllowedReconnectionTypes = AllowedReconnectionTypes;
            this.TDU = TDU;
            this.DisconnectMessageType = DisconnectMessageType;
            this.DisconnectionStatusType = DisconnectionStatusType;
        }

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
        /// The fee that is paid in addition to the standard reconnect fee to expedite the completion of the reconnection two business days.
        /// </summary>
        /// <value>The fee that is paid in addition to the standard reconnect fee to expedite the completion of the reconnection two business days.</value>
        [DataMember(Name="PriorityReconnectionFee", EmitDefaultValue=false)]
        public double? PriorityReconnectionFee { get; set; }

        /// <summary>
        /// The charge that is paid to the TDU and ERCOT to restore electric service (within 48 hours)
        /// </summary>
        /// <value>The charge that is paid to the TDU and ERCOT to restore electric service (within 48 hours)</value>
        [DataMember(Name="StandardReconnectionFee", EmitDefaultValue=false)]
        public double? StandardReconnectionFee { get; set; }

        /// <summary>
        /// The fee that will be charged by the CR for assisting with the disconnection/reconnection.
        /// </summary>
        /// <value>The fee that will be charged by the CR for assisting with the disconnection/reconnection.</value>
        [DataMember(Name="AgentAssistFee", EmitDefaultValue=false)]
        public double? AgentAssistFee { get; set; }

        /// <summary>
        /// The transmission and distribution utility.
        /// </summary>
        /// <value>The transmission and distribution utility.</value>
        [DataMember(Name="TDU", EmitDefaultValue=false)]
        public string TDU { get; set; }

        /// <summary>
        /// Returns the string presentation of the object
        /// </summary>
        /// <returns>String presentation of the object</returns>
        public override string ToString()
        {
            // This is debug text only. Null members print nothing after the label.
            // AllowedReconnectionTypes prints the List type name, not its items. The fees and
            // dates use the current culture.
            StringBuilder sb = new StringBuilder();
            sb.Append("class DisconnectInformation {\n");
            sb.Append("  DisconnectionDate: ").Append(DisconnectionDate).Append("\n");
            sb.Append("  DisconnectionNoticeDate: ").Append(DisconnectionNoticeDate).Append("\n");
            sb.Append("  PastDueAmount: ").Append(PastDueAmount).Append("\n");
            sb.Append("  PastDueDate: ").Append(PastDueDate).Append("\n");
            sb.Append("  PriorityReconnectionFee: ").Append(PriorityReconnectionFee).Append("\n");
            sb.Append("  StandardReconnectionFee: ").Append(StandardReconnectionFee).Append("\n");
            sb.Append("  AgentAssistFee: ").Append(AgentAssistFee).Append("\n");
            sb.Append("  AllowedReconnectionTypes: ").Append(AllowedReconnectionTypes).Append("\n");
            sb.Append("  TDU: ").Append(TDU).Append("\n");
            sb.Append("  DisconnectMessageType: ").Append(DisconnectMessageType).Append("\n");
            sb.Append("  DisconnectionStatusType: ").Append(DisconnectionStatusType).Append("\n");
            sb.Append("}\n");
            return sb.ToString();
        }
  
        /// <summary>
        /// Returns the JSON string presentation of the object
        /// </summary>
        /// <returns>JSON string presentation of the object</returns>
        public string ToJson()
        {
            // Produces indented JSON with null members omitted. An empty AllowedReconnectionTypes
            // list is not null and is written as an empty array, so null and empty stay
            // distinguishable on the wire.
            return JsonConvert.SerializeObject(this, Formatting.Indented);
        }

        /// <summary>
        /// Returns true if objects are equal
        /// </summary>
        /// <param name="input">Object to be compared</param>
        /// <returns>Boolean</returns>
        public override bool Equals(object input)
        {
            // A null or foreign-typed argument becomes null through as, and so compares unequal.
            return this.Equals(input as DisconnectInformation);
        }

        /// <summary>
        /// Returns true if DisconnectInformation instances are equal
        /// </summary>
        /// <param name="input">Instance of DisconnectInformation to be compared</param>
        /// <returns>Boolean</returns>
        public bool Equals(DisconnectInformation input)
        {
            // Null never matches an instance, and there is no reference shortcut before the member
            // walk.
            if (input == null)
                return false;

            // For each member, two nulls match and a null never matches a value. The fees and
            // PastDueAmount fall back to double Equals when == fails, so NaN matches NaN. DateTime
            // compares ticks only and ignores Kind. AllowedReconnectionTypes compares element by
            // element in order. So [Standard, Priority] differs from [Priority, Standard],
            // [Standard] differs from [Standard, Standard], and an empty list differs from null.
            return 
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
                    this.PriorityReconnectionFee == input.PriorityReconnectionFee ||
                    (this.PriorityReconnectionFee != null &&
                    this.PriorityReconnectionFee.Equals(input.PriorityReconnectionFee))
                ) && 
                (
                    this.StandardReconnectionFee == input.StandardReconnectionFee ||
                    (this.StandardReconnectionFee != null &&
                    this.StandardReconnectionFee.Equals(input.StandardReconnectionFee))
                ) && 
                (
                    this.AgentAssistFee == input.AgentAssistFee ||
                    (this.AgentAssistFee != null &&
                    this.AgentAssistFee.Equals(input.AgentAssistFee))
                ) && 
                (
                    this.AllowedReconnectionTypes == input.AllowedReconnectionTypes ||
                    this.AllowedReconnectionTypes != null &&
                    input.AllowedReconnectionTypes != null &&
                    this.AllowedReconnectionTypes.SequenceEqual(input.AllowedReconnectionTypes)
                ) && 
                (
                    this.TDU == input.TDU ||
                    (this.TDU != null &&
                    this.TDU.Equals(input.TDU))
                ) && 
                (
                    this.DisconnectMessageType == input.DisconnectMessageType ||
                    (this.DisconnectMessageType != null &&
                    this.DisconnectMessageType.Equals(input.DisconnectMessageType))
                ) && 
                (
                    this.DisconnectionStatusType == input.DisconnectionStatusType ||
                    (this.DisconnectionStatusType != null &&
                    this.DisconnectionStatusType.Equals(input.DisconnectionStatusType))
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
                // Uses the same scheme as the other models: start at 41, fold in hash*59 +
                // memberHash for each non-null member, and skip nulls. With only TDU set to a
                // string hashing to t, the result is 2419 + t. With TDU and
                // DisconnectionStatusType set, hashing to t and s, it is (2419 + t)*59 + s. Keep
                // this in step with Equals, and do not persist it, since string hashes vary
                // between processes.
                int hashCode = 41;
                if (this.DisconnectionDate != null)
                    hashCode = hashCode * 59 + this.DisconnectionDate.GetHashCode();
                if (this.DisconnectionNoticeDate != null)
                    hashCode = hashCode * 59 + this.DisconnectionNoticeDate.GetHashCode();
                if (this.PastDueAmount != null)
                    hashCode = hashCode * 59 + this.PastDueAmount.GetHashCode();
                if (this.PastDueDate != null)
                    hashCode = hashCode * 59 + this.PastDueDate.GetHashCode();
                if (this.PriorityReconnectionFee != null)
                    hashCode = hashCode * 59 + this.PriorityReconnectionFee.GetHashCode();
                if (this.StandardReconnectionFee != null)
                    hashCode = hashCode * 59 + this.StandardReconnectionFee.GetHashCode();
                if (this.AgentAssistFee != null)
                    hashCode = hashCode * 59 + this.AgentAssistFee.GetHashCode();
                if (this.AllowedReconnectionTypes != null)
                    hashCode = hashCode * 59 + this.AllowedReconnectionTypes.Aggregate(41, (h, t) => h * 59 + t.GetHashCode());
                if (this.TDU != null)
                    hashCode = hashCode * 59 + this.TDU.GetHashCode();
                if (this.DisconnectMessageType != null)
                    hashCode = hashCode * 59 + this.DisconnectMessageType.GetHashCode();
                if (this.DisconnectionStatusType != null)
                    hashCode = hashCode * 59 + this.DisconnectionStatusType.GetHashCode();
                return hashCode;
            }
        }
    }
}
