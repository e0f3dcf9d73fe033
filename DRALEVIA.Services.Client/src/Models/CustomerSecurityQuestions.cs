using System.Runtime.Serialization;

namespace DRALEVIA.Services.Client.Models
{
    /// <summary>
    /// Which identity questions a customer can be asked at sign-up.
    /// </summary>
    [DataContract]
    public class CustomerSecurityQuestions
    {
        /// <summary>
        /// Gets or Sets DateOfBirth
        /// </summary>
        [DataMember(Name="DateOfBirth", EmitDefaultValue=false)]
        public bool? DateOfBirth { get; set; }

        /// <summary>
        /// Gets or Sets MothersMaidenName
        /// </summary>
        [DataMember(Name="MothersMaidenName", EmitDefaultValue=false)]
        public bool? MothersMaidenName { get; set; }

        /// <summary>
        /// Gets or Sets SSN
        /// </summary>
        [DataMember(Name="SSN", EmitDefaultValue=false)]
        public bool? SSN { get; set; }

        /// <summary>
        /// Gets or Sets TaxId
        /// </summary>
        [DataMember(Name="TaxId", EmitDefaultValue=false)]
        public bool? TaxId { get; set; }

        /// <summary>
        /// Gets or Sets DriverLicenseNumber
        /// </summary>
        [DataMember(Name="DriverLicenseNumber", EmitDefaultValue=false)]
        public bool? DriverLicenseNumber { get; set; }
    }
}
