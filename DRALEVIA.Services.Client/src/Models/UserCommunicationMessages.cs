using System.Runtime.Serialization;

namespace DRALEVIA.Services.Client.Models
{
    /// <summary>
    /// A message or alert sent to a customer.
    /// </summary>
    [DataContract]
    public class UserCommunicationMessages
    {
        /// <summary>
        /// Gets or Sets AccountNumber
        /// </summary>
        [DataMember(Name="AccountNumber", EmitDefaultValue=false)]
        public string AccountNumber { get; set; }

        /// <summary>
        /// Gets or Sets ArchiveId
        /// </summary>
        [DataMember(Name="ArchiveId", EmitDefaultValue=false)]
        public string ArchiveId { get; set; }

        /// <summary>
        /// Gets or Sets ArcDocId
        /// </summary>
        [DataMember(Name="ArcDocId", EmitDefaultValue=false)]
        public string ArcDocId { get; set; }

        /// <summary>
        /// Gets or Sets ArDate
        /// </summary>
        [DataMember(Name="ArDate", EmitDefaultValue=false)]
        public string ArDate { get; set; }

        /// <summary>
        /// Gets or Sets Status
        /// </summary>
        [DataMember(Name="Status", EmitDefaultValue=false)]
        public string Status { get; set; }

        /// <summary>
        /// Gets or Sets Timestamp
        /// </summary>
        [DataMember(Name="Timestamp", EmitDefaultValue=false)]
        public string Timestamp { get; set; }

        /// <summary>
        /// Gets or Sets Contract
        /// </summary>
        [DataMember(Name="Contract", EmitDefaultValue=false)]
        public string Contract { get; set; }

        /// <summary>
        /// Gets or Sets MessageType
        /// </summary>
        [DataMember(Name="MessageType", EmitDefaultValue=false)]
        public string MessageType { get; set; }

        /// <summary>
        /// Gets or Sets Subject
        /// </summary>
        [DataMember(Name="Subject", EmitDefaultValue=false)]
        public string Subject { get; set; }

        /// <summary>
        /// Gets or Sets Description
        /// </summary>
        [DataMember(Name="Description", EmitDefaultValue=false)]
        public string Description { get; set; }

        /// <summary>
        /// Gets or Sets DocumentType
        /// </summary>
        [DataMember(Name="DocumentType", EmitDefaultValue=false)]
        public string DocumentType { get; set; }

        /// <summary>
        /// Gets or Sets ESIID
        /// </summary>
        [DataMember(Name="ESIID", EmitDefaultValue=false)]
        public string ESIID { get; set; }

        /// <summary>
        /// Gets or Sets Importance
        /// </summary>
        [DataMember(Name="Importance", EmitDefaultValue=false)]
        public bool? Importance { get; set; }

        /// <summary>
        /// Gets or Sets IsRead
        /// </summary>
        [DataMember(Name="IsRead", EmitDefaultValue=false)]
        public bool? IsRead { get; set; }

        /// <summary>
        /// Gets or Sets IsDeleted
        /// </summary>
        [DataMember(Name="IsDeleted", EmitDefaultValue=false)]
        public bool? IsDeleted { get; set; }

        /// <summary>
        /// Gets or Sets DeliveryMethod
        /// </summary>
        [DataMember(Name="DeliveryMethod", EmitDefaultValue=false)]
        public string DeliveryMethod { get; set; }
    }
}
