/*
 * Bundles four billing results into one serializable data object: a list of billing history
 * entries, disconnect information, a list of payment data and a deferral eligibility response.
 * Values come in through the constructor or the setters, and the DataMember attributes give each
 * member its serialized name and ask that null members be left out. ToString and ToJson render the
 * object as text, while Equals and GetHashCode compare it by value, matching the two lists element
 * by element in order.
 */
using System;
using System.Linq;
using System.Text;
using System.Collections.Generic;
using System.Runtime.Serialization;
using Newtonsoft.Json;
using Newtonsoft.Json.Converters;
using System.ComponentModel.DataAnnotations;

namespace DRALEVIA.Services.Client.Models
{ 
    /// <summary>
    /// Under DataContract, only members marked with DataMember take part in data-contract
    /// serialization.
    /// </summary>
    [DataContract]
    public class GetBillPayCombinedResult :  IEquatable<GetBillPayCombinedResult>
    {

        /// <summary>
        /// Initializes a new instance of the <see cref="GetBillPayCombinedResult" /> class.
        /// </summary>
        /// <param name="GetBillingHistoryByCAResponse">GetBillingHistoryByCAResponse.</param>
        /// <param name="GetDisconnectInformationResponseEntity">GetDisconnectInformationResponseEntity.</param>
        /// <param name="PaymentDataEntity">PaymentDataEntity.</param>
        /// <param name="CheckDeferralEligibilityResponse">CheckDeferralEligibilityResponse.</param>
        public GetBillPayCombinedResult(List<GetBillingHistoryByCAResponse> GetBillingHistoryByCAResponse = default(List<GetBillingHistoryByCAResponse>), GetDisconnectInformationResponseEntity GetDisconnectInformationResponseEntity = default(GetDisconnectInformationResponseEntity), List<PaymentData> PaymentDataEntity = default(List<PaymentData>), CheckDeferralEligibilityResponse CheckDeferralEligibilityResponse = default(CheckDeferralEligibilityResponse))
        {
            // Every argument defaults to null, so a parameterless call leaves all four members
            // null; the lists are stored as the given references, so later changes to them show
            // through this object.
            this.GetBillingHistoryByCAResponse = GetBillingHistoryByCAResponse;
            this.GetDisconnectInformationResponseEntity = GetDisconnectInformationResponseEntity;
            this.PaymentDataEntity = PaymentDataEntity;
            this.CheckDeferralEligibilityResponse = CheckDeferralEligibilityResponse;
        }
        
        /// <summary>
        /// Gets or Sets GetBillingHistoryByCAResponse
        /// </summary>
        [DataMember(Name="GetBillingHistoryByCAResponse", EmitDefaultValue=false)]
        public List<GetBillingHistoryByCAResponse> GetBillingHistoryByCAResponse { get; set; }

        /// <summary>
        /// Gets or Sets GetDisconnectInformationResponseEntity
        /// </summary>
        [DataMember(Name="GetDisconnectInformationResponseEntity", EmitDefaultValue=false)]
        public GetDisconnectInformationResponseEntity GetDisconnectInformationResponseEntity { get; set; }

        /// <summary>
        /// Gets or Sets PaymentDataEntity
        /// </summary>
        [DataMember(Name="PaymentDataEntity", EmitDefaultValue=false)]
        public List<PaymentData> PaymentDataEntity { get; set; }

        /// <summary>
        /// Gets or Sets CheckDeferralEligibilityResponse
        /// </summary>
        [DataMember(Name="CheckDeferralEligibilityResponse", EmitDefaultValue=false)]
        public CheckDeferralEligibilityResponse CheckDeferralEligibilityResponse { get; set; }

        /// <summary>
        /// Returns the string presentation of the object
        /// </summary>
        /// <returns>String presentation of the object</returns>
        public override string ToString()
        {
            var sb = new StringBuilder();
            sb.Append("class GetBillPayCombinedResult {\n");
            // Appending a List calls its ToString, which prints the list's type name rather than
            // its elements; a null member appends nothing, leaving the label alone on its line.
            sb.Append("  GetBillingHistoryByCAResponse: ").Append(GetBillingHistoryByCAResponse).Append("\n");
            sb.Append("  GetDisconnectInformationResponseEntity: ").Append(GetDisconnectInformationResponseEntity).Append("\n");
            sb.Append("  PaymentDataEntity: ").Append(PaymentDataEntity).Append("\n");
            sb.Append("  CheckDeferralEligibilityResponse: ").Append(CheckDeferralEligibilityResponse).Append("\n");
            sb.Append("}\n");
            return sb.ToString();
        }
  
