/*
 * A Xamarin.Forms ContentView whose content is built from XAML compiled at build time.
 */
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace DRALEVIA.Mobile.Controls
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class COAErrorMessageView : ContentView
    {
        public COAErrorMessageView()
        {
            // Builds the XAML-declared children, so they exist once construction finishes.
            InitializeComponent();
        }
    }
}
