/*
 * Payment confirmation outcome: Done (0) or Cancel (1).
 */
namespace DRALEVIA.Mobile.ViewModels
{
    public enum PaymentConfirmationAction
    {
        Done = 0,
        Cancel
    }
}
