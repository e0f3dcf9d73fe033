/*
 * Compiled XAML content view that builds its markup when constructed and otherwise adds nothing to
 * its base class.
 */
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace DRALEVIA.Mobile.Controls
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class ElectricityCostUsageSummaryView : ContentViewBase
    {
        public ElectricityCostUsageSummaryView()
        {
            InitializeComponent();
        }

        public override void InitializeChild(Views.ContentPageBase parent)
        {
            // Defers entirely to the base class, passing the same parent page.
            base.InitializeChild(parent);
        }
    }
}
