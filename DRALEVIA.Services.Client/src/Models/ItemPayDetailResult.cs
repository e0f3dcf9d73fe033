using System.Runtime.Serialization;

namespace DRALEVIA.Services.Client.Models
{
    /// <summary>
    /// Payment details of one item of a split payment; the app reads none of its values.
    /// </summary>
    [DataContract]
    public class ItemPayDetailResult
    {

    }
}
