/*
 * Holds customer identity details used for verification as a data contract of eight optional
 * members, each marked to be left out of serialized output when it holds its default value. The
 * constructor copies its arguments straight into the properties. ToString and ToJson render those
 * same members, as labelled text lines and as indented JSON. Equals and GetHashCode go over the
 * same eight members, so two instances that compare equal also give the same hash and can be used
 * as dictionary or set keys.
 */
using System;
using System.Linq;
using System.Text;
using System.Runtime.Serialization;
using Newtonsoft.Json;
using Newtonsoft.Json.Converters;

namespace DRALEVIA.Services.Client.Models {
  /// <summary>
  /// Details used for verify customer validation
  /// </summary>
  [DataContract]
    public class SecurityQuestions :  IEquatable<SecurityQuestions>
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="SecurityQuestions" /> class.
        /// </summary>
        /// <param name="CustomerDateOfBirth">CustomerDateOfBirth.</param>
        /// <param name="CustomerSSN">CustomerSSN.</param>
        /// <param name="CustomerDrivingLicenseNumber">CustomerDrivingLicenseNumber.</param>
        /// <param name="CustomerState">CustomerState.</param>
        /// <param name="CustomerTaxId">CustomerTaxId.</param>
        /// <param name="CustomerEsId">CustomerEsId.</param>
        /// <param name="CustomerMothersMaidenName">CustomerMothersMaidenName.</param>
        /// <param name="ContactAccountNumber">ContactAccountNumber.</param>
        public SecurityQuestions(DateTime? CustomerDateOfBirth = default(DateTime?), string CustomerSSN = null, string CustomerDrivingLicenseNumber = null, string CustomerState = null, string CustomerTaxId = null, string CustomerEsId = null, string CustomerMothersMaidenName = null, string ContactAccountNumber = null)
        {
            // Every parameter defaults to null, so new SecurityQuestions() leaves all eight
            // members null; the values are stored exactly as passed, with no checking, trimming or
            // formatting of dates or numbers.
            this.CustomerDateOfBirth = CustomerDateOfBirth;
            this.CustomerSSN = CustomerSSN;
            this.CustomerDrivingLicenseNumber = CustomerDrivingLicenseNumber;
            this.CustomerState = CustomerState;
            this.CustomerTaxId = CustomerTaxId;
            this.CustomerEsId = CustomerEsId;
            this.CustomerMothersMaidenName = CustomerMothersMaidenName;
            this.ContactAccountNumber = ContactAccountNumber;
        }
        
        /// <summary>
        /// Gets or Sets CustomerDateOfBirth
        /// </summary>
        [DataMember(Name="CustomerDateOfBirth", EmitDefaultValue=false)]
        public DateTime? CustomerDateOfBirth { get; set; }
        /// <summary>
        /// Gets or Sets CustomerSSN
        /// </summary>
        [DataMember(Name="CustomerSSN", EmitDefaultValue=false)]
        public string CustomerSSN { get; set; }
        /// <summary>
        /// Gets or Sets CustomerDrivingLicenseNumber
        /// </summary>
        [DataMember(Name="CustomerDrivingLicenseNumber", EmitDefaultValue=false)]
        public string CustomerDrivingLicenseNumber { get; set; }
        /// <summary>
        /// Gets or Sets CustomerState
        /// </summary>
        [DataMember(Name="CustomerState", EmitDefaultValue=false)]
        public string CustomerState { get; set; }
        /// <summary>
        /// Gets or Sets CustomerTaxId
        /// </summary>
        [DataMember(Name="CustomerTaxId", EmitDefaultValue=false)]
        public string CustomerTaxId { get; set; }
        /// <summary>
        /// Gets or Sets CustomerEsId
        /// </summary>
        [DataMember(Name="CustomerEsId", EmitDefaultValue=false)]
        public string CustomerEsId { get; set; }
        /// <summary>
        /// Gets or Sets CustomerMothersMaidenName
        /// </summary>
        [DataMember(Name="CustomerMothersMaidenName", EmitDefaultValue=false)]
        public string CustomerMothersMaidenName { get; set; }
        /// <summary>
        /// Gets or Sets ContactAccountNumber
        /// </summary>
        [DataMember(Name="ContactAccountNumber", EmitDefaultValue=false)]
        public string ContactAccountNumber { get; set; }
        /// <summary>
        /// Returns the string presentation of the object
        /// </summary>
        /// <returns>String presentation of the object</returns>
        public override string ToString()  {
            // Builds one line per member in a fixed order, each indented by two spaces; a null
            // member appends nothing, so it shows as an empty value after its label.
            var sb = new StringBuilder();
            sb.Append("class SecurityQuestions {\n");
            // The nullable date goes through Append(object), so a set value is written with
            // DateTime.ToString under the current culture and an unset one leaves the line empty.
            sb.Append("  CustomerDateOfBirth: ").Append(CustomerDateOfBirth).Append("\n");
            sb.Append("  CustomerSSN: ").Append(CustomerSSN).Append("\n");
            sb.Append("  CustomerDrivingLicenseNumber: ").Append(CustomerDrivingLicenseNumber).Append("\n");
            sb.Append("  CustomerState: ").Append(CustomerState).Append("\n");
            sb.Append("  CustomerTaxId: ").Append(CustomerTaxId).Append("\n");
            sb.Append("  CustomerEsId: ").Append(CustomerEsId).Append("\n");
            sb.Append("  CustomerMothersMaidenName: ").Append(CustomerMothersMaidenName).Append("\n");
            sb.Append("  ContactAccountNumber: ").Append(ContactAccountNumber).Append("\n");
            sb.Append("}\n");
            return sb.ToString();
        }
  
