/*
 * Code-behind for a XAML-compiled page deriving from ContentPageBase; it adds no logic beyond
 * loading its markup.
 */
using Prism.Services;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace DRALEVIA.Mobile.Views
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class ProfileInformationPage : ContentPageBase
    {
        public ProfileInformationPage()
        {
            // Builds the controls declared in XAML; they cannot be used before this runs.
            InitializeComponent();
        }
    }
}
