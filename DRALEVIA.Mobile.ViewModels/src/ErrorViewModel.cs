/*
 * Empty view model that only inherits base behaviour.
 */
namespace DRALEVIA.Mobile.ViewModels
{
    public class ErrorViewModel : BaseViewModel
    {
        public ErrorViewModel()
        {
        }
    }
}
