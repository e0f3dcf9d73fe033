/*
 * Carries a set of customer preference settings as a serializable request: account identifiers, an
 * email address, four on/off alert flags with their threshold strings, a language and a channel.
 * Every property is nullable and stays null unless passed to the constructor or set later, and the
 * DataMember attributes with EmitDefaultValue=false make ToJson leave out any property still null.
 * ToString gives a readable dump, while Equals and GetHashCode walk all thirteen properties in the
 * same fixed order, so equal instances always hash alike. No step validates or parses the values;
 * thresholds stay as strings.
 */
using System;
using System.Linq;
using System.Text;
using System.Runtime.Serialization;
using Newtonsoft.Json;
using Newtonsoft.Json.Converters;
using System.ComponentModel.DataAnnotations;

namespace DRALEVIA.Services.Client.Models
{
    /// <summary>
    /// SetCustomerPreferencesMobileRequest
    /// </summary>
    [DataContract]
    public class SetCustomerPreferencesMobileRequest :  IEquatable<SetCustomerPreferencesMobileRequest>
    {
        /// <summary>
        /// Defines LanguagePreference
        /// </summary>
        [JsonConverter(typeof(StringEnumConverter))]
        public enum LanguagePreferenceEnum
        {
            
            /// <summary>
            /// Enum English for value: English
            /// </summary>
            [EnumMember(Value = "English")]
            English = 0,
            
            /// <summary>
            /// Enum Spanish for value: Spanish
            /// </summary>
            [EnumMember(Value = "Spanish")]
            Spanish = 1,
            
            /// <summary>
            /// Enum Any for value: Any
            /// </summary>
            [EnumMember(Value = "Any")]
            Any = 2            
        }
        
        
        /// <summary>
        /// Gets or Sets LanguagePreference
        /// </summary>
        [DataMember(Name="LanguagePreference", EmitDefaultValue=false)]
        public LanguagePreferenceEnum? LanguagePreference { get; set; }

        /// <summary>
        /// Defines Channel
        /// </summary>
        [JsonConverter(typeof(StringEnumConverter))]
        public enum ChannelEnum
        {
            
            /// <summary>
            /// Enum Web for value: Web
            /// </summary>
            [EnumMember(Value = "Web")]
            Web = 0,
            
            /// <summary>
            /// Enum MobileWeb for value: MobileWeb
            /// </summary>
            [EnumMember(Value = "MobileWeb")]
            MobileWeb = 1,
            
            /// <summary>
            /// Enum IOS for value: iOS
            /// </summary>
            [EnumMember(Value = "iOS")]
            IOS = 2,
            
            /// <summary>
            /// Enum Android for value: Android
            /// </summary>
            [EnumMember(Value = "Android")]
            Android = 3,
            
            /// <summary>
            /// Enum Vendor for value: Vendor
            /// </summary>
            [EnumMember(Value = "Vendor")]
            Vendor = 4,
            
            /// <summary>
            /// Enum Other for value: Other
            /// </summary>
            [EnumMember(Value = "Other")]
            Other = 5            
        }
        
        
        /// <summary>
        /// Gets or Sets Channel
        /// </summary>
        [DataMember(Name="Channel", EmitDefaultValue=false)]
        public ChannelEnum? Channel { get; set; }

