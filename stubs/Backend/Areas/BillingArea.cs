// Stand-in for the DRALEVIA REST services, area Billing (IBillingApi): bills and their PDFs, the combined
// bill/payment/disconnect summary, message documents, paper or paperless billing.
using System.Collections.Generic;
using System.Linq;
using Microsoft.AspNetCore.Builder;
using Microsoft.AspNetCore.Http;

namespace Backend.Areas
{
    public static class BillingArea
    {
        public static void Map(WebApplication app, Store store)
        {
            var area = app.MapGroup("/api/Billing");

            area.MapGet("/GetBillHistory", (string contractAccountNumber, int? numInvoices, HttpRequest request) =>
                PaymentSide.WithAccount(store, request, contractAccountNumber, (customer, account) =>
                    numInvoices < 0 ? PaymentSide.Bad("numInvoices must not be negative.") : Results.Json(History(store, account, numInvoices))));

            area.MapGet("/GetBillPayCombined", (string businessPartnerNumber, string contractAccountNumber, HttpRequest request) =>
                PaymentSide.WithAccount(store, request, contractAccountNumber, (customer, account) =>
                    PaymentSide.CheckBp(customer, businessPartnerNumber) ?? Results.Json(new
                    {
                        GetBillingHistoryByCAResponse = new[] { History(store, account, null) },
                        GetDisconnectInformationResponseEntity = Disconnect(store, account),
                        PaymentDataEntity = PaymentArea.History(store, customer, account, null)
                    })));

            // Paper or paperless per account, the default account first.
            area.MapGet("/GetBillingType", (string businessPartnerNumber, HttpRequest request) =>
                PaymentSide.Run(store, request, customer =>
                    PaymentSide.CheckBp(customer, businessPartnerNumber) ?? Results.Json(customer.Accounts
                        .OrderBy(a => a.Ca == customer.DefaultAccount ? 0 : 1)
                        .Select(a => new { BillingType = a.Paperless ? "PaperLess" : "Paper", AccountNumber = a.Ca }).ToList())));

            area.MapPost("/SetPaperLessBilling", async (HttpRequest request) =>
            {
                var body = await PaymentSide.Body(request);
                var paperless = PaymentSide.Bool(body, "PaperlessBilling");
                if (body == null || paperless == null)
                {
                    return PaymentSide.Bad("PaperlessBilling (true or false) is missing.");
                }
                return PaymentSide.WithAccount(store, request, PaymentSide.Str(body, "PaymentAccountInformation", "ContractAccountNumber"), (customer, account) =>
                {
                    var bp = PaymentSide.Str(body, "PaymentAccountInformation", "BusinessPartnerNumber");
                    if (bp != null && PaymentSide.CheckBp(customer, bp) is IResult wrong)
                    {
                        return wrong;
                    }
                    account.Paperless = paperless.Value;
                    return PaymentSide.Status(true);
                });
            });

            area.MapGet("/GetCurrentBill", (string contractAccountNumber, string documentId, HttpRequest request) =>
                PaymentSide.WithAccount(store, request, contractAccountNumber, (customer, account) =>
                {
                    if (string.IsNullOrWhiteSpace(documentId))
                    {
                        return PaymentSide.Bad("The document ID is missing.");
                    }
                    var bill = PaymentSide.Bills(store, account).FirstOrDefault(b => b.DocId == documentId.Trim());
                    return bill == null ? PaymentSide.Error(404, "No bill " + documentId + " on this account.")
                        : Results.Bytes(PaymentSide.Pdf(BillLines(store, customer, account, bill)), "application/pdf");
                }));

            // The document behind a message of the message center (a bill's message shows the bill).
            area.MapGet("/GetCommunicationMessage", (string archiveId, string arcDocId, HttpRequest request) =>
                PaymentSide.Run(store, request, customer =>
                {
                    if (string.IsNullOrWhiteSpace(archiveId) || string.IsNullOrWhiteSpace(arcDocId))
                    {
                        return PaymentSide.Bad("archiveId and arcDocId are required.");
                    }
                    var found = customer.Accounts.SelectMany(a => a.Messages.Select(m => (Account: a, Message: m)))
                        .FirstOrDefault(x => x.Message.ArchiveId == archiveId.Trim() && x.Message.DocId == arcDocId.Trim());
                    if (found.Message == null)
                    {
                        return PaymentSide.Error(404, "No document " + arcDocId + " in archive " + archiveId + ".");
                    }
                    var bill = PaymentSide.Bills(store, found.Account).FirstOrDefault(b => b.DocId == found.Message.DocId);
                    var lines = new List<string>
                    {
                        found.Message.Subject,
                        "Date: " + PaymentSide.Day(store, found.Message.DaysAgo).ToString("MM/dd/yyyy"),
                        ""
                    };
                    lines.AddRange(bill != null ? BillLines(store, customer, found.Account, bill)
                        : new[] { "Dear " + customer.FirstName + " " + customer.LastName + ",", "", found.Message.Subject + " (account " + found.Account.Ca + ")." });
                    return Results.Bytes(PaymentSide.Pdf(lines), "application/pdf");
                }));
        }

