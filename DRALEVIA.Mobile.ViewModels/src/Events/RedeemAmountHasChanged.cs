/*
 * Prism event carrying a decimal amount and a step string.
 */
using Prism.Events;

namespace DRALEVIA.Mobile.ViewModels.Events
{
    public class RedeemAmountHasChanged : PubSubEvent<(decimal amount, string step)>
    {
    }
}
