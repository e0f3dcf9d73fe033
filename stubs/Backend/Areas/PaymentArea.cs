// Stand-in for the DRALEVIA REST services, area Payment (IPaymentApi): payments by card or bank account (saved or
// not), today or scheduled, split payments over saved methods, Google Pay payments the card gateway authorised, the
// payment history, cancelling a scheduled payment.
// A payment made today lowers the account's balance; a scheduled one waits in the history until it is cancelled.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text.Json.Nodes;
using Microsoft.AspNetCore.Builder;
using Microsoft.AspNetCore.Http;

namespace Backend.Areas
{
    public static class PaymentArea
    {
        public const string Scheduled = "SCHEDULED";

        public static void Map(WebApplication app, Store store)
        {
            var area = app.MapGroup("/api/Payment");

            area.MapPost("/CardPayment", async (HttpRequest request) => Pay(store, request, await PaymentSide.Body(request), "Card"));

            area.MapPost("/BankPayment", async (HttpRequest request) => Pay(store, request, await PaymentSide.Body(request), "Bank"));

            area.MapGet("/GetPaymentHistory", (string contractAccountNumber, int? numPayments, HttpRequest request) =>
                PaymentSide.WithAccount(store, request, contractAccountNumber, (customer, account) =>
                    numPayments < 0 ? PaymentSide.Bad("numPayments must not be negative.") : Results.Json(History(store, customer, account, numPayments))));

            // The answer is the cancellation number.
            area.MapGet("/CancelSchedulePayment", (string confirmationId, HttpRequest request) =>
                PaymentSide.Run(store, request, customer =>
                {
                    if (string.IsNullOrWhiteSpace(confirmationId))
                    {
                        return PaymentSide.Bad("The confirmation number is missing.");
                    }
                    var account = customer.Accounts.FirstOrDefault(a => a.Payments.Any(p => p.Confirmation == confirmationId.Trim()));
                    var payment = account?.Payments.First(p => p.Confirmation == confirmationId.Trim());
                    if (payment == null)
                    {
                        return PaymentSide.Error(404, "No payment " + confirmationId + ".");
                    }
                    if (payment.Status != Scheduled)
                    {
                        return PaymentSide.Bad("Payment " + confirmationId + " is not a scheduled payment.");
                    }
                    account.Payments.Remove(payment);
                    return Results.Json("X" + payment.Confirmation);
                }));

            // A Google Pay payment that the card gateway authorised (its reference Txref, for the amount Paymentamt), paid today.
            area.MapPost("/WalletPayment", async (HttpRequest request) =>
            {
                var body = await PaymentSide.Body(request);
                return PaymentSide.WithAccount(store, request, PaymentSide.Str(body, "Accnumb"), (customer, account) =>
                {
                    var amount = PaymentSide.Num(body, "Paymentamt");
                    var reference = PaymentSide.Str(body, "Txref") ?? "";
                    if (!store.WalletAuthorizations.TryGetValue(reference, out var authorised) || authorised != amount)
                    {
                        return PaymentSide.Bad("The card gateway authorised no such payment.");
                    }
                    store.WalletAuthorizations.Remove(reference);
                    return Results.Json(new { Add(store, account, authorised, 0, null, PaymentSide.Str(body, "Last4"), "CC").Confirmation });
                });
            });

            // What the customer owes over his accounts.
            area.MapGet("/GetMultiCAPayDetail", (string requestPersonPartnerNumber, string requestUsername, string requestTenderType,
                string requestLanguagePreference, string requestChannel, HttpRequest request) =>
                PaymentSide.Run(store, request, customer => PaymentSide.CheckBp(customer, requestPersonPartnerNumber) ?? Results.Json(new
                {
                    TotalAmount = customer.Accounts.Where(a => a.Active).Sum(a => Math.Max(0, a.AmountDue)),
                    BusinessPartnerNumber = customer.Bp,
                    ReturnCode = "0",
                    ReturnMessage = "",
                    ItemPayDetailResult = customer.Accounts.Where(a => a.Active)
                        .Select(a => new { ContractAccountNumber = a.Ca, AmountDue = a.AmountDue, DueDate = store.Day(a.DueInDays) }).ToList()
                })));

            // One payment today per item (account, amount, saved method by token); each item succeeds or fails on its own.
            area.MapPost("/MakeSplitPayment", async (HttpRequest request) =>
            {
                var body = await PaymentSide.Body(request);
                var items = PaymentSide.At(body, "ItemCriteria") as JsonArray;
                if (items == null || items.Count == 0)
                {
                    return PaymentSide.Bad("ItemCriteria (the payments to make) is missing.");
                }
                return PaymentSide.Run(store, request, customer =>
                {
                    var bp = PaymentSide.Str(body, "HeaderCriteria", "BusinessPartnerIdentity", "PersonPartnerNumber");
                    if (!string.IsNullOrEmpty(bp) && PaymentSide.CheckBp(customer, bp) is IResult wrong)
                    {
                        return wrong;
                    }
                    var results = new List<object>();
                    foreach (var item in items)
                    {
                        var ca = PaymentSide.Str(item, "ContractAccountNumber");
                        var token = PaymentSide.Str(item, "Token");
                        var amount = PaymentSide.Num(item, "PayAmount");
                        var account = customer.Accounts.FirstOrDefault(a => a.Ca == ca);
                        var method = customer.PaymentMethods.FirstOrDefault(m => m.Token == token && !string.IsNullOrEmpty(token));
                        var error = account == null ? "Contract account " + ca + " is not one of yours."
                            : !(amount > 0) ? "The amount must be greater than zero."
                            : method == null ? "The payment method is not one of your saved methods."
                            : Expired(store, method) ? "The card has expired." : null;
                        if (error != null)
                        {
                            results.Add(new { ContractAccountNumber = ca, ConfirmationNumber = "", PaymentAmount = amount, ErrorMessage = error, Token = token });
                            continue;
                        }
                        var payment = Add(store, account, amount.Value, 0, method.Id, method.Last4, method.Type == "Card" ? "CC" : null);
                        results.Add(new { ContractAccountNumber = ca, ConfirmationNumber = payment.Confirmation, PaymentAmount = amount, ErrorMessage = "", Token = token });
                    }
                    return Results.Json(new { OutputResult = results });
                });
            });
        }