        /// <summary>
        /// Initializes a new instance of the <see cref="SetCustomerPreferencesMobileRequest" /> class.
        /// </summary>
        /// <param name="ContractAccountNumber">ContractAccountNumber.</param>
        /// <param name="BusinessPartnerNumber">BusinessPartnerNumber.</param>
        /// <param name="EsiId">EsiId.</param>
        /// <param name="EmailAddress">EmailAddress.</param>
        /// <param name="BudgetAlert">BudgetAlert.</param>
        /// <param name="BudgetAlertAmount">BudgetAlertAmount.</param>
        /// <param name="UsageAlert">UsageAlert.</param>
        /// <param name="UsageAlertPercent">UsageAlertPercent.</param>
        /// <param name="EurReport">EurReport.</param>
        /// <param name="PaymentDueAlert">PaymentDueAlert.</param>
        /// <param name="PaymentDueAlertRange">PaymentDueAlertRange.</param>
        /// <param name="LanguagePreference">LanguagePreference.</param>
        /// <param name="Channel">Channel.</param>
        public SetCustomerPreferencesMobileRequest(string ContractAccountNumber = null, string BusinessPartnerNumber = null, string EsiId = null, string EmailAddress = null, bool? BudgetAlert = null, string BudgetAlertAmount = null, bool? UsageAlert = null, string UsageAlertPercent = null, bool? EurReport = null, bool? PaymentDueAlert = null, string PaymentDueAlertRange = null, LanguagePreferenceEnum? LanguagePreference = null, ChannelEnum? Channel = null)
        {
            // Every parameter is optional and defaults to null, so callers can name only the
            // settings they change; values are stored as given with no checks, and an unset
            // argument leaves its property null, which ToJson then omits.
            this.ContractAccountNumber = ContractAccountNumber;
            this.BusinessPartnerNumber = BusinessPartnerNumber;
            this.EsiId = EsiId;
            this.EmailAddress = EmailAddress;
            this.BudgetAlert = BudgetAlert;
            // BudgetAlertAmount, UsageAlertPercent and PaymentDueAlertRange are kept as raw
            // strings and never parsed, so "25.5" and "25.50" count as different values in Equals
            // and GetHashCode.
            this.BudgetAlertAmount = BudgetAlertAmount;
            this.UsageAlert = UsageAlert;
            this.UsageAlertPercent = UsageAlertPercent;
            this.EurReport = EurReport;
            this.PaymentDueAlert = PaymentDueAlert;
            this.PaymentDueAlertRange = PaymentDueAlertRange;
            // This LanguagePreferenceEnum and the ChannelEnum are numbered from 0 (English = 0,
            // Web = 0), while the like-named enums in SetupAutoPayRequest start at 1, so moving a
            // value between them has to go by name, not by integer cast.
            this.LanguagePreference = LanguagePreference;
            this.Channel = Channel;
        }
        
        /// <summary>
        /// Gets or Sets ContractAccountNumber
        /// </summary>
        [DataMember(Name="ContractAccountNumber", EmitDefaultValue=false)]
        public string ContractAccountNumber { get; set; }

        /// <summary>
        /// Gets or Sets BusinessPartnerNumber
        /// </summary>
        [DataMember(Name="BusinessPartnerNumber", EmitDefaultValue=false)]
        public string BusinessPartnerNumber { get; set; }

        /// <summary>
        /// Gets or Sets EsiId
        /// </summary>
        [DataMember(Name="EsiId", EmitDefaultValue=false)]
        public string EsiId { get; set; }

        /// <summary>
        /// Gets or Sets EmailAddress
        /// </summary>
        [DataMember(Name="EmailAddress", EmitDefaultValue=false)]
        public string EmailAddress { get; set; }

        /// <summary>
        /// Gets or Sets BudgetAlert
        /// </summary>
        [DataMember(Name="BudgetAlert", EmitDefaultValue=false)]
        public bool? BudgetAlert { get; set; }

        /// <summary>
        /// Gets or Sets BudgetAlertAmount
        /// </summary>
        [DataMember(Name="BudgetAlertAmount", EmitDefaultValue=false)]
        public string BudgetAlertAmount { get; set; }

        /// <summary>
        /// Gets or Sets UsageAlert
        /// </summary>
        [DataMember(Name="UsageAlert", EmitDefaultValue=false)]
        public bool? UsageAlert { get; set; }

        /// <summary>
        /// Gets or Sets UsageAlertPercent
        /// </summary>
        [DataMember(Name="UsageAlertPercent", EmitDefaultValue=false)]
        public string UsageAlertPercent { get; set; }

        /// <summary>
        /// Gets or Sets EurReport
        /// </summary>
        [DataMember(Name="EurReport", EmitDefaultValue=false)]
        public bool? EurReport { get; set; }

        /// <summary>
        /// Gets or Sets PaymentDueAlert
        /// </summary>
        [DataMember(Name="PaymentDueAlert", EmitDefaultValue=false)]
        public bool? PaymentDueAlert { get; set; }

