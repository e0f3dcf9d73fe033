// Stand-in for the DRALEVIA REST services, area PaymentMethods (IPaymentMethodsApi): the saved cards and bank
// accounts (list, add, edit, delete), AutoPay (the recurring method of an account: set up by card or bank
// account, cancel); and the bank search service (IBankSearchApi, on its own base URL with an x-api-key header).
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text.Json.Nodes;
using Microsoft.AspNetCore.Builder;
using Microsoft.AspNetCore.Http;

namespace Backend.Areas
{
    public static class PaymentMethodsArea
    {
        private static readonly string[] Tenders = { "Debit", "Mastercard", "Visa", "Bank", "Credit" };

        public static void Map(WebApplication app, Store store)
        {
            var area = app.MapGroup("/api/PaymentMethods");

            area.MapGet("/GetPaymentMethods", (string requestBusinessPartnerNumber, string requestLanguagePreference, string requestChannel, HttpRequest request) =>
                PaymentSide.Run(store, request, customer => PaymentSide.CheckBp(customer, requestBusinessPartnerNumber) ?? Results.Json(new
                {
                    CardList = customer.PaymentMethods.Where(m => m.Type == "Card").Select(m => ToJson(store, m)).ToList(),
                    BankList = customer.PaymentMethods.Where(m => m.Type == "Bank").Select(m => ToJson(store, m)).ToList()
                })));

            // The account's AutoPay method; HasRecurringPayments false when it has none.
            area.MapGet("/GetRecurringPaymentMethods", (string requestAccountNumber, string requestBusinessPartnerNumber, string requestLanguagePreference,
                string requestChannel, HttpRequest request) =>
                PaymentSide.WithAccount(store, request, requestAccountNumber, (customer, account) =>
                {
                    if (PaymentSide.CheckBp(customer, requestBusinessPartnerNumber) is IResult wrong)
                    {
                        return wrong;
                    }
                    var method = customer.PaymentMethods.FirstOrDefault(m => m.Id == account.AutoPay);
                    if (method == null)
                    {
                        return Results.Json(new { HasRecurringPayments = false, IsCardExpiring = false });
                    }
                    var json = ToJson(store, method);
                    json["HasRecurringPayments"] = true;
                    json["IsCardExpiring"] = method.Type == "Card" && method.ExpYear * 12 + method.ExpMonth <= store.Today.Year * 12 + store.Today.Month + 1;
                    return Results.Json(json);
                }));

            area.MapPost("/AddCard", async (HttpRequest request) =>
            {
                var body = await PaymentSide.Body(request);
                var card = PaymentSide.At(body, "CardPaymentMethodInformation");
                return Add(store, request, body, card, "Card", () =>
                {
                    var expiration = PaymentSide.Date(card, "Expiration");
                    var shown = PaymentSide.Str(card, "DisplayAccountNumber") ?? "";
                    var cvv = PaymentSide.Str(card, "VerificationValue");
                    var zip = PaymentSide.Str(card, "BillingPostalCode")?.Trim() ?? "";
                    var error = expiration == null ? "The expiration date is missing."
                        : expiration.Value.Year * 12 + expiration.Value.Month < store.Today.Year * 12 + store.Today.Month ? "The card has expired."
                        : shown.Length < 4 || !shown.Substring(shown.Length - 4).All(char.IsDigit) ? "DisplayAccountNumber must end with the card's last four digits."
                        : cvv != null && (cvv.Length < 3 || cvv.Length > 4 || !cvv.All(char.IsDigit)) ? "The security code must be 3 or 4 digits."
                        : zip.Length != 5 || !zip.All(char.IsDigit) ? "The billing ZIP code must be 5 digits." : null;
                    return (error, error != null ? null : new PaymentMethod
                    {
                        Type = "Card",
                        Tender = Tender(PaymentSide.Str(card, "Tender")),
                        Last4 = shown.Substring(shown.Length - 4),
                        ExpMonth = expiration.Value.Month,
                        ExpYear = expiration.Value.Year,
                        Zip = zip
                    });
                });
            });

            area.MapPost("/AddBankAccount", async (HttpRequest request) =>
            {
                var body = await PaymentSide.Body(request);
                var bank = PaymentSide.At(body, "BankAccountInformation");
                return Add(store, request, body, bank, "Bank", () =>
                {
                    var number = PaymentSide.Str(bank, "AccountId")?.Trim() ?? "";
                    var type = PaymentSide.Str(bank, "BankAcountType");
                    var routing = PaymentSide.Str(bank, "RoutingNumber")?.Trim();
                    var error = number.Length < 4 || number.Length > 17 || !number.All(char.IsDigit) ? "The bank account number must be 4 to 17 digits."
                        : type != "Checking" && type != "Savings" ? "The bank account type must be Checking or Savings."
                        : string.IsNullOrEmpty(routing) ? "The routing number is missing." : null;
                    return (error, error != null ? null : new PaymentMethod
                    {
                        Type = "Bank",
                        Tender = "Bank",
                        BankAccountType = type,
                        Routing = routing,
                        Bank = store.Seed.Banks.FirstOrDefault(b => b.Routing == routing)?.Name,
                        Last4 = number.Substring(number.Length - 4)
                    });
                });
            });

            area.MapPost("/UpdateCard", async (HttpRequest request) =>
            {
                var body = await PaymentSide.Body(request);
                return Update(store, request, body, "Card", method =>
                {
                    var expiration = PaymentSide.Date(body, "ExpirationDate");
                    if (expiration != null && expiration.Value.Year * 12 + expiration.Value.Month < store.Today.Year * 12 + store.Today.Month)
                    {
                        return "The expiration date is in the past.";
                    }
                    method.Holder = PaymentSide.Str(body, "CardHolderName") ?? method.Holder;
                    if (expiration != null)
                    {
                        method.ExpMonth = expiration.Value.Month;
                        method.ExpYear = expiration.Value.Year;
                    }
                    return null;
                });
            });

            area.MapPost("/UpdateBankAccount", async (HttpRequest request) =>
            {
                var body = await PaymentSide.Body(request);
                return Update(store, request, body, "Bank", method =>
                {
                    var routing = PaymentSide.Str(body, "RoutingNumber")?.Trim();
                    if (!string.IsNullOrEmpty(routing) && routing != method.Routing)
                    {
                        var bank = store.Seed.Banks.FirstOrDefault(b => b.Routing == routing);
                        if (!ValidRouting(routing) || bank == null)
                        {
                            return "The routing number is not valid.";
                        }
                        method.Routing = routing;
                        method.Bank = bank.Name;
                    }
                    method.Holder = PaymentSide.Str(body, "AccountHolderName") ?? method.Holder;
                    return null;
                });
            });

            // A method that pays AutoPay or a scheduled payment cannot be deleted.
            area.MapGet("/DeletePaymentMethod", (string businessPartnerNumber, string profileId, string requestBusinessPartnerNumber, string requestProfileId,
                string requestLanguagePreference, string requestChannel, HttpRequest request) =>
                PaymentSide.Run(store, request, customer =>
                {
                    if (PaymentSide.CheckBp(customer, businessPartnerNumber ?? requestBusinessPartnerNumber) is IResult wrong)
                    {
                        return wrong;
                    }
                    var id = profileId ?? requestProfileId;
                    if (string.IsNullOrWhiteSpace(id))
                    {
                        return PaymentSide.Bad("The profile ID is missing.");
                    }
                    var method = customer.PaymentMethods.FirstOrDefault(m => m.Id == id.Trim());
                    if (method == null)
                    {
                        return PaymentSide.Error(404, "No payment method " + id + ".");
                    }
                    if (customer.Accounts.Any(a => a.AutoPay == method.Id))
                    {
                        return PaymentSide.Bad("Cannot delete " + method.Nickname + ", because it is the AutoPay payment method.");
                    }
                    if (customer.Accounts.Any(a => a.Payments.Any(p => p.Method == method.Id && p.Status == PaymentArea.Scheduled)))
                    {
                        return PaymentSide.Bad("Cannot delete " + method.Nickname + ", because a scheduled payment uses it.");
                    }
                    customer.PaymentMethods.Remove(method);
                    return PaymentSide.Status(true);
                }));

            area.MapPost("/SetupAutoPayCard", async (HttpRequest request) => SetupAutoPay(store, request, await PaymentSide.Body(request), "Card"));

            area.MapPost("/SetupAutoPayBankAccount", async (HttpRequest request) => SetupAutoPay(store, request, await PaymentSide.Body(request), "Bank"));

            // Cancelling where no AutoPay is set succeeds (nothing to cancel).
            area.MapPost("/CancelRecurringPayment", async (HttpRequest request) =>
            {
                var body = await PaymentSide.Body(request);
                if (body == null)
                {
                    return PaymentSide.Bad("The request body is missing.");
                }
                return PaymentSide.WithAccount(store, request, PaymentSide.Str(body, "AccountNumber"), (customer, account) =>
                {
                    var bp = PaymentSide.Str(body, "Identity", "PersonPartnerNumber");
                    if (bp != null && PaymentSide.CheckBp(customer, bp) is IResult wrong)
                    {
                        return wrong;
                    }
                    var profileId = PaymentSide.Str(body, "ProfileId");
                    if (account.AutoPay != null && !string.IsNullOrEmpty(profileId) && profileId != account.AutoPay)
                    {
                        return PaymentSide.Bad("Payment method " + profileId + " does not pay this account's AutoPay.");
                    }
                    account.AutoPay = null;
                    return PaymentSide.Status(true);
                });
            });

            // Banks by (part of) name or routing number.
            app.MapGet("/banksearch/api/BankSearch/PaymentMethodsSearchBank", (string query, int? pageSize, HttpRequest request) =>
            {
                if (string.IsNullOrEmpty(request.Headers["x-api-key"]))
                {
                    return PaymentSide.Error(403, "The x-api-key header is missing.");
                }
                if (string.IsNullOrWhiteSpace(query))
                {
                    return PaymentSide.Bad("The query is missing.");
                }
                var size = pageSize ?? 10;
                if (size < 1 || size > 100)
                {
                    return PaymentSide.Bad("pageSize must be between 1 and 100.");
                }
                var found = store.Seed.Banks.Where(b => b.Routing.StartsWith(query.Trim())
                    || b.Name.Contains(query.Trim(), StringComparison.OrdinalIgnoreCase)).ToList();
                return Results.Json(new Dictionary<string, object>
                {
                    ["status"] = new Dictionary<string, object> { ["rid"] = Store.NameGuid(query), ["time-ms"] = 1 },
                    ["hits"] = new Dictionary<string, object>
                    {
                        ["found"] = found.Count,
                        ["start"] = 0,
                        ["hit"] = found.Take(size).Select(b => new Dictionary<string, object>
                        {
                            ["id"] = b.Routing,
                            ["fields"] = new Dictionary<string, string> { ["routing"] = b.Routing, ["bankname"] = b.Name.ToUpperInvariant() }
                        }).ToList()
                    }
                });
            });
        }

