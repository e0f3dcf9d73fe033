using System;
using System.Linq;
using System.Text;
using System.Collections.Generic;
using System.Runtime.Serialization;
using Newtonsoft.Json;
using Newtonsoft.Json.Converters;
using System.ComponentModel.DataAnnotations;
using FileParameter = DRALEVIA.Services.Client.Client.FileParameter;
using OpenAPIDateConverter = DRALEVIA.Services.Client.Client.OpenAPIDateConverter;

namespace DRALEVIA.Services.Client.Models
{
    /// <summary>
    /// Consumption details for each agent
    /// </summary>
    [DataContract]
    public class DSM3ConsumptionResult :  IEquatable<DSM3ConsumptionResult>
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="DSM3ConsumptionResult" /> class.
        /// </summary>
        /// <param name="HomeAttributes">Home Attributes.</param>
        /// <param name="HomeComparisons">Home Comparisons.</param>
        /// <param name="BillDisaggregations">Bill Disaggregations.</param>
        public DSM3ConsumptionResult(HomeAttributes HomeAttributes = default(HomeAttributes), List<HomeComparisonResult> HomeComparisons = default(List<HomeComparisonResult>), List<BillDisaggregation> BillDisaggregations = default(List<BillDisaggregation>))
        {
            // Arguments are stored as given, with no checks. The lists are kept by reference, so
            // later changes made through the caller's list show up here and in Equals.
            this.HomeAttributes = HomeAttributes;
            this.HomeComparisons = HomeComparisons;
            this.BillDisaggregations = BillDisaggregations;
        }
        
        /// <summary>
        /// Gets or Sets HomeAttributes
        /// </summary>
        [DataMember(Name="HomeAttributes", EmitDefaultValue=false)]
        public HomeAttributes HomeAttributes { get; set; }

        /// <summary>
        /// Gets or Sets HomeComparisons
        /// </summary>
        [DataMember(Name="HomeComparisons", EmitDefaultValue=false)]
        public List<HomeComparisonResult> HomeComparisons { get; set; }

        /// <summary>
        /// Gets or Sets BillDisaggregations
        /// </summary>
        [DataMember(Name="BillDisaggregations", EmitDefaultValue=false)]
        public List<BillDisaggregation> BillDisaggregations { get; set; }

        /// <summary>
        /// Returns the string presentation of the object
        /// </summary>
        /// <returns>String presentation of the object</returns>
        public override string ToString()
        {
            var sb = new StringBuilder();
            sb.Append("class DSM3ConsumptionResult {\n");
            // A null member prints as an empty value after its label. The two lists print as their
            // type name, not their elements.
            sb.Append("  HomeAttributes: ").Append(HomeAttributes).Append("\n");
            sb.Append("  HomeComparisons: ").Append(HomeComparisons).Append("\n");
            sb.Append("  BillDisaggregations: ").Append(BillDisaggregations).Append("\n");
            sb.Append("}\n");
            return sb.ToString();
        }
  
        /// <summary>
        /// Returns the JSON string presentation of the object
        /// </summary>
        /// <returns>JSON string presentation of the object</returns>
        public string ToJson()
        {
            // Members left null are omitted from the JSON because each one is marked
            // EmitDefaultValue=false.
            return Newtonsoft.Json.JsonConvert.SerializeObject(this, Newtonsoft.Json.Formatting.Indented);
        }

        /// <summary>
        /// Returns true if objects are equal
        /// </summary>
        /// <param name="input">Object to be compared</param>
        /// <returns>Boolean</returns>
        public override bool Equals(object input)
        {
            // For null or any other type the cast yields null, and the typed overload answers that
            // with false.
            return this.Equals(input as DSM3ConsumptionResult);
        }

        /// <summary>
        /// Returns true if DSM3ConsumptionResult instances are equal
        /// </summary>
        /// <param name="input">Instance of DSM3ConsumptionResult to be compared</param>
        /// <returns>Boolean</returns>
        public bool Equals(DSM3ConsumptionResult input)
        {
            if (input == null)
                return false;

            // Each list matches when both are null, when both are the same instance, or when they
            // hold equal elements in the same order. A null list never matches an empty one.
            return 
                (
                    this.HomeAttributes == input.HomeAttributes ||
                    (this.HomeAttributes != null &&
                    this.HomeAttributes.Equals(input.HomeAttributes))
                ) && 
                (
                    this.HomeComparisons == input.HomeComparisons ||
                    this.HomeComparisons != null &&
                    input.HomeComparisons != null &&
                    this.HomeComparisons.SequenceEqual(input.HomeComparisons)
                ) && 
                (
                    this.BillDisaggregations == input.BillDisaggregations ||
                    this.BillDisaggregations != null &&
                    input.BillDisaggregations != null &&
                    this.BillDisaggregations.SequenceEqual(input.BillDisaggregations)
                );
        }

        /// <summary>
        /// Gets the hash code
        /// </summary>
        /// <returns>Hash code</returns>
        public override int GetHashCode()
        {
            // The multiply-and-add below wraps on overflow instead of throwing, even in a checked
            // build.
            unchecked // Overflow is fine, just wrap
            {
                // Null members are skipped. With every member null the result is 41, and with only
                // HomeAttributes set it is 41 * 59 + its hash, which is 2419 plus that hash.
                int hashCode = 41;
                if (this.HomeAttributes != null)
                    hashCode = hashCode * 59 + this.HomeAttributes.GetHashCode();
                if (this.HomeComparisons != null)
                    hashCode = hashCode * 59 + this.HomeComparisons.Aggregate(41, (h, d) => h * 59 + (d != null ? d.GetHashCode() : 0));
                if (this.BillDisaggregations != null)
                    hashCode = hashCode * 59 + this.BillDisaggregations.Aggregate(41, (h, d) => h * 59 + (d != null ? d.GetHashCode() : 0));
                return hashCode;
            }
        }

    }

}
