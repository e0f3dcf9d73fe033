/*
 * Pairs a month number with a year, with no range enforced on either.
 */
namespace DRALEVIA.Mobile.Core.Models
{
    public class Period
    {
        public int Month { get; set; }
        public int Year { get; set; }
    }
}
