/*
 * Builds the split-payment page from its compiled XAML and keeps the page's binding context, cast
 * to the P2P make-payment view model interface, as its view model.
 */
using DLToolkit.Forms.Controls;
using Syncfusion.ListView.XForms;
using System.Runtime.CompilerServices;
using Syncfusion.SfDataGrid.XForms;
using DRALEVIA.Mobile.ViewModels;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using static DRALEVIA.Mobile.CoreExtensionMethod.ExtensionMethods;


namespace DRALEVIA.Mobile.Views
{
	[XamlCompilation(XamlCompilationOptions.Compile)]
	public partial class PayMyBillSplitPaymentPage : ContentPageBase
    {
        readonly IP2PMakePaymentPageViewModel _viewModel;
        public PayMyBillSplitPaymentPage()
		{            
			InitializeComponent();
			// This runs after InitializeComponent so any binding context set in the XAML is
			// already in place. A context of another type throws InvalidCastException, and a null
			// context is stored as null.
			_viewModel = (IP2PMakePaymentPageViewModel)BindingContext;
        }
    }
}
