using System.Runtime.Serialization;

namespace DRALEVIA.Services.Client.Models
{
    /// <summary>
    /// The attributes of a home; the app reads none of its values.
    /// </summary>
    [DataContract]
    public class HomeAttributes
    {

    }
}
