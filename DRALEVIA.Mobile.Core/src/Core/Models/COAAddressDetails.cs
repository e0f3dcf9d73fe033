/*
 * Holds an address with its EsiId and a checked flag.
 */
namespace DRALEVIA.Mobile.Core.Models
{
    public class COAAddressDetails
    {
        public string Address { get; set; }

        public string EsiId { get; set; }

        public bool IsChecked { get; set; }
    }
}
