/*
 * Wraps an exception with the ErrorPolicy to apply, a handled flag that starts false, an optional
 * title, and a new GUID string that identifies each instance.
 */
using System;
using Prism.Navigation;

namespace DRALEVIA.Mobile.ViewModels.Common
{
    public class ManagedException : Exception
    {
        public ManagedException(ErrorPolicy policy, Exception error) :
            base(error?.Message, error)
        {
            Policy = policy;
            IsErrorHandled = false;
            UniqueId = Guid.NewGuid().ToString();
        }
        public string UniqueId { get; private set; }
        public string Title { get; set; }
        public bool IsErrorHandled { get; set; }
        public ErrorPolicy Policy { get; set; }
    }
}
