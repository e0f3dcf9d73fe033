// Stand-in for the DRALEVIA REST services, area Customer (ICustomerApi): the sign-in chain (user name by
// e-mail, the user's business partner, the customer with its contract accounts), user name recovery, password
// reset, online account registration, the e-Saver plan, and the profile updates (contact data, e-mail, security
// question, mailing addresses, account nickname, default account).
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text.RegularExpressions;
using Microsoft.AspNetCore.Builder;
using Microsoft.AspNetCore.Http;

namespace Backend.Areas
{
    public static class CustomerArea
    {
        public static void Map(WebApplication app, Store store)
        {
            var area = app.MapGroup("/api/Customer");

            // Before sign-in: an unknown address gives an empty user name.
            area.MapGet("/GetUsernameByEmail", (string emailAddress) =>
                Results.Json(store.Customers.FirstOrDefault(c => string.Equals(c.Email, emailAddress, StringComparison.OrdinalIgnoreCase))?.Username ?? ""));

            area.MapGet("/GetUserBP", (string userName, HttpRequest request) =>
            {
                if (store.SessionOf(request) == null)
                {
                    return Results.Unauthorized();
                }
                var customer = store.CustomerByUsername(userName);
                return customer == null ? Results.NotFound() : Results.Json(customer.Bp);
            });

            area.MapGet("/Get", (string bp, string loginId, HttpRequest request) =>
            {
                if (store.SessionOf(request) == null)
                {
                    return Results.Unauthorized();
                }
                var customer = store.CustomerByBp(bp);
                return customer == null ? Results.NotFound() : Results.Json(ToCustomerData(store, customer));
            });

            // The account's e-Saver plan (its AutoPay discount per kWh); an empty list when the plan is none.
            // Its status: the account is active and on paperless billing (back on paper bills it is off e-Saver).
            area.MapGet("/GetESaverIsu", (string busineesPartnerNumber, string contactAccountNumber, HttpRequest request) =>
                PaymentSide.WithAccount(store, request, contactAccountNumber, (customer, account) =>
                    PaymentSide.CheckBp(customer, busineesPartnerNumber) ?? Results.Json(new[] { account.Plan }
                        .Where(p => p?.ESaverDiscount != null)
                        .Select(p => new
                        {
                            ProductID = p.Id,
                            ContractAccountNumber = account.Ca,
                            Status = account.Active && account.Paperless,
                            DiscountRate = p.ESaverDiscount.Value.ToString(System.Globalization.CultureInfo.InvariantCulture),
                            PlanName = p.Name
                        }).ToList())));

            // Before sign-in: the user name of the online account with the address goes there by mail (the outbox).
            area.MapPost("/RecoverUsername", async (HttpRequest request) =>
            {
                var email = PaymentSide.Str(await PaymentSide.Body(request), "EmailAddress")?.Trim();
                if (!IsEmail(email))
                {
                    return Fail(400, "A valid e-mail address is required.");
                }
                lock (store)
                {
                    var customer = store.Customers.FirstOrDefault(c => c.Username != null && string.Equals(c.Email, email, StringComparison.OrdinalIgnoreCase));
                    if (customer == null)
                    {
                        return Fail(404, "No online account uses " + email + ".");
                    }
                    store.Outbox.Add(new SentMail(customer.Email, "Your DRALEVIA Energy user name",
                        "Hello " + customer.FirstName + ", the user name of your online account is " + customer.Username + "."));
                    return PaymentSide.Status(true);
                }
            });

            // Before sign-in (password reset): Success when an online account has the user name.
            area.MapGet("/CheckUserName", (string userName) =>
                string.IsNullOrWhiteSpace(userName) ? Fail(400, "The user name is missing.")
                : store.CustomerByUsername(userName.Trim()) == null ? Fail(404, "No online account is named " + userName + ".")
                : PaymentSide.Status(true));

            // Before sign-in, once the security answer was validated (ProfileAndSettings/ValidateSecurityQuestion): the new
            // password, typed twice (CurrentPassword and UpdatedPassword), replaces the old one.
            area.MapPost("/ChangePassword", async (HttpRequest request) =>
            {
                var body = await PaymentSide.Body(request);
                var userName = PaymentSide.Str(body, "UserName")?.Trim();
                var password = PaymentSide.Str(body, "CurrentPassword");
                if (string.IsNullOrEmpty(userName) || string.IsNullOrEmpty(password))
                {
                    return Fail(400, "The user name and the new password are required.");
                }
                if (password != PaymentSide.Str(body, "UpdatedPassword"))
                {
                    return Fail(400, "The passwords do not match.");
                }
                lock (store)
                {
                    var customer = store.CustomerByUsername(userName);
                    if (customer == null)
                    {
                        return Fail(404, "No online account is named " + userName + ".");
                    }
                    if (!store.PasswordResets.Remove(customer.Username))
                    {
                        return Fail(403, "Answer the security question first.");
                    }
                    customer.Password = password;
                    return PaymentSide.Status(true);
                }
            });

            // Registration, once the holder is verified (CustomerAccount/VerifySecurityQuestions): the account's business partner.
            area.MapGet("/GetPartnerDetailsByContractAccount", (string ca) =>
            {
                lock (store)
                {
                    var (customer, account) = Holder(store, ca?.Trim());
                    if (account == null)
                    {
                        return PaymentSide.Error(404, "No contract account " + ca + ".");
                    }
                    if (!store.VerifiedAccounts.Contains(account.Ca))
                    {
                        return PaymentSide.Error(403, "Verify the account holder first.");
                    }
                    return Results.Json(new
                    {
                        PartnerNumber = customer.Bp,
                        AccountNumber = account.Ca,
                        CustomerClassification = "1",
                        BillingType = account.Paperless ? "0" : "1",
                        NoMarketingEmail = false,
                        Address = ToAddress(customer.MailingAddress, null),
                        IsValidAccount = account.Active
                    });
                }
            });

            // Registration, last step: the verified holder gets an online account that signs in with the user name and password.
            area.MapPost("/CreateOnlineAccount", async (HttpRequest request) =>
            {
                var body = await PaymentSide.Body(request);
                var userName = PaymentSide.Str(body, "UserName")?.Trim();
                var password = PaymentSide.Str(body, "Password");
                var ca = (PaymentSide.Str(body, "BusinessPartnerDetailInformation", "AccountNumber") ?? PaymentSide.Str(body, "UserProfile", "ContractAccount"))?.Trim();
                var email = PaymentSide.Str(body, "UserProfile", "Email")?.Trim();
                var bp = PaymentSide.Str(body, "BusinessPartnerDetailInformation", "PartnerNumber") ?? PaymentSide.Str(body, "BusinessPartnerDetailInformation", "OrganizationPartnerNumber");
                if (string.IsNullOrEmpty(userName) || string.IsNullOrEmpty(password) || string.IsNullOrEmpty(ca))
                {
                    return Fail(400, "The user name, the password and the contract account are required.");
                }
                if (!string.IsNullOrEmpty(email) && !IsEmail(email))
                {
                    return Fail(400, email + " is not an e-mail address.");
                }
                lock (store)
                {
                    var (customer, account) = Holder(store, ca);
                    if (account == null)
                    {
                        return Fail(404, "No contract account " + ca + ".");
                    }
                    if (!string.IsNullOrEmpty(bp) && bp.Trim() != customer.Bp)
                    {
                        return Fail(400, "Business partner " + bp + " does not hold account " + ca + ".");
                    }
                    if (customer.Username != null)
                    {
                        return Fail(409, "Account " + ca + " already has an online account.");
                    }
                    if (store.CustomerByUsername(userName) != null)
                    {
                        return Fail(409, "The user name " + userName + " is taken.");
                    }
                    if (!store.VerifiedAccounts.Remove(account.Ca))
                    {
                        return Fail(403, "Verify the account holder first.");
                    }
                    customer.Username = userName;
                    customer.Password = password;
                    customer.Email = string.IsNullOrEmpty(email) ? customer.Email : email;
                    customer.SecurityQuestion = PaymentSide.Str(body, "UserProfile", "SecurityQuestion") ?? customer.SecurityQuestion;
                    customer.SecurityAnswer = PaymentSide.Str(body, "UserProfile", "SecurityAnswer") ?? customer.SecurityAnswer;
                    account.Paperless = PaymentSide.Bool(body, "UserProfile", "PaperlessBilling") ?? account.Paperless;
                    return PaymentSide.Status(true);
                }
            });

            // Signed in: the default contract account ("" or none: no default).
            area.MapPost("/ChangeDefaultAccount", async (HttpRequest request) =>
            {
                var body = await PaymentSide.Body(request);
                return PaymentSide.Run(store, request, customer =>
                {
                    var ca = PaymentSide.Str(body, "DefaultAccountNumber")?.Trim() ?? "";
                    if (CheckPartner(customer, PaymentSide.Str(body, "PartnerNumber")) is IResult wrong)
                    {
                        return wrong;
                    }
                    if (ca != "" && customer.Accounts.All(a => a.Ca != ca))
                    {
                        return Fail(404, "Contract account " + ca + " is not one of yours.");
                    }
                    customer.DefaultAccount = ca == "" ? null : ca;
                    return PaymentSide.Status(true);
                });
            });

            area.MapPost("/UpdateCustomerContactData", async (HttpRequest request) =>
            {
                var body = await PaymentSide.Body(request);
                return PaymentSide.Run(store, request, customer =>
                {
                    var email = PaymentSide.Str(body, "PrimaryEmailAddress")?.Trim();
                    var phone = new string((PaymentSide.Str(body, "PrimaryPhoneNumber") ?? "").Where(char.IsDigit).ToArray());
                    if (CheckPartner(customer, PaymentSide.Str(body, "PartnerNumber")) is IResult wrong)
                    {
                        return wrong;
                    }
                    if (phone.Length != 10)
                    {
                        return Fail(400, "The phone number must have 10 digits.");
                    }
                    if (CheckEmail(store, customer, email) is IResult badEmail)
                    {
                        return badEmail;
                    }
                    customer.Email = email;
                    customer.HomePhone = phone;
                    return PaymentSide.Status(true);
                });
            });

            area.MapPost("/UpdateCustomerEmailAddress", async (HttpRequest request) =>
            {
                var body = await PaymentSide.Body(request);
                return PaymentSide.Run(store, request, customer =>
                {
                    var email = PaymentSide.Str(body, "EmailAddress")?.Trim();
                    if (CheckPartner(customer, PaymentSide.Str(body, "PartnerNumber")) is IResult wrong)
                    {
                        return wrong;
                    }
                    if (CheckEmail(store, customer, email) is IResult badEmail)
                    {
                        return badEmail;
                    }
                    customer.Email = email;
                    return PaymentSide.Status(true);
                });
            });

            // The question must be one of the content service's "Security Questions".
            area.MapPost("/UpdateCustomerSecurityQuestion", async (HttpRequest request) =>
            {
                var body = await PaymentSide.Body(request);
                return PaymentSide.Run(store, request, customer =>
                {
                    var question = PaymentSide.Str(body, "SecurityQuestion");
                    var answer = PaymentSide.Str(body, "SecurityQuestionAnswer")?.Trim();
                    if (CheckPartner(customer, PaymentSide.Str(body, "PartnerNumber")) is IResult wrong)
                    {
                        return wrong;
                    }
                    if (!(store.Seed.Taxonomy.TryGetValue("Security Questions", out var questions) && questions.Contains(question)))
                    {
                        return Fail(400, "Choose one of the security questions.");
                    }
                    if (string.IsNullOrEmpty(answer))
                    {
                        return Fail(400, "The answer is missing.");
                    }
                    customer.SecurityQuestion = question;
                    customer.SecurityAnswer = answer;
                    return PaymentSide.Status(true);
                });
            });

            // IsProfileMailingAddress: the profile's mailing address; else the account's (with its nickname).
            area.MapPost("/UpdateMailingAddress", async (HttpRequest request) =>
            {
                var body = await PaymentSide.Body(request);
                return PaymentSide.Run(store, request, customer =>
                {
                    if (CheckPartner(customer, PaymentSide.Str(body, "PartnerNumber")) is IResult wrong)
                    {
                        return wrong;
                    }
                    var given = PaymentSide.At(body, "MailingAddress");
                    var address = new Address
                    {
                        StreetNumber = PaymentSide.Str(given, "StreetNumber")?.Trim() ?? "",
                        StreetName = PaymentSide.Str(given, "StreetName")?.Trim() ?? "",
                        Unit = PaymentSide.Str(given, "UnitNumber")?.Trim() ?? "",
                        City = PaymentSide.Str(given, "City")?.Trim() ?? "",
                        State = PaymentSide.Str(given, "State")?.Trim().ToUpperInvariant() ?? "",
                        Zip = PaymentSide.Str(given, "PostalCode")?.Trim() ?? "",
                        PoBox = PaymentSide.Str(given, "POBox")?.Trim() ?? ""
                    };
                    var error = given == null ? "The mailing address is missing."
                        : address.City == "" ? "The city is required."
                        : !(store.Seed.Taxonomy.TryGetValue("State", out var states) && states.Contains(address.State)) ? "\"" + address.State + "\" is not a state."
                        : !Regex.IsMatch(address.Zip, @"^\d{5}(-\d{4})?$") ? "The ZIP code must have 5 digits."
                        : address.PoBox == "" && (address.StreetNumber == "" || address.StreetName == "") ? "A street number and name, or a PO box, is required."
                        : null;
                    if (error != null)
                    {
                        return Fail(400, error);
                    }
                    address.Zip = address.Zip.Substring(0, 5);
                    if (PaymentSide.Bool(body, "IsProfileMailingAddress") == true)
                    {
                        customer.MailingAddress = address;
                        return PaymentSide.Status(true);
                    }
                    var ca = PaymentSide.Str(body, "AccountNumber")?.Trim();
                    var account = customer.Accounts.FirstOrDefault(a => a.Ca == ca);
                    if (account == null)
                    {
                        return Fail(string.IsNullOrEmpty(ca) ? 400 : 404, "Contract account " + ca + " is not one of yours.");
                    }
                    account.MailingAddress = address;
                    account.Nickname = PaymentSide.Str(body, "Nickname")?.Trim() ?? account.Nickname;
                    return PaymentSide.Status(true);
                });
            });
        }

