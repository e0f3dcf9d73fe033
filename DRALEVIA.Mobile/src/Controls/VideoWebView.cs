/*
 * A WebView that plays a video from a bound URL: each change to VideoUrl rebuilds the view, hiding
 * it unless the value is a well-formed absolute URI, and otherwise loading generated HTML with a
 * full-size iframe aimed at that URL.
 */
using System;
using DRALEVIA.Mobile.Common;
using Xamarin.Forms;
namespace DRALEVIA.Mobile.Controls
{

    public class VideoWebView : WebView
    {
        public static readonly BindableProperty VideoUrlProperty =
                BindableProperty.Create(nameof(VideoUrl), typeof(string), 
                    typeof(VideoWebView), string.Empty, BindingMode.OneWay);


        public string VideoUrl
        {
            // Convert.ToString turns a null stored value into an empty string, so this getter
            // never returns null.
            get { return Convert.ToString(GetValue(VideoUrlProperty)); }
            set { SetValue(VideoUrlProperty, value); }
        }

        protected override void OnPropertyChanged(string propertyName)
        {
            if (propertyName == nameof(VideoUrl))
            {
                SetViewerSource(VideoUrl);
            }
            base.OnPropertyChanged(propertyName);
        }

        private void SetViewerSource(string sourceUrl)
        {
            // A relative value such as "/clip" or an empty string fails this check and hides the
            // view.
            IsVisible = sourceUrl.HasValue() && Uri.IsWellFormedUriString(sourceUrl, UriKind.Absolute);
            // When hidden, Source is left unchanged, so the previously loaded page stays in place.
            if (IsVisible)
            {
                Source = new HtmlWebViewSource()
                {
                    Html = $@"<iframe frameborder=""0"" src=""{sourceUrl}"" style=""border:0;left:0;position:absolute;top:0;height:100%;width:100%;"" allowfullscreen webkitallowfullscreen></iframe>"
                };
            }
        }
    }
}
