/*
 * Code-behind for a XAML page compiled at build time that only loads its markup.
 */
using Xamarin.Forms.Xaml;
using DRALEVIA.Mobile.ViewModels;
namespace DRALEVIA.Mobile.Views
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class FingerPrintAuthPage : ContentPageBase
    {
        public FingerPrintAuthPage()
        {
            // Creates the controls declared in XAML, so they must not be used before this runs.
            InitializeComponent();
        }
    }
}
