/*
 * Sets up the bill comparison view after its XAML loads: taps on each billing-period layout focus
 * its picker, and both chart axes are shown and formatted.
 */
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace DRALEVIA.Mobile.Controls
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class CompareYourBillsView : ContentViewBase
    {
        public CompareYourBillsView()
        {
            InitializeComponent();

            // Tapping either layout focuses its matching picker, making the whole row the touch
            // target.
            layInitialBillingPeriod.GestureRecognizers.Add(new TapGestureRecognizer { Command = new Command(() => pickInitialPeriod.Focus()) });
            layFinalBillingPeriod.GestureRecognizers.Add(new TapGestureRecognizer { Command = new Command(() => pickFinalPeriod.Focus()) });
            billComparisonChart.PrimaryAxis.LabelStyle.Margin = new Thickness(-100, -75, -100, -75);
            billComparisonChart.PrimaryAxis.LabelStyle.LabelFormat = "MMM yy";
            billComparisonChart.PrimaryAxis.LabelStyle.FontSize = 10;
            billComparisonChart.PrimaryAxis.IsVisible = true;
            billComparisonChart.SecondaryAxis.IsVisible = true;
            // Values get thousands separators and two decimals, so 1234.5 shows as 1,234.50.
            billComparisonChart.SecondaryAxis.LabelStyle.LabelFormat = "#,##0.00";
            billComparisonChart.SecondaryAxis.LabelStyle.FontSize = 10;
        }
    }
}
