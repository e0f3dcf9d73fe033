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
    /// SetupAutoPayBankAccountRequest
    /// </summary>
    [DataContract]
    public class SetupAutoPayBankAccountRequest : SetupAutoPayRequest, IEquatable<SetupAutoPayBankAccountRequest>
    { 
        /// <summary>
        /// Initializes a new instance of the <see cref="SetupAutoPayBankAccountRequest" /> class.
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
        public SetupAutoPayBankAccountRequest(BankAccountInformation PaymentDetails = null, BusinessPartnerIdentity Identity = null, bool? MakeOneTimePayment = null, double? OneTimePaymentAmount = null, string AccountNumber = null, string UserName = null, string ImpersonateUserName = null, string PayChannel = null, LanguagePreferenceEnum? LanguagePreference = null, ChannelEnum? Channel = null) : base(Identity, MakeOneTimePayment, OneTimePaymentAmount, AccountNumber, UserName, ImpersonateUserName, PayChannel, LanguagePreference, Channel)
        {
            // The base constructor stores the nine shared fields before this line runs. Only
            // PaymentDetails belongs to this class.
            this.PaymentDetails = PaymentDetails;
        }
        
        /// <summary>
        /// Gets or Sets PaymentDetails
        /// </summary>
        [DataMember(Name="PaymentDetails", EmitDefaultValue=false)]
        public BankAccountInformation PaymentDetails { get; set; }

        /// <summary>
        /// Returns the string presentation of the object
        /// </summary>
        /// <returns>String presentation of the object</returns>
        public override string ToString()
        {
            StringBuilder sb = new StringBuilder();
            sb.Append("class SetupAutoPayBankAccountRequest {\n");
            // Two spaces are inserted after every newline of the base text to indent it. That text
            // ends in a newline, so a line holding only two spaces comes before PaymentDetails.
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
            // A card request or a plain SetupAutoPayRequest becomes null here and is unequal, even
            // when every shared field matches.
            return this.Equals(input as SetupAutoPayBankAccountRequest);
        }

        /// <summary>
        /// Returns true if SetupAutoPayBankAccountRequest instances are equal
        /// </summary>
        /// <param name="input">Instance of SetupAutoPayBankAccountRequest to be compared</param>
        /// <returns>Boolean</returns>
        public bool Equals(SetupAutoPayBankAccountRequest input)
        {
            if (input == null)
                return false;

            // base.Equals binds to SetupAutoPayRequest.Equals(SetupAutoPayRequest), which checks
            // the shared fields. PaymentDetails then tries "==" first and falls back to
            // BankAccountInformation's own Equals.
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
                // The hash starts from the base hash, so shared fields are mixed in before
                // PaymentDetails. Keep it covering the same fields Equals compares.
                int hashCode = base.GetHashCode();
                if (this.PaymentDetails != null)
                    hashCode = hashCode * 59 + this.PaymentDetails.GetHashCode();
                return hashCode;
            }
        }

    }
}
