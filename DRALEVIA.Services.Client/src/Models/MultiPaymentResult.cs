using System.Collections.Generic;
using System.Runtime.Serialization;

namespace DRALEVIA.Services.Client.Models
{
    /// <summary>
    /// The outcomes of a split payment, one for each part.
    /// </summary>
    [DataContract]
    public class MultiPaymentResult
    {
        /// <summary>
        /// Gets or Sets OutputResult
        /// </summary>
        [DataMember(Name="OutputResult", EmitDefaultValue=false)]
        public List<OutputResult> OutputResult { get; set; }
    }
}
