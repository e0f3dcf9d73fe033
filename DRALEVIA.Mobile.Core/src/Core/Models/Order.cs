/*
 * Holds an order id, comments, an amount kept as a string, and an industry type.
 */
namespace DRALEVIA.Mobile.Core.Models
{
    public class Order
    {
        public string OrderID { get; set; }

        public string Comments { get; set; }

        public string Amount { get; set; }

        public string IndustryType { get; set; }
    }
}
