using Xamarin.Forms;

namespace DRALEVIA.Mobile.Controls
{
    // Stands in until Controls/CompareYourBillsView.xaml is written: InitializeComponent and the named elements that
    // the code uses, as the XAML build will generate them. Goes when the .xaml comes.
    public partial class CompareYourBillsView
    {
        private Syncfusion.SfChart.XForms.SfChart billComparisonChart;
        private StackLayout layInitialBillingPeriod;
        private StackLayout layFinalBillingPeriod;
        private Picker pickInitialPeriod;
        private Picker pickFinalPeriod;

        private void InitializeComponent()
        {
        }
    }
}
