// Stand-in for DRALEVIA.Mobile.Droid's GooglePayService, the Google Pay wallet (a device service): this machine has no wallet, so it is not
// available unless a test makes it so (Available). Asked to pay, it sends the "Settings" message as DRALEVIA.Mobile.Droid's does, and its
// sheet returns the token for the amount through the shared completion (GooglePayPayment.Complete), as MainActivity's
// result handler does for request 991. The token is the wallet card's device number (Card) with the gateway merchant and
// the amount the sheet was opened with, its signature the SHA-256 of its signed message.
using System;
using System.Collections.Generic;
using System.Security.Cryptography;
using System.Text;
using System.Text.Json;
using System.Threading.Tasks;
using DRALEVIA.Mobile.Core.Common;
using DRALEVIA.Mobile.Core.DataServices;
using DRALEVIA.Mobile.Models;
using Xamarin.Forms;

namespace DRALEVIA.Mobile.Host
{
    public class GooglePayService : IGooglePayService
    {
        /// <summary>
        /// Whether the wallet can pay. False (the default) means no wallet; a test may set it.
        /// </summary>
        public static bool Available { get; set; }

        /// <summary>
        /// The device account number of the card in the wallet.
        /// </summary>
        public static string Card { get; set; } = "4761739001010010";

        public Task<bool> IsGooglePayAvailable() => Task.FromResult(Available);

        public void ProcessGooglePayPayment(string amount, string contractAccount)
        {
            MessagingCenter.Send(new Dictionary<string, string>
            {
                { "ServiceUrl", Settings.ChaseServiceUrl },
                { "MerchantID", Settings.ChaseMerchantId },
                { "OrbitalConnectionUsername", Settings.OrbitalUsername },
                { "OrbitalConnectionPassword", Settings.OrbitalPassword },
                { "ContractAccount", contractAccount },
                { "Amount", amount }
            }, "Settings");
            var payment = JsonSerializer.SerializeToUtf8Bytes(new { gatewayMerchantId = Settings.ChaseMerchantId, amount, dpan = Card });
            var signedMessage = JsonSerializer.Serialize(new { encryptedMessage = Convert.ToBase64String(payment) });
            var token = JsonSerializer.Serialize(new
            {
                signature = Convert.ToBase64String(SHA256.HashData(Encoding.UTF8.GetBytes(signedMessage))),
                protocolVersion = "ECv2",
                signedMessage
            });
            Device.BeginInvokeOnMainThread(() => GooglePayPayment.Complete(token));
        }
    }
}
