/*
 * Holds one communication message for an account: archive identifiers, dates and status kept as
 * strings, subject and description, and flags for importance, read, deleted and checked state.
 */
namespace DRALEVIA.Mobile.Core.Models
{
    public class CommunicationMessagesModel
    {
        public string AccountNumber { get; set; }

        public string ArchiveId { get; set; }

        public string ArcDocId { get; set; }

        /// <summary>
        /// ArDate and Timestamp are plain strings, so no date parsing or format is enforced here.
        /// </summary>
        public string ArDate { get; set; }

        public string Status { get; set; }

        public string Timestamp { get; set; }

        public string Contract { get; set; }

        public string MessageType { get; set; }

        public string Subject { get; set; }

        public string Description { get; set; }

        public string DocumentType { get; set; }

        public string ESIID { get; set; }

        public bool Importance { get; set; }

        public bool IsRead { get; set; }

        public bool IsDeleted { get; set; }

        public string DeliveryMethod { get; set; }

        public bool IsMessageChecked { get; set; }
    }
}
