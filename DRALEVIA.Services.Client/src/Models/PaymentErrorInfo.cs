using System;
using System.ComponentModel.DataAnnotations;
using System.Runtime.Serialization;
using System.Text;
using Newtonsoft.Json;
using Newtonsoft.Json.Converters;
using System.Linq;

namespace DRALEVIA.Services.Client.Models
{
    /// <summary>
    /// Information about the payment error
    /// </summary>
    [DataContract]
    public class PaymentErrorInfo :  IEquatable<PaymentErrorInfo>
    {
        /// <summary>
        /// Defines ErrorCodeGroup
        /// </summary>
        [JsonConverter(typeof(StringEnumConverter))]
        
        public enum ErrorCodeGroupEnum
        {
            /// <summary>
            /// Enum ContactFinancialInstitution for "ContactFinancialInstitution"
            /// </summary>
            [EnumMember(Value = "ContactFinancialInstitution")]
            ContactFinancialInstitution = 0,
            
            /// <summary>
            /// Enum VerifyInformationProvided for "VerifyInformationProvided"
            /// </summary>
            [EnumMember(Value = "VerifyInformationProvided")]
            VerifyInformationProvided = 1,
            
            /// <summary>
            /// Enum CardIsExpired for "CardIsExpired"
            /// </summary>
            [EnumMember(Value = "CardIsExpired")]
            CardIsExpired = 2,
            
            /// <summary>
            /// Enum Cvv2Cvc2Failure for "Cvv2Cvc2Failure"
            /// </summary>
            [EnumMember(Value = "Cvv2Cvc2Failure")]
            Cvv2Cvc2Failure = 3,
            
            /// <summary>
            /// Enum ConnectionToFinancialInstitutionUnavailable for "ConnectionToFinancialInstitutionUnavailable"
            /// </summary>
            [EnumMember(Value = "ConnectionToFinancialInstitutionUnavailable")]
            ConnectionToFinancialInstitutionUnavailable = 4,
            
            /// <summary>
            /// Enum PaymentNotAuthorized for "PaymentNotAuthorized"
            /// </summary>
            [EnumMember(Value = "PaymentNotAuthorized")]
            PaymentNotAuthorized = 5,
            
            /// <summary>
            /// Enum Unknown for "Unknown"
            /// </summary>
            [EnumMember(Value = "Unknown")]
            Unknown = 6
        }

        /// <summary>
        /// Gets or Sets ErrorCodeGroup
        /// </summary>
        [DataMember(Name="ErrorCodeGroup", EmitDefaultValue=false)]
        public ErrorCodeGroupEnum? ErrorCodeGroup { get; set; }
        /// <summary>
        /// Defines ErrorSource
        /// </summary>
        [JsonConverter(typeof(StringEnumConverter))]
        
        public enum ErrorSourceEnum
        {
            /// <summary>
            /// Enum MiddleTier for "MiddleTier"
            /// </summary>
            [EnumMember(Value = "MiddleTier")]
            MiddleTier = 0,
            
            /// <summary>
            /// Enum SAP for "SAP"
            /// </summary>
            [EnumMember(Value = "SAP")]
            SAP = 1,
            
            /// <summary>
            /// Enum Services for "Services"
            /// </summary>
            [EnumMember(Value = "Services")]
            Services = 2
        }

        /// <summary>
        /// Gets or Sets ErrorSource
        /// </summary>
        [DataMember(Name="ErrorSource", EmitDefaultValue=false)]
        public ErrorSourceEnum? ErrorSource { get; set; }
        /// <summary>
        /// Initializes a new instance of the <see cref="PaymentErrorInfo" /> class.
        /// </summary>
        /// <param name="PaymentErrorCode">PaymentErrorCode.</param>
        /// <param name="PaymentErrorMessage">PaymentErrorMessage.</param>
        /// <param name="ErrorCodeGroup">ErrorCodeGroup.</param>
        /// <param name="ErrorSource">ErrorSource.</param>
        public PaymentErrorInfo(string PaymentErrorCode = null, string PaymentErrorMessage = null, ErrorCodeGroupEnum? ErrorCodeGroup = null, ErrorSourceEnum? ErrorSource = null) 
        {
            // All four values are optional and stored as given. Every member is marked
            // EmitDefaultValue=false, so a null one is left out of the JSON. Because the enum
            // properties are nullable, a zero value such as ContactFinancialInstitution or
            // MiddleTier is still written; only null is dropped.
            this.PaymentErrorCode = PaymentErrorCode;
            this.PaymentErrorMessage = PaymentErrorMessage;
            this.ErrorCodeGroup = ErrorCodeGroup;
            this.ErrorSource = ErrorSource;
        }
        
