/*
 * Chains a mailing address form's text fields so the keyboard return key steps through them,
 * ending at the postal code.
 */
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace DRALEVIA.Mobile.Controls
{
	[XamlCompilation(XamlCompilationOptions.Compile)]
	public partial class MailingFormView : ContentView
	{
		public MailingFormView()
		{
			InitializeComponent();

			txtPostOfficeBoxNumber.ReturnType = ReturnType.Next;
			txtStreetNumber.ReturnType = ReturnType.Next;
			txtStreetName.ReturnType = ReturnType.Next;
			txtUnitNumber.ReturnType = ReturnType.Next;
			txtCity.ReturnType = ReturnType.Next;
			txtState.ReturnType = ReturnType.Next;
			txtPostalCode.ReturnType = ReturnType.Done;

			// The post office box field skips the street fields and jumps to city, and the postal
			// code has no next field.
			txtPostOfficeBoxNumber.NextView = txtCity;
			txtStreetNumber.NextView = txtStreetName;
			txtStreetName.NextView = txtUnitNumber;
			txtUnitNumber.NextView = txtCity;
			txtCity.NextView = txtState;
			txtState.NextView = txtPostalCode;
		}
	}
}
