// Stand-in for Prism's page dialog service: the app only has it injected and calls none of its members.
namespace Prism.Services
{
    public interface IPageDialogService
    {
    }

    public class PageDialogService : IPageDialogService
    {
    }
}
