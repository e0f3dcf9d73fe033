using AutoMapper;
using Prism.Navigation;
using DRALEVIA.Mobile.Core.DataServices;

namespace DRALEVIA.Mobile.ViewModels
{
    /// <summary>
    /// The name the menu page is registered with; the menu itself is MasterMenuPageViewModel.
    /// </summary>
    public class MasterMenuViewModel : MasterMenuPageViewModel
    {
        public MasterMenuViewModel(INavigationService navigationService, ISitecoreItemService sitecoreItemService, IMapper mapper)
            : base(navigationService, sitecoreItemService, mapper)
        {
        }
    }
}