        /// <summary>
        /// Returns the JSON string presentation of the object
        /// </summary>
        /// <returns>JSON string presentation of the object</returns>
        public string ToJson()
        {
            // Serializes the whole object, nested members included, as indented JSON.
            return JsonConvert.SerializeObject(this, Formatting.Indented);
        }

        /// <summary>
        /// Returns true if objects are equal
        /// </summary>
        /// <param name="input">Object to be compared</param>
        /// <returns>Boolean</returns>
        public override bool Equals(object input)
        {
            // The as-cast yields null for a null argument or one of another type, and the typed
            // overload then returns false.
            return this.Equals(input as GetBillPayCombinedResult);
        }

        /// <summary>
        /// Returns true if GetBillPayCombinedResult instances are equal
        /// </summary>
        /// <param name="input">Instance of GetBillPayCombinedResult to be compared</param>
        /// <returns>Boolean</returns>
        public bool Equals(GetBillPayCombinedResult input)
        {
            if (input == null)
                return false;

            // A member pair matches when both are the same reference or both are null; otherwise
            // lists must hold equal elements in the same order, so [a, b] and [b, a] differ. The
            // two single objects defer to their own Equals, and a null here against a non-null
            // value in input gives false.
            return 
                (
                    this.GetBillingHistoryByCAResponse == input.GetBillingHistoryByCAResponse ||
                    this.GetBillingHistoryByCAResponse != null && input.GetBillingHistoryByCAResponse != null &&
                    this.GetBillingHistoryByCAResponse.SequenceEqual(input.GetBillingHistoryByCAResponse)
                ) && 
                (
                    this.GetDisconnectInformationResponseEntity == input.GetDisconnectInformationResponseEntity ||
                    (this.GetDisconnectInformationResponseEntity != null &&
                    this.GetDisconnectInformationResponseEntity.Equals(input.GetDisconnectInformationResponseEntity))
                ) && 
                (
                    this.PaymentDataEntity == input.PaymentDataEntity ||
                    this.PaymentDataEntity != null && input.PaymentDataEntity != null &&
                    this.PaymentDataEntity.SequenceEqual(input.PaymentDataEntity)
                ) && 
                (
                    this.CheckDeferralEligibilityResponse == input.CheckDeferralEligibilityResponse ||
                    (this.CheckDeferralEligibilityResponse != null &&
                    this.CheckDeferralEligibilityResponse.Equals(input.CheckDeferralEligibilityResponse))
                );
        }

        /// <summary>
        /// Gets the hash code
        /// </summary>
        /// <returns>Hash code</returns>
        public override int GetHashCode()
        {
            // unchecked lets the multiplications wrap on overflow instead of throwing when the
            // project enables checked arithmetic.
            unchecked // Overflow is fine, just wrap
            {
                // Starts at 41 and folds in each non-null member as hash * 59 + memberHash,
                // skipping null members; with every member null the result stays 41, and with only
                // the disconnect entity set to hash h it is 2419 + h.
                int hashCode = 41;
                // Hashes the list by content in order, seeded at 41, with null elements adding 0;
                // this follows SequenceEqual, so lists that Equals treats as equal give the same
                // value. An empty list adds 41, giving 41 * 59 + 41 = 2460 when it is the only
                // member set.
                if (this.GetBillingHistoryByCAResponse != null)
                    hashCode = hashCode * 59 + this.GetBillingHistoryByCAResponse.Aggregate(41, (h, d) => h * 59 + (d != null ? d.GetHashCode() : 0));
                if (this.GetDisconnectInformationResponseEntity != null)
                    hashCode = hashCode * 59 + this.GetDisconnectInformationResponseEntity.GetHashCode();
                // Same element-by-element fold as the billing history list, so equal payment lists
                // hash alike.
                if (this.PaymentDataEntity != null)
                    hashCode = hashCode * 59 + this.PaymentDataEntity.Aggregate(41, (h, d) => h * 59 + (d != null ? d.GetHashCode() : 0));
                if (this.CheckDeferralEligibilityResponse != null)
                    hashCode = hashCode * 59 + this.CheckDeferralEligibilityResponse.GetHashCode();
                return hashCode;
            }
        }
    }

}