        // An ABA routing number: nine digits with a valid check digit.
        public static bool ValidRouting(string routing) =>
            routing != null && routing.Length == 9 && routing.All(char.IsDigit)
            && Enumerable.Range(0, 9).Sum(i => (routing[i] - '0') * new[] { 3, 7, 1 }[i % 3]) % 10 == 0;

        private static string Tender(string tender) =>
            Tenders.FirstOrDefault(t => string.Equals(t, tender, StringComparison.OrdinalIgnoreCase)) ?? "Credit";

        // The client's CardInformation or BankAccountInformation.
        public static Dictionary<string, object> ToJson(Store store, PaymentMethod m)
        {
            var json = new Dictionary<string, object>
            {
                ["PaymentType"] = m.Type,
                ["Tender"] = m.Type == "Bank" ? "Bank" : Tender(m.Tender),
                ["ProfileId"] = m.Id,
                ["HoldersName"] = m.Holder,
                ["Nickname"] = m.Nickname,
                ["AccountId"] = m.Token,
                ["DisplayAccountNumber"] = m.Last4
            };
            if (m.Type == "Card")
            {
                json["Description"] = Tender(m.Tender) + " ending in " + m.Last4;
                json["Expiration"] = new DateTime(m.ExpYear, m.ExpMonth, DateTime.DaysInMonth(m.ExpYear, m.ExpMonth));
                json["BillingPostalCode"] = m.Zip;
            }
            else
            {
                json["Description"] = m.Bank;
                json["RoutingNumber"] = m.Routing;
                json["BankAcountType"] = m.BankAccountType ?? "Checking";
            }
            return json;
        }

