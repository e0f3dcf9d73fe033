/*
 * Callback with one optional object argument that defaults to null.
 */
namespace DRALEVIA.Mobile.ViewModels
{
    public delegate void SimpleRefreshDelegate(object obj = null);
}
