using System.Runtime.Serialization;
using Newtonsoft.Json;
using Newtonsoft.Json.Converters;

// The profile model lives in DRALEVIA.Services, not in DRALEVIA.Services.Client.Models: the mobile
// core has its own UserProfile, and many of its files and of the view models import both that
// namespace and this one, so a second UserProfile there would make the name ambiguous. The API
// interfaces (namespace DRALEVIA.Services.Client.Api) still find it by its enclosing namespace.
// Its language enum is reached as DRALEVIA.Services.Client.Models.UserProfile.LanguageEnum, so
// that name is a namespace holding the enum; a namespace is not brought in by a using directive,
// so it clashes with nothing.
namespace DRALEVIA.Services
{
    /// <summary>
    /// Profile of an online account, as sent when the account is created.
    /// </summary>
    [DataContract]
    public class UserProfile
    {
        /// <summary>
        /// Gets or Sets UserName
        /// </summary>
        [DataMember(Name="UserName", EmitDefaultValue=false)]
        public string UserName { get; set; }

        /// <summary>
        /// Gets or Sets FirstName
        /// </summary>
        [DataMember(Name="FirstName", EmitDefaultValue=false)]
        public string FirstName { get; set; }

        /// <summary>
        /// Gets or Sets LastName
        /// </summary>
        [DataMember(Name="LastName", EmitDefaultValue=false)]
        public string LastName { get; set; }

        /// <summary>
        /// Gets or Sets Email
        /// </summary>
        [DataMember(Name="Email", EmitDefaultValue=false)]
        public string Email { get; set; }

        /// <summary>
        /// Gets or Sets ContractAccount
        /// </summary>
        [DataMember(Name="ContractAccount", EmitDefaultValue=false)]
        public string ContractAccount { get; set; }

        /// <summary>
        /// Gets or Sets Address
        /// </summary>
        [DataMember(Name="Address", EmitDefaultValue=false)]
        public DRALEVIA.Services.Client.Models.Address Address { get; set; }

        /// <summary>
        /// Gets or Sets SecurityQuestion
        /// </summary>
        [DataMember(Name="SecurityQuestion", EmitDefaultValue=false)]
        public string SecurityQuestion { get; set; }

        /// <summary>
        /// Gets or Sets SecurityAnswer
        /// </summary>
        [DataMember(Name="SecurityAnswer", EmitDefaultValue=false)]
        public string SecurityAnswer { get; set; }

        /// <summary>
        /// Gets or Sets PaperlessBilling
        /// </summary>
        [DataMember(Name="PaperlessBilling", EmitDefaultValue=false)]
        public bool? PaperlessBilling { get; set; }

        /// <summary>
        /// Gets or Sets SpecialOffers
        /// </summary>
        [DataMember(Name="SpecialOffers", EmitDefaultValue=false)]
        public bool? SpecialOffers { get; set; }

        /// <summary>
        /// Gets or Sets Language
        /// </summary>
        [DataMember(Name="Language", EmitDefaultValue=false)]
        public DRALEVIA.Services.Client.Models.UserProfile.LanguageEnum? Language { get; set; }
    }
}

namespace DRALEVIA.Services.Client.Models.UserProfile
{
    /// <summary>
    /// Defines the Language of a <see cref="DRALEVIA.Services.UserProfile" />.
    /// </summary>
    [JsonConverter(typeof(StringEnumConverter))]
    public enum LanguageEnum
    {
        /// <summary>
        /// Enum English for value: English
        /// </summary>
        [EnumMember(Value = "English")]
        English = 0
    }
}
