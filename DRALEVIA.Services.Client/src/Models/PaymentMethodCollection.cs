using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.Runtime.Serialization;
using System.Text;
using Newtonsoft.Json;
using Newtonsoft.Json.Converters;
using System.Linq;
using System.Collections.ObjectModel;

namespace DRALEVIA.Services.Client.Models
{
    /// <summary>
    /// Collection of payment methods
    /// </summary>
    [DataContract]
    public class PaymentMethodCollection :  IEquatable<PaymentMethodCollection>
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="PaymentMethodCollection" /> class.
        /// </summary>
        /// <param name="CardList">Card List.</param>
        /// <param name="BankList">Bank List.</param>
        public PaymentMethodCollection(List<CardInformation> CardList = null, List<BankAccountInformation> BankList = null) 
        {
            // The given lists are kept by reference, not copied, so later changes the caller makes
            // to them show up here. Either list may be null, and a null list is left out of the
            // JSON.
            this.CardList = CardList;
            this.BankList = BankList;
        }
        
        /// <summary>
        /// Gets or Sets CardList
        /// </summary>
        [DataMember(Name="CardList", EmitDefaultValue=false)]
        public List<CardInformation> CardList { get; set; }

        /// <summary>
        /// Gets or Sets BankList
        /// </summary>
        [DataMember(Name="BankList", EmitDefaultValue=false)]
        public List<BankAccountInformation> BankList { get; set; }
        
        /// <summary>
        /// Returns the string presentation of the object
        /// </summary>
        /// <returns>String presentation of the object</returns>
        public override string ToString()
        {
          var sb = new StringBuilder();
          sb.Append("class PaymentMethodCollection {\n");
          // Appending a list writes the result of its ToString, which for List<T> is the type
          // name, not the items.
          sb.Append("  CardList: ").Append(CardList).Append("\n");
          sb.Append("  BankList: ").Append(BankList).Append("\n");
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
            return Equals(input as PaymentMethodCollection);
        }

        /// <summary>
        /// Returns true if PaymentMethodCollection instances are equal
        /// </summary>
        /// <param name="input">Instance of PaymentMethodCollection to be compared</param>
        /// <returns>Boolean</returns>
        public bool Equals(PaymentMethodCollection input)
        {
            if (input == null)
                return false;

            // Lists match when both are null or the same instance, or when they hold equal items
            // in the same order. Item equality comes from the Equals of CardInformation and
            // BankAccountInformation. The same items in a different order make the collections
            // unequal.
            return 
                (
                    CardList == input.CardList ||
                    CardList != null && input.CardList != null &&
                    CardList.SequenceEqual(input.CardList)
                ) && 
                (
                    BankList == input.BankList ||
                    BankList != null && input.BankList != null &&
                    BankList.SequenceEqual(input.BankList)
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
                int hashCode = 41;
                if (CardList != null)
                    hashCode = hashCode * 59 + CardList.Aggregate(41, (h, d) => h * 59 + (d != null ? d.GetHashCode() : 0));
                if (BankList != null)
                    hashCode = hashCode * 59 + BankList.Aggregate(41, (h, d) => h * 59 + (d != null ? d.GetHashCode() : 0));
                return hashCode;
            }
        }

    }
}
