using System;
using System.Linq;
using System.Text;
using System.Runtime.Serialization;
using Newtonsoft.Json;
using Newtonsoft.Json.Converters;

namespace DRALEVIA.Services.Client.Models {
  /// <summary>
  /// Service Contract Result
  /// </summary>
  [DataContract]
    public class ServiceContractResult :  IEquatable<ServiceContractResult>
    {
        /// <summary>
        /// Status of Service Contract Request
        /// </summary>
        /// <value>Status of Service Contract Request</value>
        [JsonConverter(typeof(Newtonsoft.Json.Converters.StringEnumConverter))]
        public enum StatusEnum
        {
            /// <summary>
            /// Enum Success for "Success"
            /// </summary>
            [EnumMember(Value = "Success")]
            Success = 0,
            /// <summary>
            /// Enum ActiveContractExists for "ActiveContractExists"
            /// </summary>
            [EnumMember(Value = "ActiveContractExists")]
            ActiveContractExists = 1,
            /// <summary>
            /// Enum AlreadyExists for "AlreadyExists"
            /// </summary>
            [EnumMember(Value = "AlreadyExists")]
            AlreadyExists = 2,
            /// <summary>
            /// Enum FraudAlert for "FraudAlert"
            /// </summary>
            [EnumMember(Value = "FraudAlert")]
            FraudAlert = 3,
            /// <summary>
            /// Enum EsiContractHold for "EsiContractHold"
            /// </summary>
            [EnumMember(Value = "EsiContractHold")]
            EsiContractHold = 4,
            /// <summary>
            /// Enum EsiFutureMoveInContract for "EsiFutureMoveInContract"
            /// </summary>
            [EnumMember(Value = "EsiFutureMoveInContract")]
            EsiFutureMoveInContract = 5,
            /// <summary>
            /// Enum PendingActivity for "PendingActivity"
            /// </summary>
            [EnumMember(Value = "PendingActivity")]
            PendingActivity = 6,
            /// <summary>
            /// Enum PendingHoldOrMoveIn for "PendingHoldOrMoveIn"
            /// </summary>
            [EnumMember(Value = "PendingHoldOrMoveIn")]
            PendingHoldOrMoveIn = 7,
            /// <summary>
            /// Enum DenialOfService for "DenialOfService"
            /// </summary>
            [EnumMember(Value = "DenialOfService")]
            DenialOfService = 8,
            /// <summary>
            /// Enum MovingInOwnPremise for "MovingInOwnPremise"
            /// </summary>
            [EnumMember(Value = "MovingInOwnPremise")]
            MovingInOwnPremise = 9,
            /// <summary>
            /// Enum PodError for "PodError"
            /// </summary>
            [EnumMember(Value = "PodError")]
            PodError = 10,
            /// <summary>
            /// Enum ContractWithPendingMoveOut for "ContractWithPendingMoveOut"
            /// </summary>
            [EnumMember(Value = "ContractWithPendingMoveOut")]
            ContractWithPendingMoveOut = 11,
            /// <summary>
            /// Enum FailedUnknownError for "FailedUnknownError"
            /// </summary>
            [EnumMember(Value = "FailedUnknownError")]
            FailedUnknownError = 12,
            /// <summary>
            /// Enum SsnBelongsToDeceased for "SsnBelongsToDeceased"
            /// </summary>
            [EnumMember(Value = "SsnBelongsToDeceased")]
            SsnBelongsToDeceased = 13,
            /// <summary>
            /// Enum SsnBelongsToMinor for "SsnBelongsToMinor"
            /// </summary>
            [EnumMember(Value = "SsnBelongsToMinor")]
            SsnBelongsToMinor = 14,
            /// <summary>
            /// Enum NoCreditScoreHit for "NoCreditScoreHit"
            /// </summary>
            [EnumMember(Value = "NoCreditScoreHit")]
            NoCreditScoreHit = 15,
            /// <summary>
            /// Enum SelectedDateInMoveOutEvalPeriod for "SelectedDateInMoveOutEvalPeriod"
            /// </summary>
            [EnumMember(Value = "SelectedDateInMoveOutEvalPeriod")]
            SelectedDateInMoveOutEvalPeriod = 16,
            /// <summary>
            /// Enum PostMoveInDateDifference for "PostMoveInDateDifference"
            /// </summary>
            [EnumMember(Value = "PostMoveInDateDifference")]
            PostMoveInDateDifference = 17,
            /// <summary>
            /// Enum ForceOutFailed for "ForceOutFailed"
            /// </summary>
            [EnumMember(Value = "ForceOutFailed")]
            ForceOutFailed = 18,
            /// <summary>
            /// Enum FraudDetected for "FraudDetected"
            /// </summary>
            [EnumMember(Value = "FraudDetected")]
            FraudDetected = 19,
            /// <summary>
            /// Enum SwapFailed for "SwapFailed"
            /// </summary>
            [EnumMember(Value = "SwapFailed")]
            SwapFailed = 20        }