        // Saves a new method (the client's CreatePaymentMethodInformation answers): Duplicate when the token is
        // saved already, ExternalError when the bank cannot be verified.
        private static IResult Add(Store store, HttpRequest request, JsonObject body, JsonNode details, string type,
            Func<(string Error, PaymentMethod Method)> read)
        {
            if (details == null)
            {
                return PaymentSide.Bad("The " + (type == "Card" ? "card" : "bank account") + " details are missing.");
            }
            return PaymentSide.Run(store, request, customer =>
            {
                if (PaymentSide.CheckBp(customer, PaymentSide.Str(body, "PaymentAccountInformation", "BusinessPartnerNumber")) is IResult wrong)
                {
                    return wrong;
                }
                var token = PaymentSide.Str(details, "AccountId")?.Trim();
                var holder = PaymentSide.Str(details, "HoldersName")?.Trim();
                if (string.IsNullOrEmpty(token))
                {
                    return PaymentSide.Bad("AccountId (the " + (type == "Card" ? "card token" : "account number") + ") is missing.");
                }
                if (string.IsNullOrEmpty(holder))
                {
                    return PaymentSide.Bad("The holder's name is missing.");
                }
                var (error, method) = read();
                if (error != null)
                {
                    return PaymentSide.Bad(error);
                }
                var existing = customer.PaymentMethods.FirstOrDefault(m => m.Type == type && m.Token == token && m.Routing == method.Routing);
                if (existing != null)
                {
                    return Results.Json(new { ProfileId = existing.Id, Status = "Duplicate" });
                }
                if (type == "Bank" && (!ValidRouting(method.Routing) || method.Bank == null))
                {
                    return Results.Json(new { ProfileId = (string)null, Status = "ExternalError" });
                }
                method.Id = PaymentSide.NextId(store.Customers.SelectMany(c => c.PaymentMethods).Select(m => m.Id), "PM-", 3001);
                method.Token = token;
                method.Holder = holder;
                var nickname = PaymentSide.Str(details, "Nickname")?.Trim();
                method.Nickname = string.IsNullOrEmpty(nickname) ? (type == "Card" ? method.Tender : method.BankAccountType) + " " + method.Last4 : nickname;
                customer.PaymentMethods.Add(method);
                return Results.Json(new { ProfileId = method.Id, Status = "Success" });
            });
        }

