using System.Runtime.Serialization;

namespace DRALEVIA.Services.Client.Models
{
    /// <summary>
    /// A utility company that takes outage reports, with its phone number.
    /// </summary>
    [DataContract]
    public class ReportOutages
    {
        /// <summary>
        /// Gets or Sets CompanyName
        /// </summary>
        [DataMember(Name="CompanyName", EmitDefaultValue=false)]
        public string CompanyName { get; set; }

        /// <summary>
        /// Gets or Sets CompanyContact
        /// </summary>
        [DataMember(Name="CompanyContact", EmitDefaultValue=false)]
        public string CompanyContact { get; set; }
    }
}