        /// <summary>
        /// Status of Service Contract Request
        /// </summary>
        /// <value>Status of Service Contract Request</value>
        [DataMember(Name="Status", EmitDefaultValue=false)]
        public StatusEnum? Status { get; set; }
        /// <summary>
        /// Initializes a new instance of the <see cref="ServiceContractResult" /> class.
        /// </summary>
        /// <param name="Status">Status of Service Contract Request.</param>
        /// <param name="ConfirmationNumber">Confirmation number to use as reference for the service contract in future. Most likely will be the System Generated CA Number.</param>
        /// <param name="SecurityDeposit">Flag to indicate if security deposit is needed.</param>
        /// <param name="IsPendingWarning">Status of IsPendingWarning.</param>
        public ServiceContractResult(StatusEnum? Status = default(StatusEnum?), string ConfirmationNumber = null, double? SecurityDeposit = null, bool? IsPendingWarning = default(bool?))
        {
            // SecurityDeposit is a nullable double. EmitDefaultValue=false drops only the default,
            // which for a nullable is null, so a deposit of 0 is still written out.
            this.SecurityDeposit = SecurityDeposit;
            // Status is nullable, so Success, whose numeric value is 0, is still serialized and
            // only a missing status is left out. The JSON carries the EnumMember text, not the
            // number.
            this.Status = Status;
            this.ConfirmationNumber = ConfirmationNumber;
            // IsPendingWarning follows the same rule: false is sent and null is omitted, so the
            // JSON can show true, false or no value.
            this.IsPendingWarning = IsPendingWarning;
        }
        
        /// <summary>
        /// Confirmation number to use as reference for the service contract in future. Most likely will be the System Generated CA Number
        /// </summary>
        /// <value>Confirmation number to use as reference for the service contract in future. Most likely will be the System Generated CA Number</value>
        [DataMember(Name="ConfirmationNumber", EmitDefaultValue=false)]
        public string ConfirmationNumber { get; set; }
        /// <summary>
        /// Flag to indicate if security deposit is needed.
        /// </summary>
        /// <value>Flag to indicate if security deposit is needed.</value>
        [DataMember(Name="SecurityDeposit", EmitDefaultValue=false)]
        public double? SecurityDeposit { get; set; }
        /// <summary>
        /// Gets or Sets IsPendingWarning
        /// </summary>
        [DataMember(Name="IsPendingWarning", EmitDefaultValue=false)]
        public bool? IsPendingWarning { get; set; }
        /// <summary>
        /// Returns the string presentation of the object
        /// </summary>
        /// <returns>String presentation of the object</returns>
        public override string ToString()  {
            var sb = new StringBuilder();
            sb.Append("class ServiceContractResult {\n");
            // Append prints the C# enum name, which here matches each EnumMember text. A null
            // status, deposit or flag appends nothing.
            sb.Append("  Status: ").Append(Status).Append("\n");
            sb.Append("  ConfirmationNumber: ").Append(ConfirmationNumber).Append("\n");
            sb.Append("  SecurityDeposit: ").Append(SecurityDeposit).Append("\n");
            sb.Append("  IsPendingWarning: ").Append(IsPendingWarning).Append("\n");
            sb.Append("}\n");
            return sb.ToString();
        }
  
        /// <summary>
        /// Returns the JSON string presentation of the object
        /// </summary>
        /// <returns>JSON string presentation of the object</returns>
        public string ToJson() {
            // StringEnumConverter on the enum writes Status as text, for example
            // "ActiveContractExists" rather than 1.
            return Newtonsoft.Json.JsonConvert.SerializeObject(this, Newtonsoft.Json.Formatting.Indented);
        }

        /// <summary>
        /// Returns true if objects are equal
        /// </summary>
        /// <param name="obj">Object to be compared</param>
        /// <returns>Boolean</returns>
        public override bool Equals(object obj) {
            return this.Equals(obj as ServiceContractResult);
        }

        /// <summary>
        /// Returns true if ServiceContractResult instances are equal
        /// </summary>
        /// <param name="other">Instance of ServiceContractResult to be compared</param>
        /// <returns>Boolean</returns>
        public bool Equals(ServiceContractResult other) {
            if (other == null)
                return false;

            // Status, deposit and flag compare by value. A NaN deposit fails the == test but
            // matches through Nullable<double>.Equals, so two NaN deposits count as equal. 0.0 and
            // -0.0 are equal under ==.
            return 
                (
                    this.Status == other.Status ||
                    this.Status != null &&
                    this.Status.Equals(other.Status)
                ) && 
                (
                    this.ConfirmationNumber == other.ConfirmationNumber ||
                    this.ConfirmationNumber != null &&
                    this.ConfirmationNumber.Equals(other.ConfirmationNumber)
                ) && 
                (
                    this.SecurityDeposit == other.SecurityDeposit ||
                    this.SecurityDeposit != null &&
                    this.SecurityDeposit.Equals(other.SecurityDeposit)
                ) && 
                (
                    this.IsPendingWarning == other.IsPendingWarning ||
                    this.IsPendingWarning != null &&
                    this.IsPendingWarning.Equals(other.IsPendingWarning)
                );
        }

        /// <summary>
        /// Gets the hash code
        /// </summary>
        /// <returns>Hash code</returns>
        public override int GetHashCode() {
            unchecked // Overflow is fine, just wrap
            {
                // With all fields null the hash is 41. Status Success alone gives 41 * 59 + 0 =
                // 2419, since an int-backed enum hashes to its value, and Status AlreadyExists
                // alone gives 2421.
                int hash = 41;
                    if (this.Status != null)
                    hash = hash * 59 + this.Status.GetHashCode();
                    if (this.ConfirmationNumber != null)
                    hash = hash * 59 + this.ConfirmationNumber.GetHashCode();
                    if (this.SecurityDeposit != null)
                    hash = hash * 59 + this.SecurityDeposit.GetHashCode();
                    if (this.IsPendingWarning != null)
                    hash = hash * 59 + this.IsPendingWarning.GetHashCode();
                return hash;
            }
        }
    }

}
