// Stand-in for Xamarin.Forms' Android web view renderer, for what the app's web views need here: the page of the
// view's Source is loaded, and script calls are answered as the card tokenizer's page (the page at the app's
// PaymetricTokenizerUrl) answers them: Tokenize(number) sends the number to the tokenizer service beside the page and
// keeps the token, TokenCallBack() returns it. Results come back as Android's web view gives them (JSON, "null" for none).
// The app's signed-in web view (AuthenticatedWebView) prints the address and token headers it would load.
using System;
using System.Linq;
using System.Net.Http;
using System.Runtime.CompilerServices;
using System.Text.Json;
using System.Text.RegularExpressions;
using System.Threading.Tasks;
using DRALEVIA.Mobile.Controls;
using Xamarin.Forms;

namespace DRALEVIA.Mobile.Host
{
    internal sealed class HostWebView
    {
        private static readonly ConditionalWeakTable<WebView, HostWebView> renderers = new ConditionalWeakTable<WebView, HostWebView>();
        private static readonly HttpClient http = new HttpClient();
        private readonly WebView view;
        private Uri page;
        private string token;
        private Task loading = Task.CompletedTask;

        private HostWebView(WebView view)
        {
            this.view = view;
            view.EvaluateJavaScriptRequested += Evaluate;
            view.PropertyChanged += (sender, e) =>
            {
                if (e.PropertyName == WebView.SourceProperty.PropertyName)
                    loading = Load();
                else if (view is AuthenticatedWebView && (e.PropertyName == nameof(AuthenticatedWebView.Url) || e.PropertyName == nameof(AuthenticatedWebView.BearerToken)))
                    LoadAuthenticated();
            };
            loading = Load();
            if (view is AuthenticatedWebView)
                LoadAuthenticated();
        }

        /// <summary>
        /// The app's signed-in web view (DRALEVIA.Mobile.Droid's AuthenticatedWebViewRenderer): once both the address and the token are
        /// set, the phone loads the address with the token headers; here the host prints what it would load.
        /// </summary>
        private void LoadAuthenticated()
        {
            var element = (AuthenticatedWebView)view;
            if (string.IsNullOrWhiteSpace(element.Url) || string.IsNullOrWhiteSpace(element.BearerToken))
                return;
            var headers = new[]
            {
                ("Authorization-Target", element.Url), ("Authorization-Token", "Bearer " + element.BearerToken),
                ("authorization-header", "true"), ("authorization-footer", "true"), ("authorization-ribbon", "true")
            };
            Console.WriteLine("[web] GET " + element.Url + string.Concat(headers.Select(h => Environment.NewLine + "      " + h.Item1 + ": " + h.Item2)));
        }

        /// <summary>
        /// Gives each web view of a page that comes on screen its renderer.
        /// </summary>
        public static void Attach(Page page)
        {
            foreach (var view in ((IElementController)page).Descendants().OfType<WebView>())
                renderers.GetValue(view, v => new HostWebView(v));
        }

        private async Task Load()
        {
            page = null;
            token = null;
            if (!(view.Source is UrlWebViewSource source) || string.IsNullOrEmpty(source.Url))
                return;
            var result = WebNavigationResult.Failure;
            try
            {
                using (var response = await http.GetAsync(source.Url))
                {
                    if (response.IsSuccessStatusCode)
                    {
                        page = new Uri(source.Url);
                        result = WebNavigationResult.Success;
                    }
                }
            }
            catch (HttpRequestException)
            {
            }
            ((IWebViewController)view).SendNavigated(new WebNavigatedEventArgs(WebNavigationEvent.NewPage, view.Source, source.Url, result));
        }

        // Scripts run in the page once it has loaded.
        private async Task<string> Evaluate(string script)
        {
            await loading;
            var call = Regex.Match(script.Trim().TrimEnd(';'), @"^(\w+)\((.*)\)$");
            if (page == null || !call.Success)
                return "null";
            switch (call.Groups[1].Value)
            {
                case "Tokenize":
                    token = null;
                    using (var response = await http.PostAsync(new Uri(page, "tokenize"), new StringContent(call.Groups[2].Value)))
                    {
                        if (response.IsSuccessStatusCode)
                            token = await response.Content.ReadAsStringAsync();
                    }
                    return "null";
                case "TokenCallBack":
                    return token == null ? "null" : JsonSerializer.Serialize(token);
                default:
                    return "null";
            }
        }
    }
}
