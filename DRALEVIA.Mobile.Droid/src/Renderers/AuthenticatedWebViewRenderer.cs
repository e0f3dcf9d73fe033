/*
 * Android renderer that shows an AuthenticatedWebView in a native WebView and loads its Url with a
 * bearer token sent as custom request headers. OnElementChanged creates the native control once,
 * moves the ViewerReloading subscription from the old element to the new one, and loads at once
 * when the element is valid. Later changes to Url or BearerToken reload through the same
 * ReloadRequest path. A nested WebViewClient reports page start and finish back to the element,
 * and it hands PDFGenerator and tel: links to other Android activities instead of the web view.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using Android.Content;
using Android.Graphics;
using Android.Views;
using Android.Webkit;
using DRALEVIA.Mobile.Controls;
using Xamarin.Forms.Platform.Android;

namespace DRALEVIA.Mobile.Droid.Renderers
{
    public class AuthenticatedWebViewRenderer : ViewRenderer<AuthenticatedWebView, WebView>
    {
        /// <summary>
        /// The context passed to the constructor, kept so the native WebView can be created in
        /// OnElementChanged.
        /// </summary>
        private readonly Context localContext;

        // required constructor for Android View Renderer
        public AuthenticatedWebViewRenderer(Context context) : base(context)
        {
            localContext = context;
        }

        protected override void OnElementChanged(ElementChangedEventArgs<AuthenticatedWebView> e)
        {
            base.OnElementChanged(e);

            WebView webView = Control;

            // This will get hit when the View on the XF side is created. 
            if (Control == null)
            {
                // Created only when no native control exists yet, so a renderer that gets a new
                // element keeps its existing WebView.
                webView = new WebView(localContext);
                SetNativeControl(webView);
            }

            // If there is an element (XF side) do something with it.
            // This is the custom WebView with BearerToken
            if (e.OldElement != null)
                e.OldElement.ViewerReloading -= WebView_ReloadViewer;
            // When the element is only being detached, its handler has just been removed and there
            // is nothing more to hook or load.
            if (e.NewElement == null && e.OldElement != null)
                return;
            AuthenticatedWebView element = e.NewElement ??
                       throw new Exception("Renderer element failed to initialize");


            // Hook element events to native control events
            element.ViewerReloading -= WebView_ReloadViewer;
            // Removing the handler before adding it keeps it from being attached twice if the same
            // element comes through here again.
            element.ViewerReloading += WebView_ReloadViewer;

            // Loads at once only when the element reports itself valid; otherwise the first load
            // waits for a Url or BearerToken property change.
            if (element.IsValid)
            {
                ReloadRequest(element.Url, element.BearerToken);
            }
        }

        private void WebView_ReloadViewer()
        {
            // Reloads the current page in the native WebView, and does nothing before the control
            // exists.
            Control?.Reload();
        }

        protected override void OnElementPropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            var element = Element;
            if (element != null)
            {
                switch (e.PropertyName)
                {
                    // A change to either value reloads with both current values, and ReloadRequest
                    // skips the load until both are non-blank.
                    case nameof(element.Url):
                    case nameof(element.BearerToken):
                        {
                            ReloadRequest(element.Url, element.BearerToken);
                            break;
                        }
                }
            }

            base.OnElementPropertyChanged(sender, e);
        }

        private void ReloadRequest(string url, string token)
        {
            // A blank url or token means no load at all, so the web view keeps whatever it showed
            // before.
            if (string.IsNullOrWhiteSpace(url) || string.IsNullOrWhiteSpace(token))
                return;

            var webView = Control;
            if (webView == null)
                return;

            var element = Element;
            if (element == null)
                return;

            webView.Settings.BuiltInZoomControls = true;
            webView.Settings.SetSupportZoom(true);
            webView.ScrollBarStyle = ScrollbarStyles.OutsideOverlay;
            webView.ScrollbarFadingEnabled = false;
            webView.Settings.JavaScriptEnabled = true;
            // Appends a marker to the existing user agent string rather than replacing it.
            webView.Settings.UserAgentString = $"{webView.Settings.UserAgentString} DRALEVIAApp";

            // The same dictionary goes into this LoadUrl call and into the new client, which
            // stores it in Headers.
            var requestHeaders = new Dictionary<string, string>
            {
                { "Authorization-Target", url },
                { "Authorization-Token", $"Bearer {token}" },
                { "authorization-header", "true" },
                { "authorization-footer", "true" },
                { "authorization-ribbon", "true" }
            };

            // A new client is made on each reload so that its callbacks go to the current element.
            var webViewClient = new AuthenticatedWebClient(element, requestHeaders);
            webView.SetWebViewClient(webViewClient);
            // Loads Element.Url, which is the value both callers pass in as url.
            webView.LoadUrl(Element.Url, requestHeaders);
        }

        /// <summary>
        /// WebViewClient that reports load start and completion to the element and sends some links
        /// outside the web view.
        /// </summary>
        private class AuthenticatedWebClient : WebViewClient
        {
            private readonly AuthenticatedWebView webViewElement;

            public Dictionary<string, string> Headers { get; set; }

            public AuthenticatedWebClient(Dictionary<string, string> requestHeaders)
            {
                Headers = requestHeaders;
            }

            public AuthenticatedWebClient(AuthenticatedWebView element, Dictionary<string, string> requestHeaders)
                : this(requestHeaders)
            {
                // The two-argument constructor requires an element, while the one-argument
                // constructor leaves it null, which the callbacks below allow for with ?.
                webViewElement = element ?? throw new ArgumentNullException(nameof(element));
            }

            public override void OnPageStarted(WebView view, string url, Bitmap favicon)
            {
                // Loading is raised before the base call, and completion after it, so the
                // element's loading state brackets the native handling.
                webViewElement?.OnViewerLoading();

                base.OnPageStarted(view, url, favicon);
            }

            public override void OnPageFinished(WebView view, string url)
            {
                base.OnPageFinished(view, url);

                webViewElement?.OnViewerLoadingComplete();
            }

            public override void OnReceivedError(WebView view, IWebResourceRequest request, WebResourceError error)
            {
                base.OnReceivedError(view, request, error);
            }

            public override bool ShouldOverrideUrlLoading(WebView view, IWebResourceRequest request)
            {
                // Any URL containing PDFGenerator is opened by an external ACTION_VIEW activity;
                // NewTask is needed because the application context, not an activity, starts it.
                if (request.Url.ToString().Contains("PDFGenerator"))
                {
                    Intent intent = new Intent(Intent.ActionView, request.Url);
                    intent.SetFlags(ActivityFlags.NewTask);
                    Android.App.Application.Context.StartActivity(intent);
                    return true;
                }
                else if (request.Url.ToString().Contains("tel:"))
                {
                    // tel: links open the dialer with the number filled in rather than placing a
                    // call.
                    Intent intent = new Intent(Intent.ActionDial, request.Url);
                    intent.SetFlags(ActivityFlags.NewTask);
                    Android.App.Application.Context.StartActivity(intent);
                    return true;
                }

                // Returning false lets the WebView load every other URL itself.
                return false;
            }
        }
    }
}
