using System;
using System.Linq;
using System.Text;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.Runtime.Serialization;
using Newtonsoft.Json;
using Newtonsoft.Json.Converters;

namespace DRALEVIA.Services.Client.Models
{ 
    /// <summary>
    /// Response model with three optional members. Only members marked DataMember are serialized,
    /// under the names given there, so renaming a C# property leaves the JSON name unchanged. A
    /// null member is left out of the JSON rather than written as null.
    /// </summary>
    [DataContract]
    public class GetDisconnectInformationResponseEntity :  IEquatable<GetDisconnectInformationResponseEntity>
    { 
        /// <summary>
        /// Initializes a new instance of the <see cref="GetDisconnectInformationResponseEntity" /> class.
        /// </summary>
        /// <param name="DisconnectInfo">DisconnectInfo.</param>
        /// <param name="PastDueInfo">PastDueInfo.</param>
        /// <param name="Result">Result.</param>
        public GetDisconnectInformationResponseEntity(Dictionary<string, DisconnectInformation> DisconnectInfo = null, Dictionary<string, PastDueInformation> PastDueInfo = null, GetDisconnectInformationResult Result = null)
        {
            // The dictionaries are stored by reference, not copied, so later changes made through
            // the caller's reference show up here and in Equals.
            this.DisconnectInfo = DisconnectInfo;
            this.PastDueInfo = PastDueInfo;
            this.Result = Result;
        }
        
        /// <summary>
        /// Gets or Sets DisconnectInfo
        /// </summary>
        [DataMember(Name="DisconnectInfo", EmitDefaultValue=false)]
        public Dictionary<string, DisconnectInformation> DisconnectInfo { get; set; }

        /// <summary>
        /// Gets or Sets PastDueInfo
        /// </summary>
        [DataMember(Name="PastDueInfo", EmitDefaultValue=false)]
        public Dictionary<string, PastDueInformation> PastDueInfo { get; set; }

        /// <summary>
        /// Gets or Sets Result
        /// </summary>
        [DataMember(Name="Result", EmitDefaultValue=false)]
        public GetDisconnectInformationResult Result { get; set; }
    
        /// <summary>
        /// Returns the string presentation of the object
        /// </summary>
        /// <returns>String presentation of the object</returns>
        public override string ToString()
        {
            var sb = new StringBuilder();
            sb.Append("class GetDisconnectInformationResponseEntity {\n");
            // Appending a dictionary writes its type name, not its entries. A null member leaves
            // the text after the colon empty.
            sb.Append("  DisconnectInfo: ").Append(DisconnectInfo).Append("\n");
            sb.Append("  PastDueInfo: ").Append(PastDueInfo).Append("\n");
            sb.Append("  Result: ").Append(Result).Append("\n");
            sb.Append("}\n");
            return sb.ToString();
        }
  
        /// <summary>
        /// Returns the JSON string presentation of the object
        /// </summary>
        /// <returns>JSON string presentation of the object</returns>
        public string ToJson()
        {
            return JsonConvert.SerializeObject(this, Formatting.Indented);
        }

        /// <summary>
        /// Returns true if objects are equal
        /// </summary>
        /// <param name="input">Object to be compared</param>
        /// <returns>Boolean</returns>
        public override bool Equals(object input)
        {
            // A null argument or one of another type becomes null through 'as', so the result is
            // false.
            return this.Equals(input as GetDisconnectInformationResponseEntity);
        }

        /// <summary>
        /// Returns true if GetDisconnectInformationResponseEntity instances are equal
        /// </summary>
        /// <param name="input">Instance of GetDisconnectInformationResponseEntity to be compared</param>
        /// <returns>Boolean</returns>
        public bool Equals(GetDisconnectInformationResponseEntity input)
        {
            if (input == null)
                return false;

            // SequenceEqual compares the dictionaries pair by pair in enumeration order. Two
            // dictionaries holding the same pairs are equal only if they enumerate in the same
            // order. Two null members count as equal, but one null and one empty dictionary do
            // not.
            return 
                (
                    this.DisconnectInfo == input.DisconnectInfo ||
                    this.DisconnectInfo != null &&
                    input.DisconnectInfo != null &&
                    this.DisconnectInfo.SequenceEqual(input.DisconnectInfo)
                ) && 
                (
                    this.PastDueInfo == input.PastDueInfo ||
                    this.PastDueInfo != null &&
                    input.PastDueInfo != null &&
                    this.PastDueInfo.SequenceEqual(input.PastDueInfo)
                ) && 
                (
                    this.Result == input.Result ||
                    (this.Result != null &&
                    this.Result.Equals(input.Result))
                );
        }

        /// <summary>
        /// Gets the hash code
        /// </summary>
        /// <returns>Hash code</returns>
        public override int GetHashCode()
        {
            unchecked // Overflow is fine, just wrap
            {
                // Starts at 41 and folds in each non-null member as hash * 59 + memberHash. A null
                // member is skipped, so it does not multiply the running value. With only Result
                // set and its hash 7: 41 * 59 + 7 = 2426.
                int hashCode = 41;
                if (this.DisconnectInfo != null)
                    hashCode = hashCode * 59 + this.DisconnectInfo.Aggregate(17, (h, p) => (h * 59 + p.Key.GetHashCode()) * 59 + (p.Value != null ? p.Value.GetHashCode() : 0));
                if (this.PastDueInfo != null)
                    hashCode = hashCode * 59 + this.PastDueInfo.Aggregate(17, (h, p) => (h * 59 + p.Key.GetHashCode()) * 59 + (p.Value != null ? p.Value.GetHashCode() : 0));
                if (this.Result != null)
                    hashCode = hashCode * 59 + this.Result.GetHashCode();
                return hashCode;
            }
        }
    }
}
