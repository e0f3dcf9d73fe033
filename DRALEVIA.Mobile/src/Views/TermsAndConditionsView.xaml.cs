/*
 * Shows a page whose web view loads the given URL at 80% of the main page's current size, and
 * closes the page when its button is tapped.
 */
using System;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace DRALEVIA.Mobile.Views
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class TermsAndConditionsView : ContentPage
    {
        public TermsAndConditionsView(string url)
        {
            InitializeComponent();

            webView.Source = new UrlWebViewSource { Url = url };

            // The size is read once here, so if the main page is 400 by 800 the web view asks for
            // 320 by 640, and it is not updated on rotation.
            var screenHeight = Application.Current.MainPage.Height;
            var screenWidth = Application.Current.MainPage.Width;

            webView.HeightRequest = 0.8 * screenHeight;
            webView.WidthRequest = 0.8 * screenWidth;
        }

        async void BtnAction_Clicked(object sender, EventArgs e)
        {
            // This closes the top modal page, so the page must have been pushed modally.
            await Navigation.PopModalAsync();
        }
    }
}
