using System.Runtime.Serialization;

namespace DRALEVIA.Services.Client.Models
{
    /// <summary>
    /// Replaces the password of an online account.
    /// </summary>
    [DataContract]
    public class ChangePasswordRequest
    {
        /// <summary>
        /// Gets or Sets UserName
        /// </summary>
        [DataMember(Name="UserName", EmitDefaultValue=false)]
        public string UserName { get; set; }

        /// <summary>
        /// Gets or Sets CurrentPassword
        /// </summary>
        [DataMember(Name="CurrentPassword", EmitDefaultValue=false)]
        public string CurrentPassword { get; set; }

        /// <summary>
        /// Gets or Sets UpdatedPassword
        /// </summary>
        [DataMember(Name="UpdatedPassword", EmitDefaultValue=false)]
        public string UpdatedPassword { get; set; }
    }
}
