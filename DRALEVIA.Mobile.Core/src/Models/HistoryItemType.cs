/*
 * Classifies history items as Bill (0) or Payment (1).
 */
namespace DRALEVIA.Mobile.Models
{
    public enum HistoryItemType
    {
        Bill = 0,
        Payment
    }
}