        // A card or bank payment: a saved method (by profile ID or token) or the details of an unsaved one.
        private static IResult Pay(Store store, HttpRequest request, JsonObject body, string type)
        {
            var details = PaymentSide.At(body, type == "Card" ? "CardInformation" : "BankAccountInformation");
            var amount = PaymentSide.Num(body, "PaymentCriteria", "Amount");
            if (details == null)
            {
                return PaymentSide.Bad("The " + (type == "Card" ? "card" : "bank account") + " details are missing.");
            }
            if (!(amount > 0))
            {
                return PaymentSide.Bad("The amount must be greater than zero.");
            }
            return PaymentSide.WithAccount(store, request, PaymentSide.Str(body, "PaymentAccountInformation", "ContractAccountNumber"), (customer, account) =>
            {
                var bp = PaymentSide.Str(body, "PaymentAccountInformation", "BusinessPartnerNumber");
                if (bp != null && PaymentSide.CheckBp(customer, bp) is IResult wrong)
                {
                    return wrong;
                }
                var date = (PaymentSide.Date(body, "PaymentCriteria", "PaymentDate") ?? store.Today).Date;
                if (date < store.Today)
                {
                    return PaymentSide.Bad("The payment date is in the past.");
                }
                if (date > store.Today.AddDays(180))
                {
                    return PaymentSide.Bad("A payment can be scheduled at most 180 days ahead.");
                }
                var profileId = PaymentSide.Str(details, "ProfileId");
                var token = PaymentSide.Str(details, "AccountId");
                var method = customer.PaymentMethods.FirstOrDefault(m => m.Type == type && m.Id == profileId)
                    ?? customer.PaymentMethods.FirstOrDefault(m => m.Type == type && !string.IsNullOrEmpty(token) && m.Token == token);
                string last4;
                if (method != null)
                {
                    if (Expired(store, method))
                    {
                        return PaymentSide.Bad("The card has expired.");
                    }
                    last4 = method.Last4;
                }
                else
                {
                    if (string.IsNullOrWhiteSpace(token))
                    {
                        return PaymentSide.Bad("The payment method is neither saved nor given (AccountId is missing).");
                    }
                    if (type == "Card")
                    {
                        if (!store.CardTokens.ContainsKey(token))
                        {
                            return PaymentSide.Bad("The card token is not one the card tokenizer issued.");
                        }
                        var expiration = PaymentSide.Date(details, "Expiration");
                        if (expiration == null || expiration.Value.Date < new DateTime(store.Today.Year, store.Today.Month, 1))
                        {
                            return PaymentSide.Bad(expiration == null ? "The card's expiration date is missing." : "The card has expired.");
                        }
                    }
                    else if (!PaymentMethodsArea.ValidRouting(PaymentSide.Str(details, "RoutingNumber")))
                    {
                        return PaymentSide.Bad("The routing number is not valid.");
                    }
                    var shown = PaymentSide.Str(details, "DisplayAccountNumber") ?? token;
                    last4 = shown.Length > 4 ? shown.Substring(shown.Length - 4) : shown;
                }
                var payment = Add(store, account, amount.Value, -(date - store.Today).Days, method?.Id, last4, type == "Card" ? "CC" : null);
                return Results.Json(new
                {
                    Indicator = "Success",
                    Confirmation = payment.Confirmation,
                    ProfileId = method?.Id,
                    ReturnMessage = payment.Status == Scheduled ? "Payment scheduled for " + date.ToString("MM/dd/yyyy") + "." : "Payment received."
                });
            });
        }