        private static IResult Update(Store store, HttpRequest request, JsonObject body, string type, Func<PaymentMethod, string> change)
        {
            if (body == null)
            {
                return PaymentSide.Bad("The request body is missing.");
            }
            return PaymentSide.Run(store, request, customer =>
            {
                if (PaymentSide.CheckBp(customer, PaymentSide.Str(body, "BPNumber")) is IResult wrong)
                {
                    return wrong;
                }
                var id = PaymentSide.Str(body, "ProfileId");
                var method = customer.PaymentMethods.FirstOrDefault(m => m.Id == id && m.Type == type);
                if (method == null)
                {
                    return string.IsNullOrEmpty(id) ? PaymentSide.Bad("The profile ID is missing.") : PaymentSide.Error(404, "No " + type.ToLowerInvariant() + " payment method " + id + ".");
                }
                var error = change(method);
                if (error != null)
                {
                    return PaymentSide.Bad(error);
                }
                var nickname = PaymentSide.Str(body, "PaymentMethodNickName")?.Trim();
                if (!string.IsNullOrEmpty(nickname))
                {
                    method.Nickname = nickname;
                }
                return PaymentSide.Status(true);
            });
        }

        // Makes a saved method (by profile ID or token) the account's AutoPay; pays the balance now when asked.
        private static IResult SetupAutoPay(Store store, HttpRequest request, JsonObject body, string type)
        {
            var details = PaymentSide.At(body, "PaymentDetails");
            if (details == null)
            {
                return PaymentSide.Bad("PaymentDetails (the payment method) is missing.");
            }
            return PaymentSide.WithAccount(store, request, PaymentSide.Str(body, "AccountNumber"), (customer, account) =>
            {
                var bp = PaymentSide.Str(body, "Identity", "PersonPartnerNumber");
                if (bp != null && PaymentSide.CheckBp(customer, bp) is IResult wrong)
                {
                    return wrong;
                }
                var profileId = PaymentSide.Str(details, "ProfileId");
                var token = PaymentSide.Str(details, "AccountId");
                var method = customer.PaymentMethods.FirstOrDefault(m => m.Type == type && m.Id == profileId)
                    ?? customer.PaymentMethods.FirstOrDefault(m => m.Type == type && !string.IsNullOrEmpty(token) && m.Token == token);
                if (method == null)
                {
                    return PaymentSide.Bad("The " + (type == "Card" ? "card" : "bank account") + " is not a saved payment method.");
                }
                if (PaymentArea.Expired(store, method))
                {
                    return PaymentSide.Bad("The card has expired.");
                }
                var amount = PaymentSide.Num(body, "OneTimePaymentAmount") ?? 0;
                if (PaymentSide.Bool(body, "MakeOneTimePayment") == true)
                {
                    if (amount <= 0)
                    {
                        return PaymentSide.Bad("The one-time payment amount must be greater than zero.");
                    }
                    PaymentArea.Add(store, account, amount, 0, method.Id, method.Last4, type == "Card" ? "CC" : null);
                }
                account.AutoPay = method.Id;
                return PaymentSide.Status(true);
            });
        }
    }
}
