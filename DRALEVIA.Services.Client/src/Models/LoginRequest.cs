using System.Runtime.Serialization;

namespace DRALEVIA.Services.Client.Models
{
    /// <summary>
    /// The credentials of a sign-in to the content service.
    /// </summary>
    [DataContract]
    public class LoginRequest
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="LoginRequest" /> class.
        /// </summary>
        /// <param name="Username">Username.</param>
        /// <param name="Password">Password.</param>
        /// <param name="Domain">Domain.</param>
        public LoginRequest(string Username, string Password, string Domain)
        {
            this.Username = Username;
            this.Password = Password;
            this.Domain = Domain;
        }

        /// <summary>
        /// Gets or Sets Username
        /// </summary>
        [DataMember(Name="Username", EmitDefaultValue=false)]
        public string Username { get; set; }

        /// <summary>
        /// Gets or Sets Password
        /// </summary>
        [DataMember(Name="Password", EmitDefaultValue=false)]
        public string Password { get; set; }

        /// <summary>
        /// Gets or Sets Domain
        /// </summary>
        [DataMember(Name="Domain", EmitDefaultValue=false)]
        public string Domain { get; set; }
    }
}
