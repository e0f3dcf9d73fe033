/*
 * Shows a popup bound to a dunning-level view model and lets the caller await the text of the
 * button the user taps. ShowAsync clears any popups already shown, pushes this one and returns the
 * task of the completion source made in the constructor; a button click closes the popup and
 * completes that task.
 */
using Rg.Plugins.Popup.Extensions;
using Rg.Plugins.Popup.Pages;
using System;
using System.Linq;
using System.Threading.Tasks;
using DRALEVIA.Mobile.ViewModels;
using DRALEVIA.Mobile.Views;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using static Rg.Plugins.Popup.Services.PopupNavigation;

namespace DRALEVIA.Mobile.Controls
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class DunningLevelAlertView : PopupPage
    {
        public DunningLevelAlertView()
        {
            InitializeComponent();
            // Created here so the task that ShowAsync returns exists before any button can be
            // clicked.
            TaskComplSource = new TaskCompletionSource<string>();
        }
        #region Propeties
        private Page ParentPage { get; set; }
        private TaskCompletionSource<string> TaskComplSource { get; set; }
        private bool IsPopupDisplaying => Instance.PopupStack != null && Instance.PopupStack.Any();
        #endregion
        #region Event Handlers

        private async void BtnAction_Clicked(object sender, EventArgs e)
        {
            if (sender is Button btnAction)
            {
                // Disabling the button blocks a second tap from trying to pop again; TrySetResult
                // also ignores any later result.
                btnAction.IsEnabled = false;
                if (IsPopupDisplaying)
                    await ParentPage?.Navigation.PopPopupAsync()!;

                this.Parent = null;

                TaskComplSource.TrySetResult(btnAction.Text);
            }
        }
        #endregion
        #region Show / Hide Handlers
        public static Task<string> ShowAsync(ContentPageBase page, DunningLevelOverlayViewModel viewModel)
        {
            var pop = new DunningLevelAlertView
            {
                ParentPage = page,
                BindingContext = viewModel
            };

            if (page != null)
            {
                if (pop.IsPopupDisplaying)
                {
                    // Existing popups are removed without animation, so this popup is the only one
                    // showing.
                    page.Navigation.PopAllPopupAsync(false);
                }
                page.Navigation.PushPopupAsync(pop);
            }

            // With a null page nothing is shown, and this task stays pending.
            return pop.TaskComplSource.Task;
        }
        #endregion
    }
}
