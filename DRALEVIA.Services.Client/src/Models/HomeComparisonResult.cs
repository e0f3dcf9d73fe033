using System.Runtime.Serialization;

namespace DRALEVIA.Services.Client.Models
{
    /// <summary>
    /// How a home's usage compares with similar homes; the app reads none of its values.
    /// </summary>
    [DataContract]
    public class HomeComparisonResult
    {

    }
}
