using System;
using System.Linq;
using System.Text;
using System.Runtime.Serialization;
using Newtonsoft.Json;
using Newtonsoft.Json.Converters;
using JsonSubTypes;
using System.ComponentModel.DataAnnotations;

namespace DRALEVIA.Services.Client.Models
{
    /// <summary>
    /// SetupAutoPayRequest
    /// </summary>
    [DataContract]
    [JsonConverter(typeof(JsonSubtypes), "PaymentType")]
    [JsonSubtypes.KnownSubType(typeof(SetupAutoPayBankAccountRequest), "SetupAutoPayBankAccountRequest")]
    [JsonSubtypes.KnownSubType(typeof(SetupAutoPayCreditCardRequest), "SetupAutoPayCreditCardRequest")]
    public class SetupAutoPayRequest :  IEquatable<SetupAutoPayRequest>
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
            Any = 3            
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
            Other = 6,
            // Other names callers use (no EnumMember of their own). Where each stands decides which
            // name Newtonsoft writes for a value: placed so it writes the EnumMember text.
            Mob = MobileWeb
        }
        
        
        /// <summary>
        /// Gets or Sets Channel
        /// </summary>
        [DataMember(Name="Channel", EmitDefaultValue=false)]
        public ChannelEnum? Channel { get; set; }

        /// <summary>
        /// Initializes a new instance of the <see cref="SetupAutoPayRequest" /> class.
        /// </summary>
        /// <param name="Identity">Identity.</param>
        /// <param name="MakeOneTimePayment">MakeOneTimePayment.</param>
        /// <param name="OneTimePaymentAmount">OneTimePaymentAmount.</param>
        /// <param name="AccountNumber">AccountNumber.</param>
        /// <param name="UserName">UserName.</param>
        /// <param name="ImpersonateUserName">ImpersonateUserName.</param>
        /// <param name="PayChannel">PayChannel.</param>
        /// <param name="LanguagePreference">LanguagePreference.</param>
        /// <param name="Channel">Channel.</param>
        public SetupAutoPayRequest(BusinessPartnerIdentity Identity = null, bool? MakeOneTimePayment = null, double? OneTimePaymentAmount = null, string AccountNumber = null, string UserName = null, string ImpersonateUserName = null, string PayChannel = null, LanguagePreferenceEnum? LanguagePreference = null, ChannelEnum? Channel = null)
        {
            // Values are stored unchecked. Nothing ties MakeOneTimePayment to
            // OneTimePaymentAmount, and the amount may be null, zero or negative.
            this.Identity = Identity;
            this.MakeOneTimePayment = MakeOneTimePayment;
            this.OneTimePaymentAmount = OneTimePaymentAmount;
            this.AccountNumber = AccountNumber;
            this.UserName = UserName;
            this.ImpersonateUserName = ImpersonateUserName;
            this.PayChannel = PayChannel;
            // In this enum English is 1, so the default 0 names no member. In
            // SetCustomerPreferencesMobileRequest, 0 is English. Both subclass constructors take
            // this nested type.
            this.LanguagePreference = LanguagePreference;
            // ChannelEnum here runs from 1 to 6, against 0 to 5 in
            // SetCustomerPreferencesMobileRequest.
            this.Channel = Channel;
        }
        
        /// <summary>
        /// Gets or Sets Identity
        /// </summary>
        [DataMember(Name="Identity", EmitDefaultValue=false)]
        public BusinessPartnerIdentity Identity { get; set; }

        /// <summary>
        /// Gets or Sets MakeOneTimePayment
        /// </summary>
        [DataMember(Name="MakeOneTimePayment", EmitDefaultValue=false)]
        public bool? MakeOneTimePayment { get; set; }

        /// <summary>
        /// Gets or Sets OneTimePaymentAmount
        /// </summary>
        [DataMember(Name="OneTimePaymentAmount", EmitDefaultValue=false)]
        public double? OneTimePaymentAmount { get; set; }

        /// <summary>
        /// Gets or Sets AccountNumber
        /// </summary>
        [DataMember(Name="AccountNumber", EmitDefaultValue=false)]
        public string AccountNumber { get; set; }

        /// <summary>
        /// Gets or Sets UserName
        /// </summary>
        [DataMember(Name="UserName", EmitDefaultValue=false)]
        public string UserName { get; set; }

        /// <summary>
        /// Gets or Sets ImpersonateUserName
        /// </summary>
        [DataMember(Name="ImpersonateUserName", EmitDefaultValue=false)]
        public string ImpersonateUserName { get; set; }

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
            // This prints only the fields declared here. The subclasses indent this text inside
            // their own block.
            StringBuilder sb = new StringBuilder();
            sb.Append("class SetupAutoPayRequest {\n");
            sb.Append("  Identity: ").Append(Identity).Append("\n");
            sb.Append("  MakeOneTimePayment: ").Append(MakeOneTimePayment).Append("\n");
            sb.Append("  OneTimePaymentAmount: ").Append(OneTimePaymentAmount).Append("\n");
            sb.Append("  AccountNumber: ").Append(AccountNumber).Append("\n");
            sb.Append("  UserName: ").Append(UserName).Append("\n");
            sb.Append("  ImpersonateUserName: ").Append(ImpersonateUserName).Append("\n");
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
        public virtual string ToJson()
        {
            // The method is virtual and overridden by both subclasses, but SerializeObject writes
            // the runtime type either way. When JSON is read back as SetupAutoPayRequest,
            // JsonSubtypes picks the class from the "PaymentType" value, either
            // "SetupAutoPayBankAccountRequest" or "SetupAutoPayCreditCardRequest".
            return JsonConvert.SerializeObject(this, Formatting.Indented);
        }

        /// <summary>
        /// Returns true if objects are equal
        /// </summary>
        /// <param name="input">Object to be compared</param>
        /// <returns>Boolean</returns>
        public override bool Equals(object input)
        {
            return this.Equals(input as SetupAutoPayRequest);
        }

        /// <summary>
        /// Returns true if SetupAutoPayRequest instances are equal
        /// </summary>
        /// <param name="input">Instance of SetupAutoPayRequest to be compared</param>
        /// <returns>Boolean</returns>
        public bool Equals(SetupAutoPayRequest input)
        {
            // This typed overload is not virtual and checks only the nine fields below. Through a
            // SetupAutoPayRequest reference, a bank and a card request with the same shared fields
            // compare equal. The subclasses' Equals(object) says they differ.
            if (input == null)
                return false;

            // OneTimePaymentAmount is compared exactly, so 0.1+0.2 does not equal 0.3. NaN == NaN
            // is false, but Nullable.Equals returns true, so two NaN amounts count as equal.
            // Identity is compared by reference first, then by BusinessPartnerIdentity's Equals.
            return 
                (
                    this.Identity == input.Identity ||
                    (this.Identity != null &&
                    this.Identity.Equals(input.Identity))
                ) && 
                (
                    this.MakeOneTimePayment == input.MakeOneTimePayment ||
                    (this.MakeOneTimePayment != null &&
                    this.MakeOneTimePayment.Equals(input.MakeOneTimePayment))
                ) && 
                (
                    this.OneTimePaymentAmount == input.OneTimePaymentAmount ||
                    (this.OneTimePaymentAmount != null &&
                    this.OneTimePaymentAmount.Equals(input.OneTimePaymentAmount))
                ) && 
                (
                    this.AccountNumber == input.AccountNumber ||
                    (this.AccountNumber != null &&
                    this.AccountNumber.Equals(input.AccountNumber))
                ) && 
                (
                    this.UserName == input.UserName ||
                    (this.UserName != null &&
                    this.UserName.Equals(input.UserName))
                ) && 
                (
                    this.ImpersonateUserName == input.ImpersonateUserName ||
                    (this.ImpersonateUserName != null &&
                    this.ImpersonateUserName.Equals(input.ImpersonateUserName))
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
                // The hash uses the same 41 seed and 59 multiplier as the other models. Both
                // subclasses start from the value returned here.
                int hashCode = 41;
                if (this.Identity != null)
                    hashCode = hashCode * 59 + this.Identity.GetHashCode();
                if (this.MakeOneTimePayment != null)
                    hashCode = hashCode * 59 + this.MakeOneTimePayment.GetHashCode();
                if (this.OneTimePaymentAmount != null)
                    hashCode = hashCode * 59 + this.OneTimePaymentAmount.GetHashCode();
                if (this.AccountNumber != null)
                    hashCode = hashCode * 59 + this.AccountNumber.GetHashCode();
                if (this.UserName != null)
                    hashCode = hashCode * 59 + this.UserName.GetHashCode();
                if (this.ImpersonateUserName != null)
                    hashCode = hashCode * 59 + this.ImpersonateUserName.GetHashCode();
                if (this.PayChannel != null)
                    hashCode = hashCode * 59 + this.PayChannel.GetHashCode();
                if (this.LanguagePreference != null)
                    hashCode = hashCode * 59 + this.LanguagePreference.GetHashCode();
                if (this.Channel != null)
                    hashCode = hashCode * 59 + this.Channel.GetHashCode();
                // All fields are settable, so a request changed after being stored in a hash set
                // will not be found under its old hash.
                return hashCode;
            }
        }

    }
}
