using System.Runtime.Serialization;

namespace DRALEVIA.Services.Client.Models
{
    /// <summary>
    /// Outcome of a wallet payment; the app reads none of its values.
    /// </summary>
    [DataContract]
    public class WalletPaymentResponse
    {

    }
}
