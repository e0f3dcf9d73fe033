/*
 * Holds one period's label and integer consumption, with two Xamarin.Forms FormattedString values
 * for its marker and tooltip text.
 */
using Xamarin.Forms;

namespace DRALEVIA.Mobile.Models
{
    public class ComsumptionData
    {
        public string Period { get; set; }
        public int Consumption { get; set; }
        public FormattedString MarkerLabel { get; set; }
        public FormattedString TooltipLabel { get; set; }
    }
}
