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
    /// SetupAutoPayCreditCardRequest
    /// </summary>
    [DataContract]
    public class SetupAutoPayCreditCardRequest : SetupAutoPayRequest, IEquatable<SetupAutoPayCreditCardRequest>
    { 
        /// <summary>
        /// Initializes a new instance of the <see cref="SetupAutoPayCreditCardRequest" /> class.
        /// </summary>
        /// <param name="PaymentDetails">PaymentDetails.</param>
        /// <param name="Identity">Identity.</param>
        /// <param name="MakeOneTimePayment">MakeOneTimePayment.</param>
        /// <param name="OneTimePaymentAmount">OneTimePaymentAmount.</param>
        /// <param name="AccountNumber">AccountNumber.</param>
        /// <param name="UserName">UserName.</param>
        /// <param name="ImpersonateUserName">ImpersonateUserName.</param>
        /// <param name="PayChannel">PayChannel.</param>
        /// <param name="LanguagePreference">LanguagePreference.</param>
        /// <param name="Channel">Channel.</param>
        public SetupAutoPayCreditCardRequest(CardInformation PaymentDetails = null, BusinessPartnerIdentity Identity = null, bool? MakeOneTimePayment = null, double? OneTimePaymentAmount = null, string AccountNumber = null, string UserName = null, string ImpersonateUserName = null, string PayChannel = null, LanguagePreferenceEnum? LanguagePreference = null, ChannelEnum? Channel = null) : base(Identity, MakeOneTimePayment, OneTimePaymentAmount, AccountNumber, UserName, ImpersonateUserName, PayChannel, LanguagePreference, Channel)
        {
            // The shared fields are already set by the base constructor. Only the card details are
            // stored here.
            this.PaymentDetails = PaymentDetails;
        }
        
        /// <summary>
        /// Gets or Sets PaymentDetails
        /// </summary>
        [DataMember(Name="PaymentDetails", EmitDefaultValue=false)]
        public CardInformation PaymentDetails { get; set; }

        /// <summary>
        /// Returns the string presentation of the object
        /// </summary>
        /// <returns>String presentation of the object</returns>
        public override string ToString()
        {
            StringBuilder sb = new StringBuilder();
            sb.Append("class SetupAutoPayCreditCardRequest {\n");
            // The base block is nested by indenting each line after a newline. Its final newline
            // leaves a line of two spaces before PaymentDetails.
            sb.Append("  ").Append(base.ToString().Replace("\n", "\n  ")).Append("\n");
            sb.Append("  PaymentDetails: ").Append(PaymentDetails).Append("\n");
            sb.Append("}\n");
            return sb.ToString();
        }
  
        /// <summary>
        /// Returns the JSON string presentation of the object
        /// </summary>
        /// <returns>JSON string presentation of the object</returns>
        public override string ToJson()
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
            // A bank-account request, or a plain SetupAutoPayRequest, becomes null through "as"
            // and is never equal to this.
            return this.Equals(input as SetupAutoPayCreditCardRequest);
        }

        /// <summary>
        /// Returns true if SetupAutoPayCreditCardRequest instances are equal
        /// </summary>
        /// <param name="input">Instance of SetupAutoPayCreditCardRequest to be compared</param>
        /// <returns>Boolean</returns>
        public bool Equals(SetupAutoPayCreditCardRequest input)
        {
            if (input == null)
                return false;

            // The shared fields are compared first through the base typed overload.
            // CardInformation is then matched by reference or by its own Equals.
            return base.Equals(input) && 
                (
                    this.PaymentDetails == input.PaymentDetails ||
                    (this.PaymentDetails != null &&
                    this.PaymentDetails.Equals(input.PaymentDetails))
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
                // The hash builds on the base hash and adds PaymentDetails last. It must cover the
                // same fields as Equals so equal requests hash alike.
                int hashCode = base.GetHashCode();
                if (this.PaymentDetails != null)
                    hashCode = hashCode * 59 + this.PaymentDetails.GetHashCode();
                return hashCode;
            }
        }

    }
}
