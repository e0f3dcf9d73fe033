using System;
using System.Linq;
using System.Runtime.Serialization;
using System.Text;
using System.Collections.Generic;
using Newtonsoft.Json;
using Newtonsoft.Json.Converters;
using System.ComponentModel.DataAnnotations;
using System.Runtime.Serialization;
namespace DRALEVIA.Services.Client.Models
{ 
    /// <summary>
    /// Multi payment Request
    /// </summary>
    [DataContract]
    public class MultiPaymentRequest :  IEquatable<MultiPaymentRequest>
    { 
        /// <summary>
        /// Gets or Sets DeviceType
        /// </summary>
        [DataMember(Name="DeviceType", EmitDefaultValue=false)]
        public DeviceTypeEnum? DeviceType { get; set; }
        /// <summary>
        /// Gets or Sets TenderType
        /// </summary>
        [DataMember(Name="TenderType", EmitDefaultValue=false)]
        public TenderTypeEnum? TenderType { get; set; }
        /// <summary>
        /// Gets or Sets LanguagePreference
        /// </summary>
        [DataMember(Name="LanguagePreference", EmitDefaultValue=false)]
        public LanguagePreferenceEnum? LanguagePreference { get; set; }
        /// <summary>
        /// Gets or Sets Channel
        /// </summary>
        [DataMember(Name="Channel", EmitDefaultValue=false)]
        public ChannelEnum? Channel { get; set; }
        /// <summary>
        /// Initializes a new instance of the <see cref="MultiPaymentRequest" /> class.
        /// </summary>
        /// <param name="IVFlag">IVFlag.</param>
        /// <param name="HeaderCriteria">HeaderCriteria.</param>
        /// <param name="NoInteractionRecord">NoInteractionRecord.</param>
        /// <param name="Username">Username.</param>
        /// <param name="ImpersonateUser">ImpersonateUser.</param>
        /// <param name="DeviceType">DeviceType.</param>
        /// <param name="TenderType">TenderType.</param>
        /// <param name="FromEsiid">FromEsiid.</param>
        /// <param name="ToEsiid">ToEsiid.</param>
        /// <param name="FromPlan">FromPlan.</param>
        /// <param name="ToPlan">ToPlan.</param>
        /// <param name="ItemCriteria">ItemCriteria.</param>
        /// <param name="OutputCriteria">OutputCriteria.</param>
        /// <param name="PayChannel">PayChannel.</param>
        /// <param name="LanguagePreference">LanguagePreference.</param>
        /// <param name="Channel">Channel.</param>
        public MultiPaymentRequest(bool? IVFlag = null, HeaderCriteria HeaderCriteria = null, bool? NoInteractionRecord = null, string Username = null, string ImpersonateUser = null, DeviceTypeEnum? DeviceType = null, TenderTypeEnum? TenderType = null, string FromEsiid = null, string ToEsiid = null, string FromPlan = null, string ToPlan = null, List<ItemCriteria> ItemCriteria = null, List<OutputCriteria> OutputCriteria = null, string PayChannel = null, LanguagePreferenceEnum? LanguagePreference = null, ChannelEnum? Channel = null)
        {
            // Every argument is optional and is stored as given. IVFlag and NoInteractionRecord
            // set to false are still sent, because EmitDefaultValue compares them with null, the
            // default of bool?, not with false.
            this.IVFlag = IVFlag;
            // HeaderCriteria is kept by reference. Its equality, hash and text come from that
            // type's own members.
            this.HeaderCriteria = HeaderCriteria;
            this.NoInteractionRecord = NoInteractionRecord;
            this.Username = Username;
            this.ImpersonateUser = ImpersonateUser;
            // DeviceTypeEnum runs from 1 to 4 and has no member for 0. A value cast from 0 or 5
            // has no name, so no EnumMember string matches it.
            this.DeviceType = DeviceType;
            // This TenderTypeEnum is nested in this class and starts at 1. The one in
            // MultiPaymentDetailRequest starts at 0, so Visa is 4 here and 3 there. Map between
            // them by name.
            this.TenderType = TenderType;
            this.FromEsiid = FromEsiid;
            this.ToEsiid = ToEsiid;
            this.FromPlan = FromPlan;
            this.ToPlan = ToPlan;
            // Both lists are kept by reference, so changes the caller makes after construction
            // show up in this request.
            this.ItemCriteria = ItemCriteria;
            this.OutputCriteria = OutputCriteria;
            this.PayChannel = PayChannel;
            // LanguagePreference and Channel also start at 1 here, one above the same-named enums
            // in MultiPaymentDetailRequest.
            this.LanguagePreference = LanguagePreference;
            this.Channel = Channel;
        }
        /// <summary>
        /// Gets or Sets IVFlag
        /// </summary>
        [DataMember(Name="IVFlag", EmitDefaultValue=false)]
        public bool? IVFlag { get; set; }
        /// <summary>
        /// Gets or Sets HeaderCriteria
        /// </summary>
        [DataMember(Name="HeaderCriteria", EmitDefaultValue=false)]
        public HeaderCriteria HeaderCriteria { get; set; }
        /// <summary>
        /// Gets or Sets NoInteractionRecord
        /// </summary>
        [DataMember(Name="NoInteractionRecord", EmitDefaultValue=false)]
        public bool? NoInteractionRecord { get; set; }
        /// <summary>
        /// Gets or Sets Username
        /// </summary>
        [DataMember(Name="Username", EmitDefaultValue=false)]
        public string Username { get; set; }
        /// <summary>
        /// Gets or Sets ImpersonateUser
        /// </summary>
        [DataMember(Name="ImpersonateUser", EmitDefaultValue=false)]
        public string ImpersonateUser { get; set; }
        /// <summary>
        /// Gets or Sets FromEsiid
        /// </summary>
        [DataMember(Name="FromEsiid", EmitDefaultValue=false)]
        public string FromEsiid { get; set; }
        /// <summary>
        /// Gets or Sets ToEsiid
        /// </summary>
        [DataMember(Name="ToEsiid", EmitDefaultValue=false)]
        public string ToEsiid { get; set; }
        /// <summary>
        /// Gets or Sets FromPlan
        /// </summary>
        [DataMember(Name="FromPlan", EmitDefaultValue=false)]
        public string FromPlan { get; set; }
        /// <summary>
        /// Gets or Sets ToPlan
        /// </summary>
        [DataMember(Name="ToPlan", EmitDefaultValue=false)]
        public string ToPlan { get; set; }
        /// <summary>
        /// Gets or Sets ItemCriteria
        /// </summary>
        [DataMember(Name="ItemCriteria", EmitDefaultValue=false)]
        public List<ItemCriteria> ItemCriteria { get; set; }
        /// <summary>
        /// Gets or Sets OutputCriteria
        /// </summary>
        [DataMember(Name="OutputCriteria", EmitDefaultValue=false)]
        public List<OutputCriteria> OutputCriteria { get; set; }
        /// <summary>
        /// Gets or Sets PayChannel
        /// </summary>
        [DataMember(Name="PayChannel", EmitDefaultValue=false)]
        public string PayChannel { get; set; }
        /// <summary>
        /// Returns the string presentation of the object
        /// </summary>
        /// <returns>String presentation of the object</returns>
        public override string ToString()
        {
            var sb = new StringBuilder();
            sb.Append("class MultiPaymentRequest {\n");
            // A null flag appends nothing. A set flag appends True or False.
            sb.Append("  IVFlag: ").Append(IVFlag).Append("\n");
            // The nested object is written through its own ToString. A null one leaves the value
            // empty.
            sb.Append("  HeaderCriteria: ").Append(HeaderCriteria).Append("\n");
            sb.Append("  NoInteractionRecord: ").Append(NoInteractionRecord).Append("\n");
            sb.Append("  Username: ").Append(Username).Append("\n");
            sb.Append("  ImpersonateUser: ").Append(ImpersonateUser).Append("\n");
            // Enums append their member names, such as IOS, not the EnumMember strings the JSON
            // uses.
            sb.Append("  DeviceType: ").Append(DeviceType).Append("\n");
            sb.Append("  TenderType: ").Append(TenderType).Append("\n");
            sb.Append("  FromEsiid: ").Append(FromEsiid).Append("\n");
            sb.Append("  ToEsiid: ").Append(ToEsiid).Append("\n");
            sb.Append("  FromPlan: ").Append(FromPlan).Append("\n");
            sb.Append("  ToPlan: ").Append(ToPlan).Append("\n");
            // Both lists are written through List ToString, which gives the generic type name
            // rather than the items.
            sb.Append("  ItemCriteria: ").Append(ItemCriteria).Append("\n");
            sb.Append("  OutputCriteria: ").Append(OutputCriteria).Append("\n");
            sb.Append("  PayChannel: ").Append(PayChannel).Append("\n");
            sb.Append("  LanguagePreference: ").Append(LanguagePreference).Append("\n");
            sb.Append("  Channel: ").Append(Channel).Append("\n");
            sb.Append("}\n");
            return sb.ToString();
        }
  
