namespace DRALEVIA.Mobile.ViewModels
{
    /// <summary>
    /// View model of the master page that hosts the menu and the navigation page.
    /// </summary>
    public class MasterViewModel : BaseViewModel
    {
        public MasterViewModel()
        {
        }
    }
}
