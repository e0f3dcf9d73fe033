using System.Runtime.Serialization;

namespace DRALEVIA.Services.Client.Models
{
    /// <summary>
    /// Changes the holder, nickname or routing number of a saved bank account.
    /// </summary>
    [DataContract]
    public class UpdateBankProfileRequest
    {
        /// <summary>
        /// Gets or Sets ProfileId
        /// </summary>
        [DataMember(Name="ProfileId", EmitDefaultValue=false)]
        public string ProfileId { get; set; }

        /// <summary>
        /// Gets or Sets BPNumber
        /// </summary>
        [DataMember(Name="BPNumber", EmitDefaultValue=false)]
        public string BPNumber { get; set; }

        /// <summary>
        /// Gets or Sets AccountHolderName
        /// </summary>
        [DataMember(Name="AccountHolderName", EmitDefaultValue=false)]
        public string AccountHolderName { get; set; }

        /// <summary>
        /// Gets or Sets PaymentMethodNickName
        /// </summary>
        [DataMember(Name="PaymentMethodNickName", EmitDefaultValue=false)]
        public string PaymentMethodNickName { get; set; }

        /// <summary>
        /// Gets or Sets RoutingNumber
        /// </summary>
        [DataMember(Name="RoutingNumber", EmitDefaultValue=false)]
        public string RoutingNumber { get; set; }
    }
}
