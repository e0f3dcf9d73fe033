using System;
using System.Collections.Generic;
using System.Globalization;
using System.Net.Http;
using System.Text;
using System.Threading.Tasks;
using DRALEVIA.Mobile.Core.Common;
using DRALEVIA.Mobile.Core.Models;
using DRALEVIA.Services.Client.Api;
using DRALEVIA.Services.Client.Models;
using Newtonsoft.Json;
using Xamarin.Forms;
using ChaseResponse = DRALEVIA.Core.Models.ChaseResponse;

namespace DRALEVIA.Mobile.Core.DataServices
{
    /// <summary>
    /// A Google Pay payment, completed here whichever platform shows the wallet's sheet. The platform's
    /// IGooglePayService sends the "Settings" message (Chase service, merchant, Orbital user and password,
    /// contract account, amount) before it opens the sheet; its result handler hands the wallet's token to
    /// Complete. The token goes to the Chase service in a GoogleChasePaymentRequest, and a payment the
    /// ChaseResponse approves is recorded with the retailer.
    /// </summary>
    public static class GooglePayPayment
    {
        private static readonly object subscriber = new object();
        private static readonly HttpClient http = new HttpClient();
        private static Dictionary<string, string> settings;
        private static TaskCompletionSource<string> walletToken = new TaskCompletionSource<string>();

        static GooglePayPayment()
        {
            MessagingCenter.Subscribe<Dictionary<string, string>>(subscriber, "Settings", values => settings = values);
        }

        /// <summary>
        /// The platform's result handler: the wallet's token, or null when the sheet returned none. Only the
        /// first result of a payment counts.
        /// </summary>
        public static void Complete(string token) => walletToken.TrySetResult(token);

        /// <summary>
        /// Opens the wallet's sheet for the amount and pays with the token it returns. Null when the sheet
        /// returned no token; a failed result (no confirmation) when Chase refuses it or the retailer does not
        /// record the payment.
        /// </summary>
        public static async Task<PaymentResultInfo> Pay(IGooglePayService wallet, IPaymentApi paymentApi, string amount, string contractAccount)
        {
            walletToken = new TaskCompletionSource<string>();
            wallet.ProcessGooglePayPayment(amount, contractAccount);
            var token = await walletToken.Task;
            if (token == null)
            {
                return null;
            }
            var result = new PaymentResultInfo { Amount = double.Parse(settings["Amount"], CultureInfo.InvariantCulture), Account = settings["ContractAccount"], PaymentDate = DateTime.Today, CardTitle = "Google Pay" };
            try
            {
                var payment = new GoogleChasePaymentRequest("4.3", "AC", null,
                    new Order { OrderID = settings["ContractAccount"], Amount = settings["Amount"], IndustryType = "EC" }, new Merchant { Bin = "000001", TerminalID = "001" },
                    new GooglePaymentInstrument { WalletType = "GooglePay", EncryptedPaymentBundle = JsonConvert.DeserializeObject<GooglePaymentToken>(token) });
                var request = new HttpRequestMessage(HttpMethod.Post, settings["ServiceUrl"]) { Content = new StringContent(JsonConvert.SerializeObject(payment), Encoding.UTF8, "application/json") };
                foreach (var header in new[] { "MerchantID", "OrbitalConnectionUsername", "OrbitalConnectionPassword" })
                {
                    request.Headers.Add(header, settings[header]);
                }
                var response = await http.SendAsync(request);
                var chase = JsonConvert.DeserializeObject<ChaseResponse>(await response.Content.ReadAsStringAsync());
                var status = chase?.Order?.Status;
                if (status?.ApprovalStatus != "1")
                {
                    result.ErrorMessage = status?.ProcStatusMessage;
                    return result;
                }
                var last4 = chase.PaymentInstrument?.Card?.LastFourDpan;
                await paymentApi.PaymentWalletPaymentAsync(new EnrollmentRequest
                {
                    Accnumb = settings["ContractAccount"],
                    Paymentamt = settings["Amount"],
                    Authcode = status.AuthorizationCode,
                    Txref = chase.Order.TxRefNum,
                    Last4 = last4,
                    MerchantId = settings["MerchantID"]
                });
                result.Confirmation = chase.Order.TxRefNum;
                result.CardTitle = "Google Pay " + last4;
            }
            catch (Exception e)
            {
                result.ErrorMessage = e.Message;
            }
            return result;
        }
    }
}
