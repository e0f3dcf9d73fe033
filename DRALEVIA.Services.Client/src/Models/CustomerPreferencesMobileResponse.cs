/*
 * Carries one set of customer preference values between the client and a service as a serializable
 * model: alert flags, an alert amount, a usage percentage, a report flag, a payment-due range and
 * a language. Every member is nullable and stays null unless the constructor is given a value, and
 * null members are left out of the JSON. Equals compares member by member, and GetHashCode mixes
 * the same members, so two instances that compare equal also hash alike and work as dictionary
 * keys or set entries. ToString and ToJson give a readable dump and an indented JSON text of the
 * current values.
 */
using System;
using System.Linq;
using System.Text;
using System.Runtime.Serialization;
using Newtonsoft.Json;
using Newtonsoft.Json.Converters;
using System.ComponentModel.DataAnnotations;

namespace DRALEVIA.Services.Client.Models
{
    /// <summary>
    /// With DataContract on the class, Newtonsoft serializes only the members marked DataMember and
    /// writes each under the Name given there. EmitDefaultValue=false drops a member whose value is
    /// null, but a bool? set to false is still written, because the default of bool? is null, not
    /// false.
    /// </summary>
    [DataContract]
        public class CustomerPreferencesMobileResponse :  IEquatable<CustomerPreferencesMobileResponse>
    { 
        /// <summary>
        /// Initializes a new instance of the <see cref="CustomerPreferencesMobileResponse" /> class.
        /// </summary>
        /// <param name="Success">Success.</param>
        /// <param name="BudgetAlert">BudgetAlert.</param>
        /// <param name="BudgetAlertAmount">BudgetAlertAmount.</param>
        /// <param name="UsageAlert">UsageAlert.</param>
        /// <param name="UsageAlertPercent">UsageAlertPercent.</param>
        /// <param name="EurReport">EurReport.</param>
        /// <param name="PaymentDueAlert">PaymentDueAlert.</param>
        /// <param name="PaymentDueAlertRange">PaymentDueAlertRange.</param>
        /// <param name="Language">Language.</param>
        public CustomerPreferencesMobileResponse(bool? Success = default(bool?), bool? BudgetAlert = default(bool?), string BudgetAlertAmount = default(string), bool? UsageAlert = default(bool?), string UsageAlertPercent = default(string), bool? EurReport = default(bool?), bool? PaymentDueAlert = default(bool?), string PaymentDueAlertRange = default(string), string Language = default(string))
        {
            // Each parameter defaults to null, so calling the constructor with no arguments yields
            // an instance whose members are all null, and ToJson then writes an empty object. The
            // string members (amount, percent, range, language) are stored exactly as given, with
            // no parsing or checks.
            this.Success = Success;
            this.BudgetAlert = BudgetAlert;
            this.BudgetAlertAmount = BudgetAlertAmount;
            this.UsageAlert = UsageAlert;
            this.UsageAlertPercent = UsageAlertPercent;
            this.EurReport = EurReport;
            this.PaymentDueAlert = PaymentDueAlert;
            this.PaymentDueAlertRange = PaymentDueAlertRange;
            this.Language = Language;
        }
        
        /// <summary>
        /// Gets or Sets Success
        /// </summary>
        [DataMember(Name="Success", EmitDefaultValue=false)]
        public bool? Success { get; set; }

        /// <summary>
        /// Gets or Sets BudgetAlert
        /// </summary>
        [DataMember(Name="BudgetAlert", EmitDefaultValue=false)]
        public bool? BudgetAlert { get; set; }

        /// <summary>
        /// Gets or Sets BudgetAlertAmount
        /// </summary>
        [DataMember(Name="BudgetAlertAmount", EmitDefaultValue=false)]
        public string BudgetAlertAmount { get; set; }

        /// <summary>
        /// Gets or Sets UsageAlert
        /// </summary>
        [DataMember(Name="UsageAlert", EmitDefaultValue=false)]
        public bool? UsageAlert { get; set; }

        /// <summary>
        /// Gets or Sets UsageAlertPercent
        /// </summary>
        [DataMember(Name="UsageAlertPercent", EmitDefaultValue=false)]
        public string UsageAlertPercent { get; set; }

        /// <summary>
        /// Gets or Sets EurReport
        /// </summary>
        [DataMember(Name="EurReport", EmitDefaultValue=false)]
        public bool? EurReport { get; set; }

        /// <summary>
        /// Gets or Sets PaymentDueAlert
        /// </summary>
        [DataMember(Name="PaymentDueAlert", EmitDefaultValue=false)]
        public bool? PaymentDueAlert { get; set; }

        /// <summary>
        /// Gets or Sets PaymentDueAlertRange
        /// </summary>
        [DataMember(Name="PaymentDueAlertRange", EmitDefaultValue=false)]
        public string PaymentDueAlertRange { get; set; }

        /// <summary>
        /// Gets or Sets Language
        /// </summary>
        [DataMember(Name="Language", EmitDefaultValue=false)]
        public string Language { get; set; }

