using System;
using System.Linq;
using System.Text;
using System.ComponentModel.DataAnnotations;
using System.Runtime.Serialization;
using Newtonsoft.Json;
using Newtonsoft.Json.Converters;

namespace DRALEVIA.Services.Client.Models
{ 
    /// <summary>
    /// Home profile sent to request a consumption estimate. Every member is optional. The enum
    /// members are nullable: null omits the field from the JSON, while NotAnswered is a real value
    /// sent as the string "NotAnswered". EmitDefaultValue=false compares against the nullable
    /// default, which is null. So members whose numeric value is 0, such as Electricity,
    /// LessThanFive or None, are still written. Each enum travels as its EnumMember string through
    /// StringEnumConverter, never as its number. IOS is sent as "iOS". Renaming a C# enum member
    /// leaves the wire value alone, but editing an EnumMember Value changes what is sent. The
    /// numbers only matter inside the process, for example in GetHashCode. LanguagePreferenceEnum
    /// and ChannelEnum here are separate types from the same-named enums in
    /// GetKypEligibilityRequest. Their strings match, but values must be converted rather than
    /// assigned between the two.
    /// </summary>
    [DataContract]
    public class GetDsmConsumptionRequest :  IEquatable<GetDsmConsumptionRequest>
    { 
        /// <summary>
        /// Defines HeatingType
        /// </summary>
        [JsonConverter(typeof(StringEnumConverter))]
        public enum HeatingTypeEnum
        {
            /// <summary>
            /// Enum Electricity for value: Electricity
            /// </summary>
            [EnumMember(Value = "Electricity")]
            Electricity = 0,

            /// <summary>
            /// Enum Gas for value: Gas
            /// </summary>
            [EnumMember(Value = "Gas")]
            Gas = 1,

            /// <summary>
            /// Enum FuelOil for value: FuelOil
            /// </summary>
            [EnumMember(Value = "FuelOil")]
            FuelOil = 2,

            /// <summary>
            /// Enum NotAnswered for value: NotAnswered
            /// </summary>
            [EnumMember(Value = "NotAnswered")]
            NotAnswered = 3
        }

        /// <summary>
        /// Defines HouseAge
        /// </summary>
        [JsonConverter(typeof(StringEnumConverter))]
        public enum HouseAgeEnum
        {
            /// <summary>
            /// Enum LessThanFive for value: LessThanFive
            /// </summary>
            [EnumMember(Value = "LessThanFive")]
            LessThanFive = 0,

            /// <summary>
            /// Enum FiveToFifteen for value: FiveToFifteen
            /// </summary>
            [EnumMember(Value = "FiveToFifteen")]
            FiveToFifteen = 1,

            /// <summary>
            /// Enum FifteenToThirty for value: FifteenToThirty
            /// </summary>
            [EnumMember(Value = "FifteenToThirty")]
            FifteenToThirty = 2,

            /// <summary>
            /// Enum MoreThanThirty for value: MoreThanThirty
            /// </summary>
            [EnumMember(Value = "MoreThanThirty")]
            MoreThanThirty = 3,

            /// <summary>
            /// Enum NotAnswered for value: NotAnswered
            /// </summary>
            [EnumMember(Value = "NotAnswered")]
            NotAnswered = 4
        }

        /// <summary>
        /// Defines HouseSquareFootage
        /// </summary>
        [JsonConverter(typeof(StringEnumConverter))]
        public enum HouseSquareFootageEnum
        {
            /// <summary>
            /// Enum LessThanOneThousand for value: LessThanOneThousand
            /// </summary>
            [EnumMember(Value = "LessThanOneThousand")]
            LessThanOneThousand = 0,

            /// <summary>
            /// Enum OneThousandToTwoThousand for value: OneThousandToTwoThousand
            /// </summary>
            [EnumMember(Value = "OneThousandToTwoThousand")]
            OneThousandToTwoThousand = 1,

