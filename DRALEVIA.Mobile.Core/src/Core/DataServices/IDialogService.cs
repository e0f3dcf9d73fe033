/*
 * Declares the app's dialogs: alert overloads that return a Task to await, confirmation overloads
 * that return the chosen bool, toast messages, and loading and network-reconnecting indicators.
 */
using System.Collections.Generic;
using System.Threading.Tasks;
using Xamarin.Forms;

namespace DRALEVIA.Mobile.Core.DataServices
{
    public interface IDialogService
    {
        Task ShowAlertDialogAsync(string title, string message);

        Task ShowAlertDialogAsync(string title, string message1, string message2, string closeButton);

        Task ShowAlertDialogAsync(string title, string message, string closeButton);

        /// <summary>
        /// items are FormattedString entries, the same type that BaseDialogPage.Items holds.
        /// </summary>
        Task ShowAlertDialogAsync(string title, string message, List<FormattedString> items, string closeButton);

        Task<bool> ShowConfirmationDialogAsync(string title, string message);

        /// <summary>
        /// Takes custom texts for the yes and no buttons, which the shorter overload leaves out.
        /// </summary>
        Task<bool> ShowConfirmationDialogAsync(string title, string message, string okButton, string noButton);

        Task<bool> ShowConfirmationDialogAsync(string title, string message, List<FormattedString> items, string okButton, string noButton);

        /// <summary>
        /// hideDialog defaults to true.
        /// </summary>
        void ClearLoadingQueue(bool hideDialog = true);

        void ToggleLoading(bool showLoading, string loadingTitle = null);

        /// <summary>
        /// networkConnected defaults to true.
        /// </summary>
        void ToggleNetworkReconnecting(bool networkConnected = true);

        /// <summary>
        /// A null dismissTimespan leaves the display time to the implementation.
        /// </summary>
        void ShowToastMessage(string message, System.TimeSpan? dismissTimespan = null);

        void ShowLoading(string loadingTitle = null);

        void HideLoading();
    }
}
