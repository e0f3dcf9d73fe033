using System.Runtime.Serialization;

namespace DRALEVIA.Services.Client.Models
{
    /// <summary>
    /// A product offered to an account; the app reads none of its values.
    /// </summary>
    [DataContract]
    public class Product
    {

    }
}