            /// <summary>
            /// Enum TwoThousandToThreeThousand for value: TwoThousandToThreeThousand
            /// </summary>
            [EnumMember(Value = "TwoThousandToThreeThousand")]
            TwoThousandToThreeThousand = 2,

            /// <summary>
            /// Enum MoreThanThreeThousand for value: MoreThanThreeThousand
            /// </summary>
            [EnumMember(Value = "MoreThanThreeThousand")]
            MoreThanThreeThousand = 3,

            /// <summary>
            /// Enum NotAnswered for value: NotAnswered
            /// </summary>
            [EnumMember(Value = "NotAnswered")]
            NotAnswered = 4
        }

        /// <summary>
        /// Defines HouseType
        /// </summary>
        [JsonConverter(typeof(StringEnumConverter))]
        public enum HouseTypeEnum
        {
            /// <summary>
            /// Enum Single for value: Single
            /// </summary>
            [EnumMember(Value = "Single")]
            Single = 0,

            /// <summary>
            /// Enum Mobile for value: Mobile
            /// </summary>
            [EnumMember(Value = "Mobile")]
            Mobile = 1,

            /// <summary>
            /// Enum Condominium for value: Condominium
            /// </summary>
            [EnumMember(Value = "Condominium")]
            Condominium = 2,

            /// <summary>
            /// Enum Townhouse for value: Townhouse
            /// </summary>
            [EnumMember(Value = "Townhouse")]
            Townhouse = 3,

            /// <summary>
            /// Enum Duplex for value: Duplex
            /// </summary>
            [EnumMember(Value = "Duplex")]
            Duplex = 4,

            /// <summary>
            /// Enum Apartment for value: Apartment
            /// </summary>
            [EnumMember(Value = "Apartment")]
            Apartment = 5,

            /// <summary>
            /// Enum NotAnswered for value: NotAnswered
            /// </summary>
            [EnumMember(Value = "NotAnswered")]
            NotAnswered = 6
        }

        /// <summary>
        /// Defines HvacAge
        /// </summary>
        [JsonConverter(typeof(StringEnumConverter))]
        public enum HvacAgeEnum
        {
            /// <summary>
            /// Enum LessThanFive for value: LessThanFive
            /// </summary>
            [EnumMember(Value = "LessThanFive")]
            LessThanFive = 0,

            /// <summary>
            /// Enum FiveToFifteen for value: FiveToFifteen
            /// </summary>
            [EnumMember(Value = "FiveToFifteen")]
            FiveToFifteen = 1,

            /// <summary>
            /// Enum MoreThanFifteen for value: MoreThanFifteen
            /// </summary>
            [EnumMember(Value = "MoreThanFifteen")]
            MoreThanFifteen = 2,

            /// <summary>
            /// Enum NotAnswered for value: NotAnswered
            /// </summary>
            [EnumMember(Value = "NotAnswered")]
            NotAnswered = 3
        }

        /// <summary>
        /// Defines PersonCount
        /// </summary>
        [JsonConverter(typeof(StringEnumConverter))]
        public enum PersonCountEnum
        {
            /// <summary>
            /// Enum None for value: None
            /// </summary>
            [EnumMember(Value = "None")]
            None = 0,

            /// <summary>
            /// Enum One for value: One
            /// </summary>
            [EnumMember(Value = "One")]
            One = 1,

            /// <summary>
            /// Enum Two for value: Two
            /// </summary>
            [EnumMember(Value = "Two")]
            Two = 2,

            /// <summary>
            /// Enum Three for value: Three
            /// </summary>
            [EnumMember(Value = "Three")]
            Three = 3,

            /// <summary>
            /// Enum Four for value: Four
            /// </summary>
            [EnumMember(Value = "Four")]
            Four = 4,

            /// <summary>
            /// Enum FiveOrMore for value: FiveOrMore
            /// </summary>
            [EnumMember(Value = "FiveOrMore")]
            FiveOrMore = 5,

            /// <summary>
            /// Enum NotAnswered for value: NotAnswered
            /// </summary>
            [EnumMember(Value = "NotAnswered")]
            NotAnswered = 6
        }

