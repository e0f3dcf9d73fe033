using System;
using System.Linq;
using System.Text;
using System.Runtime.Serialization;
using Newtonsoft.Json;
using Newtonsoft.Json.Converters;
using System.ComponentModel.DataAnnotations;
using OpenAPIDateConverter = DRALEVIA.Services.Client.Client.OpenAPIDateConverter;

namespace DRALEVIA.Services.Client.Models
{
    /// <summary>
    /// Driver license details, compared by value. ToString and ToJson both output the license
    /// number and date of birth as plain text, so any log or message built from them carries those
    /// values. Null members are omitted from the JSON.
    /// </summary>
    [DataContract]
    public class DriverLicense : IEquatable<DriverLicense>
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="DriverLicense" /> class.
        /// </summary>
        /// <param name="Number">The driver license number on the driver license identification card..</param>
        /// <param name="State">The state that issued the driver license..</param>
        /// <param name="DateOfBirth">The date of birth from a driver license that is used as part of driver license verification..</param>
        public DriverLicense(string Number = default(string), string State = default(string), DateTime? DateOfBirth = default(DateTime?))
        {
            // Values are stored as passed, with no format check on Number or State.
            this.Number = Number;
            this.State = State;
            this.DateOfBirth = DateOfBirth;
        }

        /// <summary>
        /// The driver license number on the driver license identification card.
        /// </summary>
        /// <value>The driver license number on the driver license identification card.</value>
        [DataMember(Name="Number", EmitDefaultValue=false)]
        public string Number { get; set; }

        /// <summary>
        /// The state that issued the driver license.
        /// </summary>
        /// <value>The state that issued the driver license.</value>
        [DataMember(Name="State", EmitDefaultValue=false)]
        public string State { get; set; }

        /// <summary>
        /// The date of birth from a driver license that is used as part of driver license verification.
        /// </summary>
        /// <value>The date of birth from a driver license that is used as part of driver license verification.</value>
        [DataMember(Name="DateOfBirth", EmitDefaultValue=false)]
        public DateTime? DateOfBirth { get; set; }

        /// <summary>
        /// Returns the string presentation of the object
        /// </summary>
        /// <returns>String presentation of the object</returns>
        public override string ToString()
        {
            StringBuilder sb = new StringBuilder();
            sb.Append("class DriverLicense {\n");
            sb.Append("  Number: ").Append(Number).Append("\n");
            sb.Append("  State: ").Append(State).Append("\n");
            sb.Append("  DateOfBirth: ").Append(DateOfBirth).Append("\n");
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
            return this.Equals(input as DriverLicense);
        }

        /// <summary>
        /// Returns true if DriverLicense instances are equal
        /// </summary>
        /// <param name="input">Instance of DriverLicense to be compared</param>
        /// <returns>Boolean</returns>
        public bool Equals(DriverLicense input)
        {
            if (input == null)
                return false;

            // Two nulls match per member, and a null never matches a value. Number and State
            // compare ordinally, so "tx" and "TX" differ. DateOfBirth compares DateTime ticks
            // only. A time part other than midnight makes otherwise equal birth dates unequal,
            // while Kind is ignored.
            return 
                (
                    this.Number == input.Number ||
                    (this.Number != null &&
                    this.Number.Equals(input.Number))
                ) && 
                (
                    this.State == input.State ||
                    (this.State != null &&
                    this.State.Equals(input.State))
                ) && 
                (
                    this.DateOfBirth == input.DateOfBirth ||
                    (this.DateOfBirth != null &&
                    this.DateOfBirth.Equals(input.DateOfBirth))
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
                // Starts at 41, then applies hash*59 + memberHash for each non-null member. With
                // Number hashing to n, State null and DateOfBirth hashing to d, the result is
                // (2419 + n)*59 + d.
                int hashCode = 41;
                if (this.Number != null)
                    hashCode = hashCode * 59 + this.Number.GetHashCode();
                if (this.State != null)
                    hashCode = hashCode * 59 + this.State.GetHashCode();
                if (this.DateOfBirth != null)
                    hashCode = hashCode * 59 + this.DateOfBirth.GetHashCode();
                return hashCode;
            }
        }
    }
}
