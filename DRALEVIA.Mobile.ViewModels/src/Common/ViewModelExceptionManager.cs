/*
 * Sends exceptions and analytics events to App Center, tagging each with the platform and, when a
 * view model is given, its type name and user profile fields. Manage wraps the error in a
 * ManagedException and records it unless the policy is Ignore. It then hands the wrapper and a
 * user-facing message to the view model's SetErrorResult. The message depends only on the
 * exception's type.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Microsoft.AppCenter.Analytics;
using Microsoft.AppCenter.Crashes;
using Newtonsoft.Json;
using DRALEVIA.Mobile.Core.Common;
using DRALEVIA.Mobile.Core.DataServices;
using DRALEVIA.Mobile.Common;
using Xamarin.Forms;


// ReSharper disable PossibleMultipleEnumeration
namespace DRALEVIA.Mobile.ViewModels.Common
{
    public class ViewModelExceptionManager : ExceptionManagerService, IViewModelExceptionManager
    {
        private readonly List<IErrorHandler> errorHandlers;
        /// <summary>
        /// Caps each UserProperty value in RecordEvent; for example, a 200-character value is cut
        /// to its first 120 characters.
        /// </summary>
        private const int ErrorDescriptionMaxLenght = 120;

        public ViewModelExceptionManager(IEnumerable<IErrorHandler> handlers) : base(handlers)
        {
            // Stays null when handlers is null; the base constructor receives the same sequence.
            errorHandlers = handlers?.ToList();
        }

        /// <summary>
        /// With a null viewModel, an ArgumentNullException wrapping the error is recorded first,
        /// unless the policy is Ignore. The managed exception is still recorded, but no error
        /// result is set.
        /// </summary>
        public void Manage(BaseViewModel viewModel, Exception error, ErrorPolicy policy, string reloadPath = "") 
        {
            var managedException = new ManagedException(policy, error);
            if (viewModel is null)
            {
                var viewModelError = new ArgumentNullException("The error could not be managed because the view model was null", error);
                if (policy != ErrorPolicy.Ignore)
                {
                    RecordException(viewModelError, policy);
                }
            }            
            
            // InnerException is the error passed in, so the text reflects the original type. It
            // falls back to the wrapper only when error was null, and the wrapper always gets the
            // generic text.
            var errorMessage = GetErrorMessage(managedException.InnerException ?? managedException);

            if (policy != ErrorPolicy.Ignore)
            {
                // The view-model overload falls back to the platform-and-policy overload when
                // viewModel is null.
                RecordException(managedException, viewModel, policy);
            }

            viewModel?.SetErrorResult(managedException, errorMessage, reloadPath);
        }

        public void Manage(BaseViewModel viewModel, Exception error)
        {
            // Reads DefaultErrorPolicy, so viewModel must not be null here.
            Manage(viewModel, error, viewModel.DefaultErrorPolicy, "");
        }

        public void RecordEvent(string eventName, BaseViewModel viewModel = null)
        {
            var properties = new Dictionary<string, string>
            {
                {nameof(Device.OS),  Device.RuntimePlatform}
            };
            
            if (viewModel is null)
            {
                Analytics.TrackEvent(eventName, properties);
            }
            else
            {
                var userName = viewModel is LoginViewModel loginViewModel && loginViewModel.UserName.HasValue()
                                ? loginViewModel.UserName
                                : viewModel.UserProfile?.UserName;
                
                var accountNumber = viewModel.UserProfile?.PartnerNumber;
                var viewModelType = viewModel.GetType();

                if (string.IsNullOrWhiteSpace(userName))
                    userName = "UnknownUser";
                
                // On this path only these keys and the UserProperty entries are sent; the OS entry
                // built above goes only with events that have no view model.
                var properties2 = new Dictionary<string, string>
                {
                    {"ViewModel", viewModelType.Name},
                    {"BP", accountNumber},
                };

                if (viewModel.UserProperty != null)
                {
                    // Union drops only pairs that are equal in both key and value. If UserProperty
                    // repeats "ViewModel" or "BP" with a different value, ToDictionary throws
                    // ArgumentException. Null values, including a missing BP, become empty
                    // strings.
                    properties2 = properties2
                        .Union(viewModel.UserProperty)
                        .ToDictionary(d => d.Key, d => 
                            d.Value == null
                            ? string.Empty
                            : d.Value?.Length > ErrorDescriptionMaxLenght 
                                ? d.Value.Substring(0,ErrorDescriptionMaxLenght) 
                                : d.Value);
                }
                
                Analytics.TrackEvent(eventName, properties2);
            }
        }
        
        /// <summary>
        /// Tags the error only with the platform and the policy name.
        /// </summary>
        public void RecordException(Exception error, ErrorPolicy policy = ErrorPolicy.ShowAlertDialog)
        {
            var properties = new Dictionary<string, string>
            {
                {nameof(Device.OS),  Device.RuntimePlatform},
                {nameof(ErrorPolicy),  policy.ToString()},
            };

            Crashes.TrackError(error, properties);
        }

        public void RecordException(Exception error, BaseViewModel viewModel = null, ErrorPolicy policy = ErrorPolicy.ShowAlertDialog)
        {
            if (viewModel is null)
                RecordException(error, policy);
            else
            {
                var userName = viewModel is LoginViewModel loginViewModel && loginViewModel.UserName.HasValue()
                                    ? loginViewModel.UserName
                                    : viewModel.UserProfile?.UserName;
                
                var accountNumber = viewModel.UserProfile?.PartnerNumber;
                var viewModelType = viewModel.GetType();
                
                // UserName and PartnerNumber are read straight from UserProfile and are null when
                // there is no profile.
                var properties = new Dictionary<string, string>
                {
                   { nameof(Device.OS),  Device.RuntimePlatform} ,
                    { nameof(ErrorPolicy), policy.ToString()},
                    { "ViewModel", viewModelType.Name},
                    { "UserName", viewModel.UserProfile?.UserName},
                    { "PartnerNumber", viewModel.UserProfile?.PartnerNumber}
                };

                Crashes.TrackError(error, properties);

            }
        }

        /// <summary>
        /// Accepts a null viewModel, in which case every view-model entry is null. The policy
        /// recorded is the view model's DefaultErrorPolicy, not a parameter.
        /// </summary>
        public void RecordException(BaseViewModel viewModel, Exception error)
        {
            var viewModelType = viewModel?.GetType();

            var properties = new Dictionary<string, string>
            {
                {nameof(Device.OS),  Device.RuntimePlatform},
                {"ViewModel", viewModelType?.Name},
                {"PartnerNumber", viewModel?.UserProfile?.PartnerNumber},
                {"UserName", viewModel?.UserProfile?.UserName},
                {nameof(ErrorPolicy), viewModel?.DefaultErrorPolicy.ToString()}
            };

            Crashes.TrackError(error, properties);
        }

        /// <summary>
        /// Every branch replaces the initial Message, so the result is always one of three fixed
        /// texts. The is checks also match subclasses of the listed network and timeout types.
        /// </summary>
        private string GetErrorMessage(Exception error)
        {            
            var message = error.Message;
            if (error is System.Net.WebException
                || error is System.Net.Http.HttpRequestException
                || error is TimeoutException
                || error is System.Net.Sockets.SocketException)
            {
                message = "There was a problem connecting to our services. Please check your internet connection and try again.";
            }
            else if (error is JsonSerializationException)
            {
                message = "Comunication error. Please try again later";
            }
            else
            {
                message = "Something is going on at our end. We're sorry for the inconvenience, but please try again later.";
            }
            return message;
        }
    }
}
