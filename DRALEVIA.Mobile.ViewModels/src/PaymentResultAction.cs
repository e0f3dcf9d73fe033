/*
 * Single-member result enum, whose only value is Done (0).
 */
namespace DRALEVIA.Mobile.ViewModels
{
    public enum PaymentResultAction
    {
        Done = 0
    }
}
