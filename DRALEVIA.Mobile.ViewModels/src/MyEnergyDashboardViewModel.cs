using Prism.Navigation;
using DRALEVIA.Mobile.Core.DataServices;

namespace DRALEVIA.Mobile.ViewModels
{
    /// <summary>
    /// Host of the energy dashboard; the usage graph, breakdown, bill comparison and product
    /// widgets on it are its children and load their own data.
    /// </summary>
    public class MyEnergyDashboardViewModel : BaseViewModel
    {
        public MyEnergyDashboardViewModel(ISitecoreService sitecoreService, INavigationService navigationService)
            : base(sitecoreService, navigationService)
        {
        }
    }
}
