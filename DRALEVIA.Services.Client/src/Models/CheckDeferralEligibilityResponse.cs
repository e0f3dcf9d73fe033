using System.Runtime.Serialization;

namespace DRALEVIA.Services.Client.Models
{
    /// <summary>
    /// Payment deferral eligibility of an account; the app reads none of its values.
    /// </summary>
    [DataContract]
    public class CheckDeferralEligibilityResponse
    {

    }
}
