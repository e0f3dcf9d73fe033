using System;
using System.Linq;
using System.Text;
using System.Runtime.Serialization;
using Newtonsoft.Json;
using Newtonsoft.Json.Converters;
using System.ComponentModel.DataAnnotations;
using FileParameter = DRALEVIA.Services.Client.Client.FileParameter;
using OpenAPIDateConverter = DRALEVIA.Services.Client.Client.OpenAPIDateConverter;

namespace DRALEVIA.Services.Client.Models
{
    /// <summary>
    /// BillingTypeInformation
    /// </summary>
    [DataContract]
    public class BillingTypeInformation : IEquatable<BillingTypeInformation>
    {
        /// <summary>
        /// Defines BillingType
        /// </summary>
        [JsonConverter(typeof(StringEnumConverter))]
        public enum BillingTypeEnum
        {
            // Other names callers use (no EnumMember of their own). Where each stands decides which
            // name Newtonsoft writes for a value: placed so it writes the EnumMember text.
            BILLONLINEBILLNOT = PaperLess,

            /// <summary>
            /// Enum PaperLess for value: PaperLess
            /// </summary>
            [EnumMember(Value = "PaperLess")]
            PaperLess = 0,

            /// <summary>
            /// Enum Paper for value: Paper
            /// </summary>
            [EnumMember(Value = "Paper")]
            Paper = 1,

            /// <summary>
            /// Enum Pending for value: Pending
            /// </summary>
            [EnumMember(Value = "Pending")]
            Pending = 2
        }

        /// <summary>
        /// Gets or Sets BillingType
        /// </summary>
        [DataMember(Name="BillingType", EmitDefaultValue=false)]
        public BillingTypeEnum? BillingType { get; set; }
        /// <summary>
        /// Initializes a new instance of the <see cref="BillingTypeInformation" /> class.
        /// </summary>
        /// <param name="AccountNumber">AccountNumber.</param>
        /// <param name="BillingType">BillingType.</param>
        public BillingTypeInformation(string AccountNumber = default(string), BillingTypeEnum? BillingType = default(BillingTypeEnum?))
        {
            // Both arguments are optional. A null BillingType means no choice was given, which
            // differs from PaperLess even though PaperLess is the enum's 0 value.
            this.AccountNumber = AccountNumber;
            this.BillingType = BillingType;
        }
        
        /// <summary>
        /// Gets or Sets AccountNumber
        /// </summary>
        [DataMember(Name="AccountNumber", EmitDefaultValue=false)]
        public string AccountNumber { get; set; }

        /// <summary>
        /// Returns the string presentation of the object
        /// </summary>
        /// <returns>String presentation of the object</returns>
        public override string ToString()
        {
            StringBuilder sb = new StringBuilder();
            sb.Append("class BillingTypeInformation {\n");
            sb.Append("  AccountNumber: ").Append(AccountNumber).Append("\n");
            sb.Append("  BillingType: ").Append(BillingType).Append("\n");
            sb.Append("}\n");
            return sb.ToString();
        }
  
        /// <summary>
        /// Returns the JSON string presentation of the object
        /// </summary>
        /// <returns>JSON string presentation of the object</returns>
        public string ToJson()
        {
            // StringEnumConverter writes BillingType by its EnumMember name, such as "Paper", not
            // as the number 1. A null AccountNumber or BillingType is left out of the JSON.
            // PaperLess is still written, because the property's default is null, not 0.
            return Newtonsoft.Json.JsonConvert.SerializeObject(this, Newtonsoft.Json.Formatting.Indented);
        }

        /// <summary>
        /// Returns true if objects are equal
        /// </summary>
        /// <param name="input">Object to be compared</param>
        /// <returns>Boolean</returns>
        public override bool Equals(object input)
        {
            return this.Equals(input as BillingTypeInformation);
        }

        /// <summary>
        /// Returns true if BillingTypeInformation instances are equal
        /// </summary>
        /// <param name="input">Instance of BillingTypeInformation to be compared</param>
        /// <returns>Boolean</returns>
        public bool Equals(BillingTypeInformation input)
        {
            if (input == null)
                return false;

            // AccountNumber compares ordinally and case-sensitively. BillingType matches when both
            // sides are null or both hold the same member.
            return 
                (
                    this.AccountNumber == input.AccountNumber ||
                    (this.AccountNumber != null &&
                    this.AccountNumber.Equals(input.AccountNumber))
                ) && 
                (
                    this.BillingType == input.BillingType ||
                    (this.BillingType != null &&
                    this.BillingType.Equals(input.BillingType))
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
                // For example, with AccountNumber null and BillingType Paper, the result is 41 *
                // 59 + 1 = 2420, since an int-backed enum hashes to its value.
                int hashCode = 41;
                if (this.AccountNumber != null)
                    hashCode = hashCode * 59 + this.AccountNumber.GetHashCode();
                if (this.BillingType != null)
                    hashCode = hashCode * 59 + this.BillingType.GetHashCode();
                return hashCode;
            }
        }

    }

}
