/*
 * Contract for recording exceptions and analytics events, optionally tagged with a view model, and
 * for Manage, which records an error under an ErrorPolicy and passes it back to the view model.
 */
using System;
 using DRALEVIA.Mobile.Core.DataServices;

 namespace DRALEVIA.Mobile.ViewModels.Common
{
    public interface IViewModelExceptionManager : IExceptionManagerService
    {
        void RecordException(BaseViewModel viewModel, Exception error);
        void RecordException(Exception error, ErrorPolicy policy = ErrorPolicy.ShowAlertDialog);
        void RecordException(Exception error, BaseViewModel viewModel = null, ErrorPolicy policy = ErrorPolicy.ShowAlertDialog);
        void Manage(BaseViewModel viewModel, Exception error);
        void Manage(BaseViewModel viewModel, Exception error, ErrorPolicy policy, string reloadPath = "");
        void RecordEvent(string eventName, BaseViewModel viewModel);
    }
}
