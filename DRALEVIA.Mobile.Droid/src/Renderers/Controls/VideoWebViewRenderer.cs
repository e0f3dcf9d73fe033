/*
 * Renders every Forms WebView with JavaScript and a WebChromeClient enabled. This is aimed at
 * pages that need a Chrome client, such as embedded video.
 */
using Android.Content;
using System.ComponentModel;
using DRALEVIA.Mobile.Droid.Renderers.Controls;
using Xamarin.Forms;
using Xamarin.Forms.Platform.Android;

[assembly: ExportRenderer(typeof(WebView), typeof(VideoWebViewRenderer))]
namespace DRALEVIA.Mobile.Droid.Renderers.Controls
{
    public class VideoWebViewRenderer : WebViewRenderer
    {
        readonly Context localContext;
        public VideoWebViewRenderer(Context context) : base(context)
        {
            localContext = context;
        }
        protected override void OnElementPropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            base.OnElementPropertyChanged(sender, e);
        }
        protected override void OnElementChanged(ElementChangedEventArgs<WebView> e)
        {
            base.OnElementChanged(e);
            var webView = Control;
            // If the base renderer has not created a native control yet, one is made from the
            // stored context and installed first, so the setup below always has a control to
            // configure.
            if (Control == null)
            {
                webView = new Android.Webkit.WebView(localContext);
                SetNativeControl(webView);
            }
            webView.SetWebChromeClient(new Android.Webkit.WebChromeClient());
            webView.Settings.JavaScriptEnabled = true;
            // Reloading makes the current page pick up the new client and the JavaScript setting.
            webView.Reload();
        }
    }
}