        /// <summary>
        /// Defines RefridgeratorCount
        /// </summary>
        [JsonConverter(typeof(StringEnumConverter))]
        public enum RefridgeratorCountEnum
        {
            /// <summary>
            /// Enum None for value: None
            /// </summary>
            [EnumMember(Value = "None")]
            None = 0,

            /// <summary>
            /// Enum One for value: One
            /// </summary>
            [EnumMember(Value = "One")]
            One = 1,

            /// <summary>
            /// Enum Two for value: Two
            /// </summary>
            [EnumMember(Value = "Two")]
            Two = 2,

            /// <summary>
            /// Enum Three for value: Three
            /// </summary>
            [EnumMember(Value = "Three")]
            Three = 3,

            /// <summary>
            /// Enum Four for value: Four
            /// </summary>
            [EnumMember(Value = "Four")]
            Four = 4,

            /// <summary>
            /// Enum FiveOrMore for value: FiveOrMore
            /// </summary>
            [EnumMember(Value = "FiveOrMore")]
            FiveOrMore = 5,

            /// <summary>
            /// Enum NotAnswered for value: NotAnswered
            /// </summary>
            [EnumMember(Value = "NotAnswered")]
            NotAnswered = 6
        }

        /// <summary>
        /// Defines PoolCount
        /// </summary>
        [JsonConverter(typeof(StringEnumConverter))]
        public enum PoolCountEnum
        {
            /// <summary>
            /// Enum None for value: None
            /// </summary>
            [EnumMember(Value = "None")]
            None = 0,

            /// <summary>
            /// Enum One for value: One
            /// </summary>
            [EnumMember(Value = "One")]
            One = 1,

            /// <summary>
            /// Enum Two for value: Two
            /// </summary>
            [EnumMember(Value = "Two")]
            Two = 2,

            /// <summary>
            /// Enum NotAnswered for value: NotAnswered
            /// </summary>
            [EnumMember(Value = "NotAnswered")]
            NotAnswered = 3
        }

        /// <summary>
        /// Defines LanguagePreference
        /// </summary>
        [JsonConverter(typeof(StringEnumConverter))]
        public enum LanguagePreferenceEnum
        {
            /// <summary>
            /// Enum English for value: English
            /// </summary>
            [EnumMember(Value = "English")]
            English = 0,

            /// <summary>
            /// Enum Spanish for value: Spanish
            /// </summary>
            [EnumMember(Value = "Spanish")]
            Spanish = 1,

            /// <summary>
            /// Enum Any for value: Any
            /// </summary>
            [EnumMember(Value = "Any")]
            Any = 2
        }

        /// <summary>
        /// Defines Channel
        /// </summary>
        [JsonConverter(typeof(StringEnumConverter))]
        public enum ChannelEnum
        {
            /// <summary>
            /// Enum Web for value: Web
            /// </summary>
            [EnumMember(Value = "Web")]
            Web = 0,

            /// <summary>
            /// Enum MobileWeb for value: MobileWeb
            /// </summary>
            [EnumMember(Value = "MobileWeb")]
            MobileWeb = 1,

            /// <summary>
            /// Enum IOS for value: iOS
            /// </summary>
            [EnumMember(Value = "iOS")]
            IOS = 2,

            /// <summary>
            /// Enum Android for value: Android
            /// </summary>
            [EnumMember(Value = "Android")]
            Android = 3,

            /// <summary>
            /// Enum Vendor for value: Vendor
            /// </summary>
            [EnumMember(Value = "Vendor")]
            Vendor = 4,

            /// <summary>
            /// Enum Other for value: Other
            /// </summary>
            [EnumMember(Value = "Other")]
            Other = 5
        }

        /// <summary>
        /// Gets or Sets HeatingType
        /// </summary>
        [DataMember(Name="HeatingType", EmitDefaultValue=false)]
        public HeatingTypeEnum? HeatingType { get; set; }

