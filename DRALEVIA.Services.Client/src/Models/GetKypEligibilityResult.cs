using System.Runtime.Serialization;

namespace DRALEVIA.Services.Client.Models
{
    /// <summary>
    /// Whether an account may renew through plan offers; the app reads none of its values.
    /// </summary>
    [DataContract]
    public class GetKypEligibilityResult
    {

    }
}
