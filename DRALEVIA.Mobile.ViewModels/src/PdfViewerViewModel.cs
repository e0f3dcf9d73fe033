/*
 * Shows a PDF stream received through navigation and saves it to device storage on request.
 * OnNavigatedTo copies the stream from the navigation parameters into PdfDocumentStream for the
 * view to bind to. SavePdfCommand runs OnSavePdf, which first obtains storage permission through
 * CheckAndRequestFileReadWritePermission. It then hands the command parameter and a time-stamped
 * FileName to the platform ISaveFile service and reports the returned location, or any exception,
 * in an alert.
 */
using System;
using System.Diagnostics.CodeAnalysis;
using System.IO;
using System.Threading.Tasks;
using Microsoft.AppCenter.Crashes;
using Prism.Navigation;
using DRALEVIA.Mobile.Common;
using DRALEVIA.Mobile.Core.Common;
using DRALEVIA.Mobile.ViewModels.Events;
using Xamarin.Essentials;
using Xamarin.Forms;

namespace DRALEVIA.Mobile.ViewModels
{
    public class PdfViewerViewModel : BaseViewModel, INavigatedAware
    {
        private Stream m_pdfDocumentStream;
        public Stream PdfDocumentStream
        {
            get => m_pdfDocumentStream;
            set => SetProperty(ref m_pdfDocumentStream, value);
        }

        /// <summary>
        /// Computed on every read from the current local time, in month, day, four-digit year,
        /// underscore, then 24-hour hours, minutes and seconds, so two reads a second apart can
        /// give different names.
        /// </summary>
        public string FileName => $"{DateTime.Now:MMddyyyy_HHmmss}.pdf";

        public CustomDelegateCommand<object> SavePdfCommand { get; set; }
        
        public PdfViewerViewModel(INavigationService navigationService) : base(navigationService)
        {
            SavePdfCommand = new CustomDelegateCommand<object>(async x => await OnSavePdf(x));
        }

        private async Task OnSavePdf(object args)
        {
            try
            {

                // Permission is checked on every save, and a refusal ends the save with an alert
                // before any storage service is resolved.
                var isPermitted = await CheckAndRequestFileReadWritePermission();

                if (isPermitted != PermissionStatus.Granted)
                {
                    await AlertAsync("Error", "Required permissions are not granted, save operation is not available", "Close");
                    return;
                }

                var saveToStorage = DependencyService.Get<ISaveFile>();

                // The parameter is cast with as, so a command argument that is not a MemoryStream
                // reaches Save as null.
                var fileUri = saveToStorage.Save(args as MemoryStream, FileName);

                await AlertAsync("Success", $"The PDF has been saved to {fileUri}", "Close");
            }
            catch (Exception ex)
            {
                // Any failure, including one thrown by the permission request or the storage
                // service, is reported to crash analytics and its message shown to the user.
                Crashes.TrackError(ex);
                await AlertAsync("Error", ex.Message, "Close");
            }
        }

        /// <summary>
        /// Returns only Granted or Denied. It returns Granted at once when both statuses already
        /// are, and otherwise returns Granted only if both end up granted after the requests.
        /// </summary>
        public async Task<PermissionStatus> CheckAndRequestFileReadWritePermission()
        {
            var statusRead = await Permissions.CheckStatusAsync<Permissions.StorageRead>();
            var statusWrite = await Permissions.CheckStatusAsync<Permissions.StorageWrite>();

            if (statusRead == PermissionStatus.Granted && statusWrite == PermissionStatus.Granted)
            {
                return statusRead;
            }

            // On iOS the method reports Granted without requesting anything, even when the checks
            // above did not return Granted.
            if (DeviceInfo.Platform == DevicePlatform.iOS)
            {
                return PermissionStatus.Granted;
            }

            // The explanation alert is awaited before the system prompts appear, so the user reads
            // it first.
            if (Permissions.ShouldShowRationale<Permissions.StorageRead>() || Permissions.ShouldShowRationale<Permissions.StorageWrite>())
            {
                await AlertAsync("Storage Access", "Read and Write permissions are needed in order to save document to local storage.", "Close");
            }

            // Only a Denied status triggers a request; any other status that is not Granted is
            // left as is and makes the method return Denied.
            if (statusRead == PermissionStatus.Denied)
            {
                statusRead = await Permissions.RequestAsync<Permissions.StorageRead>();
            }

            if (statusWrite == PermissionStatus.Denied)
            {
                statusWrite = await Permissions.RequestAsync<Permissions.StorageWrite>();
            }

            if (statusRead == PermissionStatus.Granted && statusWrite == PermissionStatus.Granted)
            {
                return statusRead;
            }

            return PermissionStatus.Denied;
        }

        public void OnNavigatedTo(INavigationParameters parameters)
        {
            // The stored stream is replaced only when a non-null stream arrives under this key;
            // otherwise the previous value is kept.
            if (parameters != null && parameters.TryGetValue("PdfDocumentStream", out Stream pdfDocumentStream))
            {
                if (pdfDocumentStream != null)
                {
                    PdfDocumentStream = pdfDocumentStream;
                }
            }
        }

        [ExcludeFromCodeCoverage]
        public void OnNavigatedFrom(INavigationParameters parameters)
        {
        }
    }
}
