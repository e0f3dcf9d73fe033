using Prism.Navigation;
using System;
using System.Net.Sockets;
using DRALEVIA.Mobile.Core.Common;
using DRALEVIA.Mobile.Core.DataServices;
using DRALEVIA.Mobile.ViewModels;
using DRALEVIA.Services.Client.Client;
using Xamarin.Forms;
using Xamarin.Forms.Internals;

namespace DRALEVIA.Mobile.Utilities
{
    /// <summary>
    ///     Represents the socket error handler.
    /// </summary>
    public class SocketExceptionErrorHandler : IErrorHandler<SocketException>
    {
        /// <summary>
        ///     Initializes a new instance with the dialog service.
        /// </summary>
        /// <param name="dialogService"></param>
        public SocketExceptionErrorHandler(IDialogService dialogService)
        {
            DialogService = dialogService;
        }

        /// <summary>
        ///     Gets the current dialog service.
        /// </summary>
        public IDialogService DialogService { get; private set; }
        
        /// <summary>
        /// Always returns false, so socket errors are reported as unhandled to the caller.
        /// </summary>
        public bool HandleError(SocketException error)
        {
            try
            {
                var socketError = error.SocketErrorCode;
                switch (socketError)
                {
                    case SocketError.ConnectionAborted:
                        break;
                    default:
                        break;
                }
            }
            catch (Exception)
            {

            }
            return false;
        }

        /// <summary>
        ///     Intercepts a general error.
        /// </summary>
        /// <param name="error">Represents the error thrown by the propagator.</param>
        /// <returns>A value that determines if has been handled.</returns>
        bool IErrorHandler.HandleError(Exception error)
        {
            // Non-socket exceptions are also reported as unhandled.
            return error is SocketException ex && HandleError(ex);
        }
    }
}
