using System.Runtime.Serialization;
using Newtonsoft.Json;
using Newtonsoft.Json.Converters;

namespace DRALEVIA.Services.Client.Models
{
    /// <summary>
    /// Switches paper-free billing on or off for the contract account in PaymentAccountInformation.
    /// </summary>
    [DataContract]
    public class AddPaperlessBillingRequest
    {
        /// <summary>
        /// Defines UserLevel
        /// </summary>
        [JsonConverter(typeof(StringEnumConverter))]
        public enum UserLevelEnum
        {
            /// <summary>
            /// Enum PAYLATERSOFT for value: PAYLATERSOFT
            /// </summary>
            [EnumMember(Value = "PAYLATERSOFT")]
            PAYLATERSOFT = 0
        }

        /// <summary>
        /// Defines LanguagePreference
        /// </summary>
        [JsonConverter(typeof(StringEnumConverter))]
        public enum LanguagePreferenceEnum
        {
            /// <summary>
            /// Enum EN for value: EN
            /// </summary>
            [EnumMember(Value = "EN")]
            EN = 0
        }

        /// <summary>
        /// Defines Channel
        /// </summary>
        [JsonConverter(typeof(StringEnumConverter))]
        public enum ChannelEnum
        {
            /// <summary>
            /// Enum MOBILEIOS for value: MOBILEIOS
            /// </summary>
            [EnumMember(Value = "MOBILEIOS")]
            MOBILEIOS = 0,

            /// <summary>
            /// Enum MOBILEANDROID for value: MOBILEANDROID
            /// </summary>
            [EnumMember(Value = "MOBILEANDROID")]
            MOBILEANDROID = 1
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="AddPaperlessBillingRequest" /> class.
        /// </summary>
        public AddPaperlessBillingRequest()
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="AddPaperlessBillingRequest" /> class; each argument is stored as given.
        /// </summary>
        public AddPaperlessBillingRequest(PaymentAccountInformation PaymentAccountInformation = default(PaymentAccountInformation), bool? PaperlessBilling = default(bool?), UserLevelEnum? UserLevel = default(UserLevelEnum?), LanguagePreferenceEnum? LanguagePreference = default(LanguagePreferenceEnum?), ChannelEnum? Channel = default(ChannelEnum?))
        {
            this.PaymentAccountInformation = PaymentAccountInformation;
            this.PaperlessBilling = PaperlessBilling;
            this.UserLevel = UserLevel;
            this.LanguagePreference = LanguagePreference;
            this.Channel = Channel;
        }

        /// <summary>
        /// Gets or Sets PaymentAccountInformation
        /// </summary>
        [DataMember(Name="PaymentAccountInformation", EmitDefaultValue=false)]
        public PaymentAccountInformation PaymentAccountInformation { get; set; }

        /// <summary>
        /// True to bill without paper, false to go back to paper bills.
        /// </summary>
        [DataMember(Name="PaperlessBilling", EmitDefaultValue=false)]
        public bool? PaperlessBilling { get; set; }

        /// <summary>
        /// Gets or Sets UserLevel
        /// </summary>
        [DataMember(Name="UserLevel", EmitDefaultValue=false)]
        public UserLevelEnum? UserLevel { get; set; }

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
    }
}
