using System.Runtime.Serialization;

namespace DRALEVIA.Services.Client.Models
{
    /// <summary>
    /// An account with a past-due balance; the app reads none of its values.
    /// </summary>
    [DataContract]
    public class PastDue
    {

    }
}
