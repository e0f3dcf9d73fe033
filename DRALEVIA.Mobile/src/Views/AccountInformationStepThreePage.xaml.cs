/*
 * Code-behind for a XAML page that is compiled at build time and adds no logic.
 */
using Xamarin.Forms.Xaml;

namespace DRALEVIA.Mobile.Views
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class AccountInformationStepThreePage : ContentPageBase
    {
        /// <summary>
        /// InitializeComponent builds the controls declared in the page's XAML.
        /// </summary>
        public AccountInformationStepThreePage() => InitializeComponent();
    }
}
