using System.Collections.Generic;
using System.Runtime.Serialization;

namespace DRALEVIA.Services.Client.Models
{
    /// <summary>
    /// One page of usage records.
    /// </summary>
    [DataContract]
    public class GetUsageInfoResponse
    {
        /// <summary>
        /// Gets or Sets Records
        /// </summary>
        [DataMember(Name="Records", EmitDefaultValue=false)]
        public List<UsageInfo> Records { get; set; }
    }
}
