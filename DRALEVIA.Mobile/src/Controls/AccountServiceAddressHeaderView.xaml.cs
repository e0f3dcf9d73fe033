/*
 * Code-behind for a compiled XAML view; its constructor only loads the markup.
 */
using Xamarin.Forms.Xaml;

namespace DRALEVIA.Mobile.Controls
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class AccountServiceAddressHeaderView : ContentViewBase
    {
        public AccountServiceAddressHeaderView()
        {
            // Builds the elements declared in the paired XAML.
            InitializeComponent();
        }
    }
}
