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
    /// Holds the accounts in the disconnection path and the past-due accounts. Either list may be
    /// null, and a null list is omitted from the JSON instead of being sent as null.
    /// </summary>
    [DataContract]
    public class GetDisconnectInformationResult :  IEquatable<GetDisconnectInformationResult>
    { 
        /// <summary>
        /// Initializes a new instance of the <see cref="GetDisconnectInformationResult" /> class.
        /// </summary>
        /// <param name="AccountsInDisconnectionPath">AccountsInDisconnectionPath.</param>
        /// <param name="PastDueAccounts">PastDueAccounts.</param>
        public GetDisconnectInformationResult(List<DisconnectData> AccountsInDisconnectionPath = null, List<PastDue> PastDueAccounts = null)
        {
            // Both lists are kept by reference, not copied, so items the caller adds or removes
            // later also change this object and its equality.
            this.AccountsInDisconnectionPath = AccountsInDisconnectionPath;
            this.PastDueAccounts = PastDueAccounts;
        }
        
        /// <summary>
        /// Gets or Sets AccountsInDisconnectionPath
        /// </summary>
        [DataMember(Name="AccountsInDisconnectionPath", EmitDefaultValue=false)]
        public List<DisconnectData> AccountsInDisconnectionPath { get; set; }

        /// <summary>
        /// Gets or Sets PastDueAccounts
        /// </summary>
        [DataMember(Name="PastDueAccounts", EmitDefaultValue=false)]
        public List<PastDue> PastDueAccounts { get; set; }
    
        /// <summary>
        /// Returns the string presentation of the object
        /// </summary>
        /// <returns>String presentation of the object</returns>
        public override string ToString()
        {
            var sb = new StringBuilder();
            sb.Append("class GetDisconnectInformationResult {\n");
            // Appending a List writes its type name, not its items. A null list leaves the value
            // after the colon empty.
            sb.Append("  AccountsInDisconnectionPath: ").Append(AccountsInDisconnectionPath).Append("\n");
            sb.Append("  PastDueAccounts: ").Append(PastDueAccounts).Append("\n");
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
            return this.Equals(input as GetDisconnectInformationResult);
        }

        /// <summary>
        /// Returns true if GetDisconnectInformationResult instances are equal
        /// </summary>
        /// <param name="input">Instance of GetDisconnectInformationResult to be compared</param>
        /// <returns>Boolean</returns>
        public bool Equals(GetDisconnectInformationResult input)
        {
            if (input == null)
                return false;

            // SequenceEqual needs the same count and pairwise-equal elements in the same order,
            // using the element type's default equality. The same accounts in a different order
            // compare unequal, and so do an empty list and null.
            return 
                (
                    this.AccountsInDisconnectionPath == input.AccountsInDisconnectionPath ||
                    this.AccountsInDisconnectionPath != null &&
                    input.AccountsInDisconnectionPath != null &&
                    this.AccountsInDisconnectionPath.SequenceEqual(input.AccountsInDisconnectionPath)
                ) && 
                (
                    this.PastDueAccounts == input.PastDueAccounts ||
                    this.PastDueAccounts != null &&
                    input.PastDueAccounts != null &&
                    this.PastDueAccounts.SequenceEqual(input.PastDueAccounts)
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
                // Folds each non-null list in as hash * 59 + listHash. With only PastDueAccounts
                // set, the result is 41 * 59 + listHash = 2419 + listHash.
                // AccountsInDisconnectionPath is folded first, and swapping these steps changes
                // the values produced.
                int hashCode = 41;
                if (this.AccountsInDisconnectionPath != null)
                    hashCode = hashCode * 59 + this.AccountsInDisconnectionPath.Aggregate(41, (h, d) => h * 59 + (d != null ? d.GetHashCode() : 0));
                if (this.PastDueAccounts != null)
                    hashCode = hashCode * 59 + this.PastDueAccounts.Aggregate(41, (h, d) => h * 59 + (d != null ? d.GetHashCode() : 0));
                return hashCode;
            }
        }
    }
}
