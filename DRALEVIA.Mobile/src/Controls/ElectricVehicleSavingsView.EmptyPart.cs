using DRALEVIA.Mobile.Styles;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace DRALEVIA.Mobile.Controls
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class ElectricVehicleSavingsView : ContentViewBase
    {
    }
}
