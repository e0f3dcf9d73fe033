/*
 * Pairs a message type with a selected colour string.
 */
namespace DRALEVIA.Mobile.Core.Models
{
    public class MessageTypeFilterList
    {
        public string MessageType { get; set; }

        public string SelectedColor { get; set; }
    }
}
