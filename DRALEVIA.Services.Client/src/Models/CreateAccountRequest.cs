using System.Runtime.Serialization;

namespace DRALEVIA.Services.Client.Models
{
    /// <summary>
    /// Request to create an account; the app builds none.
    /// </summary>
    [DataContract]
    public class CreateAccountRequest
    {

    }
}
