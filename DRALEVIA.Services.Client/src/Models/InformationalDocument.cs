using System.Runtime.Serialization;

namespace DRALEVIA.Services.Client.Models
{
    /// <summary>
    /// A document about an account's plan; the app reads none of its values.
    /// </summary>
    [DataContract]
    public class InformationalDocument
    {

    }
}
