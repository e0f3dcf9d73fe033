// Stand-in for the servers the app calls: the shape of seed.json (read once at start; state then lives in memory).
// Dates in the seed are day offsets from the day the server starts (e.g. "dueInDays": 12).
using System.Collections.Generic;

namespace Backend
{
    public class Seed
    {
        public List<ContentAccount> ContentAccounts { get; set; } = new List<ContentAccount>();
        public List<ChaseMerchant> ChaseMerchants { get; set; } = new List<ChaseMerchant>();
        public Dictionary<string, List<string>> Taxonomy { get; set; } = new Dictionary<string, List<string>>();
        public List<Customer> Customers { get; set; } = new List<Customer>();
        public List<Offer> Offers { get; set; } = new List<Offer>();
        public List<Bank> Banks { get; set; } = new List<Bank>();
        // The customer-support outage numbers and the energy-saving tips of the content service.
        public List<Outage> Outages { get; set; } = new List<Outage>();
        public List<string> BrightIdeas { get; set; } = new List<string>();
        public List<SeedNode> Content { get; set; } = new List<SeedNode>();
    }

    // An account of the content service (the app's SitecoreUserName/SitecorePassword).
    public class ContentAccount
    {
        public string Domain { get; set; }
        public string Username { get; set; }
        public string Password { get; set; }
    }

    // A merchant of the card gateway (the app's ChaseMerchantId, OrbitalUsername and OrbitalPassword).
    public class ChaseMerchant
    {
        public string MerchantId { get; set; }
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
        // Identity answers on file (registration and password reset); DateOfBirth as yyyy-MM-dd, Ssn 9 digits.
        public string DateOfBirth { get; set; }
        public string Ssn { get; set; }
        public string TaxId { get; set; }
        public string MothersMaidenName { get; set; }
        public string DriversLicense { get; set; }
        public string DriversLicenseState { get; set; }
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
        public List<PaymentMethod> PaymentMethods { get; set; } = new List<PaymentMethod>();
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
        // The ID of the AutoPay (recurring) payment method; null: no AutoPay.
        public string AutoPay { get; set; }
        public bool Paperless { get; set; }
        // The customer classification the registration's account check answers with: "Mass", "SMB", "SMBPostPay" or "2" (residential).
        public string Classification { get; set; }
        // Average Monthly Billing is on.
        public bool Amb { get; set; }
        // "Freedom": the energy-cash rewards program.
        public string RewardsProgram { get; set; }
        public Rewards Rewards { get; set; }
        public Plan Plan { get; set; }
        // A plan change waiting for its start date.
        public Plan PendingPlan { get; set; }
        public List<string> Products { get; set; } = new List<string>();
        // Newest first; older billing periods (one per MonthlyKwh entry) get bills generated at start.
        public List<Bill> Bills { get; set; } = new List<Bill>();
        public List<Payment> Payments { get; set; } = new List<Payment>();
        // kWh of the closed billing periods, newest first.
        public List<double> MonthlyKwh { get; set; } = new List<double>();
        // kWh of the last days up to yesterday, newest first.
        public List<double> DailyKwh { get; set; } = new List<double>();
        public List<Message> Messages { get; set; } = new List<Message>();
        public Preferences Preferences { get; set; } = new Preferences();
    }

    // A saved payment method: Type "Card" or "Bank"; Id is its profile ID, Token the tokenized number.
    public class PaymentMethod
    {
        public string Id { get; set; }
        public string Type { get; set; }
        public string Tender { get; set; }
        public string Nickname { get; set; }
        public string Holder { get; set; }
        public string Token { get; set; }
        public string Last4 { get; set; }
        public int ExpMonth { get; set; }
        public int ExpYear { get; set; }
        public string Zip { get; set; }
        public string Bank { get; set; }
        public string Routing { get; set; }
        public string BankAccountType { get; set; }
        public bool Default { get; set; }
    }

    public class Plan
    {
        public string Id { get; set; }
        public string Name { get; set; }
        public int TermMonths { get; set; }
        public double Rate { get; set; }
        public int? StartDaysAgo { get; set; }
        public int? EndInDays { get; set; }
        // The savings product the plan carries (e.g. "PRSNLYZTOU": free nights), if any.
        public string ProductType { get; set; }
        // An e-Saver plan: its discount per kWh with AutoPay.
        public decimal? ESaverDiscount { get; set; }
    }

    public class Bill
    {
        public string DocId { get; set; }
        public int DaysAgo { get; set; }
        public int DueInDays { get; set; }
        public decimal Amount { get; set; }
        public double Kwh { get; set; }
        // Set at start: the billing period the bill covers.
        public System.DateTime From { get; set; }
        public System.DateTime To { get; set; }
    }

    // Method: the payment method ID. Status: null (received), "SCHEDULED" (DaysAgo negative: the date to come).
    public class Payment
    {
        public string Confirmation { get; set; }
        public int DaysAgo { get; set; }
        public decimal Amount { get; set; }
        public string Method { get; set; }
        public string Status { get; set; }
        public string Last4 { get; set; }
        public string Medium { get; set; }
    }

    public class Rewards
    {
        public decimal Balance { get; set; }
        public List<RewardsEntry> Activity { get; set; } = new List<RewardsEntry>();
    }

    public class RewardsEntry
    {
        public int DaysAgo { get; set; }
        public string Text { get; set; }
        public decimal Amount { get; set; }
        public string Confirmation { get; set; }
    }

    public class Message
    {
        public string Id { get; set; }
        public string Type { get; set; }
        public string Subject { get; set; }
        public int DaysAgo { get; set; }
        public bool Read { get; set; }
        public string ArchiveId { get; set; }
        public string DocId { get; set; }
    }

    public class Offer
    {
        public string Id { get; set; }
        public string Name { get; set; }
        public int TermMonths { get; set; }
        public double Rate { get; set; }
        public string Description { get; set; }
    }

    public class Bank
    {
        public string Name { get; set; }
        public string Routing { get; set; }
    }

    public class Outage
    {
        public string CompanyName { get; set; }
        public string CompanyContact { get; set; }
    }

    // An account's alert and report preferences; PaymentDueAlertRange in days before the due date.
    public class Preferences
    {
        public bool BudgetAlert { get; set; }
        public string BudgetAlertAmount { get; set; }
        public bool UsageAlert { get; set; }
        public int UsageAlertPercent { get; set; }
        public bool EurReport { get; set; }
        public bool PaymentDueAlert { get; set; }
        public int? PaymentDueAlertRange { get; set; }
        public string Language { get; set; } = "English";
        public string Email { get; set; }
    }
}
