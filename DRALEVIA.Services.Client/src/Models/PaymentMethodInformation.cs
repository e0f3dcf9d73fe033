using System;
using System.ComponentModel.DataAnnotations;
using JsonSubTypes;
using Newtonsoft.Json;
using Newtonsoft.Json.Converters;
using System.Runtime.Serialization;
using System.Text;
using System.IO;

namespace DRALEVIA.Services.Client.Models
{
    /// <summary>
    /// Base abstracted class, shouldnt be instiantiated directly uses the attribute JSONSubtype library to map sub-classes.
    /// </summary>
    [DataContract]
    [JsonConverter(typeof(JsonSubtypes), "PaymentType")]
    [JsonSubtypes.KnownSubType(typeof(CardInformation), "CardInformation")]
    [JsonSubtypes.KnownSubType(typeof(BankAccountInformation), "BankAccountInformation")]
    [JsonSubtypes.KnownSubType(typeof(StoredPaymentMethodInformation), "StoredPaymentMethodInformation")]
    public class PaymentMethodInformation :  IEquatable<PaymentMethodInformation>
    {
        /// <summary>
        /// Defines Tender
        /// </summary>
        [JsonConverter(typeof(StringEnumConverter))]
        
        public enum TenderEnum
        {
            // Other names callers use (no EnumMember of their own). Where each stands decides which
            // name Newtonsoft writes for a value: placed so it writes the EnumMember text.
            CheckingSavings = Bank,
            CreditCard = Credit,

            /// <summary>
            /// Enum None for "None"
            /// </summary>
            [EnumMember(Value = "None")]
            None = 0,
            
            /// <summary>
            /// Enum Debit for "Debit"
            /// </summary>
            [EnumMember(Value = "Debit")]
            Debit = 1,
            
            /// <summary>
            /// Enum Mastercard for "Mastercard"
            /// </summary>
            [EnumMember(Value = "Mastercard")]
            Mastercard = 2,
            
            /// <summary>
            /// Enum Visa for "Visa"
            /// </summary>
            [EnumMember(Value = "Visa")]
            Visa = 3,
            
            /// <summary>
            /// Enum Bank for "Bank"
            /// </summary>
            [EnumMember(Value = "Bank")]
            Bank = 4,
            
            /// <summary>
            /// Enum Credit for "Credit"
            /// </summary>
            [EnumMember(Value = "Credit")]
            Credit = 5,
            
            /// <summary>
            /// Enum Phone for "Phone"
            /// </summary>
            [EnumMember(Value = "Phone")]
            Phone = 6,
            _4 = Bank,
            _5 = Credit
        }

        /// <summary>
        /// Gets or Sets Tender
        /// </summary>
        [DataMember(Name="Tender", EmitDefaultValue=false)]
        public TenderEnum? Tender { get; set; }
        /// <summary>
        /// Defines PaymentType
        /// </summary>
        [JsonConverter(typeof(StringEnumConverter))]
        
        public enum PaymentTypeEnum
        {
            // Other names callers use (no EnumMember of their own). Where each stands decides which
            // name Newtonsoft writes for a value: placed so it writes the EnumMember text.
            CC = Card,
            CreditCard = Card,
            BA = Bank,

            /// <summary>
            /// Enum Card for "Card"
            /// </summary>
            [EnumMember(Value = "Card")]
            Card = 0,
            
            /// <summary>
            /// Enum Bank for "Bank"
            /// </summary>
            [EnumMember(Value = "Bank")]
            Bank = 1,
            
            /// <summary>
            /// Enum Wallet for "Wallet"
            /// </summary>
            [EnumMember(Value = "Wallet")]
            Wallet = 2,
            _0 = Card,
            BankAccount = Bank,
            AccountNumber = Bank,
            _1 = Bank,
            DIGITALWALLET = Wallet
        }

