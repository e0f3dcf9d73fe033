/*
 * Centralises user-facing dialogs: popup alert and confirmation pages through popup navigation,
 * and toasts and loading indicators through Acr.UserDialogs. One loading dialog is shared by all
 * callers and reference-counted with a stack of Guids. Each ToggleLoading(true) that leaves it
 * visible pushes an entry, each ToggleLoading(false) pops one, and the dialog hides only when the
 * stack is empty. ClearLoadingQueue creates that dialog on the main thread and must run before
 * ToggleLoadingInternal, which otherwise throws. Alerts and confirmations hide the loading dialog
 * without touching the stack, and a separate dialog signals network reconnection.
 */
using System;
using System.Threading;
using System.Threading.Tasks;
using System.Collections.Generic;
using DRALEVIA.Mobile.Core.Common.Dialogs;
using Acr.UserDialogs;
using Xamarin.Forms;
using System.Collections.Concurrent;
using Rg.Plugins.Popup.Contracts;
using Prism.Services;
using DRALEVIA.Mobile.Common;

namespace DRALEVIA.Mobile.Core.DataServices
{
    public class DialogService : IDialogService
    {
        /// <summary>
        /// Title used whenever a caller passes a null loading title.
        /// </summary>
        public const string DefaultLoadingMessage = "Loading";
        private readonly IPopupNavigation popupNavigation;
        private readonly IUserDialogs userDialogs;
        private IProgressDialog loadingDialogInstance;
        private IProgressDialog networkLoadingDialogInstance;
        private readonly IPageDialogService pageDialogService;

        private List<Guid> queueItemsCompleted = new List<Guid>();

        /// <summary>
        /// Reference count for the loading dialog; the field is swapped rather than cleared, so a
        /// reset replaces the whole stack at once.
        /// </summary>
        private ConcurrentStack<Guid> loadingQueue = new ConcurrentStack<Guid>();

        public DialogService(IUserDialogs dialogs, IPageDialogService dialogService, IPopupNavigation popupNavigation)
        {
            this.userDialogs = dialogs;
            this.pageDialogService = dialogService;
            this.popupNavigation = popupNavigation;
            // The loading dialog is only created through ClearLoadingQueue, so without
            // IUserDialogs it stays null and later ToggleLoading calls throw.
            if (this.userDialogs != null)
            {
                ClearLoadingQueue(true);
            }
        }

        /// <summary>
        /// Runs on the main thread: lazily creates the shared loading dialog, discards all
        /// outstanding show requests and, when hideDialog is true, hides the dialog. With
        /// hideDialog false the dialog stays as it is even though the count is now zero.
        /// </summary>
        public void ClearLoadingQueue(bool hideDialog = true)
        {
            Device.BeginInvokeOnMainThread(() =>
            {
                if (loadingDialogInstance == null)
                {
                    this.loadingDialogInstance = this.userDialogs.Loading();
                }

                // Interlocked.Exchange swaps the stack reference atomically; the old stack is
                // dropped rather than drained.
                Interlocked.Exchange(ref loadingQueue, new ConcurrentStack<Guid>());
                if (hideDialog)
                {
                    this.loadingDialogInstance.Hide();
                }
            });
        }

        public Task ShowAlertDialogAsync(string title, string message)
        {
            return ShowAlertDialogAsync(title, message, "Close");
        }

        /// <summary>
        /// Hides a visible loading dialog without popping the loading stack, so the next
        /// ToggleLoading call still counts earlier outstanding requests. Waits for the popup's
        /// result, then PopAllAsync removes every popup on the stack, not only this one.
        /// </summary>
        public async Task ShowAlertDialogAsync(string title, string message, string closeButton)
        {
            if (loadingDialogInstance != null)
            {
                if (loadingDialogInstance.IsShowing)
                {
                    loadingDialogInstance.Hide();
                }
            }
            var instance = new AlertDialogPage(title, message, "")
            {
                CloseButtonText = closeButton
            };
            await popupNavigation.PushAsync(instance);
            var result = await instance.GetResult();
            await popupNavigation.PopAllAsync();
        }

        public async Task ShowAlertDialogAsync(string title, string message1, string message2, string closeButton)
        {
            if (loadingDialogInstance != null)
            {
                if (loadingDialogInstance.IsShowing)
                {
                    loadingDialogInstance.Hide();
                }
            }
            var instance = new AlertDialogPage(title, message1, message2)
            {
                CloseButtonText = closeButton
            };
            await popupNavigation.PushAsync(instance);
            var result = await instance.GetResult();
            await popupNavigation.PopAllAsync();
        }

        /// <summary>
        /// Items are passed to the page alongside the message; the second message argument is null
        /// here, not the empty string used by the single-message overload.
        /// </summary>
        public async Task ShowAlertDialogAsync(string title, string message, List<FormattedString> items, string closeButton)
        {
            if (loadingDialogInstance != null)
            {
                if (loadingDialogInstance.IsShowing)
                {
                    loadingDialogInstance.Hide();
                }
            }
            var instance = new AlertDialogPage(title, message, null)
            {
                CloseButtonText = closeButton,
                Items = items
            };
            await popupNavigation.PushAsync(instance);
            var result = await instance.GetResult();
            await popupNavigation.PopAllAsync();
        }

