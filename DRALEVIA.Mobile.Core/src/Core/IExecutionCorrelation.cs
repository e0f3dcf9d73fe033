/*
 * Declares creating a new correlation id and reading the current one.
 */
namespace DRALEVIA.Mobile.Core
{
    public interface IExecutionCorrelation
    {
        string NewCorrelationId();
        string GetCorrelationId();
    }
}
