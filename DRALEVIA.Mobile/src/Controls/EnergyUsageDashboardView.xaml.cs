/*
 * Code-behind for the energy usage dashboard that only loads its compiled XAML.
 */
using Xamarin.Forms.Xaml;

namespace DRALEVIA.Mobile.Controls
{
	[XamlCompilation(XamlCompilationOptions.Compile)]
	public partial class EnergyUsageDashboardView 
    {
		public EnergyUsageDashboardView ()
		{
			InitializeComponent ();
		}
    }
}
