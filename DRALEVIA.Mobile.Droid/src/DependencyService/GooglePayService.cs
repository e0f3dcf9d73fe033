/*
 * Talks to Google Pay on Android for a payment screen. IsGooglePayAvailable asks a payments client
 * whether the device can pay with the card setup described by GetPaymentAvailableJson.
 * ProcessGooglePayPayment first sends the gateway settings, contract account and amount through
 * MessagingCenter. It then opens the Google Pay sheet for the full request built by
 * GetPaymentJson. That method returns nothing, because the outcome comes back to the current
 * activity under LOAD_PAYMENT_DATA_REQUEST_CODE. Both public methods read the environment from
 * Settings.GPayEnvironment in the same way, and each builds its own payments client.
 */
using Android.Gms.Common.Apis;
using Android.Gms.Wallet;
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using DRALEVIA.Mobile.Core.Common;
using DRALEVIA.Mobile.Models;
using Android.Gms.Extensions;
using static Android.Gms.Wallet.WalletClass;
using Xamarin.Essentials;
using Android.Gms.Common;
using Xamarin.Forms;
using Android.App;

namespace DRALEVIA.Mobile.Droid.DependencyService
{
    public class GooglePayService : IGooglePayService
    {
        /// <summary>
        /// This is the application context, not an activity, and it is only used to create payments
        /// clients. The activity that hosts the payment sheet is taken from Xamarin.Essentials when
        /// the payment starts.
        /// </summary>
        private readonly Android.Content.Context _context = global::Android.App.Application.Context;

        /// <summary>
        /// AutoResolveHelper delivers the payment result to the current activity's OnActivityResult
        /// tagged with this code, so whatever reads that result must check for the same value.
        /// </summary>
        internal const int LOAD_PAYMENT_DATA_REQUEST_CODE = 991;

        public async Task<bool> IsGooglePayAvailable()
        {
            int environment;
            // A numeric setting such as "3" is passed straight to the wallet options. An empty or
            // non-numeric value falls back to the test environment, so a missing setting never
            // reaches the production environment.
            if (!int.TryParse(Settings.GPayEnvironment, out environment))
            {
                environment = (int)Android.Gms.Wallet.WalletConstants.EnvironmentTest;
            }
            var walletOptions = new WalletClass.WalletOptions.Builder().SetEnvironment(environment).Build();
            var paymentsClient = WalletClass.GetPaymentsClient(_context, walletOptions);

            var request =
                IsReadyToPayRequest.FromJson(GetPaymentAvailableJson());

            // The readiness answer comes back from the Play Services task as a Java object and is
            // unboxed to bool here.
            var available = (bool)await paymentsClient.IsReadyToPay(request);

            return available;
        }

        public void ProcessGooglePayPayment(string amount, string ContractAccount)
        {
            // Dictionary.Add throws on a duplicate key, but the six keys here are distinct
            // literals. Subscribers must listen for sender type Dictionary<string,string> and
            // message "Settings".
            var startMsg = new Dictionary<string, string>();
            startMsg.Add("ServiceUrl", Settings.ChaseServiceUrl);
            startMsg.Add("MerchantID", Settings.ChaseMerchantId);
            startMsg.Add("OrbitalConnectionUsername", Settings.OrbitalUsername);
            startMsg.Add("OrbitalConnectionPassword", Settings.OrbitalPassword);
            startMsg.Add("ContractAccount", ContractAccount);
            startMsg.Add("Amount", amount);
            MessagingCenter.Send(startMsg, "Settings");           

            // The amount is placed unchanged inside the JSON quotes of totalPrice, so it must
            // already be a plain decimal string. For example, "12.50" gives "totalPrice": "12.50".
            var requestNew = Android.Gms.Wallet.PaymentDataRequest.FromJson(GetPaymentJson(amount));

            int environment;
            if (!int.TryParse(Settings.GPayEnvironment, out environment))
            {
                environment = (int)Android.Gms.Wallet.WalletConstants.EnvironmentTest;
            }
            var walletOptions = new WalletClass.WalletOptions.Builder().SetEnvironment(environment).Build();

            // ResolveTask launches the payment sheet on the current activity and returns at once.
            // Success, cancellation or error arrive later through the activity result.
            AutoResolveHelper.ResolveTask(WalletClass.GetPaymentsClient(_context, walletOptions).LoadPaymentData(requestNew), Xamarin.Essentials.Platform.CurrentActivity, LOAD_PAYMENT_DATA_REQUEST_CODE);

        }

        private string GetPaymentAvailableJson()
        {
            // This is an interpolated verbatim string: doubled braces become literal JSON braces,
            // doubled quotes become quotes, and only the gateway merchant id is substituted.
            return $@"
            {{
                ""apiVersion"": 2,
                ""apiVersionMinor"": 0,
                ""allowedPaymentMethods"": [
                    {{
                        ""type"": ""CARD"",
                        ""parameters"": {{
                            ""allowedAuthMethods"": [
                                ""PAN_ONLY"",
                                ""CRYPTOGRAM_3DS""
                            ],
                            ""allowedCardNetworks"": [""AMEX"", ""DISCOVER"", ""MASTERCARD"", ""VISA""],
                            ""assuranceDetailsRequired"": true
                        }},
                        ""tokenizationSpecification"": {{
                            ""type"": ""PAYMENT_GATEWAY"",
                            ""parameters"": {{
                                ""gateway"": ""chase"",
                                ""gatewayMerchantId"": ""{Settings.ChaseMerchantId}""
                            }}
                        }}
                    }}
                ],
                ""shippingAddressRequired"": false,
                ""shippingAddressParameters"": {{
                    ""phoneNumberRequired"": true
                }}

            }}";
        }

        private string GetPaymentJson(string amount)
        {
            // It uses the same card and gateway block as the readiness request, and adds
            // merchantInfo and a final USD transactionInfo carrying the given amount.
            return $@"
            {{
                ""apiVersion"": 2,
                ""apiVersionMinor"": 0,
                ""merchantInfo"": {{
                    ""merchantName"": ""Dralevia Energy"",
                    ""merchantId"": ""{Settings.GooglePayMerchantId}""
                }},
                ""allowedPaymentMethods"": [
                    {{
                        ""type"": ""CARD"",
                        ""parameters"": {{
                            ""allowedAuthMethods"": [
                                ""PAN_ONLY"",
                                ""CRYPTOGRAM_3DS""
                            ],
                            ""allowedCardNetworks"": [""AMEX"", ""DISCOVER"", ""MASTERCARD"", ""VISA""],
                            ""assuranceDetailsRequired"": true
                        }},
                        ""tokenizationSpecification"": {{
                            ""type"": ""PAYMENT_GATEWAY"",
                            ""parameters"": {{
                                ""gateway"": ""chase"",
                                ""gatewayMerchantId"": ""{Settings.ChaseMerchantId}""
                            }}
                        }}
                    }}
                ],
                ""shippingAddressRequired"": false,
                ""shippingAddressParameters"": {{
                    ""phoneNumberRequired"": true
                }},
                ""transactionInfo"": {{
                    ""totalPriceStatus"": ""FINAL"",
                    ""totalPrice"": ""{amount}"",
                    ""totalPriceLabel"": ""Total"",
                    ""countryCode"": ""US"",
                    ""currencyCode"": ""USD"",
                    ""checkoutOption"": ""COMPLETE_IMMEDIATE_PURCHASE""
                }}
            }}
            ";
        }
    }
}
