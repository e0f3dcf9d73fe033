/*
 * Prism event that delivers a UserProfile to its subscribers.
 */
using Prism.Events;
using DRALEVIA.Mobile.Core.Models;

namespace DRALEVIA.Mobile.ViewModels.Events
{
    public class SelectedCustomerAccountHasChanged : PubSubEvent<UserProfile>
    {
    }
}
