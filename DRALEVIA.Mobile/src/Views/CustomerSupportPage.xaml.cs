/*
 * While the page is visible, it listens for a "SelectedLocation" message and rebuilds the outage
 * label so that it shows the selected location's contact number, then makes the call layout
 * visible. It subscribes on appearing and unsubscribes on disappearing.
 */
using Syncfusion.SfChart.XForms;
using System;
using System.Reactive.Concurrency;
using System.Reactive.Linq;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

using DRALEVIA.Mobile.ViewModels;

namespace DRALEVIA.Mobile.Views
{ 
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class CustomerSupportPage : ContentPageBase
    {
        CustomerSupportViewModel viewModel;

        public CustomerSupportPage()
        {
            
            InitializeComponent();
            // This is null if the BindingContext set by the XAML is not a
            // CustomerSupportViewModel; the message handler checks for that.
            viewModel = this.BindingContext as CustomerSupportViewModel;
        }

        protected override void OnAppearing()
        {
            base.OnAppearing();
            // The handler ignores the sender and reads the page's own view model.
            MessagingCenter.Subscribe<CustomerSupportViewModel>(this, "SelectedLocation", (sender) =>
            {
                FormattedString formattedString = new FormattedString();
                // With no selected location, the label and the call layout's visibility stay as
                // they were.
                if (this.viewModel != null &&  this.viewModel.SelectedLocation != null)
                {
                    formattedString.Spans.Add(new Span { Text = "Call " });
                    formattedString.Spans.Add(new Span { Text = this.viewModel.SelectedLocation.CompanyContact ,FontSize =Device.GetNamedSize(NamedSize.Medium,typeof(Label)),FontAttributes = FontAttributes.Bold, ForegroundColor = Color.FromHex("#228DBE") });
                    formattedString.Spans.Add(new Span { Text = " to report outage" });
                    this.TextPowerOutage.FormattedText = formattedString;
                    viewModel.IsCallLayoutVisible = true;
                }

            });

          
            
        }

      
      

        protected override void OnDisappearing()
        {
            base.OnDisappearing();
            // Every appearance subscribes again, so unsubscribing here keeps the handler from
            // running twice or while the page is hidden.
            viewModel.IsCallLayoutVisible = false;
            MessagingCenter.Unsubscribe<CustomerSupportViewModel>(this, "SelectedLocation");      

        }  
    }
}
