/*
 * Shows a yes/no popup. When the page appears, the yes button completes the shared result with
 * true, and a tap on the no element completes it with false. Only the first of these counts,
 * because TrySetResult ignores any later call. When the page disappears, the tap recognizers on
 * the no element are cleared.
 */
using Rg.Plugins.Popup.Pages;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace DRALEVIA.Mobile.Core.Common.Dialogs
{
    public partial class ConfirmationDialogPage : BaseDialogPage
    {
        /// <summary>
        /// Both button texts are read when the page appears, so set them before showing the popup.
        /// </summary>
        public string YesButtonText { get; set; }
        public string NoButtonText { get; set; }

        public ConfirmationDialogPage(string title, string message)
        {
            InitializeComponent();

            MessageTitle = title;
            Message1 = message;

            OnApearing = () =>
            {
                btnNoLabel.Text = NoButtonText;
                btnYes.Text = YesButtonText;

                btnYes.Clicked += (sender, args) =>
                {
                    Proccess?.TrySetResult(true);
                };

                // btnNo answers through a tap recognizer instead of a Clicked handler, and its
                // text sits on the separate btnNoLabel.
                var tap = new TapGestureRecognizer();
                tap.Tapped += (sender, args) =>
                {
                    Proccess?.TrySetResult(false);
                };
                btnNo.GestureRecognizers.Add(tap);
            };

            OnDisapearing = () =>
            {
                btnYes.Clicked -= (sender, args) =>
                {

                };

                btnNo.GestureRecognizers.Clear();
            };

        }
    }
}
