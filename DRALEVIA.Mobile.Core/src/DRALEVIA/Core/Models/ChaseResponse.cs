/*
 * Maps a JSON payment-processing response onto plain classes through Newtonsoft.Json attributes,
 * each property bound to the exact key named in its JsonProperty. ChaseResponse is the root.
 * Merchant, card, order status, address and security-code checks, and profile data sit in nested
 * classes, and Order in turn holds a Status. Every code, identifier and timestamp is kept as a
 * string, so deserialization does no numeric or date parsing. Sections typed EmptyClass keep only
 * whether the key arrived, not its contents.
 */
using Newtonsoft.Json;


namespace DRALEVIA.Core.Models
{
    /// <summary>
    /// Newtonsoft ignores JSON members that have no matching property by default, so extra keys in
    /// a response are dropped rather than making reading fail.
    /// </summary>
    public class ChaseResponse
    {

        [JsonProperty("transType")]
        public string TransType { get; set; }

        [JsonProperty("merchant")]
        public Merchant Merchant { get; set; }

        [JsonProperty("paymentInstrument")]
        public PaymentInstrument PaymentInstrument { get; set; }

        [JsonProperty("order")]
        public Order Order { get; set; }

        /// <summary>
        /// NullValueHandling.Ignore makes the serializer omit this key when the property is null,
        /// while properties without it, such as AvsBilling, are written as null. On reading, a JSON
        /// null leaves the property null either way.
        /// </summary>
        [JsonProperty("emvInfo",NullValueHandling=NullValueHandling.Ignore)]
        public EmptyClass EmvInfo { get; set; }

        [JsonProperty("avsBilling")]
        public AvsBilling AvsBilling { get; set; }

        [JsonProperty("cardholderVerification")]
        public CardholderVerification CardholderVerification { get; set; }

        [JsonProperty("debit", NullValueHandling = NullValueHandling.Ignore)]
        public EmptyClass Debit { get; set; }

        [JsonProperty("cardTypeIndicator", NullValueHandling = NullValueHandling.Ignore)]
        public EmptyClass CardTypeIndicator { get; set; }

        [JsonProperty("earlyWarningSystem", NullValueHandling = NullValueHandling.Ignore)]
        public EmptyClass EarlyWarningSystem { get; set; }

        [JsonProperty("foreignExchange", NullValueHandling = NullValueHandling.Ignore)]
        public EmptyClass ForeignExchange { get; set; }

        [JsonProperty("realTimeAccountUpdater", NullValueHandling = NullValueHandling.Ignore)]
        public EmptyClass RealTimeAccountUpdater { get; set; }

        [JsonProperty("giftcard", NullValueHandling = NullValueHandling.Ignore)]
        public EmptyClass Giftcard { get; set; }

        /// <summary>
        /// Profile has no NullValueHandling setting, so serializing a response without a profile
        /// still emits a profile key set to null.
        /// </summary>
        [JsonProperty("profile")]
        public Profile Profile { get; set; }

        [JsonProperty("managedBilling", NullValueHandling = NullValueHandling.Ignore)]
        public EmptyClass ManagedBilling { get; set; }
    }

    public class AvsBilling
    {
        [JsonProperty("avsRespCode")]
        public string AvsRespCode { get; set; }

        [JsonProperty("hostAVSRespCode")]
        public string HostAvsRespCode { get; set; }
    }

    /// <summary>
    /// It has no members, so any JSON object read into it yields an empty instance. A property of
    /// this type is non-null only if its key was present with an object value.
    /// </summary>
    public class EmptyClass
    {
    }

    public class CardholderVerification
    {
        [JsonProperty("cvvRespCode")]
        public string CvvRespCode { get; set; }

        [JsonProperty("hostCVVRespCode")]
        public string HostCvvRespCode { get; set; }
    }

    public class Merchant
    {
        [JsonProperty("bin")]
        public string Bin { get; set; }

        [JsonProperty("merchantID")]
        public string MerchantId { get; set; }

        [JsonProperty("terminalID")]
        public string TerminalId { get; set; }
    }

    public class Order
    {
        [JsonProperty("orderID")]
        public string OrderId { get; set; }

        [JsonProperty("txRefNum")]
        public string TxRefNum { get; set; }

        [JsonProperty("txRefIdx")]
        public string TxRefIdx { get; set; }

        /// <summary>
        /// Kept as the raw string from the response with no date format enforced, so comparing or
        /// sorting needs an explicit parse.
        /// </summary>
        [JsonProperty("respDateTime")]
        public string RespDateTime { get; set; }

        /// <summary>
        /// Nested object holding the order's outcome codes, including both RespCode and
        /// HostRespCode, each as a string.
        /// </summary>
        [JsonProperty("status")]
        public Status Status { get; set; }

        [JsonProperty("tokenAssuranceLevel")]
        public string TokenAssuranceLevel { get; set; }

    }

    public class Status
    {
        [JsonProperty("procStatus")]
        public string ProcStatus { get; set; }

        [JsonProperty("procStatusMessage")]
        public string ProcStatusMessage { get; set; }

        [JsonProperty("hostRespCode")]
        public string HostRespCode { get; set; }

        [JsonProperty("respCode")]
        public string RespCode { get; set; }

        [JsonProperty("approvalStatus")]
        public string ApprovalStatus { get; set; }

        [JsonProperty("authorizationCode")]
        public string AuthorizationCode { get; set; }

        [JsonProperty("visaVbVRespCode")]
        public string VisaVbVRespCode { get; set; }

        [JsonProperty("pymtBrandAuthResponseCode")]
        public string PymtBrandAuthResponseCode { get; set; }

        [JsonProperty("pymtBrandResponseCodeCategory")]
        public string PymtBrandResponseCodeCategory { get; set; }
    }

    public class PaymentInstrument
    {
        [JsonProperty("card")]
        public Card Card { get; set; }

        /// <summary>
        /// Typed EmptyClass but without NullValueHandling.Ignore, so unlike EmvInfo it is written
        /// as null rather than omitted when unset.
        /// </summary>
        [JsonProperty("eudd")]
        public EmptyClass Eudd { get; set; }
    }

    public class Card
    {
        [JsonProperty("cardBrand")]
        public string CardBrand { get; set; }

        [JsonProperty("dpanAccountStatus")]
        public string DpanAccountStatus { get; set; }

        [JsonProperty("lastFourDPAN")]
        public string LastFourDpan { get; set; }
    }

    public class Profile
    {
        [JsonProperty("customerRefNum")]
        public string CustomerRefNum { get; set; }

        [JsonProperty("profileProcStatus")]
        public string ProfileProcStatus { get; set; }

        [JsonProperty("profileProcStatusMsg")]
        public string ProfileProcStatusMsg { get; set; }
    }
}