        /// <summary>
        /// Returns the JSON string presentation of the object
        /// </summary>
        /// <returns>JSON string presentation of the object</returns>
        public string ToJson()
        {
            // Newtonsoft honors the DataContract attributes. Only DataMember properties are
            // written, under their DataMember names, and null members are omitted. Enums are
            // written as their EnumMember strings, so Channel IOS becomes "iOS".
            return JsonConvert.SerializeObject(this, Formatting.Indented);
        }

        /// <summary>
        /// Returns true if objects are equal
        /// </summary>
        /// <param name="input">Object to be compared</param>
        /// <returns>Boolean</returns>
        public override bool Equals(object input)
        {
            // A null argument or one of any other type becomes null through "as", so it compares
            // unequal.
            return this.Equals(input as MultiPaymentRequest);
        }

        /// <summary>
        /// Returns true if MultiPaymentRequest instances are equal
        /// </summary>
        /// <param name="input">Instance of MultiPaymentRequest to be compared</param>
        /// <returns>Boolean</returns>
        public bool Equals(MultiPaymentRequest input)
        {
            if (input == null)
                return false;

            // All sixteen members must match, and two nulls count as a match. Strings compare
            // ordinally and case-sensitively. HeaderCriteria uses its own Equals. The two lists
            // match when they are the same reference or hold equal items in the same order, so
            // reordering ItemCriteria makes requests unequal.
            return 
                (
                    this.IVFlag == input.IVFlag ||
                    (this.IVFlag != null &&
                    this.IVFlag.Equals(input.IVFlag))
                ) && 
                (
                    this.HeaderCriteria == input.HeaderCriteria ||
                    (this.HeaderCriteria != null &&
                    this.HeaderCriteria.Equals(input.HeaderCriteria))
                ) && 
                (
                    this.NoInteractionRecord == input.NoInteractionRecord ||
                    (this.NoInteractionRecord != null &&
                    this.NoInteractionRecord.Equals(input.NoInteractionRecord))
                ) && 
                (
                    this.Username == input.Username ||
                    (this.Username != null &&
                    this.Username.Equals(input.Username))
                ) && 
                (
                    this.ImpersonateUser == input.ImpersonateUser ||
                    (this.ImpersonateUser != null &&
                    this.ImpersonateUser.Equals(input.ImpersonateUser))
                ) && 
                (
                    this.DeviceType == input.DeviceType ||
                    (this.DeviceType != null &&
                    this.DeviceType.Equals(input.DeviceType))
                ) && 
                (
                    this.TenderType == input.TenderType ||
                    (this.TenderType != null &&
                    this.TenderType.Equals(input.TenderType))
                ) && 
                (
                    this.FromEsiid == input.FromEsiid ||
                    (this.FromEsiid != null &&
                    this.FromEsiid.Equals(input.FromEsiid))
                ) && 
                (
                    this.ToEsiid == input.ToEsiid ||
                    (this.ToEsiid != null &&
                    this.ToEsiid.Equals(input.ToEsiid))
                ) && 
                (
                    this.FromPlan == input.FromPlan ||
                    (this.FromPlan != null &&
                    this.FromPlan.Equals(input.FromPlan))
                ) && 
                (
                    this.ToPlan == input.ToPlan ||
                    (this.ToPlan != null &&
                    this.ToPlan.Equals(input.ToPlan))
                ) && 
                (
                    this.ItemCriteria == input.ItemCriteria ||
                    this.ItemCriteria != null && input.ItemCriteria != null &&
                    this.ItemCriteria.SequenceEqual(input.ItemCriteria)
                ) && 
                (
                    this.OutputCriteria == input.OutputCriteria ||
                    this.OutputCriteria != null && input.OutputCriteria != null &&
                    this.OutputCriteria.SequenceEqual(input.OutputCriteria)
                ) && 
                (
                    this.PayChannel == input.PayChannel ||
                    (this.PayChannel != null &&
                    this.PayChannel.Equals(input.PayChannel))
                ) && 
                (
                    this.LanguagePreference == input.LanguagePreference ||
                    (this.LanguagePreference != null &&
                    this.LanguagePreference.Equals(input.LanguagePreference))
                ) && 
                (
                    this.Channel == input.Channel ||
                    (this.Channel != null &&
                    this.Channel.Equals(input.Channel))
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
                // Members that are null add nothing, so the result depends on which members are
                // set as well as on their values. A bool? hashes true as 1 and false as 0. With
                // only IVFlag set to true, the result is 41 * 59 + 1 = 2420. With only Channel set
                // to Web (1), the result is the same, 2420.
                int hashCode = 41;
                if (this.IVFlag != null)
                    hashCode = hashCode * 59 + this.IVFlag.GetHashCode();
                if (this.HeaderCriteria != null)
                    hashCode = hashCode * 59 + this.HeaderCriteria.GetHashCode();
                if (this.NoInteractionRecord != null)
                    hashCode = hashCode * 59 + this.NoInteractionRecord.GetHashCode();
                if (this.Username != null)
                    hashCode = hashCode * 59 + this.Username.GetHashCode();
                if (this.ImpersonateUser != null)
                    hashCode = hashCode * 59 + this.ImpersonateUser.GetHashCode();
                if (this.DeviceType != null)
                    hashCode = hashCode * 59 + this.DeviceType.GetHashCode();
                if (this.TenderType != null)
                    hashCode = hashCode * 59 + this.TenderType.GetHashCode();
                if (this.FromEsiid != null)
                    hashCode = hashCode * 59 + this.FromEsiid.GetHashCode();
                if (this.ToEsiid != null)
                    hashCode = hashCode * 59 + this.ToEsiid.GetHashCode();
                if (this.FromPlan != null)
                    hashCode = hashCode * 59 + this.FromPlan.GetHashCode();
                if (this.ToPlan != null)
                    hashCode = hashCode * 59 + this.ToPlan.GetHashCode();
                if (this.ItemCriteria != null)
                    hashCode = hashCode * 59 + this.ItemCriteria.Aggregate(41, (h, d) => h * 59 + (d != null ? d.GetHashCode() : 0));
                if (this.OutputCriteria != null)
                    hashCode = hashCode * 59 + this.OutputCriteria.Aggregate(41, (h, d) => h * 59 + (d != null ? d.GetHashCode() : 0));
                if (this.PayChannel != null)
                    hashCode = hashCode * 59 + this.PayChannel.GetHashCode();
                if (this.LanguagePreference != null)
                    hashCode = hashCode * 59 + this.LanguagePreference.GetHashCode();
                if (this.Channel != null)
                    hashCode = hashCode * 59 + this.Channel.GetHashCode();
                return hashCode;
            }
        }
        /// <summary>
        /// Gets or Sets DeviceType
        /// </summary>
        [JsonConverter(typeof(StringEnumConverter))]
        public enum DeviceTypeEnum
        {
            /// <summary>
            /// Enum Mobile for value: Mobile
            /// </summary>
            [EnumMember(Value = "Mobile")]
            Mobile = 1,
            /// <summary>
            /// Enum App for value: App
            /// </summary>
            [EnumMember(Value = "App")]
            App = 2,
            /// <summary>
            /// Enum Web for value: Web
            /// </summary>
            [EnumMember(Value = "Web")]
            Web = 3,
            /// <summary>
            /// Enum Vendor for value: Vendor
            /// </summary>
            [EnumMember(Value = "Vendor")]
            Vendor = 4        }
        /// <summary>
        /// Gets or Sets TenderType
        /// </summary>
        [JsonConverter(typeof(StringEnumConverter))]
        public enum TenderTypeEnum
        {
            // Other names callers use (no EnumMember of their own). Where each stands decides which
            // name Newtonsoft writes for a value: placed so it writes the EnumMember text.
            Undetermined = None,

