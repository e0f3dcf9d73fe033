/*
 * Builds the menu page from its compiled XAML layout at construction, with no other setup.
 */
using DRALEVIA.Mobile.Core;
using Xamarin.Essentials;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace DRALEVIA.Mobile.Views
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class MasterMenuPage : ContentPageBase
    {
        public MasterMenuPage()
        {
            // Controls declared in the XAML stay null until this call loads them.
            InitializeComponent();
        }

    }
}
