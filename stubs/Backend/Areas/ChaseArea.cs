// Stand-in for the card gateway (Chase Orbital) that the app sends Google Pay tokens to, at its ChaseServiceUrl. The
// merchant signs each request with its headers MerchantID, OrbitalConnectionUsername and OrbitalConnectionPassword (the
// seed's chaseMerchants). A wallet token is authorised when it is whole (its signature is the SHA-256 of its signed
// message) and was made for this merchant and the order's amount; the answer is the gateway's response (approvalStatus
// "1" when approved). Each authorisation is kept by its reference (txRefNum) until the retailer records the payment.
using System;
using System.Linq;
using System.Security.Cryptography;
using System.Text;
using System.Text.Json;
using System.Text.Json.Nodes;
using Microsoft.AspNetCore.Builder;
using Microsoft.AspNetCore.Http;

namespace Backend.Areas
{
    public static class ChaseArea
    {
        public static void Map(WebApplication app, Store store)
        {
            app.MapPost("/chase", async (HttpRequest request) =>
            {
                var body = await PaymentSide.Body(request);
                string merchant = request.Headers["MerchantID"];
                var signedIn = store.Seed.ChaseMerchants.Any(m => m.MerchantId == merchant
                    && m.Username == request.Headers["OrbitalConnectionUsername"] && m.Password == request.Headers["OrbitalConnectionPassword"]);
                var amount = PaymentSide.Num(body, "Order", "Amount");
                var token = PaymentSide.At(body, "PaymentInstrument", "EncryptedPaymentBundle");
                var message = Message(token);
                var error = !signedIn ? "The merchant's Orbital user or password is wrong."
                    : !(amount > 0) ? "The amount must be greater than zero."
                    : message == null ? "The wallet token is not valid."
                    : PaymentSide.Str(message, "gatewayMerchantId") != merchant ? "The wallet token was made for another merchant."
                    : PaymentSide.Num(message, "amount") != amount ? "The wallet token was made for another amount." : null;
                var dpan = PaymentSide.Str(message, "dpan") ?? "";
                string reference = null;
                if (error == null)
                {
                    reference = Convert.ToHexString(RandomNumberGenerator.GetBytes(20));
                    lock (store)
                    {
                        store.WalletAuthorizations[reference] = amount.Value;
                    }
                }
                return Results.Json(new
                {
                    transType = PaymentSide.Str(body, "TransType"),
                    merchant = new { bin = PaymentSide.Str(body, "Merchant", "Bin"), merchantID = merchant, terminalID = PaymentSide.Str(body, "Merchant", "TerminalID") },
                    paymentInstrument = new { card = new { lastFourDPAN = dpan.Length > 4 ? dpan.Substring(dpan.Length - 4) : dpan } },
                    order = new
                    {
                        orderID = PaymentSide.Str(body, "Order", "OrderID"),
                        txRefNum = reference,
                        respDateTime = DateTime.Now.ToString("yyyyMMddHHmmss"),
                        status = new
                        {
                            procStatus = error == null ? "0" : "1",
                            procStatusMessage = error ?? "Approved",
                            approvalStatus = error == null ? "1" : "0",
                            authorizationCode = error == null ? reference.Substring(0, 6) : null
                        }
                    }
                }, statusCode: signedIn ? 200 : 401);
            });
        }

        // The token's signed message (its encrypted part read), or null when the token is not whole.
        private static JsonNode Message(JsonNode token)
        {
            var signed = PaymentSide.Str(token, "signedMessage");
            if (signed == null || PaymentSide.Str(token, "signature") != Convert.ToBase64String(SHA256.HashData(Encoding.UTF8.GetBytes(signed))))
            {
                return null;
            }
            try
            {
                return JsonNode.Parse(Convert.FromBase64String(PaymentSide.Str(JsonNode.Parse(signed), "encryptedMessage") ?? ""));
            }
            catch (Exception e) when (e is FormatException || e is JsonException)
            {
                return null;
            }
        }
    }
}