        /// <summary>
        /// Gets or Sets PaymentErrorCode
        /// </summary>
        [DataMember(Name="PaymentErrorCode", EmitDefaultValue=false)]
        public string PaymentErrorCode { get; set; }

        /// <summary>
        /// Gets or Sets PaymentErrorMessage
        /// </summary>
        [DataMember(Name="PaymentErrorMessage", EmitDefaultValue=false)]
        public string PaymentErrorMessage { get; set; }
        
        /// <summary>
        /// Returns the string presentation of the object
        /// </summary>
        /// <returns>String presentation of the object</returns>
        public override string ToString()
        {
          // A null field is appended as empty text, so every label line is always present. Enum
          // values show as their member names, e.g. "ErrorSource: Services".
          var sb = new StringBuilder();
          sb.Append("class PaymentErrorInfo {\n");
          sb.Append("  PaymentErrorCode: ").Append(PaymentErrorCode).Append("\n");
          sb.Append("  PaymentErrorMessage: ").Append(PaymentErrorMessage).Append("\n");
          sb.Append("  ErrorCodeGroup: ").Append(ErrorCodeGroup).Append("\n");
          sb.Append("  ErrorSource: ").Append(ErrorSource).Append("\n");
          sb.Append("}\n");
          return sb.ToString();
        }
  
        /// <summary>
        /// Returns the JSON string presentation of the object
        /// </summary>
        /// <returns>JSON string presentation of the object</returns>
        public string ToJson()
        {
          // StringEnumConverter on each enum type writes enums as names, not numbers. Null members
          // are omitted.
          return JsonConvert.SerializeObject(this, Formatting.Indented);
        }

        /// <summary>
        /// Returns true if objects are equal
        /// </summary>
        /// <param name="input">Object to be compared</param>
        /// <returns>Boolean</returns>
        public override bool Equals(object input)
        {
            // Any argument that is not a PaymentErrorInfo, including null, becomes null here and
            // so compares unequal.
            return Equals(input as PaymentErrorInfo);
        }

        /// <summary>
        /// Returns true if PaymentErrorInfo instances are equal
        /// </summary>
        /// <param name="input">Instance of PaymentErrorInfo to be compared</param>
        /// <returns>Boolean</returns>
        public bool Equals(PaymentErrorInfo input)
        {
            if (input == null)
                return false;

            // For each field, the == test covers both-null and same-value cases. String fields
            // compare ordinally and case-sensitively, so "E01" and "e01" differ. All four fields
            // must match.
            return 
                (
                    PaymentErrorCode == input.PaymentErrorCode ||
                    (PaymentErrorCode != null && PaymentErrorCode.Equals(input.PaymentErrorCode))
                ) && 
                (
                    PaymentErrorMessage == input.PaymentErrorMessage ||
                    (PaymentErrorMessage != null && PaymentErrorMessage.Equals(input.PaymentErrorMessage))
                ) && 
                (
                    ErrorCodeGroup == input.ErrorCodeGroup ||
                    (ErrorCodeGroup != null && ErrorCodeGroup.Equals(input.ErrorCodeGroup))
                ) && 
                (
                    ErrorSource == input.ErrorSource ||
                    (ErrorSource != null && ErrorSource.Equals(input.ErrorSource))
                );
        }

        /// <summary>
        /// Gets the hash code
        /// </summary>
        /// <returns>Hash code</returns>
        public override int GetHashCode()
        {
          // Starts at 41 and folds in each non-null field as hash * 59 + field hash, with overflow
          // wrapping. With only PaymentErrorCode set, the result is 41 * 59 + its hash, i.e. 2419
          // + hash. A null field is skipped, and equal instances have the same nulls, so they
          // always get the same hash. The hash follows mutable properties: changing one while the
          // instance is a key in a dictionary or set leaves it unfindable there.
          unchecked // Overflow is fine, just wrap
          {
                int hashCode = 41;
                if (PaymentErrorCode != null)
                    hashCode = hashCode * 59 + PaymentErrorCode.GetHashCode();
                if (PaymentErrorMessage != null)
                    hashCode = hashCode * 59 + PaymentErrorMessage.GetHashCode();
                if (ErrorCodeGroup != null)
                    hashCode = hashCode * 59 + ErrorCodeGroup.GetHashCode();
                if (ErrorSource != null)
                    hashCode = hashCode * 59 + ErrorSource.GetHashCode();
                return hashCode;
            }
        }

    }
}
