/*
 * Builds a view that shows the autopay terms and conditions in a web page, which sits in a
 * stretching stack layout with a bottom margin and is sized from the main page's dimensions.
 */
using System;

using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace DRALEVIA.Mobile.Controls
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class AutoPayTermsAndConditionsView : ContentView
    {
        public AutoPayTermsAndConditionsView()
        {
            // Any exception here, such as a missing main page, is caught and the view is left with
            // no content.
            try
            {


                // The size is read once at construction, so later resizing of the main page does
                // not change the web view.
                var height = Application.Current.MainPage.Height;
                var width = Application.Current.MainPage.Width;

                StackLayout stackLayout = new StackLayout()
                {

                    Spacing = 10,
                    Margin = new Thickness(0, 0, 0, 20),
                    HorizontalOptions = LayoutOptions.FillAndExpand,
                    VerticalOptions = LayoutOptions.FillAndExpand,

                };

                // Requests 80% of each page dimension, so a page 600 units high gives a 480-unit
                // height request.
                WebView webView = new WebView()
                {
                    Source = "https://www.test.energyco.example/help-center/mobile-autopay-terms-conditions.aspx",
                    HorizontalOptions = LayoutOptions.FillAndExpand,
                    VerticalOptions = LayoutOptions.FillAndExpand,
                    HeightRequest = 0.8 * height,
                    WidthRequest = 0.8 * width,
                };

                stackLayout.Children.Add(webView);
                Content = stackLayout;
            }
            catch (Exception e)
            {

            }
        }
    }
}
