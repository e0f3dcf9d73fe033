/*
 * Code-behind for a compiled-XAML page based on ContentPageBase, whose constructor only builds the
 * markup-defined layout.
 */
#region using

using DRALEVIA.Mobile.ViewModels;
using DRALEVIA.Mobile.ViewModels.Employee.Resource;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

#endregion

namespace DRALEVIA.Mobile.Views
{
   [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class OrderConfirmationPage : ContentPageBase
    {
        public OrderConfirmationPage()
        {
            // Named XAML elements stay null until this runs, so any added constructor code using
            // them must follow it.
            InitializeComponent();
        }
    }
}
