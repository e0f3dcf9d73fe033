/*
 * A bindable view model that joins Prism navigation through both interfaces, but its constructor
 * and all three navigation callbacks are empty and it keeps no state.
 */
using Prism.Mvvm;
using Prism.Navigation;

namespace DRALEVIA.Mobile.ViewModels
{
    public class GlobalViewModel : BindableBase, INavigationAware, INavigatedAware
    {
        public GlobalViewModel()
        {
        }

        public void OnNavigatedFrom(INavigationParameters parameters)
        {
            
        }

        public void OnNavigatedTo(INavigationParameters parameters)
        {
            
        }

        public void OnNavigatingTo(INavigationParameters parameters)
        {
            
        }
    }
}
