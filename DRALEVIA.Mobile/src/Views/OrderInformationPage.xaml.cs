/*
 * Builds the order information page from its XAML, then gives the connectDates layout an item
 * template that makes one radio button per item, showing its MeterReadDate and following its
 * IsSelected flag.
 */
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using DRALEVIA.Mobile.ViewModels;

namespace DRALEVIA.Mobile.Views
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class OrderInformationPage : ContentPageBase
    {
        public OrderInformationPage()
        {
            InitializeComponent();
            // Must follow InitializeComponent, which creates connectDates from the XAML.
            BindableLayout.SetItemTemplate(connectDates, CreateConnectDateTemplate());
        }

        private DataTemplate CreateConnectDateTemplate()
        {
            return new DataTemplate(() =>
            {
                var radioButton = new RadioButton();
                radioButton.CheckedChanged += RadioButton_CheckedChanged;
                // "{0:D}" shows the date in the current culture's long date pattern.
                radioButton.SetBinding(RadioButton.ContentProperty, new Binding("MeterReadDate", stringFormat: "{0:D}"));
                radioButton.SetBinding(RadioButton.ValueProperty, new Binding("MeterReadDate"));
                radioButton.SetBinding(RadioButton.IsCheckedProperty, new Binding("IsSelected"));
                return radioButton;
            });
        }
    }
}
