/*
 * Shows a popup with a title, up to two messages and one close button. The base page fills the
 * labels and then runs OnApearing, which sets the button text and completes the shared result with
 * true when the button is clicked, so a caller awaiting GetResult resumes.
 */
using Rg.Plugins.Popup.Pages;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace DRALEVIA.Mobile.Core.Common.Dialogs
{
    public partial class AlertDialogPage : BaseDialogPage
    {
        /// <summary>
        /// This text is read only when the page appears, so assign it after construction but before
        /// showing the popup.
        /// </summary>
        public string CloseButtonText { get; set; }

        public AlertDialogPage(string title, string message1, string message2 = "")
        {
            InitializeComponent();

            MessageTitle = title;
            Message1 = message1;
            // An empty Message2, the default, leaves the second label and the separator hidden in
            // the base page.
            Message2 = message2;

            OnApearing = () =>
            {
                btnClose.Text = CloseButtonText;

                btnClose.Clicked += (sender, args) =>
                {
                    Proccess?.TrySetResult(true);
                };
            };

            OnDisapearing = () =>
            {
                btnClose.Clicked -= (sender, args) =>
                {

                };
            };
        }
    }
}