        // The client's HttpStatusResult refusing the request.
        public static IResult Fail(int status, string message) =>
            Results.Json(new { Success = false, Messages = new List<string> { message } }, statusCode: status);

        public static bool IsEmail(string text) => text != null && Regex.IsMatch(text, @"^[^@\s]+@[^@\s]+\.[^@\s]+$");

        // The customer holding the contract account, and the account; (null, null) when nobody does.
        public static (Customer Customer, Account Account) Holder(Store store, string ca) =>
            store.Customers.SelectMany(c => c.Accounts.Select(a => (c, a))).FirstOrDefault(x => x.a.Ca == ca);

        // A business partner number the request names must be the signed-in customer's; null when it is.
        private static IResult CheckPartner(Customer customer, string bp) =>
            string.IsNullOrWhiteSpace(bp) ? Fail(400, "The partner number is missing.")
            : bp.Trim() != customer.Bp ? Fail(404, "Business partner " + bp + " is not yours.") : null;

        // A new e-mail address must look like one and not be another customer's; null when it is fine.
        private static IResult CheckEmail(Store store, Customer customer, string email) =>
            !IsEmail(email) ? Fail(400, "A valid e-mail address is required.")
            : store.Customers.Any(c => c != customer && string.Equals(c.Email, email, StringComparison.OrdinalIgnoreCase))
                ? Fail(409, email + " is another customer's address.") : null;

