/*
 * Code-behind for a reusable view whose layout is declared in compiled XAML markup.
 */
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using Syncfusion.XForms.Expander;

namespace DRALEVIA.Mobile.Controls
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class PlanCard : ContentView
    {
        public PlanCard()
        {
            // Builds the markup's elements; named elements stay null until this call returns.
            InitializeComponent();
        }
        
    }
}
