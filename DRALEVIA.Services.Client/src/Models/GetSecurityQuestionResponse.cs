using System.Runtime.Serialization;

namespace DRALEVIA.Services.Client.Models
{
    /// <summary>
    /// The security question of a user and which identity answers are on file.
    /// </summary>
    [DataContract]
    public class GetSecurityQuestionResponse
    {
        /// <summary>
        /// Gets or Sets SecurityQuestion
        /// </summary>
        [DataMember(Name="SecurityQuestion", EmitDefaultValue=false)]
        public string SecurityQuestion { get; set; }

        /// <summary>
        /// Gets or Sets IsSSNNotNull
        /// </summary>
        [DataMember(Name="IsSSNNotNull", EmitDefaultValue=false)]
        public bool? IsSSNNotNull { get; set; }

        /// <summary>
        /// Gets or Sets IsMotherMaidenNameNotNull
        /// </summary>
        [DataMember(Name="IsMotherMaidenNameNotNull", EmitDefaultValue=false)]
        public bool? IsMotherMaidenNameNotNull { get; set; }

        /// <summary>
        /// Gets or Sets IsDLNNotNull
        /// </summary>
        [DataMember(Name="IsDLNNotNull", EmitDefaultValue=false)]
        public bool? IsDLNNotNull { get; set; }
    }
}
