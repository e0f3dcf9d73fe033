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
    /// The data structure for passing the result of a payment
    /// </summary>
    [DataContract]
    public class PaymentResult :  IEquatable<PaymentResult>
    {
        /// <summary>
        /// Defines Indicator
        /// </summary>
        [JsonConverter(typeof(StringEnumConverter))]
        
        public enum IndicatorEnum
        {
            /// <summary>
            /// Enum Unknown for "Unknown"
            /// </summary>
            [EnumMember(Value = "Unknown")]
            Unknown = 0,
            
            /// <summary>
            /// Enum Success for "Success"
            /// </summary>
            [EnumMember(Value = "Success")]
            Success = 1,
            
            /// <summary>
            /// Enum Failure for "Failure"
            /// </summary>
            [EnumMember(Value = "Failure")]
            Failure = 2
        }

        /// <summary>
        /// Gets or Sets Indicator
        /// </summary>
        [DataMember(Name="Indicator", EmitDefaultValue=false)]
        public IndicatorEnum? Indicator { get; set; }
        /// <summary>
        /// Initializes a new instance of the <see cref="PaymentResult" /> class.
        /// </summary>
        /// <param name="Indicator">Indicator.</param>
        /// <param name="Confirmation">Confirmation.</param>
        /// <param name="DeferralConfirmationId">DeferralConfirmationId.</param>
        /// <param name="PaymentErrorInfo">PaymentErrorInfo.</param>
        /// <param name="DRALEVIAErrorCode">DRALEVIAErrorCode.</param>
        /// <param name="ReturnMessage">ReturnMessage.</param>
        /// <param name="ProfileId">ProfileID.</param>
        public PaymentResult(IndicatorEnum? Indicator = null, string Confirmation = null, string DeferralConfirmationId = null, PaymentErrorInfo PaymentErrorInfo = null, string DRALEVIAErrorCode = null, string ReturnMessage = null, string ProfileId = null) 
        {
            // Every value is optional, and nothing here ties Indicator to the other fields. A
            // result may carry a Confirmation and a PaymentErrorInfo together, or neither. Null
            // fields are left out of the JSON; Unknown (0) is still written because Indicator is
            // nullable.
            this.Indicator = Indicator;
            this.Confirmation = Confirmation;
            this.DeferralConfirmationId = DeferralConfirmationId;
            // The PaymentErrorInfo instance is kept by reference. Changes made to it after
            // construction therefore also change this result's equality and hash.
            this.PaymentErrorInfo = PaymentErrorInfo;
            this.DRALEVIAErrorCode = DRALEVIAErrorCode;
            this.ReturnMessage = ReturnMessage;
            this.ProfileId = ProfileId;
        }
        
        /// <summary>
        /// Gets or Sets Confirmation
        /// </summary>
        [DataMember(Name="Confirmation", EmitDefaultValue=false)]
        public string Confirmation { get; set; }

        /// <summary>
        /// Gets or Sets DeferralConfirmationId
        /// </summary>
        [DataMember(Name="DeferralConfirmationId", EmitDefaultValue=false)]
        public string DeferralConfirmationId { get; set; }

        /// <summary>
        /// Gets or Sets PaymentErrorInfo
        /// </summary>
        [DataMember(Name="PaymentErrorInfo", EmitDefaultValue=false)]
        public PaymentErrorInfo PaymentErrorInfo { get; set; }

        /// <summary>
        /// Gets or Sets DRALEVIAErrorCode
        /// </summary>
        [DataMember(Name="DRALEVIAErrorCode", EmitDefaultValue=false)]
        public string DRALEVIAErrorCode { get; set; }

        /// <summary>
        /// Gets or Sets ReturnMessage
        /// </summary>
        [DataMember(Name="ReturnMessage", EmitDefaultValue=false)]
        public string ReturnMessage { get; set; }
        /// <summary>
        /// Gets or Sets ProfileId
        /// </summary>
        [DataMember(Name="ProfileId", EmitDefaultValue=false)]
        public string ProfileId { get; set; }

        /// <summary>
        /// Returns the string presentation of the object
        /// </summary>
        /// <returns>String presentation of the object</returns>
        public override string ToString()
        {
          var sb = new StringBuilder();
          sb.Append("class PaymentResult {\n");
          sb.Append("  Indicator: ").Append(Indicator).Append("\n");
          sb.Append("  Confirmation: ").Append(Confirmation).Append("\n");
          sb.Append("  DeferralConfirmationId: ").Append(DeferralConfirmationId).Append("\n");
          // Appends the nested PaymentErrorInfo's own multi-line ToString text, so its block
          // appears inline under this label. A null nested object yields an empty value.
          sb.Append("  PaymentErrorInfo: ").Append(PaymentErrorInfo).Append("\n");
          sb.Append("  DRALEVIAErrorCode: ").Append(DRALEVIAErrorCode).Append("\n");
          sb.Append("  ReturnMessage: ").Append(ReturnMessage).Append("\n");
          sb.Append("  ProfileId: ").Append(ProfileId).Append("\n");
          sb.Append("}\n");
          return sb.ToString();
        }
  
        /// <summary>
        /// Returns the JSON string presentation of the object
        /// </summary>
        /// <returns>JSON string presentation of the object</returns>
        public string ToJson()
        {
          // The nested PaymentErrorInfo is written as a nested JSON object, with its enums as
          // names.
          return JsonConvert.SerializeObject(this, Formatting.Indented);
        }

        /// <summary>
        /// Returns true if objects are equal
        /// </summary>
        /// <param name="input">Object to be compared</param>
        /// <returns>Boolean</returns>
        public override bool Equals(object input)
        {
            // Any object that is not a PaymentResult, including null, compares unequal.
            return Equals(input as PaymentResult);
        }

        /// <summary>
        /// Returns true if PaymentResult instances are equal
        /// </summary>
        /// <param name="input">Instance of PaymentResult to be compared</param>
        /// <returns>Boolean</returns>
        public bool Equals(PaymentResult input)
        {
            if (input == null)
                return false;

            // The nested PaymentErrorInfo compares by value through its own Equals, so two results
            // with separately built but identical error details are equal. All seven fields must
            // match, and strings compare ordinally and case-sensitively.
            return 
                (
                    Indicator == input.Indicator ||
                    (Indicator != null && Indicator.Equals(input.Indicator))
                ) && 
                (
                    Confirmation == input.Confirmation ||
                    (Confirmation != null && Confirmation.Equals(input.Confirmation))
                ) && 
                (
                    DeferralConfirmationId == input.DeferralConfirmationId ||
                    (DeferralConfirmationId != null && DeferralConfirmationId.Equals(input.DeferralConfirmationId))
                ) && 
                (
                    PaymentErrorInfo == input.PaymentErrorInfo ||
                    (PaymentErrorInfo != null && PaymentErrorInfo.Equals(input.PaymentErrorInfo))
                ) && 
                (
                    DRALEVIAErrorCode == input.DRALEVIAErrorCode ||
                    (DRALEVIAErrorCode != null && DRALEVIAErrorCode.Equals(input.DRALEVIAErrorCode))
                ) && 
                (
                    ReturnMessage == input.ReturnMessage ||
                    (ReturnMessage != null && ReturnMessage.Equals(input.ReturnMessage))
                ) && 
                (
                    ProfileId == input.ProfileId ||
                    (ProfileId != null && ProfileId.Equals(input.ProfileId))
                );
        }

        /// <summary>
        /// Gets the hash code
        /// </summary>
        /// <returns>Hash code</returns>
        public override int GetHashCode()
        {
          // Uses the same 41/59 scheme. The nested PaymentErrorInfo contributes its own
          // value-based hash, which keeps this hash in step with the value equality above. With
          // only Indicator set, the result is 2419 + Indicator hash.
          unchecked // Overflow is fine, just wrap
          {
                int hashCode = 41;
                if (Indicator != null)
                    hashCode = hashCode * 59 + Indicator.GetHashCode();
                if (Confirmation != null)
                    hashCode = hashCode * 59 + Confirmation.GetHashCode();
                if (DeferralConfirmationId != null)
                    hashCode = hashCode * 59 + DeferralConfirmationId.GetHashCode();
                if (PaymentErrorInfo != null)
                    hashCode = hashCode * 59 + PaymentErrorInfo.GetHashCode();
                if (DRALEVIAErrorCode != null)
                    hashCode = hashCode * 59 + DRALEVIAErrorCode.GetHashCode();
                if (ReturnMessage != null)
                    hashCode = hashCode * 59 + ReturnMessage.GetHashCode();
                if (ProfileId != null)
                    hashCode = hashCode * 59 + ProfileId.GetHashCode();
                return hashCode;
            }
        }

    }
}
