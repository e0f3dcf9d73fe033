using Acr.UserDialogs;
using DRALEVIA.DRALEVIA_Mobile.ModelDto;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace DRALEVIA.Mobile.Controls
{
    [XamlFilePath("Controls\\SunshineMedProductView.xaml")]
    public partial class SunshineMedProductView : ContentViewBase
    {
    }
}