        /// <summary>
        /// Gets or Sets PaymentType
        /// </summary>
        [DataMember(Name="PaymentType", EmitDefaultValue=false)]
        public PaymentTypeEnum? PaymentType { get; set; }
        /// <summary>
        /// Initializes a new instance of the <see cref="PaymentMethodInformation" /> class.
        /// </summary>
        [JsonConstructorAttribute]
        protected PaymentMethodInformation() { }
        /// <summary>
        /// Initializes a new instance of the <see cref="PaymentMethodInformation" /> class.
        /// </summary>
        /// <param name="Tender">Tender.</param>
        /// <param name="ProfileId">ProfileId.</param>
        /// <param name="PaymentType">PaymentType (required).</param>
        /// <param name="HoldersName">HoldersName.</param>
        /// <param name="Nickname">Nickname.</param>
        /// <param name="Description">Description.</param>
        /// <param name="AccountId">AccountId.</param>
        /// <param name="DisplayAccountNumber">DisplayAccountNumber.</param>
        public PaymentMethodInformation(TenderEnum? Tender = null, string ProfileId = null, PaymentTypeEnum? PaymentType = null, string HoldersName = null, string Nickname = null, string Description = null, string AccountId = null, string DisplayAccountNumber = null) 
        {
            // to ensure "PaymentType" is required (not null)
            if (PaymentType == null)
            {
                // Thrown before any property is set, so no partly built instance is returned. The
                // check lives only in this constructor. The protected parameterless constructor,
                // marked as the JSON constructor, sets nothing, so an instance built through it
                // can carry a null PaymentType.
                throw new InvalidDataException("PaymentType is a required property for PaymentMethodInformation and cannot be null");
            }
            else
            {
                // PaymentType is the only required value; Tender and the strings below may stay
                // null.
                this.PaymentType = PaymentType;
            }
            this.Tender = Tender;
            this.ProfileId = ProfileId;
            this.HoldersName = HoldersName;
            this.Nickname = Nickname;
            this.Description = Description;
            this.AccountId = AccountId;
            this.DisplayAccountNumber = DisplayAccountNumber;
        }
        
        /// <summary>
        /// Gets or Sets ProfileId
        /// </summary>
        [DataMember(Name="ProfileId", EmitDefaultValue=false)]
        public string ProfileId { get; set; }

        /// <summary>
        /// Gets or Sets HoldersName
        /// </summary>
        [DataMember(Name="HoldersName", EmitDefaultValue=false)]
        public string HoldersName { get; set; }

        /// <summary>
        /// Gets or Sets Nickname
        /// </summary>
        [DataMember(Name="Nickname", EmitDefaultValue=false)]
        public string Nickname { get; set; }

        /// <summary>
        /// Gets or Sets Description
        /// </summary>
        [DataMember(Name="Description", EmitDefaultValue=false)]
        public string Description { get; set; }

        /// <summary>
        /// Gets or Sets AccountId
        /// </summary>
        [DataMember(Name="AccountId", EmitDefaultValue=false)]
        public string AccountId { get; set; }

        /// <summary>
        /// Gets or Sets DisplayAccountNumber
        /// </summary>
        [DataMember(Name="DisplayAccountNumber", EmitDefaultValue=false)]
        public string DisplayAccountNumber { get; set; }

        /// <summary>
        /// Gets IsBank
        /// </summary>
        public bool IsBank{
            get{
                // This is a lifted comparison on a nullable enum. A null PaymentType gives false
                // rather than throwing, and Wallet gives false for both IsBank and IsCard. Neither
                // flag has a DataMember attribute, so under the DataContract opt-in neither is
                // written to JSON.
                return this.PaymentType == PaymentTypeEnum.Bank;
            }
        }

        /// <summary>
        /// Gets IsCard
        /// </summary>
        public bool IsCard{
            get{
                // As with IsBank, this is false for a null PaymentType and for Bank or Wallet.
                return this.PaymentType == PaymentTypeEnum.Card;
            }
        }
        
        /// <summary>
        /// Returns the string presentation of the object
        /// </summary>
        /// <returns>String presentation of the object</returns>
        public override string ToString()
        {
          // The text lists only the fields declared in this class, in declaration order, and a
          // null shows as an empty value.
          var sb = new StringBuilder();
          sb.Append("class PaymentMethodInformation {\n");
          sb.Append("  Tender: ").Append(Tender).Append("\n");
          sb.Append("  ProfileId: ").Append(ProfileId).Append("\n");
          sb.Append("  PaymentType: ").Append(PaymentType).Append("\n");
          sb.Append("  HoldersName: ").Append(HoldersName).Append("\n");
          sb.Append("  Nickname: ").Append(Nickname).Append("\n");
          sb.Append("  Description: ").Append(Description).Append("\n");
          sb.Append("  AccountId: ").Append(AccountId).Append("\n");
          sb.Append("  DisplayAccountNumber: ").Append(DisplayAccountNumber).Append("\n");
          sb.Append("}\n");
          return sb.ToString();
        }
  