        /// <summary>
        /// Returns the JSON string presentation of the object
        /// </summary>
        /// <returns>JSON string presentation of the object</returns>
        public string ToJson() {
            // Newtonsoft honours the DataContract and DataMember attributes, so property names
            // come from each Name and null members are skipped; Indented spreads the output over
            // several lines.
            return Newtonsoft.Json.JsonConvert.SerializeObject(this, Newtonsoft.Json.Formatting.Indented);
        }

        /// <summary>
        /// Returns true if objects are equal
        /// </summary>
        /// <param name="obj">Object to be compared</param>
        /// <returns>Boolean</returns>
        public override bool Equals(object obj) {
            // The as cast yields null both for a null argument and for an object of another type,
            // so either case returns false from the typed overload instead of throwing.
            return this.Equals(obj as SecurityQuestions);
        }

        /// <summary>
        /// Returns true if SecurityQuestions instances are equal
        /// </summary>
        /// <param name="other">Instance of SecurityQuestions to be compared</param>
        /// <returns>Boolean</returns>
        public bool Equals(SecurityQuestions other) {
            // Only the argument can be null here, since this method runs on an existing instance;
            // a null argument is never equal.
            if (other == null)
                return false;

            // Each member matches when both sides are null or hold equal values; strings use
            // ordinal, case-sensitive comparison, so a CustomerState of "tx" does not match "TX",
            // and every one of the eight members must match for the result to be true.
            return 
                (
                    this.CustomerDateOfBirth == other.CustomerDateOfBirth ||
                    this.CustomerDateOfBirth != null &&
                    this.CustomerDateOfBirth.Equals(other.CustomerDateOfBirth)
                ) && 
                (
                    this.CustomerSSN == other.CustomerSSN ||
                    this.CustomerSSN != null &&
                    this.CustomerSSN.Equals(other.CustomerSSN)
                ) && 
                (
                    this.CustomerDrivingLicenseNumber == other.CustomerDrivingLicenseNumber ||
                    this.CustomerDrivingLicenseNumber != null &&
                    this.CustomerDrivingLicenseNumber.Equals(other.CustomerDrivingLicenseNumber)
                ) && 
                (
                    this.CustomerState == other.CustomerState ||
                    this.CustomerState != null &&
                    this.CustomerState.Equals(other.CustomerState)
                ) && 
                (
                    this.CustomerTaxId == other.CustomerTaxId ||
                    this.CustomerTaxId != null &&
                    this.CustomerTaxId.Equals(other.CustomerTaxId)
                ) && 
                (
                    this.CustomerEsId == other.CustomerEsId ||
                    this.CustomerEsId != null &&
                    this.CustomerEsId.Equals(other.CustomerEsId)
                ) && 
                (
                    this.CustomerMothersMaidenName == other.CustomerMothersMaidenName ||
                    this.CustomerMothersMaidenName != null &&
                    this.CustomerMothersMaidenName.Equals(other.CustomerMothersMaidenName)
                ) && 
                (
                    this.ContactAccountNumber == other.ContactAccountNumber ||
                    this.ContactAccountNumber != null &&
                    this.ContactAccountNumber.Equals(other.ContactAccountNumber)
                );
        }

        /// <summary>
        /// Gets the hash code
        /// </summary>
        /// <returns>Hash code</returns>
        public override int GetHashCode() {
            // Keeps the multiply-and-add steps wrapping around the int range instead of raising an
            // overflow exception when the project is built with overflow checking on.
            unchecked // Overflow is fine, just wrap
            {
                // Starts from 41, and for each non-null member in declaration order sets hash =
                // hash * 59 + member hash; with only CustomerState set to a value hashing to h,
                // the result is 41 * 59 + h = 2419 + h.
                int hash = 41;
                    // A null member is skipped outright rather than folded in as zero, which still
                    // agrees with Equals, since two nulls already count as equal there.
                    if (this.CustomerDateOfBirth != null)
                    hash = hash * 59 + this.CustomerDateOfBirth.GetHashCode();
                    // String hash codes follow the same ordinal, case-sensitive rule that Equals
                    // uses, so values that differ only in case usually hash differently.
                    if (this.CustomerSSN != null)
                    hash = hash * 59 + this.CustomerSSN.GetHashCode();
                    if (this.CustomerDrivingLicenseNumber != null)
                    hash = hash * 59 + this.CustomerDrivingLicenseNumber.GetHashCode();
                    if (this.CustomerState != null)
                    hash = hash * 59 + this.CustomerState.GetHashCode();
                    if (this.CustomerTaxId != null)
                    hash = hash * 59 + this.CustomerTaxId.GetHashCode();
                    if (this.CustomerEsId != null)
                    hash = hash * 59 + this.CustomerEsId.GetHashCode();
                    if (this.CustomerMothersMaidenName != null)
                    hash = hash * 59 + this.CustomerMothersMaidenName.GetHashCode();
                    // Member order changes the result, because each earlier step is multiplied by
                    // 59 again for every non-null member that comes after it.
                    if (this.ContactAccountNumber != null)
                    hash = hash * 59 + this.ContactAccountNumber.GetHashCode();
                // The value depends on the string hash codes of the runtime in use, so it serves
                // for in-memory lookups and is not a stable identifier to store.
                return hash;
            }
        }
    }

}
