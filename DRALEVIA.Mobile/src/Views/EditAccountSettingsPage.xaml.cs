/*
 * Builds the account-settings edit page from its compiled XAML and, on each appearance, makes the
 * nickname entry's keyboard return key show Done.
 */
using DRALEVIA.Mobile.Controls;
using DRALEVIA.Mobile.Services;
using DRALEVIA.Mobile.ViewModels;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace DRALEVIA.Mobile.Views
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class EditAccountSettingsPage : ContentPageBase
    {
        public EditAccountSettingsPage()
        {
            InitializeComponent();
        }

        protected override void OnAppearing()
        {
            base.OnAppearing();
            // Set here rather than in the constructor, so it is applied again every time the page
            // appears.
            txtAccountNickname.ReturnType = ReturnType.Done;
        }
    }
}
