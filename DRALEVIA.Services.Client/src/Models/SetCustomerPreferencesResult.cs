using System;
using System.Linq;
using System.Text;
using System.Runtime.Serialization;
using Newtonsoft.Json;
using Newtonsoft.Json.Converters;
using System.ComponentModel.DataAnnotations;

namespace DRALEVIA.Services.Client.Models
{
    /// <summary>
    /// SetCustomerPreferencesResult
    /// </summary>
    [DataContract]
    public class SetCustomerPreferencesResult :  IEquatable<SetCustomerPreferencesResult>
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="SetCustomerPreferencesResult" /> class.
        /// </summary>
        /// <param name="Success">Success.</param>
        public SetCustomerPreferencesResult(bool? Success = null)
        {
            // A null Success means no outcome was given, which is not the same as false. Null is
            // left out of the JSON and compares unequal to false.
            this.Success = Success;
        }
        
        /// <summary>
        /// Gets or Sets Success
        /// </summary>
        [DataMember(Name="Success", EmitDefaultValue=false)]
        public bool? Success { get; set; }

        /// <summary>
        /// Returns the string presentation of the object
        /// </summary>
        /// <returns>String presentation of the object</returns>
        public override string ToString()
        {
            StringBuilder sb = new StringBuilder();
            sb.Append("class SetCustomerPreferencesResult {\n");
            sb.Append("  Success: ").Append(Success).Append("\n");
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
            // An object of another type, or null, gives false.
            return this.Equals(input as SetCustomerPreferencesResult);
        }

        /// <summary>
        /// Returns true if SetCustomerPreferencesResult instances are equal
        /// </summary>
        /// <param name="input">Instance of SetCustomerPreferencesResult to be compared</param>
        /// <returns>Boolean</returns>
        public bool Equals(SetCustomerPreferencesResult input)
        {
            if (input == null)
                return false;

            return 
                (
                    this.Success == input.Success ||
                    (this.Success != null &&
                    this.Success.Equals(input.Success))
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
                // Worked values: null gives 41, false gives 41*59+0 = 2419, and true gives 41*59+1
                // = 2420.
                int hashCode = 41;
                if (this.Success != null)
                    hashCode = hashCode * 59 + this.Success.GetHashCode();
                return hashCode;
            }
        }

    }
}
