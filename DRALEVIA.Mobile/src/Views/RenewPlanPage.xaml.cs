using Xamarin.Forms.Xaml;

namespace DRALEVIA.Mobile.Views
{
    /// <summary>
    /// Lists the plans offered for renewal and leads on to the other plans.
    /// </summary>
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class RenewPlanPage : ContentPageBase
    {
        public RenewPlanPage()
        {
            InitializeComponent();
        }
    }
}
