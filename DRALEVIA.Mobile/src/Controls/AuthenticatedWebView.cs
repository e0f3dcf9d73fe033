/*
 * Extends the Xamarin.Forms WebView with bindable settings for a bearer token, a target URL and a
 * page-scaling flag, plus four loading-state events. Other code sets the token and URL, checks
 * IsValid, and reports the viewer's progress by calling the public On methods, which raise the
 * matching events to subscribers.
 */
using System;
using static DRALEVIA.Mobile.Common.StringExtensions;

namespace DRALEVIA.Mobile.Controls
{
    public class AuthenticatedWebView : Xamarin.Forms.WebView
    {
        /// <summary>
        /// Each event starts with an empty delegate, so raising it with no subscribers does
        /// nothing.
        /// </summary>
        public event Action ViewerReloading = delegate { };
        public event Action ViewerLoading = delegate { };
        public event Action ViewerLoadingComplete = delegate { };
        public event Action ViewerLoadingFailed = delegate { };

        /// <summary>
        /// All three properties bind one way, defaulting to false or an empty string.
        /// </summary>
        public static readonly Xamarin.Forms.BindableProperty ScalePageToFitProperty =
            Xamarin.Forms.BindableProperty.Create(nameof(ScalePageToFit), typeof(bool), typeof(AuthenticatedWebView), false, Xamarin.Forms.BindingMode.OneWay);
        public static readonly Xamarin.Forms.BindableProperty BearerTokenProperty =
            Xamarin.Forms.BindableProperty.Create(nameof(BearerToken), typeof(string), typeof(AuthenticatedWebView), string.Empty, Xamarin.Forms.BindingMode.OneWay);
        public static readonly Xamarin.Forms.BindableProperty UrlProperty =
            Xamarin.Forms.BindableProperty.Create(nameof(Url), typeof(string), typeof(AuthenticatedWebView), string.Empty, Xamarin.Forms.BindingMode.OneWay);

        public bool ScalePageToFit
        {
            get { return (bool)GetValue(ScalePageToFitProperty); }
            set { SetValue(ScalePageToFitProperty, value); }
        }

        public string BearerToken
        {
            get { return GetValue(BearerTokenProperty) as string; }
            set { SetValue(BearerTokenProperty, value); }
        }

        public string Url
        {
            get { return GetValue(UrlProperty) as string; }
            set { SetValue(UrlProperty, value); }
        }

        /// <summary>
        /// Requires both token and URL to pass HasValue.
        /// </summary>
        public bool IsValid => BearerToken.HasValue() && Url.HasValue();

        /// <summary>
        /// C# lets only the declaring class invoke an event, so these wrappers let outside code
        /// raise them.
        /// </summary>
        public void OnViewerReloading() => ViewerReloading?.Invoke();
        public void OnViewerLoading() => ViewerLoading?.Invoke();
        public void OnViewerLoadingComplete() => ViewerLoadingComplete?.Invoke();
        public void OnViewerLoadingFailed() => ViewerLoadingFailed?.Invoke();
    }
}
