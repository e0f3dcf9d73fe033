using System.Runtime.Serialization;

namespace DRALEVIA.Services.Client.Models
{
    /// <summary>
    /// The plan offered to renew an account's contract; the app reads none of its values.
    /// </summary>
    [DataContract]
    public class RenewalPlan
    {

    }
}
