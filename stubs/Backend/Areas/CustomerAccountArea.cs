// Stand-in for the DRALEVIA REST services, area CustomerAccount (ICustomerAccountApi): the signed-in customer's
// contract accounts, and the registration checks (is the account known and free, does the holder answer as on file).
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using Microsoft.AspNetCore.Builder;
using Microsoft.AspNetCore.Http;

namespace Backend.Areas
{
    public static class CustomerAccountArea
    {
        public static void Map(WebApplication app, Store store)
        {
            var area = app.MapGroup("/api/CustomerAccount");

            // The client's AccountData per contract account.
            area.MapGet("/GetAccounts", (string requestBusinessPartnerNumber, HttpRequest request) =>
                PaymentSide.Run(store, request, customer =>
                    PaymentSide.CheckBp(customer, requestBusinessPartnerNumber) ?? Results.Json(customer.Accounts.Select(a => new
                    {
                        ContractAccountNumber = a.Ca,
                        DueDate = store.Day(a.DueInDays),
                        AmountDue = a.AmountDue,
                        AccountNickname = a.Nickname,
                        PaperlessBillingEnabled = a.Paperless,
                        RecurringPaymentsEnabled = a.AutoPay != null,
                        IsStandardAddress = true,
                        ServiceAddress = CustomerArea.ToAddress(a.Address, a.Esiid),
                        AccountDetail = new[]
                        {
                            new
                            {
                                ContractAccountNumber = a.Ca,
                                ContractID = PaymentSide.ContractId(a),
                                EsiId = a.Esiid,
                                PlanId = a.Plan?.Id,
                                PlanDescription = a.Plan?.Name,
                                PlanTerm = a.Plan?.TermMonths.ToString(CultureInfo.InvariantCulture),
                                ContractEnd = store.Day(a.Plan?.EndInDays)
                            }
                        }
                    }).ToList())));

            // Registration, first step (before sign-in): the account, its holder and the identity questions he can answer.
            area.MapGet("/VerifyAccount", (string accountNumber) =>
            {
                if (string.IsNullOrWhiteSpace(accountNumber))
                {
                    return PaymentSide.Bad("The account number is missing.");
                }
                lock (store)
                {
                    var (customer, account) = CustomerArea.Holder(store, accountNumber.Trim());
                    if (account == null)
                    {
                        return PaymentSide.Error(404, "No contract account " + accountNumber + ".");
                    }
                    return Results.Json(new
                    {
                        IsValidAccount = account.Active,
                        IsAccountAlreadyExists = customer.Username != null,
                        IsUserBPNumberNotLock = false,
                        IsSAPInfoAvailable = HasIdentity(customer),
                        CustomerClassification = account.Classification,
                        BPNumber = customer.Bp,
                        ContractAccount = account.Ca,
                        FirstName = customer.FirstName,
                        LastName = customer.LastName,
                        EmailAddress = customer.Email,
                        Addresses = customer.Accounts.Select(a => CustomerArea.ToAddress(a.Address, a.Esiid)).ToList(),
                        CustomerSecurityQuestions = new
                        {
                            DateOfBirth = !string.IsNullOrEmpty(customer.DateOfBirth),
                            MothersMaidenName = !string.IsNullOrEmpty(customer.MothersMaidenName),
                            SSN = !string.IsNullOrEmpty(customer.Ssn),
                            TaxId = !string.IsNullOrEmpty(customer.TaxId),
                            DriverLicenseNumber = !string.IsNullOrEmpty(customer.DriversLicense)
                        }
                    });
                }
            });

            // Registration: the holder's answers (any one right and none wrong; the birth date, always sent, only counts
            // when right), or without identity data on file the account's ESI ID. Success lets the account get an online account.
            area.MapPost("/VerifySecurityQuestions", async (HttpRequest request) =>
            {
                var answers = PaymentSide.At(await PaymentSide.Body(request), "SecurityQuestions");
                var ca = PaymentSide.Str(answers, "ContactAccountNumber")?.Trim();
                if (string.IsNullOrEmpty(ca))
                {
                    return CustomerArea.Fail(400, "The contract account number is missing.");
                }
                lock (store)
                {
                    var (customer, account) = CustomerArea.Holder(store, ca);
                    if (account == null)
                    {
                        return CustomerArea.Fail(404, "No contract account " + ca + ".");
                    }
                    bool verified;
                    if (HasIdentity(customer))
                    {
                        var ssn = PaymentSide.Str(answers, "CustomerSSN");
                        var license = PaymentSide.Str(answers, "CustomerDrivingLicenseNumber");
                        var given = new[]
                        {
                            string.IsNullOrWhiteSpace(ssn) ? (bool?)null : IsSsn(customer, ssn),
                            Check(customer.TaxId, PaymentSide.Str(answers, "CustomerTaxId")),
                            Check(customer.MothersMaidenName, PaymentSide.Str(answers, "CustomerMothersMaidenName")),
                            string.IsNullOrWhiteSpace(license) ? (bool?)null
                                : Matches(customer.DriversLicense, license) && Matches(customer.DriversLicenseState, PaymentSide.Str(answers, "CustomerState"))
                        };
                        var birthDate = PaymentSide.Date(answers, "CustomerDateOfBirth");
                        var rightBirthDate = birthDate != null && DateTime.TryParse(customer.DateOfBirth, CultureInfo.InvariantCulture, DateTimeStyles.None, out var onFile)
                            && birthDate.Value.Date == onFile.Date;
                        verified = (rightBirthDate || given.Contains(true)) && !given.Contains(false);
                    }
                    else
                    {
                        verified = PaymentSide.Str(answers, "CustomerEsId")?.Trim() == account.Esiid;
                    }
                    if (!verified)
                    {
                        store.VerifiedAccounts.Remove(account.Ca);
                        return PaymentSide.Status(false, "The answers do not match our records.");
                    }
                    store.VerifiedAccounts.Add(account.Ca);
                    return PaymentSide.Status(true);
                }
            });
        }

        public static bool HasIdentity(Customer c) =>
            new[] { c.DateOfBirth, c.Ssn, c.TaxId, c.MothersMaidenName, c.DriversLicense }.Any(v => !string.IsNullOrEmpty(v));

        // An answer matches what is on file when its letters and digits do, in any case ("123-45-6789" = "123456789").
        public static bool Matches(string onFile, string given) =>
            !string.IsNullOrEmpty(onFile) && !string.IsNullOrWhiteSpace(given) && Plain(onFile) == Plain(given);

        // The whole SSN or its last 4 digits.
        public static bool IsSsn(Customer c, string given) =>
            Matches(c.Ssn, given) || (c.Ssn?.Length >= 4 && Matches(c.Ssn.Substring(c.Ssn.Length - 4), given));

        // Null when not answered.
        private static bool? Check(string onFile, string given) => string.IsNullOrWhiteSpace(given) ? null : Matches(onFile, given);

        private static string Plain(string text) => new string(text.Where(char.IsLetterOrDigit).ToArray()).ToLowerInvariant();
    }
}
