/*
 * Xamarin.Forms page whose layout comes from its XAML, compiled at build time.
 */
using DRALEVIA.Mobile.ViewModels;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace DRALEVIA.Mobile.Views
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class EditCustomerInformationPage : ContentPageBase
    {
        public EditCustomerInformationPage()
        {
            // Loads the XAML-defined elements, which cannot be used before this call.
            InitializeComponent();
        }
    }
}
