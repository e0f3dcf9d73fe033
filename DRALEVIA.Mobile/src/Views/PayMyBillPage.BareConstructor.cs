/*
 * Gives PayMyBillPage a parameterless constructor that only builds its compiled XAML layout.
 */
using DRALEVIA.Mobile.ViewModels;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace DRALEVIA.Mobile.Views
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class PayMyBillPage : ContentPageBase
    {
        public PayMyBillPage()
        {
            // Named XAML elements stay null until this call creates them.
            InitializeComponent();
        }
    }
}
