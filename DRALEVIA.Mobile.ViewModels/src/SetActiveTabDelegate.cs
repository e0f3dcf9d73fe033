/*
 * Asynchronous callback that takes a tab index and returns a Task.
 */
using System.Threading.Tasks;

namespace DRALEVIA.Mobile.ViewModels
{
    public delegate Task SetActiveTabDelegate(int tabIndex);
}
