using System;
using System.Linq;
using System.Text;
using System.Runtime.Serialization;
using Newtonsoft.Json;
using Newtonsoft.Json.Converters;

namespace DRALEVIA.Services.Client.Models {
  /// <summary>
  /// Revision item
  /// </summary>
  [DataContract]
    public class RevisionItem :  IEquatable<RevisionItem>
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="RevisionItem" /> class.
        /// </summary>
        /// <param name="ItemId">Reference ID of item being saved.</param>
        /// <param name="Revision">Revision number of item being saved.</param>
        public RevisionItem(string ItemId = null, string Revision = null)
        {
            // Both values may stay null. A null field is left out of the JSON because its member
            // sets EmitDefaultValue to false.
            this.ItemId = ItemId;
            this.Revision = Revision;
        }
        
        /// <summary>
        /// Reference ID of item being saved
        /// </summary>
        /// <value>Reference ID of item being saved</value>
        [DataMember(Name="ItemId", EmitDefaultValue=false)]
        public string ItemId { get; set; }
        /// <summary>
        /// Revision number of item being saved
        /// </summary>
        /// <value>Revision number of item being saved</value>
        [DataMember(Name="Revision", EmitDefaultValue=false)]
        public string Revision { get; set; }
        /// <summary>
        /// Returns the string presentation of the object
        /// </summary>
        /// <returns>String presentation of the object</returns>
        public override string ToString()  {
            var sb = new StringBuilder();
            sb.Append("class RevisionItem {\n");
            sb.Append("  ItemId: ").Append(ItemId).Append("\n");
            sb.Append("  Revision: ").Append(Revision).Append("\n");
            sb.Append("}\n");
            return sb.ToString();
        }
  
        /// <summary>
        /// Returns the JSON string presentation of the object
        /// </summary>
        /// <returns>JSON string presentation of the object</returns>
        public string ToJson() {
            return Newtonsoft.Json.JsonConvert.SerializeObject(this, Newtonsoft.Json.Formatting.Indented);
        }

        /// <summary>
        /// Returns true if objects are equal
        /// </summary>
        /// <param name="obj">Object to be compared</param>
        /// <returns>Boolean</returns>
        public override bool Equals(object obj) {
            return this.Equals(obj as RevisionItem);
        }

        /// <summary>
        /// Returns true if RevisionItem instances are equal
        /// </summary>
        /// <param name="other">Instance of RevisionItem to be compared</param>
        /// <returns>Boolean</returns>
        public bool Equals(RevisionItem other) {
            if (other == null)
                return false;

            // Both fields must match by ordinal, case-sensitive string comparison, and two nulls
            // count as equal. Revision is text, so "2" and "02" are different revisions.
            return 
                (
                    this.ItemId == other.ItemId ||
                    this.ItemId != null &&
                    this.ItemId.Equals(other.ItemId)
                ) && 
                (
                    this.Revision == other.Revision ||
                    this.Revision != null &&
                    this.Revision.Equals(other.Revision)
                );
        }

        /// <summary>
        /// Gets the hash code
        /// </summary>
        /// <returns>Hash code</returns>
        public override int GetHashCode() {
            unchecked // Overflow is fine, just wrap
            {
                // Null fields are skipped rather than mixed in. ItemId "x" with Revision null and
                // ItemId null with Revision "x" both hash to 41 * 59 + "x".GetHashCode(), while
                // Equals still tells them apart. The hash follows mutable properties, so change
                // neither while the item sits in a hash-based set.
                int hash = 41;
                    if (this.ItemId != null)
                    hash = hash * 59 + this.ItemId.GetHashCode();
                    if (this.Revision != null)
                    hash = hash * 59 + this.Revision.GetHashCode();
                return hash;
            }
        }
    }

}