        /// <summary>
        /// Gets or Sets PaymentDueAlertRange
        /// </summary>
        [DataMember(Name="PaymentDueAlertRange", EmitDefaultValue=false)]
        public string PaymentDueAlertRange { get; set; }

        /// <summary>
        /// Returns the string presentation of the object
        /// </summary>
        /// <returns>String presentation of the object</returns>
        public override string ToString()
        {
            // Builds one line per property in a fixed order, each as two spaces, the name, a colon
            // and the value; a null property appends nothing, so an unset EmailAddress prints as "
            // EmailAddress: " with an empty value.
            StringBuilder sb = new StringBuilder();
            sb.Append("class SetCustomerPreferencesMobileRequest {\n");
            sb.Append("  ContractAccountNumber: ").Append(ContractAccountNumber).Append("\n");
            sb.Append("  BusinessPartnerNumber: ").Append(BusinessPartnerNumber).Append("\n");
            sb.Append("  EsiId: ").Append(EsiId).Append("\n");
            sb.Append("  EmailAddress: ").Append(EmailAddress).Append("\n");
            // Nullable flags print through their boxed value, so true shows as "True", false as
            // "False" and null as nothing, unlike the lowercase true/false that ToJson writes.
            sb.Append("  BudgetAlert: ").Append(BudgetAlert).Append("\n");
            sb.Append("  BudgetAlertAmount: ").Append(BudgetAlertAmount).Append("\n");
            sb.Append("  UsageAlert: ").Append(UsageAlert).Append("\n");
            sb.Append("  UsageAlertPercent: ").Append(UsageAlertPercent).Append("\n");
            sb.Append("  EurReport: ").Append(EurReport).Append("\n");
            sb.Append("  PaymentDueAlert: ").Append(PaymentDueAlert).Append("\n");
            sb.Append("  PaymentDueAlertRange: ").Append(PaymentDueAlertRange).Append("\n");
            sb.Append("  LanguagePreference: ").Append(LanguagePreference).Append("\n");
            // Enum values print by their C# member name, so ChannelEnum.IOS shows here as "IOS"
            // while ToJson writes the EnumMember text "iOS".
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
            // Newtonsoft.Json reads the DataContract attributes, so each property is written under
            // its DataMember name and any null property is skipped; the enum types carry
            // StringEnumConverter, so they are written as their EnumMember strings. For example,
            // an instance with only BudgetAlert = false and Channel = IOS serializes to an
            // indented object holding just "BudgetAlert": false and "Channel": "iOS", since false
            // is a set value, not null.
            return JsonConvert.SerializeObject(this, Formatting.Indented);
        }

        /// <summary>
        /// Returns true if objects are equal
        /// </summary>
        /// <param name="input">Object to be compared</param>
        /// <returns>Boolean</returns>
        public override bool Equals(object input)
        {
            // The as cast turns a null argument or an object of an unrelated type into null, which
            // the typed overload then rejects, so such calls return false instead of throwing.
            return this.Equals(input as SetCustomerPreferencesMobileRequest);
        }

