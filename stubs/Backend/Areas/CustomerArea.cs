// Stand-in for the DRALEVIA REST services, area Customer (ICustomerApi): the sign-in chain (user name by
// e-mail, the user's business partner, the customer with its contract accounts).
using System;
using System.Linq;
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
        }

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
