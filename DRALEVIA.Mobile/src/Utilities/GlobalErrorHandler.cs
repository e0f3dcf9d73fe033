using System.Net;
using Prism.Navigation;
using DRALEVIA.Mobile.Core.Common;
using Xamarin.Forms;
using DRALEVIA.Services.Client.Client;
using System;

namespace DRALEVIA.Mobile.Utilities
{
    /// <summary>
    ///     Represents the global error handler.
    /// </summary>
    public class GlobalErrorHandler : IErrorHandler<ApiException>
    {
        /// <summary>
        ///     Initializes a new instance with the navigation service.
        /// </summary>
        /// <param name="navigationService"></param>
        public GlobalErrorHandler(INavigationService navigationService)
        {
            NavigationService = navigationService;
        }

        /// <summary>
        ///     Gets the current navigation service.
        /// </summary>
        public INavigationService NavigationService { get; private set; }

        /// <summary>
        ///     Intercepts an unauthorized access error.
        /// </summary>
        /// <param name="error">Represents the API exception to handle.</param>
        /// <returns>A value that determines if has been handled.</returns>
        public bool HandleError(ApiException error)
        {
            // ErrorCode is read as an HTTP status, so only 401 and 403 send the user to login.
            var code = (HttpStatusCode)error.ErrorCode;
            if (code == HttpStatusCode.Unauthorized || code == HttpStatusCode.Forbidden)
            {
                // Navigation is marshalled to the UI thread because the error may surface on a
                // background thread. The leading slash makes Prism reset the navigation stack, so
                // the user cannot go back past login. True is returned before the navigation
                // finishes.
                Device.BeginInvokeOnMainThread(async () =>
                    {
                        // If no longer sessioned, then redirect to the login page.
                        await NavigationService.NavigateAsync("/LoginPage");
                    });
                return true;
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
            // Exceptions other than ApiException report unhandled, so other handlers still get
            // them.
            return error is ApiException ex && HandleError(ex);
        }
    }
}
