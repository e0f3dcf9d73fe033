/*
 * Code-behind for a compiled XAML page; construction loads the page's markup.
 */
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace DRALEVIA.Mobile.Views
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class EditMailingAddressPage : ContentPageBase
    {
        public EditMailingAddressPage()
        {
            // Controls declared in the XAML exist only after this call.
            InitializeComponent();
        }
    }
}