        public Task<bool> ShowConfirmationDialogAsync(string title, string message)
        {
            return ShowConfirmationDialogAsync(title, message, "Yes", "No");
        }

        public Task<bool> ShowConfirmationDialogAsync(string title, string message, string okButton, string noButton)
        {
            return ShowConfirmationDialogAsync(title, message, null, okButton, noButton);
        }

        /// <summary>
        /// Hides any visible loading dialog, shows the confirmation popup and waits for its result,
        /// then removes all popups; the page's result is cast to bool for the caller.
        /// </summary>
        public async Task<bool> ShowConfirmationDialogAsync(string title, string message, List<FormattedString> items, string okButton, string noButton)
        {
            if (loadingDialogInstance != null)
            {
                if (loadingDialogInstance.IsShowing)
                {
                    loadingDialogInstance.Hide();
                }
            }
            var instance = new ConfirmationDialogPage(title, message)
            {
                YesButtonText = okButton,
                NoButtonText = noButton,
                Items = items
            };
            await popupNavigation.PushAsync(instance);
            var result = await instance.GetResult();
            await popupNavigation.PopAllAsync();
            return (bool)result;
        }

        /// <summary>
        /// Example: two show calls push two Guids and the dialog stays up. The first hide pops one,
        /// and with one left nothing else happens; the second hide empties the stack and hides the
        /// dialog. A hide with an empty stack skips the pop but still reaches the IsEmpty check and
        /// hides. Any exception inside the try resets the stack and hides the dialog.
        /// </summary>
        private void ToggleLoadingInternal(bool showLoading, string loadingTitle)
        {
            if (loadingDialogInstance == null)
            {
                // Thrown before the try block, so it is not caught here and surfaces from the
                // main-thread callback.
                throw new Exception("The loading dialog has not been initialized");
            }
            try
            {
                Guid newGuid = Guid.NewGuid();
                if (showLoading)
                {
                    // The title is set even when the dialog is already showing, so the latest
                    // caller's title replaces the earlier one.
                    loadingDialogInstance.Title = (loadingTitle ?? DefaultLoadingMessage);
                    if (!loadingDialogInstance.IsShowing)
                    {
                        loadingDialogInstance.Show();
                    }
                    // The request is counted only when the dialog is visible after Show; otherwise
                    // nothing is pushed and the IsEmpty check below hides it again.
                    if (loadingDialogInstance.IsShowing)
                    {
                        loadingQueue.Push(newGuid);//Add to queue
                    }
                }
                else if (loadingQueue.NotNullOrEmpty())
                {
                    // ClearLoadingQueue posts its reset to the main thread, so it runs later; the
                    // IsEmpty check below still sees the current, empty stack and hides.
                    var result = loadingQueue.TryPop(out newGuid); //Remove from queue
                    if (!result)
                    {
                        ClearLoadingQueue(false);
                    }
                }

                if (loadingQueue.IsEmpty)
                {
                    loadingDialogInstance.Hide();
                }
            }
            catch
            {
                ClearLoadingQueue(true);
                return;
            }
        }

        public void ToggleLoading(bool showLoading, string loadingTitle = null)
        {
            // Posts the work to the main thread, so the call returns before the count or the
            // dialog has changed.
            Device.BeginInvokeOnMainThread(() =>
            {
                this.ToggleLoadingInternal(showLoading, loadingTitle);
            });
        }


        /// <summary>
        /// Uses its own dialog, created lazily on the calling thread with the "Reconnecting" title,
        /// so it is independent of the loading stack. With the default true it hides that dialog,
        /// and with false it shows it; both are posted to the main thread.
        /// </summary>
        public void ToggleNetworkReconnecting(bool networkConnected = true)
        {
            if (networkLoadingDialogInstance == null)
            {
                this.networkLoadingDialogInstance = this.userDialogs.Loading("Reconnecting", null, null, true);
            }

            if (networkConnected)
            {
                Device.BeginInvokeOnMainThread(() =>
                {
                    networkLoadingDialogInstance.Hide();
                });
            }
            else
            {
                Device.BeginInvokeOnMainThread(() =>
                {
                    networkLoadingDialogInstance.Show();
                });
            }
        }

        public void ShowToastMessage(string message, TimeSpan? dismissTimespan = null)
        {
            if (!dismissTimespan.HasValue)
            {
                // A null timespan means a two-second toast.
                dismissTimespan = TimeSpan.FromMilliseconds(2000);
            }
            this.userDialogs.Toast(message, dismissTimespan);
        }

        /// <summary>
        /// Shows the shared dialog without pushing onto the loading stack, so it is not counted: a
        /// following ToggleLoading(false) with an empty stack hides it. Does nothing if the dialog
        /// is missing or already visible, and swallows any exception.
        /// </summary>
        public void ShowLoading(string loadingTitle = null)
        {
            try
            {
                if (loadingDialogInstance != null && !loadingDialogInstance.IsShowing)
                {
                    loadingDialogInstance.Title = (loadingTitle ?? DefaultLoadingMessage);
                    loadingDialogInstance.Show();
                }
            }
            catch
            {
            }
        }

        /// <summary>
        /// Clears every outstanding request and hides the dialog, regardless of how many
        /// ToggleLoading(true) calls are still open.
        /// </summary>
        public void HideLoading()
        {
            ClearLoadingQueue();
        }
    }
}
