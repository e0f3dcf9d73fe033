/*
 * Code-behind for a page built from compiled XAML, with no logic beyond loading that markup.
 */
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace DRALEVIA.Mobile.Views
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class ErrorPage : ContentPageBase
    {
        public ErrorPage()
        {
            InitializeComponent();
        }
    }
}
