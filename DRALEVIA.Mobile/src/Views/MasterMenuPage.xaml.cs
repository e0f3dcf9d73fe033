/*
 * Page code-behind with markup compiled ahead of time; it only builds its controls and defers
 * appearing to the base page.
 */
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace DRALEVIA.Mobile.Views
{
	[XamlCompilation(XamlCompilationOptions.Compile)]
	public partial class MasterMenuPage : ContentPageBase
	{
		public MasterMenuPage()
		{
			InitializeComponent();
		}

		protected override void OnAppearing()
		{
			base.OnAppearing();
		}
	}
}
