// Stand-in for the DRALEVIA REST services: what the payment-side areas share (the signed-in customer and his
// accounts, request bodies, error bodies, the usage built from the seed's numbers, PDF documents).
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Text;
using System.Text.Json;
using System.Text.Json.Nodes;
using System.Threading.Tasks;
using Microsoft.AspNetCore.Http;

namespace Backend.Areas
{
    // An account's meter data: kWh per hour from the first billing period on, up to yesterday.
    public class UsageData
    {
        // BillDates[i] is the date of bill i (0 = newest); closed period i runs from BillDates[i + 1] to BillDates[i] - 1 day.
        public List<DateTime> BillDates { get; } = new List<DateTime>();
        public SortedDictionary<DateTime, double[]> Hours { get; } = new SortedDictionary<DateTime, double[]>();
        public DateTime OpenFrom => BillDates[0];
        public DateTime OpenTo => BillDates[0].AddMonths(1).AddDays(-1);
        public DateTime LastDay { get; set; }
    }

    public static class PaymentSide
    {
        public const string FreeNights = "PRSNLYZTOU";

        // Relative share of each hour in a day's use (night low, late afternoon high).
        private static readonly double[] HourShape =
            { 0.55, 0.5, 0.48, 0.47, 0.48, 0.55, 0.75, 0.9, 0.85, 0.8, 0.8, 0.85, 0.95, 1.05, 1.15, 1.3, 1.45, 1.6, 1.65, 1.5, 1.3, 1.1, 0.85, 0.65 };

        private static readonly ConditionalWeakTable<Account, UsageData> usage = new ConditionalWeakTable<Account, UsageData>();

        // The client's HttpErrorResponse.
        public static IResult Error(int status, string message) =>
            Results.Json(new { StatusCode = status, Messages = new List<string> { message } }, statusCode: status);

        public static IResult Bad(string message) => Error(400, message);

        // The client's HttpStatusResult.
        public static IResult Status(bool success, string message = null) =>
            Results.Json(new { Success = success, Messages = message == null ? new List<string>() : new List<string> { message } });

        // Runs the work for the customer the bearer token signed in (or the one staff impersonate), one request at a time.
        public static IResult Run(Store store, HttpRequest request, Func<Customer, IResult> work)
        {
            var session = store.SessionOf(request);
            if (session == null)
            {
                return Results.Unauthorized();
            }
            if (session.Customer == null)
            {
                return Error(403, "Only a customer can do this.");
            }
            // Staff on the admin build of the app act for the customer they impersonate.
            string impersonated = request.Headers["Current-User"];
            var customer = request.Headers["IsAdminClient"] == "true" && !string.IsNullOrEmpty(impersonated) ? store.CustomerByUsername(impersonated) : null;
            lock (store)
            {
                return work(customer ?? session.Customer);
            }
        }

        // As Run, for one of the customer's contract accounts.
        public static IResult WithAccount(Store store, HttpRequest request, string ca, Func<Customer, Account, IResult> work) =>
            Run(store, request, customer =>
            {
                if (string.IsNullOrWhiteSpace(ca))
                {
                    return Bad("The contract account number is missing.");
                }
                var account = customer.Accounts.FirstOrDefault(a => a.Ca == ca.Trim());
                return account == null ? Error(404, "Contract account " + ca + " is not one of yours.") : work(customer, account);
            });

        // A business partner number the request names must be the signed-in customer's; null when it is.
        public static IResult CheckBp(Customer customer, string bp) =>
            string.IsNullOrWhiteSpace(bp) ? Bad("The business partner number is missing.")
            : bp.Trim() != customer.Bp ? Error(404, "Business partner " + bp + " is not yours.") : null;

        // An ESI ID the request names must be the account's; null when it is (or none is named).
        public static IResult CheckEsiid(Account account, string esiid) =>
            !string.IsNullOrWhiteSpace(esiid) && esiid.Trim() != account.Esiid ? Bad("ESI ID " + esiid + " is not the account's.") : null;

        // The JSON body (property names matched in any case); null when it is missing or not a JSON object.
        public static async Task<JsonObject> Body(HttpRequest request)
        {
            try
            {
                using var reader = new StreamReader(request.Body);
                return JsonNode.Parse(await reader.ReadToEndAsync(), new JsonNodeOptions { PropertyNameCaseInsensitive = true }) as JsonObject;
            }
            catch (JsonException)
            {
                return null;
            }
        }

        public static JsonNode At(JsonNode node, params string[] path)
        {
            foreach (var name in path)
            {
                node = node is JsonObject o && o.TryGetPropertyValue(name, out var value) ? value : null;
            }
            return node;
        }

        public static string Str(JsonNode node, params string[] path)
        {
            var value = At(node, path) as JsonValue;
            if (value == null)
            {
                return null;
            }
            return value.TryGetValue(out string s) ? s : value.ToJsonString();
        }

