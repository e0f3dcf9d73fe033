/*
 * Xamarin.Forms page whose layout comes entirely from its XAML, compiled at build time.
 */
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace DRALEVIA.Mobile.Views
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class TORRADORWelcomeMessagePage : ContentPage
    {
        public TORRADORWelcomeMessagePage()
        {
            // Creates the controls declared in the XAML, so the page has no content until this
            // runs.
            InitializeComponent();
        }
    }
}
