using System.Runtime.Serialization;

namespace DRALEVIA.Services.Client.Models
{
    /// <summary>
    /// Asks for a password reset; the app builds none.
    /// </summary>
    [DataContract]
    public class ResetPasswordRequest
    {

    }
}
