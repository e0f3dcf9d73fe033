// Stand-in for the servers the app calls: the shape of seed.json (read once at start; state then lives in memory).
// Dates in the seed are day offsets from the day the server starts (e.g. "dueInDays": 12).
using System.Collections.Generic;

namespace Backend
{
    public class Seed
    {
        public List<ContentAccount> ContentAccounts { get; set; } = new List<ContentAccount>();
        public Dictionary<string, List<string>> Taxonomy { get; set; } = new Dictionary<string, List<string>>();
        public List<Customer> Customers { get; set; } = new List<Customer>();
        public List<SeedNode> Content { get; set; } = new List<SeedNode>();
    }

    // An account of the content service (the app's SitecoreUserName/SitecorePassword).
    public class ContentAccount
    {
        public string Domain { get; set; }
        public string Username { get; set; }
        public string Password { get; set; }
    }

    // A content item; top-level nodes give their full path, the others their name under the parent.
    public class SeedNode
    {
        public string Path { get; set; }
        public string Id { get; set; }
        public string Name { get; set; }
        public string Template { get; set; }
        public Dictionary<string, string> Fields { get; set; } = new Dictionary<string, string>();
        // Media bytes, base64.
        public string Blob { get; set; }
        public List<SeedNode> Children { get; set; } = new List<SeedNode>();
    }

    public class Customer
    {
        public string Bp { get; set; }
        public string Username { get; set; }
        public string Email { get; set; }
        public string Password { get; set; }
        public string SecurityQuestion { get; set; }
        public string SecurityAnswer { get; set; }
        public string FirstName { get; set; }
        public string LastName { get; set; }
        public string HomePhone { get; set; }
        public string WorkPhone { get; set; }
        public string WorkPhoneExtension { get; set; }
        public string CellPhone { get; set; }
        public string EnrollmentChannel { get; set; }
        public int LoginCount { get; set; }
        public bool CashOnly { get; set; }
        public bool Fraud { get; set; }
        public string DefaultAccount { get; set; }
        public Address MailingAddress { get; set; }
        public List<Account> Accounts { get; set; } = new List<Account>();
    }

    public class Address
    {
        public string StreetNumber { get; set; }
        public string StreetName { get; set; }
        public string Unit { get; set; }
        public string City { get; set; }
        public string State { get; set; }
        public string Zip { get; set; }
        public string PoBox { get; set; }
    }

    // A contract account (one service address, one ESI ID).
    public class Account
    {
        public string Ca { get; set; }
        public string Esiid { get; set; }
        public string Nickname { get; set; }
        public bool Active { get; set; }
        public Address Address { get; set; }
        // Null: the customer's mailing address.
        public Address MailingAddress { get; set; }
        public decimal AmountDue { get; set; }
        public decimal PastDue { get; set; }
        public int? DueInDays { get; set; }
        public int? DisconnectInDays { get; set; }
        // The name of the client's ContractAccountDetail.DunningLevelEnum member (e.g. "Item0").
        public string DunningLevel { get; set; }
    }
}
