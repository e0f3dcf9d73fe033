/*
 * Code-behind for a Xamarin.Forms page whose layout is compiled from XAML and which derives from
 * ContentPageBase.
 */
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace DRALEVIA.Mobile.Views
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class EnterSecurityInformationPage : ContentPageBase
    {
        public EnterSecurityInformationPage()
        {
            // Builds the XAML-defined controls before anything uses them.
            InitializeComponent();
        }

        
        protected override void OnBindingContextChanged()
        {
            base.OnBindingContextChanged();
        }
    }

}