        // The app's CustomerData; the user name in the service's "extranet\user" form.
        public static object ToCustomerData(Store store, Customer customer) => new
        {
            UserName = @"extranet\" + customer.Username,
            FirstName = customer.FirstName,
            LastName = customer.LastName,
            AccountOwner = customer.FirstName + " " + customer.LastName,
            Identity = new { PersonPartnerNumber = customer.Bp },
            HomePhone = customer.HomePhone,
            WorkPhone = customer.WorkPhone,
            WorkPhoneExtension = customer.WorkPhoneExtension,
            CellPhone = customer.CellPhone,
            PrimaryEmail = customer.Email,
            SecurityQuestion = customer.SecurityQuestion,
            MailingAddress = ToAddress(customer.MailingAddress, null),
            DefaultAccountNumber = customer.DefaultAccount,
            IsCashOnly = customer.CashOnly,
            IsFraud = customer.Fraud,
            EnrollmentChannel = customer.EnrollmentChannel,
            LoginCount = customer.LoginCount,
            ContractAccounts = customer.Accounts.Select(a => new
            {
                ContractAccountNumber = a.Ca,
                EsiId = a.Esiid,
                AccountNickname = a.Nickname,
                IsActive = a.Active,
                Address = ToAddress(a.Address, a.Esiid),
                MailingAddress = ToAddress(a.MailingAddress ?? customer.MailingAddress, a.Esiid),
                AmountDue = a.AmountDue,
                PastDueAmount = a.PastDue,
                DueDate = store.Day(a.DueInDays),
                DisconnectionDate = store.Day(a.DisconnectInDays),
                DunningLevel = a.DunningLevel
            }).ToList()
        };

        // The app's Address model.
        public static object ToAddress(Address address, string esiid) => address == null ? null : new
        {
            StreetNumber = address.StreetNumber,
            StreetName = address.StreetName,
            UnitNumber = address.Unit,
            City = address.City,
            State = address.State,
            PostalCode = address.Zip,
            POBox = address.PoBox,
            ESIID = esiid
        };
    }
}
