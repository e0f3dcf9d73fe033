/*
 * Single-member outcome enum, whose only value is Done (0).
 */
namespace DRALEVIA.Mobile.ViewModels
{
    public enum OnetimePaymentResultAction
    {
        Done = 0
    }
}
