/*
 * Connects a web viewer control to its view model: loading events set the model's loading state
 * and URL validity, and the model receives a command that reloads the viewer. That command is
 * attached whenever the binding context changes to a matching view model.
 */
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using DRALEVIA.Mobile.ViewModels;
using DRALEVIA.Mobile.ViewModels.Events;
namespace DRALEVIA.Mobile.Views
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class AuthenticatedWebViewerPage : ContentPageBase
    {
        public AuthenticatedWebViewerPage()
        {
            InitializeComponent();

            // Toggle the loading indicator while web view is loading,
            // and manipulate the visibility of the error page when necessary.
            webViewer.ViewerLoading -= AuthenticatedWebView_ViewLoading;
            webViewer.ViewerLoadingComplete -= AuthenticatedWebView_ViewLoadingComplete;
            webViewer.ViewerLoadingFailed -= WebViewer_ViewerLoadingFailed;

            // Removing before adding keeps each handler attached at most once to these events.
            webViewer.ViewerLoading += AuthenticatedWebView_ViewLoading;
            webViewer.ViewerLoadingComplete += AuthenticatedWebView_ViewLoadingComplete;
            webViewer.ViewerLoadingFailed += WebViewer_ViewerLoadingFailed;
        }

        /// <summary>
        /// Null when the binding context is missing or of another type, so each handler checks it
        /// before use.
        /// </summary>
        public AuthenticatedWebViewerViewModel ViewModel => BindingContext as AuthenticatedWebViewerViewModel;

        private void ReloadViewer()
        {
            webViewer.OnViewerReloading();
        }

        #region Template events.

        public void AuthenticatedWebView_ViewLoading()
        {
            if (ViewModel is object)
            {
                ViewModel.ToggleLoading(true);
            }
        }

        public void AuthenticatedWebView_ViewLoadingComplete()
        {
            if (ViewModel is object)
            {
                ViewModel.ToggleLoading(false);
            }
        }

        private void WebViewer_ViewerLoadingFailed()
        {
            if (ViewModel is object)
            {
                ViewModel.ToggleLoading(false);
                // A failed load ends loading just like success, but also marks the target URL
                // invalid.
                ViewModel.TargetUrlIsValid = false;
            }
        }

        #endregion Template events.

        #region Life-cycle events.

        protected override void OnBindingContextChanged()
        {
            base.OnBindingContextChanged();

            if (ViewModel is object)
            {
                // Each new view model gets a command that reloads this page's viewer.
                ViewModel.ReloadWebViewerCommand = new CustomDelegateCommand(ReloadViewer);
            }
        }

        #endregion Life-cycle events.
    }
}
