/*
 * Error-handling policies, numbered from Ignore (0) up to ExitSession (5).
 */
namespace DRALEVIA.Mobile.ViewModels
{
    public enum ErrorPolicy
    {
        Ignore = 0,
        Continue = 1,
        Omit = 2,
        ShowRetry = 3,
        ShowAlertDialog = 4,
        ExitSession = 5
    }
}
