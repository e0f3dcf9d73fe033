using System.Runtime.Serialization;

namespace DRALEVIA.Services.Client.Models
{
    /// <summary>
    /// Renews an account's contract on an offered plan; the app builds none.
    /// </summary>
    [DataContract]
    public class KypRenewalRequest
    {

    }
}