            /// <summary>
            /// Enum None for value: None
            /// </summary>
            [EnumMember(Value = "None")]
            None = 1,
            /// <summary>
            /// Enum Debit for value: Debit
            /// </summary>
            [EnumMember(Value = "Debit")]
            Debit = 2,
            /// <summary>
            /// Enum Mastercard for value: Mastercard
            /// </summary>
            [EnumMember(Value = "Mastercard")]
            Mastercard = 3,
            /// <summary>
            /// Enum Visa for value: Visa
            /// </summary>
            [EnumMember(Value = "Visa")]
            Visa = 4,
            /// <summary>
            /// Enum Bank for value: Bank
            /// </summary>
            [EnumMember(Value = "Bank")]
            Bank = 5,
            /// <summary>
            /// Enum Credit for value: Credit
            /// </summary>
            [EnumMember(Value = "Credit")]
            Credit = 6,
            /// <summary>
            /// Enum Phone for value: Phone
            /// </summary>
            [EnumMember(Value = "Phone")]
            Phone = 7        }
        /// <summary>
        /// Gets or Sets LanguagePreference
        /// </summary>
        [JsonConverter(typeof(StringEnumConverter))]
        public enum LanguagePreferenceEnum
        {
            /// <summary>
            /// Enum English for value: English
            /// </summary>
            [EnumMember(Value = "English")]
            English = 1,
            /// <summary>
            /// Enum Spanish for value: Spanish
            /// </summary>
            [EnumMember(Value = "Spanish")]
            Spanish = 2,
            /// <summary>
            /// Enum Any for value: Any
            /// </summary>
            [EnumMember(Value = "Any")]
            Any = 3        }
        /// <summary>
        /// Gets or Sets Channel
        /// </summary>
        [JsonConverter(typeof(StringEnumConverter))]
        public enum ChannelEnum
        {
            // Other names callers use (no EnumMember of their own). Where each stands decides which
            // name Newtonsoft writes for a value: placed so it writes the EnumMember text.
            Mobile = IOS,
            Mobile4android = Android,

            /// <summary>
            /// Enum Web for value: Web
            /// </summary>
            [EnumMember(Value = "Web")]
            Web = 1,
            /// <summary>
            /// Enum MobileWeb for value: MobileWeb
            /// </summary>
            [EnumMember(Value = "MobileWeb")]
            MobileWeb = 2,
            /// <summary>
            /// Enum IOS for value: iOS
            /// </summary>
            [EnumMember(Value = "iOS")]
            IOS = 3,
            /// <summary>
            /// Enum Android for value: Android
            /// </summary>
            [EnumMember(Value = "Android")]
            Android = 4,
            /// <summary>
            /// Enum Vendor for value: Vendor
            /// </summary>
            [EnumMember(Value = "Vendor")]
            Vendor = 5,
            /// <summary>
            /// Enum Other for value: Other
            /// </summary>
            [EnumMember(Value = "Other")]
            Other = 6        }
    }
}
