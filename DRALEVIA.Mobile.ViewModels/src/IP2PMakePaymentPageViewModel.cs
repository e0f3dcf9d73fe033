namespace DRALEVIA.Mobile.ViewModels
{
    /// <summary>
    /// View model of the split-payment page.
    /// </summary>
    public interface IP2PMakePaymentPageViewModel
    {
    }
}
