using System.Collections.Generic;
using System.Runtime.Serialization;

namespace DRALEVIA.Services.Client.Models
{
    /// <summary>
    /// A content item of the site's content service, with its fields by name.
    /// </summary>
    [DataContract]
    public class ContentItem
    {
        /// <summary>
        /// Id of the item.
        /// </summary>
        [DataMember(Name="Id", EmitDefaultValue=false)]
        public string Id { get; set; }

        /// <summary>
        /// Field values by field name.
        /// </summary>
        [DataMember(Name="Fields", EmitDefaultValue=false)]
        public Dictionary<string, string> Fields { get; set; }
    }
}