        // The client's BillingHistory (and GetBillingHistoryByCAResponse): the newest bills first.
        public static object History(Store store, Account account, int? count)
        {
            var bills = PaymentSide.Bills(store, account);
            return new
            {
                ContractAccountNumber = account.Ca,
                BalanceForward = account.PastDue,
                CurrentCharges = bills.Select(b => b.Amount).FirstOrDefault(),
                Invoices = bills.Take(count > 0 ? count.Value : bills.Count).Select(b => new
                {
                    DocumentId = b.DocId,
                    BillDate = PaymentSide.Day(store, b.DaysAgo),
                    BillDueDate = store.Today.AddDays(b.DueInDays),
                    BillingPeriod = PaymentSide.GraphPeriod(b),
                    TotalBalanceDue = b.Amount,
                    KwhConsumptiion = b.Kwh,
                    NumberOfDaysInReading = (b.To - b.From).Days + 1,
                    Meters = new[] { new { BillFrom = b.From, BillTo = b.To } }
                }).ToList()
            };
        }

        // The client's GetDisconnectInformationResponseEntity: filled when the account is on the disconnect path.
        private static object Disconnect(Store store, Account account)
        {
            if (account.DisconnectInDays == null)
            {
                return new { DisconnectInfo = new Dictionary<string, object>(), Result = new { AccountsInDisconnectionPath = new object[0] } };
            }
            var date = store.Day(account.DisconnectInDays);
            var pastDueDate = store.Today.AddDays(account.Bills.Skip(1).Select(b => b.DueInDays).FirstOrDefault());
            return new
            {
                DisconnectInfo = new Dictionary<string, object>
                {
                    [account.Ca] = new
                    {
                        DisconnectionStatusType = "PendingDisconnect",
                        DisconnectionDate = date,
                        DisconnectionNoticeDate = date?.AddDays(-10),
                        PastDueAmount = account.PastDue,
                        PastDueDate = pastDueDate
                    }
                },
                Result = new
                {
                    AccountsInDisconnectionPath = new[]
                    {
                        new
                        {
                            ContractAccountNumber = account.Ca,
                            ContractAccountNickName = account.Nickname,
                            DisconnectionDate = date,
                            DisconnectionNoticeDate = date?.AddDays(-10),
                            PastDueAmount = account.PastDue,
                            PastDueDate = pastDueDate
                        }
                    }
                }
            };
        }

        private static IEnumerable<string> BillLines(Store store, Customer customer, Account account, Bill bill) => new[]
        {
            "DRALEVIA Energy - Electricity bill " + bill.DocId,
            "",
            customer.FirstName + " " + customer.LastName,
            "Account " + account.Ca + "   ESI ID " + account.Esiid,
            "Service address: " + account.Address?.StreetNumber + " " + account.Address?.StreetName + ", " + account.Address?.City + " " + account.Address?.Zip,
            "",
            "Bill date: " + PaymentSide.Day(store, bill.DaysAgo).ToString("MM/dd/yyyy"),
            "Service period: " + bill.From.ToString("MM/dd/yyyy") + " - " + bill.To.ToString("MM/dd/yyyy"),
            "Energy used: " + bill.Kwh.ToString("0") + " kWh",
            "Plan: " + account.Plan?.Name,
            "Amount due: $" + bill.Amount.ToString("0.00", System.Globalization.CultureInfo.InvariantCulture),
            "Due date: " + store.Today.AddDays(bill.DueInDays).ToString("MM/dd/yyyy")
        };
    }
}
