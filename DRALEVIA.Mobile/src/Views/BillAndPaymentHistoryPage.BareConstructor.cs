/*
 * Gives the page a parameterless constructor that only loads its XAML-declared layout.
 */
using DRALEVIA.Mobile.ViewModels;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace DRALEVIA.Mobile.Views
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class BillAndPaymentHistoryPage : ContentPageBase
    {
        public BillAndPaymentHistoryPage()
        {
            // Named XAML elements stay null until this call builds the layout.
            InitializeComponent();
        }
    }
}
