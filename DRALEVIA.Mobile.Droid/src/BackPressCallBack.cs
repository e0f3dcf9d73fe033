/*
 * Handles the Android back button. When no popup is open and the current detail navigation stack
 * is at its root, it asks the user in a popup dialog whether to exit, and finishes the assigned
 * activity on Yes. The activity must be set through CurrentActivity before a press; otherwise
 * confirming does nothing.
 */
using System;
using Acr.UserDialogs;
using Android.App;
using AndroidX.Activity;
using Rg.Plugins.Popup.Pages;
using Rg.Plugins.Popup.Services;
using DRALEVIA.Mobile.Core.Common.Dialogs;
using DRALEVIA.Mobile.Views;
using Xamarin.Forms;

namespace DRALEVIA.Mobile.Droid
{
    public class BackPressCallBack : OnBackPressedCallback
    {
        Activity main;
        public BackPressCallBack(bool enabled) : base(enabled)
        {
        }

        public Activity CurrentActivity
        {
            set
            {
                main = value;
            }
        }

        public override void HandleOnBackPressed()
        {
            try
            {
                var tabbedPage = Xamarin.Forms.Application.Current.MainPage as MasterPage;
                // While a popup is showing, the handler returns without acting.
                if (PopupNavigation.Instance.PopupStack.Count > 0)
                {
                    return;
                }

                // A detail stack deeper than one page also returns. A root detail page, or a main
                // page that is not a MasterPage, reaches the exit prompt.
                if (tabbedPage?.Detail is NavigationPage navigationPage && navigationPage.StackDepth > 1)
                {
                    return;
                }

                Device.BeginInvokeOnMainThread(new Action(async () =>
                {

                    // Passing false as the show flag hides any loading indicator before the dialog
                    // appears.
                    UserDialogs.Instance?.Loading(null, null, null, false);
                    var confirmationDialog = new ConfirmationDialogPage(string.Empty, "Do you want to exit DRALEVIA Mobile?")
                    {
                        YesButtonText = "Yes",
                        NoButtonText = "No"
                    };
                    await Rg.Plugins.Popup.Services.PopupNavigation.Instance.PushAsync(confirmationDialog);
                    var result = await confirmationDialog.GetResult();
                    // The dialog is popped before the answer is acted on, so it closes for both
                    // Yes and No.
                    await Rg.Plugins.Popup.Services.PopupNavigation.Instance.PopAsync();
                    // The result is cast to bool, so only a Yes answer finishes the activity.
                    if ((bool)result)
                    {
                        main?.Finish();
                    }
                }));
            }
            catch (Exception ex)
            {

            }
        }
    }
}
