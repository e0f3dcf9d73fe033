// Stand-in for the servers the app calls: the in-memory state (content tree, customers, sign-in sessions).
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Security.Cryptography;
using System.Text;
using System.Text.Json;
using Microsoft.AspNetCore.Http;

namespace Backend
{
    public class Item
    {
        public string Id { get; set; }
        public string Name { get; set; }
        public string Path { get; set; }
        public string Template { get; set; }
        public Item Parent { get; set; }
        public List<Item> Children { get; } = new List<Item>();
        public Dictionary<string, string> Fields { get; set; }
        public byte[] Blob { get; set; }
        public string Revision { get; set; }
    }

    public class Session
    {
        public string Token { get; set; }
        public string Domain { get; set; }
        public string Username { get; set; }
        // Null for a content-service account.
        public Customer Customer { get; set; }
        public DateTime Expires { get; set; }
    }

    // A mail the services "sent" (kept in the store's outbox, nothing leaves the machine).
    public record SentMail(string To, string Subject, string Body);

    public class Store
    {
        public const string SessionCookie = ".AspNet.Cookies";

        private readonly ConcurrentDictionary<string, Session> sessions = new ConcurrentDictionary<string, Session>();
        private readonly Dictionary<string, Item> itemsById = new Dictionary<string, Item>();

        public Seed Seed { get; private set; }
        public DateTime Today { get; private set; }
        public TimeSpan TokenLifetime { get; private set; }
        public List<Item> Roots { get; } = new List<Item>();
        public string MenuPath { get; set; }
        public string MaintenanceItemPath { get; set; }
        public List<SentMail> Outbox { get; } = new List<SentMail>();
        // User names whose security answer was just validated: each may set a new password once.
        public HashSet<string> PasswordResets { get; } = new HashSet<string>(StringComparer.OrdinalIgnoreCase);
        // Contract accounts whose holder just proved who he is: each may get an online account.
        public HashSet<string> VerifiedAccounts { get; } = new HashSet<string>();
        // Card numbers the card tokenizer turned into tokens, by token.
        public Dictionary<string, string> CardTokens { get; } = new Dictionary<string, string>();
        // Amounts the card gateway authorised for wallet tokens and the retailer has not yet recorded, by the gateway's reference.
        public Dictionary<string, decimal> WalletAuthorizations { get; } = new Dictionary<string, decimal>();
        // The payment confirmation number given last.
        public string LastConfirmation { get; set; }

        public List<Customer> Customers => Seed.Customers;

        public static Store Load(string seedFile, TimeSpan tokenLifetime)
        {
            var seed = JsonSerializer.Deserialize<Seed>(File.ReadAllText(seedFile), new JsonSerializerOptions { PropertyNameCaseInsensitive = true });
            var store = new Store { Seed = seed, Today = DateTime.Today, TokenLifetime = tokenLifetime };
            foreach (var node in seed.Content)
            {
                store.Roots.Add(store.AddItem(node, null));
            }
            return store;
        }

        private Item AddItem(SeedNode node, Item parent)
        {
            var path = node.Path ?? parent.Path + "/" + node.Name;
            var item = new Item
            {
                Id = NormalizeId(node.Id),
                Name = node.Name ?? path.Substring(path.LastIndexOf('/') + 1),
                Path = path,
                Template = node.Template,
                Parent = parent,
                Fields = node.Fields ?? new Dictionary<string, string>(),
                Blob = node.Blob == null ? null : Convert.FromBase64String(node.Blob)
            };
            // The revision changes whenever the item's content does.
            item.Revision = NameGuid(item.Path + "|" + JsonSerializer.Serialize(item.Fields) + "|" + node.Blob);
            itemsById[item.Id] = item;
            foreach (var child in node.Children ?? new List<SeedNode>())
            {
                item.Children.Add(AddItem(child, item));
            }
            return item;
        }

        // "{ABC-...}", "abc-..." and "ABC..." (no dashes) name the same item.
        public static string NormalizeId(string id) =>
            Guid.TryParse(id?.Trim(), out var guid) ? guid.ToString() : id?.Trim().Trim('{', '}').ToLowerInvariant();

        // A stable GUID for a name (template IDs, revisions).
        public static string NameGuid(string name) => new Guid(MD5.HashData(Encoding.UTF8.GetBytes(name))).ToString();

        public DateTime? Day(int? offset) => offset.HasValue ? Today.AddDays(offset.Value) : (DateTime?)null;

        public Item ItemById(string id) => id != null && itemsById.TryGetValue(NormalizeId(id), out var item) ? item : null;

        public Item ItemByPath(string path) =>
            itemsById.Values.FirstOrDefault(i => string.Equals(i.Path, path?.TrimEnd('/'), StringComparison.OrdinalIgnoreCase));

        // An ID or a path.
        public Item FindItem(string idOrPath) => ItemById(idOrPath) ?? ItemByPath(idOrPath);

        public static IEnumerable<Item> SelfAndDescendants(Item item) => new[] { item }.Concat(item.Children.SelectMany(SelfAndDescendants));

        public Customer CustomerByBp(string bp) => Customers.FirstOrDefault(c => c.Bp == bp);

        public Customer CustomerByUsername(string username) =>
            Customers.FirstOrDefault(c => string.Equals(c.Username, username, StringComparison.OrdinalIgnoreCase));

        // Customers sign in in the "extranet" domain; content-service accounts in their own.
        public Session Login(string domain, string username, string password)
        {
            Customer customer = null;
            if (string.Equals(domain, "extranet", StringComparison.OrdinalIgnoreCase))
            {
                customer = CustomerByUsername(username);
                if (customer == null || customer.Password != password)
                {
                    return null;
                }
                username = customer.Username;
            }
            else if (!Seed.ContentAccounts.Any(a => string.Equals(a.Domain, domain, StringComparison.OrdinalIgnoreCase)
                && string.Equals(a.Username, username, StringComparison.OrdinalIgnoreCase) && a.Password == password))
            {
                return null;
            }
            var session = new Session
            {
                Token = Convert.ToHexString(RandomNumberGenerator.GetBytes(24)).ToLowerInvariant(),
                Domain = domain,
                Username = username,
                Customer = customer,
                Expires = DateTime.UtcNow + TokenLifetime
            };
            sessions[session.Token] = session;
            return session;
        }

        private static string TokenOf(HttpRequest request)
        {
            var header = request.Headers.Authorization.ToString();
            if (header.StartsWith("Bearer ", StringComparison.OrdinalIgnoreCase))
            {
                return header.Substring(7).Trim();
            }
            return request.Cookies[SessionCookie];
        }

        // The live session the request carries (bearer token or cookie); null when none, unknown or expired.
        public Session SessionOf(HttpRequest request)
        {
            var token = TokenOf(request);
            if (token == null || !sessions.TryGetValue(token, out var session))
            {
                return null;
            }
            if (session.Expires <= DateTime.UtcNow)
            {
                sessions.TryRemove(token, out _);
                return null;
            }
            return session;
        }

        public void Logout(HttpRequest request)
        {
            var token = TokenOf(request);
            if (token != null)
            {
                sessions.TryRemove(token, out _);
            }
        }
    }
}
