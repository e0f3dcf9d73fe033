using Prism.Unity.Forms;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace DRALEVIA.Mobile.Views
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class PayMyBillPage : ContentPageBase
    {
    }
}