        public static decimal? Num(JsonNode node, params string[] path)
        {
            var value = At(node, path) as JsonValue;
            if (value != null && value.TryGetValue(out decimal d))
            {
                return d;
            }
            return decimal.TryParse(Str(node, path), NumberStyles.Number, CultureInfo.InvariantCulture, out d) ? d : (decimal?)null;
        }

        public static bool? Bool(JsonNode node, params string[] path)
        {
            var value = At(node, path) as JsonValue;
            return value != null && value.TryGetValue(out bool b) ? b : bool.TryParse(Str(node, path), out b) ? b : (bool?)null;
        }

        // A date as the client writes it (with or without an offset); the clock time it names.
        public static DateTime? Date(JsonNode node, params string[] path) =>
            DateTimeOffset.TryParse(Str(node, path), CultureInfo.InvariantCulture, DateTimeStyles.AssumeLocal, out var d) ? d.DateTime : (DateTime?)null;

        public static DateTime Day(Store store, int daysAgo) => store.Today.AddDays(-daysAgo);

        // The next free number after the highest one of the form prefix + digits.
        public static string NextId(IEnumerable<string> ids, string prefix, int first) =>
            prefix + (ids.Where(i => i != null && i.StartsWith(prefix) && int.TryParse(i.Substring(prefix.Length), out _))
                .Select(i => int.Parse(i.Substring(prefix.Length))).DefaultIfEmpty(first - 1).Max() + 1);

        // Posts a payment made today: the balance (past due first) goes down.
        public static void Post(Account account, decimal amount)
        {
            account.AmountDue -= amount;
            account.PastDue = Math.Max(0, account.PastDue - amount);
            if (account.PastDue == 0)
            {
                account.DisconnectInDays = null;
            }
        }

        public static string ContractId(Account account) => "40" + account.Ca.Substring(Math.Min(2, account.Ca.Length));

        // After the last one given, so a cancelled payment's number is never given again.
        public static string NewConfirmation(Store store) => store.LastConfirmation =
            NextId(store.Customers.SelectMany(c => c.Accounts).SelectMany(a => a.Payments).Select(p => p.Confirmation).Append(store.LastConfirmation), "P-", 7001);

        // Temperature (°F) of a day: the season plus a fixed day-to-day swing.
        public static double AverageTemperature(DateTime day) =>
            Math.Round(68 - 22 * Math.Cos(2 * Math.PI * (day.DayOfYear - 15) / 365.25) + (Hash(day) % 9) - 4, 1);

        private static int Hash(DateTime day) => (day.Year * 373 + day.DayOfYear * 37) % 101;

        // The price of an hour's use on the account's plan (free nights 9 pm to 6 am on that product).
        public static double HourCost(Account account, int hour, double kwh) =>
            account.Plan?.ProductType == FreeNights && (hour >= 21 || hour < 6) ? 0 : kwh * (account.Plan?.Rate ?? 0.12);

        public static double DayCost(Account account, double[] hours) => Enumerable.Range(0, 24).Sum(h => HourCost(account, h, hours[h]));

        // The meter data, built once per account from its monthly and daily kWh; closed periods without a seeded
        // bill get one generated here.
        public static UsageData Usage(Store store, Account account) => usage.GetValue(account, a => Build(store, a));