        // Records a payment: today's lowers the balance; a later one (daysAgo below zero) is scheduled.
        public static Payment Add(Store store, Account account, decimal amount, int daysAgo, string method, string last4, string medium)
        {
            var payment = new Payment
            {
                Confirmation = PaymentSide.NewConfirmation(store),
                DaysAgo = daysAgo,
                Amount = Math.Round(amount, 2),
                Method = method,
                Last4 = last4,
                Medium = medium,
                Status = daysAgo < 0 ? Scheduled : null
            };
            if (payment.Status == null)
            {
                PaymentSide.Post(account, payment.Amount);
            }
            account.Payments.Insert(0, payment);
            return payment;
        }

        // A card that expired before this month.
        public static bool Expired(Store store, PaymentMethod method) =>
            method.Type == "Card" && method.ExpYear * 12 + method.ExpMonth < store.Today.Year * 12 + store.Today.Month;

        // The client's PaymentData, newest (and scheduled) first.
        public static List<object> History(Store store, Customer customer, Account account, int? count) =>
            account.Payments.OrderBy(p => p.DaysAgo).Take(count > 0 ? count.Value : int.MaxValue).Select(p =>
            {
                var last4 = p.Last4 ?? customer.PaymentMethods.FirstOrDefault(m => m.Id == p.Method)?.Last4;
                return (object)new
                {
                    PostingDate = PaymentSide.Day(store, p.DaysAgo),
                    Amount = p.Amount,
                    ContractAccountNumber = account.Ca,
                    ProfileId = p.Method,
                    DisplayAccountNumber = last4 == null ? null : "************" + last4,
                    ConfirmationId = p.Confirmation,
                    Status = p.Status ?? "RECEIVED",
                    PaymentMedium = p.Medium ?? (customer.PaymentMethods.FirstOrDefault(m => m.Id == p.Method)?.Type == "Card" ? "CC" : null)
                };
            }).ToList();
    }
}
