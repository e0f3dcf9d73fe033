/*
 * Callback that takes a single boolean named enabled and returns nothing.
 */
namespace DRALEVIA.Mobile.ViewModels
{
    public delegate void FocusEditAmountDelegate(bool enabled);
}