        /// <summary>
        /// Gets or Sets HouseAge
        /// </summary>
        [DataMember(Name="HouseAge", EmitDefaultValue=false)]
        public HouseAgeEnum? HouseAge { get; set; }

        /// <summary>
        /// Gets or Sets HouseSquareFootage
        /// </summary>
        [DataMember(Name="HouseSquareFootage", EmitDefaultValue=false)]
        public HouseSquareFootageEnum? HouseSquareFootage { get; set; }

        /// <summary>
        /// Gets or Sets HouseType
        /// </summary>
        [DataMember(Name="HouseType", EmitDefaultValue=false)]
        public HouseTypeEnum? HouseType { get; set; }

        /// <summary>
        /// Gets or Sets HvacAge
        /// </summary>
        [DataMember(Name="HvacAge", EmitDefaultValue=false)]
        public HvacAgeEnum? HvacAge { get; set; }

        /// <summary>
        /// Gets or Sets PersonCount
        /// </summary>
        [DataMember(Name="PersonCount", EmitDefaultValue=false)]
        public PersonCountEnum? PersonCount { get; set; }

        /// <summary>
        /// Gets or Sets RefridgeratorCount
        /// </summary>
        [DataMember(Name="RefridgeratorCount", EmitDefaultValue=false)]
        public RefridgeratorCountEnum? RefridgeratorCount { get; set; }

        /// <summary>
        /// Gets or Sets PoolCount
        /// </summary>
        [DataMember(Name="PoolCount", EmitDefaultValue=false)]
        public PoolCountEnum? PoolCount { get; set; }

        /// <summary>
        /// Gets or Sets LanguagePreference
        /// </summary>
        [DataMember(Name="LanguagePreference", EmitDefaultValue=false)]
        public LanguagePreferenceEnum? LanguagePreference { get; set; }

        /// <summary>
        /// Gets or Sets Channel
        /// </summary>
        [DataMember(Name="Channel", EmitDefaultValue=false)]
        public ChannelEnum? Channel { get; set; }

        /// <summary>
        /// Initializes a new instance of the <see cref="GetDsmConsumptionRequest" /> class.
        /// </summary>
        /// <param name="EsiId">EsiId.</param>
        /// <param name="AccountNumber">AccountNumber.</param>
        /// <param name="HeatingType">HeatingType.</param>
        /// <param name="HouseAge">HouseAge.</param>
        /// <param name="HouseSquareFootage">HouseSquareFootage.</param>
        /// <param name="HouseType">HouseType.</param>
        /// <param name="HvacAge">HvacAge.</param>
        /// <param name="PersonCount">PersonCount.</param>
        /// <param name="RefridgeratorCount">RefridgeratorCount.</param>
        /// <param name="PoolCount">PoolCount.</param>
        /// <param name="LanguagePreference">LanguagePreference.</param>
        /// <param name="Channel">Channel.</param>
        public GetDsmConsumptionRequest(string EsiId = null, string AccountNumber = null, HeatingTypeEnum? HeatingType = null, HouseAgeEnum? HouseAge = null, HouseSquareFootageEnum? HouseSquareFootage = null, HouseTypeEnum? HouseType = null, HvacAgeEnum? HvacAge = null, PersonCountEnum? PersonCount = null, RefridgeratorCountEnum? RefridgeratorCount = null, PoolCountEnum? PoolCount = null, LanguagePreferenceEnum? LanguagePreference = null, ChannelEnum? Channel = null)
        {
            // All twelve arguments default to null, so this also acts as a parameterless
            // constructor and any subset can be passed by name. Nothing is checked here. EsiId and
            // AccountNumber may both be null, and any combination of enums may be left unset.
            this.EsiId = EsiId;
            this.AccountNumber = AccountNumber;
            this.HeatingType = HeatingType;
            this.HouseAge = HouseAge;
            this.HouseSquareFootage = HouseSquareFootage;
            this.HouseType = HouseType;
            this.HvacAge = HvacAge;
            this.PersonCount = PersonCount;
            this.RefridgeratorCount = RefridgeratorCount;
            this.PoolCount = PoolCount;
            this.LanguagePreference = LanguagePreference;
            this.Channel = Channel;
        }
        
