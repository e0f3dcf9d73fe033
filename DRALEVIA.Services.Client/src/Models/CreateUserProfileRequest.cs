using System.Runtime.Serialization;

namespace DRALEVIA.Services.Client.Models
{
    /// <summary>
    /// Request to create a user profile; the app builds none.
    /// </summary>
    [DataContract]
    public class CreateUserProfileRequest
    {

    }
}