        /// <summary>
        /// Returns true if SetCustomerPreferencesMobileRequest instances are equal
        /// </summary>
        /// <param name="input">Instance of SetCustomerPreferencesMobileRequest to be compared</param>
        /// <returns>Boolean</returns>
        public bool Equals(SetCustomerPreferencesMobileRequest input)
        {
            // A null argument is never equal, and this early return keeps the property checks
            // below from dereferencing input.
            if (input == null)
                return false;

            return 
                (
                    this.ContractAccountNumber == input.ContractAccountNumber ||
                    (this.ContractAccountNumber != null &&
                    this.ContractAccountNumber.Equals(input.ContractAccountNumber))
                ) && 
                (
                    this.BusinessPartnerNumber == input.BusinessPartnerNumber ||
                    (this.BusinessPartnerNumber != null &&
                    this.BusinessPartnerNumber.Equals(input.BusinessPartnerNumber))
                ) && 
                (
                    this.EsiId == input.EsiId ||
                    (this.EsiId != null &&
                    this.EsiId.Equals(input.EsiId))
                ) && 
                (
                    this.EmailAddress == input.EmailAddress ||
                    (this.EmailAddress != null &&
                    this.EmailAddress.Equals(input.EmailAddress))
                ) && 
                (
                    this.BudgetAlert == input.BudgetAlert ||
                    (this.BudgetAlert != null &&
                    this.BudgetAlert.Equals(input.BudgetAlert))
                ) && 
                (
                    this.BudgetAlertAmount == input.BudgetAlertAmount ||
                    (this.BudgetAlertAmount != null &&
                    this.BudgetAlertAmount.Equals(input.BudgetAlertAmount))
                ) && 
                (
                    this.UsageAlert == input.UsageAlert ||
                    (this.UsageAlert != null &&
                    this.UsageAlert.Equals(input.UsageAlert))
                ) && 
                (
                    this.UsageAlertPercent == input.UsageAlertPercent ||
                    (this.UsageAlertPercent != null &&
                    this.UsageAlertPercent.Equals(input.UsageAlertPercent))
                ) && 
                (
                    this.EurReport == input.EurReport ||
                    (this.EurReport != null &&
                    this.EurReport.Equals(input.EurReport))
                ) && 
                (
                    this.PaymentDueAlert == input.PaymentDueAlert ||
                    (this.PaymentDueAlert != null &&
                    this.PaymentDueAlert.Equals(input.PaymentDueAlert))
                ) && 
                (
                    this.PaymentDueAlertRange == input.PaymentDueAlertRange ||
                    (this.PaymentDueAlertRange != null &&
                    this.PaymentDueAlertRange.Equals(input.PaymentDueAlertRange))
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
            // unchecked lets the repeated multiply-and-add wrap around on int overflow instead of
            // throwing when the project builds with overflow checking turned on.
            unchecked // Overflow is fine, just wrap
            {
                // Starts at 41 and, for each non-null property in the same order Equals checks
                // them, multiplies by 59 and adds that property's hash; null properties are
                // skipped with no step. An all-null instance therefore returns 41, and one with
                // only EurReport = true returns 41 * 59 + 1 = 2420, since a true bool hashes to 1.
                int hashCode = 41;
                if (this.ContractAccountNumber != null)
                    hashCode = hashCode * 59 + this.ContractAccountNumber.GetHashCode();
                if (this.BusinessPartnerNumber != null)
                    hashCode = hashCode * 59 + this.BusinessPartnerNumber.GetHashCode();
                if (this.EsiId != null)
                    hashCode = hashCode * 59 + this.EsiId.GetHashCode();
                if (this.EmailAddress != null)
                    hashCode = hashCode * 59 + this.EmailAddress.GetHashCode();
                // A false flag hashes to 0 yet still counts as a step, so BudgetAlert = false
                // alone gives 41 * 59 + 0 = 2419, which differs from the 41 of an unset flag,
                // matching Equals treating null and false as different.
                if (this.BudgetAlert != null)
                    hashCode = hashCode * 59 + this.BudgetAlert.GetHashCode();
                if (this.BudgetAlertAmount != null)
                    hashCode = hashCode * 59 + this.BudgetAlertAmount.GetHashCode();
                if (this.UsageAlert != null)
                    hashCode = hashCode * 59 + this.UsageAlert.GetHashCode();
                if (this.UsageAlertPercent != null)
                    hashCode = hashCode * 59 + this.UsageAlertPercent.GetHashCode();
                if (this.EurReport != null)
                    hashCode = hashCode * 59 + this.EurReport.GetHashCode();
                if (this.PaymentDueAlert != null)
                    hashCode = hashCode * 59 + this.PaymentDueAlert.GetHashCode();
                if (this.PaymentDueAlertRange != null)
                    hashCode = hashCode * 59 + this.PaymentDueAlertRange.GetHashCode();
                // Enum properties add their numeric value, so Channel = IOS alone gives 41 * 59 +
                // 2 = 2421.
                if (this.LanguagePreference != null)
                    hashCode = hashCode * 59 + this.LanguagePreference.GetHashCode();
                if (this.Channel != null)
                    hashCode = hashCode * 59 + this.Channel.GetHashCode();
                // Every property is settable, so changing one after the instance is stored as a
                // dictionary key or set member changes this result and the stored entry can no
                // longer be found by lookup.
                return hashCode;
            }
        }

    }
}
