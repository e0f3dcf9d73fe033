/*
 * Code-behind for a XAML-compiled content view that only loads its markup.
 */
using System.Reactive.Linq;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;


namespace DRALEVIA.Mobile.Controls
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class COAMessageView : ContentView
    {
        public COAMessageView()
        {
            // Builds the elements declared in the paired XAML, so named children exist only after
            // this call.
            InitializeComponent();
        }
    }
}