        /// <summary>
        /// Gets or Sets EsiId
        /// </summary>
        [DataMember(Name="EsiId", EmitDefaultValue=false)]
        public string EsiId { get; set; }

        /// <summary>
        /// Gets or Sets AccountNumber
        /// </summary>
        [DataMember(Name="AccountNumber", EmitDefaultValue=false)]
        public string AccountNumber { get; set; }
    
        /// <summary>
        /// Returns the string presentation of the object
        /// </summary>
        /// <returns>String presentation of the object</returns>
        public override string ToString()
        {
            var sb = new StringBuilder();
            sb.Append("class GetDsmConsumptionRequest {\n");
            // A null string appends nothing, so an unset EsiId prints as "  EsiId: " followed by
            // the line break.
            sb.Append("  EsiId: ").Append(EsiId).Append("\n");
            sb.Append("  AccountNumber: ").Append(AccountNumber).Append("\n");
            // A nullable enum is appended by its C# member name, not its EnumMember string.
            // Channel IOS prints "IOS" here, while ToJson writes "iOS". An unset enum prints an
            // empty value, while NotAnswered prints "NotAnswered".
            sb.Append("  HeatingType: ").Append(HeatingType).Append("\n");
            sb.Append("  HouseAge: ").Append(HouseAge).Append("\n");
            sb.Append("  HouseSquareFootage: ").Append(HouseSquareFootage).Append("\n");
            sb.Append("  HouseType: ").Append(HouseType).Append("\n");
            sb.Append("  HvacAge: ").Append(HvacAge).Append("\n");
            sb.Append("  PersonCount: ").Append(PersonCount).Append("\n");
            sb.Append("  RefridgeratorCount: ").Append(RefridgeratorCount).Append("\n");
            sb.Append("  PoolCount: ").Append(PoolCount).Append("\n");
            sb.Append("  LanguagePreference: ").Append(LanguagePreference).Append("\n");
            sb.Append("  Channel: ").Append(Channel).Append("\n");
            sb.Append("}\n");
            return sb.ToString();
        }
  
        /// <summary>
        /// Returns the JSON string presentation of the object
        /// </summary>
        /// <returns>JSON string presentation of the object</returns>
        public string ToJson()
        {
            // Indented JSON: null members are absent and enum members appear as their EnumMember
            // strings.
            return JsonConvert.SerializeObject(this, Formatting.Indented);
        }

        /// <summary>
        /// Returns true if objects are equal
        /// </summary>
        /// <param name="input">Object to be compared</param>
        /// <returns>Boolean</returns>
        public override bool Equals(object input)
        {
            // A null argument or one of another type becomes null through 'as', so the result is
            // false.
            return this.Equals(input as GetDsmConsumptionRequest);
        }