        /// <summary>
        /// Returns the JSON string presentation of the object
        /// </summary>
        /// <returns>JSON string presentation of the object</returns>
        public virtual string ToJson()
        {
          // Virtual, so a subtype can override its JSON text. Because Tender is nullable, a Tender
          // of None (0) is still written; only null is left out.
          return JsonConvert.SerializeObject(this, Formatting.Indented);
        }

        /// <summary>
        /// Returns true if objects are equal
        /// </summary>
        /// <param name="input">Object to be compared</param>
        /// <returns>Boolean</returns>
        public override bool Equals(object input)
        {
            // Any object that is not a PaymentMethodInformation, including null, compares unequal.
            // A subtype instance is accepted here and compared on the base fields only.
            return Equals(input as PaymentMethodInformation);
        }

        /// <summary>
        /// Returns true if PaymentMethodInformation instances are equal
        /// </summary>
        /// <param name="input">Instance of PaymentMethodInformation to be compared</param>
        /// <returns>Boolean</returns>
        public bool Equals(PaymentMethodInformation input)
        {
            if (input == null)
                return false;

            // All eight fields declared in this class must match, and strings compare ordinally
            // and case-sensitively. Fields a subtype adds play no part unless the subtype supplies
            // its own equality.
            return 
                (
                    Tender == input.Tender ||
                    (Tender != null && Tender.Equals(input.Tender))
                ) && 
                (
                    ProfileId == input.ProfileId ||
                    (ProfileId != null && ProfileId.Equals(input.ProfileId))
                ) && 
                (
                    PaymentType == input.PaymentType ||
                    (PaymentType != null && PaymentType.Equals(input.PaymentType))
                ) && 
                (
                    HoldersName == input.HoldersName ||
                    (HoldersName != null && HoldersName.Equals(input.HoldersName))
                ) && 
                (
                    Nickname == input.Nickname ||
                    (Nickname != null && Nickname.Equals(input.Nickname))
                ) && 
                (
                    Description == input.Description ||
                    (Description != null && Description.Equals(input.Description))
                ) && 
                (
                    AccountId == input.AccountId ||
                    (AccountId != null && AccountId.Equals(input.AccountId))
                ) && 
                (
                    DisplayAccountNumber == input.DisplayAccountNumber ||
                    (DisplayAccountNumber != null && DisplayAccountNumber.Equals(input.DisplayAccountNumber))
                );
        }

        /// <summary>
        /// Gets the hash code
        /// </summary>
        /// <returns>Hash code</returns>
        public override int GetHashCode()
        {
          // Uses the same 41/59 scheme as the other models. Example: with only Tender and
          // PaymentType set, the result is (41 * 59 + Tender hash) * 59 + PaymentType hash =
          // 142721 + 59 * Tender hash + PaymentType hash. Fields are folded in declaration order.
          // Reordering them changes the values but not their agreement with Equals.
          unchecked // Overflow is fine, just wrap
          {
                int hashCode = 41;
                if (Tender != null)
                    hashCode = hashCode * 59 + Tender.GetHashCode();
                if (ProfileId != null)
                    hashCode = hashCode * 59 + ProfileId.GetHashCode();
                if (PaymentType != null)
                    hashCode = hashCode * 59 + PaymentType.GetHashCode();
                if (HoldersName != null)
                    hashCode = hashCode * 59 + HoldersName.GetHashCode();
                if (Nickname != null)
                    hashCode = hashCode * 59 + Nickname.GetHashCode();
                if (Description != null)
                    hashCode = hashCode * 59 + Description.GetHashCode();
                if (AccountId != null)
                    hashCode = hashCode * 59 + AccountId.GetHashCode();
                if (DisplayAccountNumber != null)
                    hashCode = hashCode * 59 + DisplayAccountNumber.GetHashCode();
                return hashCode;
            }
        }

    }
}
