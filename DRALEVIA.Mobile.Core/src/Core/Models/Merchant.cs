/*
 * Holds a merchant's Bin and TerminalID strings.
 */
namespace DRALEVIA.Mobile.Core.Models
{
    public class Merchant
    {
        public string Bin { get; set; }

        public string TerminalID { get; set; }
    }
}
