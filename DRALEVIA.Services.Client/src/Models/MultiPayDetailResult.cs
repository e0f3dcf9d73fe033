using System;
using System.Linq;
using System.Runtime.Serialization;
using System.Text;
using System.Collections.Generic;
using Newtonsoft.Json;
using Newtonsoft.Json.Converters;
using System.ComponentModel.DataAnnotations;
using System.Runtime.Serialization;
namespace DRALEVIA.Services.Client.Models
{ 
    /// <summary>
    /// Multi payment Result
    /// </summary>
    [DataContract]
    public class MultiPayDetailResult :  IEquatable<MultiPayDetailResult>
    { 
        /// <summary>
        /// total amoutn that we have to sent to Tokenization service
        /// </summary>
        /// <value>total amoutn that we have to sent to Tokenization service</value>
        [DataMember(Name="TotalAmount", EmitDefaultValue=false)]
        public double? TotalAmount { get; set; }
        /// <summary>
        /// Gets or Sets BusinessPartnerNumber
        /// </summary>
        [DataMember(Name="BusinessPartnerNumber", EmitDefaultValue=false)]
        public string BusinessPartnerNumber { get; set; }
        /// <summary>
        /// Gets or Sets ReturnCode
        /// </summary>
        [DataMember(Name="ReturnCode", EmitDefaultValue=false)]
        public string ReturnCode { get; set; }
        /// <summary>
        /// Gets or Sets ReturnMessage
        /// </summary>
        [DataMember(Name="ReturnMessage", EmitDefaultValue=false)]
        public string ReturnMessage { get; set; }
        /// <summary>
        /// Gets or Sets ItemPayDetailResult
        /// </summary>
        [DataMember(Name="ItemPayDetailResult", EmitDefaultValue=false)]
        public List<ItemPayDetailResult> ItemPayDetailResult { get; set; }
        /// <summary>
        /// Initializes a new instance of the <see cref="MultiPayDetailResult" /> class.
        /// </summary>
        /// <param name="TotalAmount">total amoutn that we have to sent to Tokenization service.</param>
        /// <param name="BusinessPartnerNumber">BusinessPartnerNumber.</param>
        /// <param name="ReturnCode">ReturnCode.</param>
        /// <param name="ReturnMessage">ReturnMessage.</param>
        /// <param name="ItemPayDetailResult">ItemPayDetailResult.</param>
        public MultiPayDetailResult(double? TotalAmount = null, string BusinessPartnerNumber = null, string ReturnCode = null, string ReturnMessage = null, List<ItemPayDetailResult> ItemPayDetailResult = null)
        {
            // Every argument is optional and is stored exactly as given. A null member is left out
            // of the JSON because of EmitDefaultValue=false. A TotalAmount of 0 is still written,
            // because the default that double? is compared with is null, not 0.
            this.TotalAmount = TotalAmount;
            this.BusinessPartnerNumber = BusinessPartnerNumber;
            this.ReturnCode = ReturnCode;
            this.ReturnMessage = ReturnMessage;
            // The caller's list is kept by reference, so later changes the caller makes to it show
            // up in this result, in its text output and in its equality.
            this.ItemPayDetailResult = ItemPayDetailResult;
        }
        /// <summary>
        /// Returns the string presentation of the object
        /// </summary>
        /// <returns>String presentation of the object</returns>
        public override string ToString()
        {
            var sb = new StringBuilder();
            sb.Append("class MultiPayDetailResult {\n");
            // A null member appends nothing, so the label is followed by an empty value.
            sb.Append("  TotalAmount: ").Append(TotalAmount).Append("\n");
            sb.Append("  BusinessPartnerNumber: ").Append(BusinessPartnerNumber).Append("\n");
            sb.Append("  ReturnCode: ").Append(ReturnCode).Append("\n");
            sb.Append("  ReturnMessage: ").Append(ReturnMessage).Append("\n");
            // The list is written through its own ToString, which gives the generic type name
            // rather than the items.
            sb.Append("  ItemPayDetailResult: ").Append(ItemPayDetailResult).Append("\n");
            sb.Append("}\n");
            return sb.ToString();
        }
  
        /// <summary>
        /// Returns the JSON string presentation of the object
        /// </summary>
        /// <returns>JSON string presentation of the object</returns>
        public string ToJson()
        {
            // Newtonsoft honors the DataContract attributes. Only the DataMember properties are
            // written, under their DataMember names, and null members are omitted.
            return JsonConvert.SerializeObject(this, Formatting.Indented);
        }

        /// <summary>
        /// Returns true if objects are equal
        /// </summary>
        /// <param name="input">Object to be compared</param>
        /// <returns>Boolean</returns>
        public override bool Equals(object input)
        {
            // A null argument or one of any other type becomes null through "as", so it compares
            // unequal.
            return this.Equals(input as MultiPayDetailResult);
        }

        /// <summary>
        /// Returns true if MultiPayDetailResult instances are equal
        /// </summary>
        /// <param name="input">Instance of MultiPayDetailResult to be compared</param>
        /// <returns>Boolean</returns>
        public bool Equals(MultiPayDetailResult input)
        {
            if (input == null)
                return false;

            // All five members must match, and two nulls count as a match. Strings compare
            // ordinally and case-sensitively. TotalAmount compares exactly, with no tolerance, so
            // 0.1 + 0.2 and 0.3 differ. Two NaN amounts fail == but pass Equals, so they match.
            // Item lists match when they are the same reference or hold equal items in the same
            // order.
            return 
                (
                    this.TotalAmount == input.TotalAmount ||
                    (this.TotalAmount != null &&
                    this.TotalAmount.Equals(input.TotalAmount))
                ) && 
                (
                    this.BusinessPartnerNumber == input.BusinessPartnerNumber ||
                    (this.BusinessPartnerNumber != null &&
                    this.BusinessPartnerNumber.Equals(input.BusinessPartnerNumber))
                ) && 
                (
                    this.ReturnCode == input.ReturnCode ||
                    (this.ReturnCode != null &&
                    this.ReturnCode.Equals(input.ReturnCode))
                ) && 
                (
                    this.ReturnMessage == input.ReturnMessage ||
                    (this.ReturnMessage != null &&
                    this.ReturnMessage.Equals(input.ReturnMessage))
                ) && 
                (
                    this.ItemPayDetailResult == input.ItemPayDetailResult ||
                    this.ItemPayDetailResult != null && input.ItemPayDetailResult != null &&
                    this.ItemPayDetailResult.SequenceEqual(input.ItemPayDetailResult)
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
                // Members that are null add nothing. With only TotalAmount set to a value whose
                // hash is h, the result is 41 * 59 + h = 2419 + h.
                int hashCode = 41;
                if (this.TotalAmount != null)
                    hashCode = hashCode * 59 + this.TotalAmount.GetHashCode();
                if (this.BusinessPartnerNumber != null)
                    hashCode = hashCode * 59 + this.BusinessPartnerNumber.GetHashCode();
                if (this.ReturnCode != null)
                    hashCode = hashCode * 59 + this.ReturnCode.GetHashCode();
                if (this.ReturnMessage != null)
                    hashCode = hashCode * 59 + this.ReturnMessage.GetHashCode();
                if (this.ItemPayDetailResult != null)
                    hashCode = hashCode * 59 + this.ItemPayDetailResult.Aggregate(41, (h, d) => h * 59 + (d != null ? d.GetHashCode() : 0));
                return hashCode;
            }
        }

    }

}
