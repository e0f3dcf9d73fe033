/*
 * Builds the bill-comparison view: it styles both chart axes with a platform-specific Myriad Pro
 * font, lets a tap on either billing-period layout focus its picker, and asks the view model to
 * recompute whenever the initial or final period changes.
 */
using System.ComponentModel;
using Syncfusion.SfChart.XForms;
using DRALEVIA.Mobile.ViewModels;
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

            // Android finds the font by asset path plus family name after "#"; other platforms use
            // the font name alone.
            var customFont = Device.RuntimePlatform == Device.Android ? "fonts/myriadpro-bold.otf#Myriad ProBold" : "MyriadPro-Bold";
            billComparisonChart.PrimaryAxis.LabelStyle = new ChartAxisLabelStyle
            {
                FontFamily = customFont,
                FontSize = 14
            };

            var customFontRegular = Device.RuntimePlatform == Device.Android ? "fonts/myriadpro-regular.otf#Myriad Pro" : "MyriadPro-Regular";
            billComparisonChart.SecondaryAxis.LabelStyle = new ChartAxisLabelStyle
            {
                FontFamily = customFontRegular,
                FontSize = 12
            };

            // ViewModel must already be set here, or this subscription throws.
            ViewModel.PropertyChanged += ViewModelPropertyChanged;
            layInitialBillingPeriod.GestureRecognizers.Add(new TapGestureRecognizer
            {
                Command = new Command(() => { pickInitialPeriod.Focus(); })
            });

            layFinalBillingPeriod.GestureRecognizers.Add(new TapGestureRecognizer
            {
                Command = new Command(() => { pickFinalPeriod.Focus(); })
            });
        }

        /// <summary>
        /// Only changes to either selected period trigger the update. Because the handler is async
        /// void, exceptions from OnPeriodChange are not returned to the caller raising the event.
        /// </summary>
        private async void ViewModelPropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            if (ViewModel is CompareYourBillsViewModel viewModel)
            {
                if (e.PropertyName == nameof(viewModel.SelectedInitialPeriod) || e.PropertyName == nameof(viewModel.SelectedFinalPeriod))
                {
                    await viewModel.OnPeriodChange();
                }
            }
        }
    }
}
