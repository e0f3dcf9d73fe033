using System.Runtime.Serialization;
using Newtonsoft.Json;
using Newtonsoft.Json.Converters;

namespace DRALEVIA.Services.Client.Models
{
    /// <summary>
    /// Creates an online account for an existing customer.
    /// </summary>
    [DataContract]
    public class CreateOnlineAccountRequest
    {
        /// <summary>
        /// Defines CustomerClassification
        /// </summary>
        [JsonConverter(typeof(StringEnumConverter))]
        public enum CustomerClassificationEnum
        {
            /// <summary>
            /// Enum Number1 for value: 1
            /// </summary>
            [EnumMember(Value = "1")]
            Number1 = 1,

            /// <summary>
            /// Enum Number2 for value: 2
            /// </summary>
            [EnumMember(Value = "2")]
            Number2 = 2
        }

        /// <summary>
        /// Gets or Sets UserName
        /// </summary>
        [DataMember(Name="UserName", EmitDefaultValue=false)]
        public string UserName { get; set; }

        /// <summary>
        /// Gets or Sets Password
        /// </summary>
        [DataMember(Name="Password", EmitDefaultValue=false)]
        public string Password { get; set; }

        /// <summary>
        /// Gets or Sets CustomerClassification
        /// </summary>
        [DataMember(Name="CustomerClassification", EmitDefaultValue=false)]
        public CustomerClassificationEnum? CustomerClassification { get; set; }

        /// <summary>
        /// Gets or Sets BusinessPartnerDetailInformation
        /// </summary>
        [DataMember(Name="BusinessPartnerDetailInformation", EmitDefaultValue=false)]
        public BusinessPartnerInformation BusinessPartnerDetailInformation { get; set; }

        /// <summary>
        /// Gets or Sets UserProfile
        /// </summary>
        [DataMember(Name="UserProfile", EmitDefaultValue=false)]
        public DRALEVIA.Services.UserProfile UserProfile { get; set; }
    }
}
