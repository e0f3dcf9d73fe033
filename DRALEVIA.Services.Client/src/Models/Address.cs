using System.Runtime.Serialization;

namespace DRALEVIA.Services.Client.Models
{
    /// <summary>
    /// Street address of a customer, an account or a premise.
    /// </summary>
    [DataContract]
    public class Address
    {
        /// <summary>
        /// Gets or Sets StreetNumber
        /// </summary>
        [DataMember(Name="StreetNumber", EmitDefaultValue=false)]
        public string StreetNumber { get; set; }

        /// <summary>
        /// Gets or Sets StreetName
        /// </summary>
        [DataMember(Name="StreetName", EmitDefaultValue=false)]
        public string StreetName { get; set; }

        /// <summary>
        /// Gets or Sets UnitNumber
        /// </summary>
        [DataMember(Name="UnitNumber", EmitDefaultValue=false)]
        public string UnitNumber { get; set; }

        /// <summary>
        /// Gets or Sets City
        /// </summary>
        [DataMember(Name="City", EmitDefaultValue=false)]
        public string City { get; set; }

        /// <summary>
        /// Gets or Sets State
        /// </summary>
        [DataMember(Name="State", EmitDefaultValue=false)]
        public string State { get; set; }

        /// <summary>
        /// Gets or Sets Country
        /// </summary>
        [DataMember(Name="Country", EmitDefaultValue=false)]
        public string Country { get; set; }

        /// <summary>
        /// Gets or Sets PostalCode
        /// </summary>
        [DataMember(Name="PostalCode", EmitDefaultValue=false)]
        public string PostalCode { get; set; }

        /// <summary>
        /// Gets or Sets POBox
        /// </summary>
        [DataMember(Name="POBox", EmitDefaultValue=false)]
        public string POBox { get; set; }

        /// <summary>
        /// Gets or Sets ESIID
        /// </summary>
        [DataMember(Name="ESIID", EmitDefaultValue=false)]
        public string ESIID { get; set; }
    }
}
