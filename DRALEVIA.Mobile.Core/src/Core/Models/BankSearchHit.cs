/*
 * Holds one bank search result with its id, routing value, bank name and display text.
 */
namespace DRALEVIA.Mobile.Core.Models
{
    public class BankSearchHit
    {
        public string Id { get; set; }

        public string Routing { get; set; }

        public string Bankname { get; set; }

        public string DisplayText { get; set; }
    }
}