        /// <summary>
        /// Returns the string presentation of the object
        /// </summary>
        /// <returns>String presentation of the object</returns>
        public override string ToString()
        {
            // A null member prints as nothing after its label, so a null string and an empty
            // string look the same in this output; a bool? with a value prints as True or False.
            var sb = new StringBuilder();
            sb.Append("class CustomerPreferencesMobileResponse {\n");
            sb.Append("  Success: ").Append(Success).Append("\n");
            sb.Append("  BudgetAlert: ").Append(BudgetAlert).Append("\n");
            sb.Append("  BudgetAlertAmount: ").Append(BudgetAlertAmount).Append("\n");
            sb.Append("  UsageAlert: ").Append(UsageAlert).Append("\n");
            sb.Append("  UsageAlertPercent: ").Append(UsageAlertPercent).Append("\n");
            sb.Append("  EurReport: ").Append(EurReport).Append("\n");
            sb.Append("  PaymentDueAlert: ").Append(PaymentDueAlert).Append("\n");
            sb.Append("  PaymentDueAlertRange: ").Append(PaymentDueAlertRange).Append("\n");
            sb.Append("  Language: ").Append(Language).Append("\n");
            sb.Append("}\n");
            return sb.ToString();
        }
  
        /// <summary>
        /// Returns the JSON string presentation of the object
        /// </summary>
        /// <returns>JSON string presentation of the object</returns>
        public string ToJson()
        {
            // Uses the DataMember names and skips null members, so an instance with only Success =
            // true serializes to an object holding just that one property.
            return JsonConvert.SerializeObject(this, Formatting.Indented);
        }

        /// <summary>
        /// Returns true if objects are equal
        /// </summary>
        /// <param name="input">Object to be compared</param>
        /// <returns>Boolean</returns>
        public override bool Equals(object input)
        {
            // The as cast turns null or any object of another type into null, which the typed
            // overload then answers with false.
            return this.Equals(input as CustomerPreferencesMobileResponse);
        }

        /// <summary>
        /// Returns true if CustomerPreferencesMobileResponse instances are equal
        /// </summary>
        /// <param name="input">Instance of CustomerPreferencesMobileResponse to be compared</param>
        /// <returns>Boolean</returns>
        public bool Equals(CustomerPreferencesMobileResponse input)
        {
            // A null argument is never equal, which keeps x.Equals(null) false even when every
            // member of this instance is null.
            if (input == null)
                return false;

            // Each member matches when both sides are null or both hold equal values, and every
            // member must match for the result to be true. Strings compare ordinally and
            // case-sensitively, so "en" and "EN" differ, and a null on one side only makes the
            // whole result false.
            return 
                (
                    this.Success == input.Success ||
                    (this.Success != null &&
                    this.Success.Equals(input.Success))
                ) && 
                (
                    this.BudgetAlert == input.BudgetAlert ||
                    (this.BudgetAlert != null &&
                    this.BudgetAlert.Equals(input.BudgetAlert))
                ) && 
                (
                    this.BudgetAlertAmount == input.BudgetAlertAmount ||
                    (this.BudgetAlertAmount != null &&
                    this.BudgetAlertAmount.Equals(input.BudgetAlertAmount))
                ) && 
                (
                    this.UsageAlert == input.UsageAlert ||
                    (this.UsageAlert != null &&
                    this.UsageAlert.Equals(input.UsageAlert))
                ) && 
                (
                    this.UsageAlertPercent == input.UsageAlertPercent ||
                    (this.UsageAlertPercent != null &&
                    this.UsageAlertPercent.Equals(input.UsageAlertPercent))
                ) && 
                (
                    this.EurReport == input.EurReport ||
                    (this.EurReport != null &&
                    this.EurReport.Equals(input.EurReport))
                ) && 
                (
                    this.PaymentDueAlert == input.PaymentDueAlert ||
                    (this.PaymentDueAlert != null &&
                    this.PaymentDueAlert.Equals(input.PaymentDueAlert))
                ) && 
                (
                    this.PaymentDueAlertRange == input.PaymentDueAlertRange ||
                    (this.PaymentDueAlertRange != null &&
                    this.PaymentDueAlertRange.Equals(input.PaymentDueAlertRange))
                ) && 
                (
                    this.Language == input.Language ||
                    (this.Language != null &&
                    this.Language.Equals(input.Language))
                );
        }

        /// <summary>
        /// Gets the hash code
        /// </summary>
        /// <returns>Hash code</returns>
        public override int GetHashCode()
        {
            // Starting from 41, each non-null member multiplies the running value by 59 and adds
            // its own hash, wrapping on overflow instead of throwing. With every member null the
            // result is 41; with only Success = true it is 41 * 59 + 1 = 2420, since true hashes
            // to 1. Null members are skipped rather than mixed in as zero, and equal instances
            // still hash alike because Equals treats null the same way.
            unchecked // Overflow is fine, just wrap
            {
                int hashCode = 41;
                if (this.Success != null)
                    hashCode = hashCode * 59 + this.Success.GetHashCode();
                if (this.BudgetAlert != null)
                    hashCode = hashCode * 59 + this.BudgetAlert.GetHashCode();
                if (this.BudgetAlertAmount != null)
                    hashCode = hashCode * 59 + this.BudgetAlertAmount.GetHashCode();
                if (this.UsageAlert != null)
                    hashCode = hashCode * 59 + this.UsageAlert.GetHashCode();
                if (this.UsageAlertPercent != null)
                    hashCode = hashCode * 59 + this.UsageAlertPercent.GetHashCode();
                if (this.EurReport != null)
                    hashCode = hashCode * 59 + this.EurReport.GetHashCode();
                if (this.PaymentDueAlert != null)
                    hashCode = hashCode * 59 + this.PaymentDueAlert.GetHashCode();
                if (this.PaymentDueAlertRange != null)
                    hashCode = hashCode * 59 + this.PaymentDueAlertRange.GetHashCode();
                if (this.Language != null)
                    hashCode = hashCode * 59 + this.Language.GetHashCode();
                return hashCode;
            }
        }
    }
}
