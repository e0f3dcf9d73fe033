// Stand-in for the DRALEVIA REST services, area ProfileAndSettings (IProfileAndSettingsApi): the password-reset
// security challenge, the message center (list, mark as read, delete), and Average Monthly Billing.
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using Microsoft.AspNetCore.Builder;
using Microsoft.AspNetCore.Http;

namespace Backend.Areas
{
    public static class ProfileAndSettingsArea
    {
        public static void Map(WebApplication app, Store store)
        {
            var area = app.MapGroup("/api/ProfileAndSettings");

            // Before sign-in: the user's own question and which other challenges he can answer.
            area.MapGet("/GetSecurityQuestion", (string username) =>
            {
                var customer = string.IsNullOrWhiteSpace(username) ? null : store.CustomerByUsername(username.Trim());
                return customer == null ? PaymentSide.Error(404, "No online account is named " + username + ".") : Results.Json(new
                {
                    SecurityQuestion = customer.SecurityQuestion,
                    IsSSNNotNull = !string.IsNullOrEmpty(customer.Ssn),
                    IsMotherMaidenNameNotNull = !string.IsNullOrEmpty(customer.MothersMaidenName),
                    IsDLNNotNull = !string.IsNullOrEmpty(customer.DriversLicense)
                });
            });

            // Before sign-in: challenge 1 the security question, 2 the mother's maiden name, 3 the SSN's last 4 digits,
            // 4 the driver license number. A right answer lets the user set a new password (Customer/ChangePassword).
            area.MapGet("/ValidateSecurityQuestion", (string requestSelectedQuestions, string requestAnswer, string requestUserName) =>
            {
                if (string.IsNullOrWhiteSpace(requestAnswer))
                {
                    return CustomerArea.Fail(400, "The answer is missing.");
                }
                lock (store)
                {
                    var customer = string.IsNullOrWhiteSpace(requestUserName) ? null : store.CustomerByUsername(requestUserName.Trim());
                    if (customer == null)
                    {
                        return CustomerArea.Fail(404, "No online account is named " + requestUserName + ".");
                    }
                    bool? right = requestSelectedQuestions?.Trim() switch
                    {
                        "1" => CustomerAccountArea.Matches(customer.SecurityAnswer, requestAnswer),
                        "2" => CustomerAccountArea.Matches(customer.MothersMaidenName, requestAnswer),
                        "3" => requestAnswer.Count(char.IsDigit) == 4 && CustomerAccountArea.IsSsn(customer, requestAnswer),
                        "4" => CustomerAccountArea.Matches(customer.DriversLicense, requestAnswer),
                        _ => null
                    };
                    if (right == null)
                    {
                        return CustomerArea.Fail(400, "requestSelectedQuestions must be 1, 2, 3 or 4.");
                    }
                    if (right == false)
                    {
                        store.PasswordResets.Remove(customer.Username);
                        return PaymentSide.Status(false, "The answer does not match our records.");
                    }
                    store.PasswordResets.Add(customer.Username);
                    return PaymentSide.Status(true);
                }
            });

            // The client's UserCommunicationMessages of one account (or of all the partner's accounts), newest first.
            area.MapGet("/GetCommunicationMessages", (string communicationServiceRequestBusinessPartnerNumber, string communicationServiceRequestContractAccountNumber, HttpRequest request) =>
                PaymentSide.Run(store, request, customer =>
                {
                    if (PaymentSide.CheckBp(customer, communicationServiceRequestBusinessPartnerNumber) is IResult wrong)
                    {
                        return wrong;
                    }
                    var ca = communicationServiceRequestContractAccountNumber?.Trim();
                    var accounts = customer.Accounts.Where(a => string.IsNullOrEmpty(ca) || a.Ca == ca).ToList();
                    if (accounts.Count == 0)
                    {
                        return PaymentSide.Error(404, "Contract account " + ca + " is not one of yours.");
                    }
                    return Results.Json(accounts.SelectMany(a => a.Messages.Select(m => (Account: a, Message: m)))
                        .OrderBy(x => x.Message.DaysAgo)
                        .Select(x => new
                        {
                            AccountNumber = x.Account.Ca,
                            ArchiveId = x.Message.ArchiveId,
                            ArcDocId = x.Message.DocId,
                            ArDate = PaymentSide.Day(store, x.Message.DaysAgo).ToString("yyyy-MM-dd"),
                            Timestamp = PaymentSide.Day(store, x.Message.DaysAgo).ToString("yyyy-MM-dd'T'HH:mm:ss"),
                            Status = x.Message.Read ? "Read" : "Unread",
                            Contract = PaymentSide.ContractId(x.Account),
                            MessageType = x.Message.Type,
                            DocumentType = x.Message.Type,
                            Subject = x.Message.Subject,
                            Description = x.Message.Subject,
                            ESIID = x.Account.Esiid,
                            Importance = false,
                            IsRead = x.Message.Read,
                            IsDeleted = false
                        }).ToList());
                }));

            area.MapGet("/MarkMessageAsRead", (string requestArchiveId, string requestArcDocId, string requestContactAccountNumber, string requestBusinessPartnerNumber, HttpRequest request) =>
                PaymentSide.Run(store, request, customer =>
                {
                    var found = Find(customer, requestBusinessPartnerNumber, requestContactAccountNumber, out var error);
                    var message = found?.Messages.FirstOrDefault(m => m.ArchiveId == requestArchiveId?.Trim() && m.DocId == requestArcDocId?.Trim());
                    if (error == null && message == null)
                    {
                        error = CustomerArea.Fail(404, "No message " + requestArcDocId + " in archive " + requestArchiveId + ".");
                    }
                    if (error != null)
                    {
                        return error;
                    }
                    message.Read = true;
                    return PaymentSide.Status(true);
                }));

            // All the named messages go, or none (when one of them is not on the account).
            area.MapPost("/DeleteCommunicationMessage", async (HttpRequest request) =>
            {
                var body = await PaymentSide.Body(request);
                return PaymentSide.Run(store, request, customer =>
                {
                    var account = Find(customer, PaymentSide.Str(body, "BusinessPartnerNumber"), PaymentSide.Str(body, "ContactAccountNumber"), out var error);
                    if (error != null)
                    {
                        return error;
                    }
                    var ids = (PaymentSide.At(body, "ArcDocId") as System.Text.Json.Nodes.JsonArray)?.Select(n => n?.ToString().Trim()).ToList() ?? new List<string>();
                    if (ids.Count == 0)
                    {
                        return CustomerArea.Fail(400, "No message is named (ArcDocId).");
                    }
                    var missing = ids.FirstOrDefault(id => account.Messages.All(m => m.DocId != id));
                    if (missing != null)
                    {
                        return CustomerArea.Fail(404, "No message " + missing + " on account " + account.Ca + ".");
                    }
                    account.Messages.RemoveAll(m => ids.Contains(m.DocId));
                    return PaymentSide.Status(true);
                });
            });

            // Average Monthly Billing: an active account with nothing past due may have its bills averaged (the last 12).
            area.MapGet("/GetAMBStatus", (string bp, string ca, HttpRequest request) =>
                PaymentSide.Run(store, request, customer =>
                {
                    var account = Find(customer, bp, ca, out var error);
                    if (error != null)
                    {
                        return error;
                    }
                    var average = PaymentSide.Bills(store, account).Take(12).Select(b => b.Amount).DefaultIfEmpty(0).Average().ToString("0.00", CultureInfo.InvariantCulture);
                    return Results.Json(new
                    {
                        IsAMBEnabled = account.Amb,
                        IsAMBEligibile = AmbRefusal(account) == null,
                        AMBResultMessage = account.Amb
                            ? $"Your bill is averaged to ${average} a month. Turn off Average Monthly Billing? The difference between the averaged and the actual charges will be due on your next bill."
                            : AmbRefusal(account) ?? $"With Average Monthly Billing your bill would be about ${average} a month."
                    });
                }));

            area.MapPost("/SetAMBStatus", async (HttpRequest request) =>
            {
                var body = await PaymentSide.Body(request);
                return PaymentSide.Run(store, request, customer =>
                {
                    var account = Find(customer, PaymentSide.Str(body, "BPNumber"), PaymentSide.Str(body, "CANumber"), out var error);
                    var esiid = PaymentSide.Str(body, "ServiceContractAddress", "ESIID")?.Trim();
                    error ??= !string.IsNullOrEmpty(esiid) && esiid != account.Esiid ? CustomerArea.Fail(400, "ESI ID " + esiid + " is not the account's.")
                        : account.Amb ? CustomerArea.Fail(409, "Average Monthly Billing is already on for this account.")
                        : AmbRefusal(account) is string refusal ? CustomerArea.Fail(409, refusal) : null;
                    if (error != null)
                    {
                        return error;
                    }
                    account.Amb = true;
                    return PaymentSide.Status(true);
                });
            });

            area.MapPost("/CancelAMBStatus", async (HttpRequest request) =>
            {
                var body = await PaymentSide.Body(request);
                return PaymentSide.Run(store, request, customer =>
                {
                    var account = Find(customer, PaymentSide.Str(body, "BPNumber"), PaymentSide.Str(body, "CANumber"), out var error);
                    error ??= account.Amb ? null : CustomerArea.Fail(409, "Average Monthly Billing is not on for this account.");
                    if (error != null)
                    {
                        return error;
                    }
                    account.Amb = false;
                    return PaymentSide.Status(true);
                });
            });
        }

        // Why the account may not have Average Monthly Billing; null when it may.
        private static string AmbRefusal(Account account) =>
            !account.Active ? "Average Monthly Billing is only for active accounts."
            : account.PastDue > 0 ? "The past due balance of $" + account.PastDue.ToString("0.00", CultureInfo.InvariantCulture) + " must be paid first." : null;

        // The signed-in customer's account the request names; null with the error when it is not his.
        private static Account Find(Customer customer, string bp, string ca, out IResult error)
        {
            var account = customer.Accounts.FirstOrDefault(a => a.Ca == ca?.Trim());
            error = string.IsNullOrWhiteSpace(bp) || string.IsNullOrWhiteSpace(ca) ? CustomerArea.Fail(400, "The partner number and the contract account number are required.")
                : bp.Trim() != customer.Bp || account == null ? CustomerArea.Fail(404, "Contract account " + ca + " of partner " + bp + " is not yours.")
                : null;
            return error == null ? account : null;
        }
    }
}
