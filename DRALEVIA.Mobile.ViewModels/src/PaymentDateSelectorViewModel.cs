/*
 * Declares a view model that adds no state or behaviour beyond what BaseViewModel supplies.
 */
namespace DRALEVIA.Mobile.ViewModels
{
    public class PaymentDateSelectorViewModel : BaseViewModel
    {
        /// <summary>
        /// Implicitly calls BaseViewModel's parameterless constructor, so no sitecore or navigation
        /// service is passed to the base.
        /// </summary>
        public PaymentDateSelectorViewModel()
        {
        }
    }
}
