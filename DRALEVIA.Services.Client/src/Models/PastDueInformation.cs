using System.Runtime.Serialization;

namespace DRALEVIA.Services.Client.Models
{
    /// <summary>
    /// The past-due state of an account; the app reads none of its values.
    /// </summary>
    [DataContract]
    public class PastDueInformation
    {

    }
}
