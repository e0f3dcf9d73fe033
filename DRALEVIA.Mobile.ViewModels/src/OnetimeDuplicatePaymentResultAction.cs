/*
 * One-time duplicate-payment outcomes: Continue (0) or Cancel (1).
 */
namespace DRALEVIA.Mobile.ViewModels
{
    public enum OnetimeDuplicatePaymentResultAction
    {
        Continue = 0,
        Cancel
    }
}