        private static UsageData Build(Store store, Account account)
        {
            var data = new UsageData();
            var today = store.Today;
            var periods = Math.Max(account.MonthlyKwh.Count, account.Bills.Count);
            for (var i = 0; i <= Math.Max(periods, 1); i++)
            {
                data.BillDates.Add(i < account.Bills.Count ? Day(store, account.Bills[i].DaysAgo)
                    : i == 0 ? today.AddDays(-1) : data.BillDates[i - 1].AddMonths(-1));
            }
            data.LastDay = today.AddDays(-1);

            // Days whose use the seed gives.
            var fixedDays = new Dictionary<DateTime, double>();
            for (var j = 0; j < account.DailyKwh.Count; j++)
            {
                fixedDays[today.AddDays(-1 - j)] = account.DailyKwh[j];
            }
            double Weight(DateTime d) => 1 + ((Hash(d) % 25) - 12) / 100.0 + (d.DayOfWeek == DayOfWeek.Saturday || d.DayOfWeek == DayOfWeek.Sunday ? 0.1 : 0)
                + Math.Abs(AverageTemperature(d) - 68) / 100.0;
            var days = new Dictionary<DateTime, double>();
            for (var i = 0; i < periods; i++)
            {
                var from = data.BillDates[i + 1];
                var to = data.BillDates[i].AddDays(-1);
                var kwh = i < account.MonthlyKwh.Count ? account.MonthlyKwh[i] : account.Bills[i].Kwh;
                var all = Range(from, to).ToList();
                var open = all.Where(d => !fixedDays.ContainsKey(d)).ToList();
                var left = Math.Max(0, kwh - all.Where(fixedDays.ContainsKey).Sum(d => fixedDays[d]));
                var total = open.Sum(Weight);
                foreach (var d in all)
                {
                    days[d] = fixedDays.TryGetValue(d, out var f) ? f : left * Weight(d) / total;
                }
            }
            // The open period up to yesterday: the seed's days, else the recent daily average.
            var average = account.DailyKwh.Count > 0 ? account.DailyKwh.Average() : account.MonthlyKwh.DefaultIfEmpty(900).First() / 30.0;
            foreach (var d in Range(data.OpenFrom, data.LastDay))
            {
                days[d] = fixedDays.TryGetValue(d, out var f) ? f : average * Weight(d);
            }
            var shape = HourShape.Sum();
            foreach (var day in days)
            {
                data.Hours[day.Key] = HourShape.Select(s => Math.Round(day.Value * s / shape, 3)).ToArray();
            }

            for (var i = 0; i < periods; i++)
            {
                if (i >= account.Bills.Count)
                {
                    var cost = Range(data.BillDates[i + 1], data.BillDates[i].AddDays(-1)).Sum(d => DayCost(account, data.Hours[d]));
                    var daysAgo = (today - data.BillDates[i]).Days;
                    account.Bills.Add(new Bill
                    {
                        DocId = "B-" + account.Ca.Substring(account.Ca.Length - 4) + data.BillDates[i].ToString("yyyyMM"),
                        DaysAgo = daysAgo,
                        DueInDays = 16 - daysAgo,
                        Amount = Math.Round((decimal)cost, 2),
                        Kwh = i < account.MonthlyKwh.Count ? account.MonthlyKwh[i] : 0
                    });
                }
                account.Bills[i].From = data.BillDates[i + 1];
                account.Bills[i].To = data.BillDates[i].AddDays(-1);
            }
            return data;
        }

        public static IEnumerable<DateTime> Range(DateTime from, DateTime to)
        {
            for (var d = from.Date; d <= to.Date; d = d.AddDays(1))
            {
                yield return d;
            }
        }

        // kWh and cost of the account's days in [from, to] (whole days).
        public static (double Kwh, double Cost) Sum(Account account, UsageData data, DateTime from, DateTime to)
        {
            var days = Range(from, to).Where(data.Hours.ContainsKey).Select(d => data.Hours[d]).ToList();
            return (days.Sum(h => h.Sum()), days.Sum(h => DayCost(account, h)));
        }

        // The account's bills, newest first, each with its billing period.
        public static List<Bill> Bills(Store store, Account account)
        {
            Usage(store, account);
            return account.Bills;
        }

        // The month a billing period is charted under: the month of its bill.
        public static DateTime GraphPeriod(Bill bill) => new DateTime(bill.To.AddDays(1).Year, bill.To.AddDays(1).Month, 1);

        // A one-page PDF with the lines in Helvetica.
        public static byte[] Pdf(IEnumerable<string> lines)
        {
            static string Escape(string s) => new string((s ?? "").Select(c => c < 32 || c > 126 ? '?' : c).ToArray())
                .Replace("\\", "\\\\").Replace("(", "\\(").Replace(")", "\\)");
            var text = new StringBuilder("BT /F1 12 Tf 16 TL 72 740 Td\n");
            foreach (var line in lines)
            {
                text.Append('(').Append(Escape(line)).Append(") '\n");
            }
            text.Append("ET");
            var objects = new[]
            {
                "<< /Type /Catalog /Pages 2 0 R >>",
                "<< /Type /Pages /Kids [3 0 R] /Count 1 >>",
                "<< /Type /Page /Parent 2 0 R /MediaBox [0 0 612 792] /Resources << /Font << /F1 4 0 R >> >> /Contents 5 0 R >>",
                "<< /Type /Font /Subtype /Type1 /BaseFont /Helvetica >>",
                "<< /Length " + Encoding.ASCII.GetByteCount(text.ToString()) + " >>\nstream\n" + text + "\nendstream"
            };
            var pdf = new StringBuilder("%PDF-1.4\n");
            var offsets = new List<int>();
            for (var i = 0; i < objects.Length; i++)
            {
                offsets.Add(Encoding.ASCII.GetByteCount(pdf.ToString()));
                pdf.Append(i + 1).Append(" 0 obj\n").Append(objects[i]).Append("\nendobj\n");
            }
            var xref = Encoding.ASCII.GetByteCount(pdf.ToString());
            pdf.Append("xref\n0 ").Append(objects.Length + 1).Append("\n0000000000 65535 f \n");
            foreach (var offset in offsets)
            {
                pdf.Append(offset.ToString("D10")).Append(" 00000 n \n");
            }
            pdf.Append("trailer\n<< /Size ").Append(objects.Length + 1).Append(" /Root 1 0 R >>\nstartxref\n").Append(xref).Append("\n%%EOF\n");
            return Encoding.ASCII.GetBytes(pdf.ToString());
        }
    }
}