        /// <summary>
        /// Returns true if GetDsmConsumptionRequest instances are equal
        /// </summary>
        /// <param name="input">Instance of GetDsmConsumptionRequest to be compared</param>
        /// <returns>Boolean</returns>
        public bool Equals(GetDsmConsumptionRequest input)
        {
            // The class declares no == operator, so this is a reference check against null.
            if (input == null)
                return false;

            // All twelve members must match. Strings compare by value with ordinal, case-sensitive
            // rules, so "abc" and "ABC" differ. For the nullable enums, == is a lifted comparison:
            // two nulls are equal, null never equals a value, and NotAnswered does not equal null.
            return 
                (
                    this.EsiId == input.EsiId ||
                    (this.EsiId != null &&
                    this.EsiId.Equals(input.EsiId))
                ) && 
                (
                    this.AccountNumber == input.AccountNumber ||
                    (this.AccountNumber != null &&
                    this.AccountNumber.Equals(input.AccountNumber))
                ) && 
                (
                    this.HeatingType == input.HeatingType ||
                    (this.HeatingType != null &&
                    this.HeatingType.Equals(input.HeatingType))
                ) && 
                (
                    this.HouseAge == input.HouseAge ||
                    (this.HouseAge != null &&
                    this.HouseAge.Equals(input.HouseAge))
                ) && 
                (
                    this.HouseSquareFootage == input.HouseSquareFootage ||
                    (this.HouseSquareFootage != null &&
                    this.HouseSquareFootage.Equals(input.HouseSquareFootage))
                ) && 
                (
                    this.HouseType == input.HouseType ||
                    (this.HouseType != null &&
                    this.HouseType.Equals(input.HouseType))
                ) && 
                (
                    this.HvacAge == input.HvacAge ||
                    (this.HvacAge != null &&
                    this.HvacAge.Equals(input.HvacAge))
                ) && 
                (
                    this.PersonCount == input.PersonCount ||
                    (this.PersonCount != null &&
                    this.PersonCount.Equals(input.PersonCount))
                ) && 
                (
                    this.RefridgeratorCount == input.RefridgeratorCount ||
                    (this.RefridgeratorCount != null &&
                    this.RefridgeratorCount.Equals(input.RefridgeratorCount))
                ) && 
                (
                    this.PoolCount == input.PoolCount ||
                    (this.PoolCount != null &&
                    this.PoolCount.Equals(input.PoolCount))
                ) && 
                (
                    this.LanguagePreference == input.LanguagePreference ||
                    (this.LanguagePreference != null &&
                    this.LanguagePreference.Equals(input.LanguagePreference))
                ) && 
                (
                    this.Channel == input.Channel ||
                    (this.Channel != null &&
                    this.Channel.Equals(input.Channel))
                );
        }

        /// <summary>
        /// Gets the hash code
        /// </summary>
        /// <returns>Hash code</returns>
        public override int GetHashCode()
        {
            // The seed term alone reaches 41 * 59^5 = 29,311,896,259 after five non-null members,
            // well past int.MaxValue. The wrap therefore happens in normal use, and unchecked
            // keeps it from throwing even in builds with overflow checking on.
            unchecked // Overflow is fine, just wrap
            {
                // Each non-null member is folded in as hash * 59 + memberHash. An enum's hash is
                // its numeric value. With only HeatingType = Gas (1) set: 41 * 59 + 1 = 2420.
                // Adding HouseAge = FiveToFifteen (1): 2420 * 59 + 1 = 142781. Null members are
                // skipped, so a request with only PersonCount = One also hashes to 2420, and equal
                // hashes do not imply equal requests. Reordering these steps changes the resulting
                // values.
                int hashCode = 41;
                if (this.EsiId != null)
                    hashCode = hashCode * 59 + this.EsiId.GetHashCode();
                if (this.AccountNumber != null)
                    hashCode = hashCode * 59 + this.AccountNumber.GetHashCode();
                if (this.HeatingType != null)
                    hashCode = hashCode * 59 + this.HeatingType.GetHashCode();
                if (this.HouseAge != null)
                    hashCode = hashCode * 59 + this.HouseAge.GetHashCode();
                if (this.HouseSquareFootage != null)
                    hashCode = hashCode * 59 + this.HouseSquareFootage.GetHashCode();
                if (this.HouseType != null)
                    hashCode = hashCode * 59 + this.HouseType.GetHashCode();
                if (this.HvacAge != null)
                    hashCode = hashCode * 59 + this.HvacAge.GetHashCode();
                if (this.PersonCount != null)
                    hashCode = hashCode * 59 + this.PersonCount.GetHashCode();
                if (this.RefridgeratorCount != null)
                    hashCode = hashCode * 59 + this.RefridgeratorCount.GetHashCode();
                if (this.PoolCount != null)
                    hashCode = hashCode * 59 + this.PoolCount.GetHashCode();
                if (this.LanguagePreference != null)
                    hashCode = hashCode * 59 + this.LanguagePreference.GetHashCode();
                if (this.Channel != null)
                    hashCode = hashCode * 59 + this.Channel.GetHashCode();
                return hashCode;
            }
        }
    }
}
