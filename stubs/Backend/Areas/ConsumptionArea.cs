// Stand-in for the DRALEVIA REST services, area Consumption (IConsumptionApi), the usage side: use and cost by
// hour, day or billing month with temperatures, billing periods, the last day with data, the forecast of the
// current cycle, the breakdown by category, two bills compared, and the plan and Summer Sizzle savings. All of it
// comes from the account's meter data (PaymentSide.Usage), built from the seed's monthly and daily kWh.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using Microsoft.AspNetCore.Builder;
using Microsoft.AspNetCore.Http;

namespace Backend.Areas
{
    public static class ConsumptionArea
    {
        public const string SizzleProduct = "Summer Sizzle";

        // Share of the use that is neither cooling nor heating, by category.
        private static readonly (string Name, string Color, double Share)[] BaseLoad =
        {
            ("Always On", "#6C5CE7", 0.22), ("Water Heating", "#F2994A", 0.2), ("Appliances", "#27AE60", 0.2),
            ("Refrigeration", "#56CCF2", 0.12), ("Lighting", "#F2C94C", 0.12), ("Other", "#BDBDBD", 0.14)
        };

        public static void Map(WebApplication app, Store store)
        {
            var area = app.MapGroup("/api/Consumption");

            // The closed billing periods, newest first.
            area.MapGet("/GetBillingPeriods", (string requestAccountNumber, string requestEsiId, string requestLanguagePreference, string requestChannel, HttpRequest request) =>
                PaymentSide.WithAccount(store, request, requestAccountNumber, (customer, account) =>
                    PaymentSide.CheckEsiid(account, requestEsiId) ?? Results.Json(PaymentSide.Bills(store, account).Select(b =>
                    {
                        var days = (b.To - b.From).Days + 1;
                        return new
                        {
                            GraphPeriod = PaymentSide.GraphPeriod(b),
                            MeterID = "M" + account.Esiid.Substring(account.Esiid.Length - 8),
                            BilledUsage = b.Kwh,
                            InvoiceID = b.DocId,
                            BillingCycleDays = days,
                            BillingChargeAmount = b.Amount,
                            BillingEnd = b.To,
                            BillingStart = b.From,
                            BillingPeriod = PaymentSide.GraphPeriod(b),
                            BillingPeriodConsumption = b.Kwh,
                            AverageConsumptionPerDay = Math.Round(b.Kwh / days, 2),
                            InvoiceDate = PaymentSide.Day(store, b.DaysAgo)
                        };
                    }).ToList())));

            // The last hour with data: yesterday 23:00.
            area.MapGet("/GetMaxDateWithUsageData", (string requestEsiId, string requestAccountNumber, HttpRequest request) =>
                PaymentSide.WithAccount(store, request, requestAccountNumber, (customer, account) =>
                    PaymentSide.CheckEsiid(account, requestEsiId) ?? Results.Json(PaymentSide.Usage(store, account).LastDay.AddHours(23))));

            area.MapPost("/GetUsage", async (HttpRequest request) =>
            {
                var body = await PaymentSide.Body(request);
                if (body == null)
                {
                    return PaymentSide.Bad("The request body is missing.");
                }
                return PaymentSide.WithAccount(store, request, PaymentSide.Str(body, "AccountNumber"), (customer, account) =>
                {
                    var bp = PaymentSide.Str(body, "PartnerNumber");
                    if (((bp != null ? PaymentSide.CheckBp(customer, bp) : null) ?? PaymentSide.CheckEsiid(account, PaymentSide.Str(body, "EsiId"))) is IResult wrong)
                    {
                        return wrong;
                    }
                    var from = PaymentSide.Date(body, "From") ?? DateTime.MinValue;
                    var to = PaymentSide.Date(body, "To") ?? DateTime.MaxValue;
                    var size = (int?)PaymentSide.Num(body, "PageSize");
                    var page = (int?)PaymentSide.Num(body, "PageNumber") ?? 0;
                    if (from > to)
                    {
                        return PaymentSide.Bad("From is after To.");
                    }
                    if (size < 0 || page < 0)
                    {
                        return PaymentSide.Bad("PageSize and PageNumber must not be negative.");
                    }
                    var records = Records(store, account, Granularity(PaymentSide.Str(body, "Granularity")), from, to);
                    var sort = PaymentSide.Str(body, "SortDirection") ?? "";
                    records = sort.StartsWith("DESC", StringComparison.OrdinalIgnoreCase) ? records.OrderByDescending(r => r.DisplayedPeriod).ToList() : records;
                    if (size > 0)
                    {
                        records = records.Skip(page * size.Value).Take(size.Value).ToList();
                    }
                    return Results.Json(new { Records = records });
                });
            });

            // The current billing cycle: use so far, projected to its end from the daily average.
            area.MapGet("/GetForecastUsage", (string requestUsername, string requestPersonPartnerNumber, string requestAccountNumber, string requestEsiId, HttpRequest request) =>
                PaymentSide.WithAccount(store, request, requestAccountNumber, (customer, account) =>
                {
                    if (((requestPersonPartnerNumber != null ? PaymentSide.CheckBp(customer, requestPersonPartnerNumber) : null) ?? PaymentSide.CheckEsiid(account, requestEsiId)) is IResult wrong)
                    {
                        return wrong;
                    }
                    var data = PaymentSide.Usage(store, account);
                    var days = (data.OpenTo - data.OpenFrom).Days + 1;
                    var elapsed = Math.Max(0, (data.LastDay - data.OpenFrom).Days + 1);
                    var (kwh, cost) = PaymentSide.Sum(account, data, data.OpenFrom, data.LastDay);
                    var last = PaymentSide.Bills(store, account).FirstOrDefault();
                    var perDay = elapsed > 0 ? kwh / elapsed : last == null ? 0 : last.Kwh / ((last.To - last.From).Days + 1);
                    var costPerDay = elapsed > 0 ? cost / elapsed : last == null ? 0 : (double)last.Amount / ((last.To - last.From).Days + 1);
                    var totalKwh = kwh + perDay * (days - elapsed);
                    var totalCost = cost + costPerDay * (days - elapsed);
                    var week = PaymentSide.Sum(account, data, data.LastDay.AddDays(-6), data.LastDay);
                    var previousWeek = PaymentSide.Sum(account, data, data.LastDay.AddDays(-13), data.LastDay.AddDays(-7));
                    return Results.Json(new
                    {
                        PeriodStart = data.OpenFrom,
                        PeriodEnd = data.OpenTo,
                        DaysLeft = Math.Max(0, (data.OpenTo - store.Today).Days + 1),
                        CurrentForecastUsage = Math.Round(kwh, 2),
                        CurrentForecastCost = Math.Round(cost, 2),
                        TotalForecastUsage = Math.Round(totalKwh, 2),
                        TotalForecastCost = Math.Round(totalCost, 2),
                        UsageForecastLow = Math.Round(totalKwh * 0.92, 2),
                        UsageForecastHigh = Math.Round(totalKwh * 1.08, 2),
                        CostForecastLow = Math.Round(totalCost * 0.92, 2),
                        CostForecastHigh = Math.Round(totalCost * 1.08, 2),
                        WeeklyTotalUsage = Math.Round(week.Kwh, 2),
                        WeeklyTotalCost = Math.Round(week.Cost, 2),
                        PreviousWeekTotalUsage = Math.Round(previousWeek.Kwh, 2),
                        PreviousWeekTotalCost = Math.Round(previousWeek.Cost, 2)
                    });
                }));

            // Use by category over the last n billed months: cooling and heating follow the temperature.
            area.MapGet("/GetUsageBreakdown", (string requestEsiId, string requestBPNumber, string requestAccountNumber, int? requestNumberOfBillingMonths, HttpRequest request) =>
                PaymentSide.WithAccount(store, request, requestAccountNumber, (customer, account) =>
                {
                    if (((requestBPNumber != null ? PaymentSide.CheckBp(customer, requestBPNumber) : null) ?? PaymentSide.CheckEsiid(account, requestEsiId)) is IResult wrong)
                    {
                        return wrong;
                    }
                    var months = requestNumberOfBillingMonths ?? 1;
                    if (months < 1 || months > 24)
                    {
                        return PaymentSide.Bad("requestNumberOfBillingMonths must be between 1 and 24.");
                    }
                    var data = PaymentSide.Usage(store, account);
                    var categories = new Dictionary<string, (string Color, double Kwh, double Cost)>();
                    void Add(string name, string color, double kwh, double cost)
                    {
                        categories.TryGetValue(name, out var c);
                        categories[name] = (color, c.Kwh + kwh, c.Cost + cost);
                    }
                    foreach (var bill in PaymentSide.Bills(store, account).Take(months))
                    {
                        var (kwh, cost) = PaymentSide.Sum(account, data, bill.From, bill.To);
                        var temperature = PaymentSide.Range(bill.From, bill.To).Average(PaymentSide.AverageTemperature);
                        var cooling = Math.Clamp((temperature - 65) * 0.025, 0, 0.5);
                        var heating = Math.Clamp((60 - temperature) * 0.02, 0, 0.4);
                        Add("Cooling", "#2F80ED", kwh * cooling, cost * cooling);
                        Add("Heating", "#EB5757", kwh * heating, cost * heating);
                        foreach (var part in BaseLoad)
                        {
                            var share = (1 - cooling - heating) * part.Share;
                            Add(part.Name, part.Color, kwh * share, cost * share);
                        }
                    }
                    var total = categories.Values.Sum(c => c.Kwh);
                    return Results.Json(new
                    {
                        TotalConsumption = Math.Round(total, 2),
                        TotalCost = Math.Round(categories.Values.Sum(c => c.Cost), 2),
                        CategoriesBreakdown = categories.Where(c => c.Value.Kwh > 0).OrderByDescending(c => c.Value.Kwh).Select(c => new
                        {
                            CategoryName = c.Key,
                            Color = c.Value.Color,
                            Percentage = Math.Round(c.Value.Kwh / total * 100, 1),
                            Consumption = Math.Round(c.Value.Kwh, 2),
                            Cost = Math.Round(c.Value.Cost, 2)
                        }).ToList()
                    });
                }));

            // The billing periods charted under the months of the two dates, in that order.
            area.MapGet("/GetBillingPeriodComparison", (string requestAccountNumber, string requestEsiId, DateTime? requestFirstBillingDate, DateTime? requestOtherBillingDate,
                string requestLanguagePreference, string requestChannel, HttpRequest request) =>
                PaymentSide.WithAccount(store, request, requestAccountNumber, (customer, account) =>
                {
                    if (PaymentSide.CheckEsiid(account, requestEsiId) is IResult wrong)
                    {
                        return wrong;
                    }
                    if (requestFirstBillingDate == null || requestOtherBillingDate == null)
                    {
                        return PaymentSide.Bad("requestFirstBillingDate and requestOtherBillingDate are required.");
                    }
                    var bills = PaymentSide.Bills(store, account);
                    Bill Find(DateTime date) => bills.FirstOrDefault(b => PaymentSide.GraphPeriod(b) == new DateTime(date.Year, date.Month, 1));
                    var first = Find(requestFirstBillingDate.Value);
                    var other = Find(requestOtherBillingDate.Value);
                    if (first == null || other == null)
                    {
                        return PaymentSide.Error(404, "No bill for " + (first == null ? requestFirstBillingDate : requestOtherBillingDate).Value.ToString("MM/yyyy") + ".");
                    }
                    var scale = Math.Ceiling(Math.Max(first.Kwh, other.Kwh) / 100) * 100;
                    var entries = new[] { first, other }.Select(b =>
                    {
                        var days = PaymentSide.Range(b.From, b.To).ToList();
                        return new
                        {
                            GraphPeriod = PaymentSide.GraphPeriod(b),
                            PercentageHeight = scale > 0 ? Math.Round(b.Kwh / scale * 100, 1) : 0,
                            EntryLabel = PaymentSide.GraphPeriod(b).ToString("MMM yyyy", CultureInfo.InvariantCulture),
                            TotalUsage = (int)Math.Round(b.Kwh),
                            TotalCharges = b.Amount,
                            DaysInBillingCycle = days.Count,
                            AvgOutdoorTemperature = (int)Math.Round(days.Average(PaymentSide.AverageTemperature)),
                            HighTemperatureDayCount = days.Count(d => PaymentSide.AverageTemperature(d) + 9 >= 90),
                            LowTemperatureDayCount = days.Count(d => PaymentSide.AverageTemperature(d) - 9 <= 40)
                        };
                    }).ToList();
                    return Results.Json(new
                    {
                        UsageChangePercent = first.Kwh > 0 ? Math.Round((other.Kwh - first.Kwh) / first.Kwh, 3) : 0,
                        BillingDaysChange = entries[1].DaysInBillingCycle - entries[0].DaysInBillingCycle,
                        DisplayAverageTemperatureChange = true,
                        AverageTemperatureChange = (double)(entries[1].AvgOutdoorTemperature - entries[0].AvgOutdoorTemperature),
                        HighTemperatureDaysChange = entries[1].HighTemperatureDayCount - entries[0].HighTemperatureDayCount,
                        GraphEntries = entries,
                        UsageScale = scale,
                        UsageScaleRows = 4
                    });
                }));

            // What the plan's product saved over the dates (free nights: the use from 9 pm to 6 am); no result
            // when the plan has no such product.
            area.MapGet("/GetProductSavings", (string businessPartnerNumber, string accountNumber, string esiId, DateTime? startDate, DateTime? endDate, HttpRequest request) =>
                PaymentSide.WithAccount(store, request, accountNumber, (customer, account) =>
                {
                    if ((PaymentSide.CheckBp(customer, businessPartnerNumber) ?? PaymentSide.CheckEsiid(account, esiId)) is IResult wrong)
                    {
                        return wrong;
                    }
                    if (startDate == null || endDate == null || startDate > endDate)
                    {
                        return PaymentSide.Bad("startDate and endDate are required, startDate first.");
                    }
                    var product = account.Plan?.ProductType;
                    if (product == null)
                    {
                        return Results.Json(new { Result = (object)null, HasErrors = false, Messages = new List<object>() });
                    }
                    var data = PaymentSide.Usage(store, account);
                    var rate = account.Plan.Rate;
                    double day = 0, night = 0, weekend = 0;
                    foreach (var d in PaymentSide.Range(startDate.Value, endDate.Value).Where(data.Hours.ContainsKey))
                    {
                        for (var h = 0; h < 24; h++)
                        {
                            if (d.DayOfWeek == DayOfWeek.Saturday || d.DayOfWeek == DayOfWeek.Sunday)
                            {
                                weekend += data.Hours[d][h];
                            }
                            else if (h >= 21 || h < 6)
                            {
                                night += data.Hours[d][h];
                            }
                            else
                            {
                                day += data.Hours[d][h];
                            }
                        }
                    }
                    var saved = NightUse(data, startDate.Value, endDate.Value) * rate;
                    var planStart = PaymentSide.Day(store, account.Plan.StartDaysAgo ?? 0);
                    var seasonal = NightUse(data, planStart > data.Hours.Keys.First() ? planStart : data.Hours.Keys.First(), endDate.Value) * rate;
                    var most = day >= night && day >= weekend ? "Day" : night >= weekend ? "Night" : "Weekend";
                    return Results.Json(new
                    {
                        Result = new
                        {
                            SavingsFromLastCycle = Math.Round((decimal)saved, 2),
                            TotalSeasonalSavings = Math.Round((decimal)seasonal, 2),
                            StartDate = startDate.Value,
                            EndDate = endDate.Value,
                            EVSavingsMonth = saved.ToString("0.00", CultureInfo.InvariantCulture),
                            FreeEVMiles = (NightUse(data, startDate.Value, endDate.Value) * 3.5).ToString("0", CultureInfo.InvariantCulture),
                            FreeEVUsage = NightUse(data, startDate.Value, endDate.Value).ToString("0", CultureInfo.InvariantCulture),
                            ProductType = product,
                            TimeSavedMost = most,
                            kWhDiscounted = NightUse(data, startDate.Value, endDate.Value).ToString("0", CultureInfo.InvariantCulture),
                            DayTimeUsage = Math.Round((decimal)day, 2),
                            NightTimeUsage = Math.Round((decimal)night, 2),
                            WeekendUsage = Math.Round((decimal)weekend, 2),
                            DayTimeAmount = Math.Round((decimal)(day * rate), 2),
                            NightTimeAmount = Math.Round((decimal)(night * rate), 2),
                            WeekendAmount = Math.Round((decimal)(weekend * rate), 2)
                        },
                        HasErrors = false,
                        Messages = new List<object>()
                    });
                }));

            // Summer Sizzle: the three hottest days of each billing cycle are free. No result without the product.
            area.MapGet("/GetSizzleSavingsBreakdown", (string partnerNumber, string accountNumber, string esiId, DateTime? startDate, DateTime? endDate, string granularity,
                HttpRequest request) =>
                PaymentSide.WithAccount(store, request, accountNumber, (customer, account) =>
                {
                    if ((PaymentSide.CheckBp(customer, partnerNumber) ?? PaymentSide.CheckEsiid(account, esiId)) is IResult wrong)
                    {
                        return wrong;
                    }
                    if (startDate == null || endDate == null || startDate > endDate)
                    {
                        return PaymentSide.Bad("startDate and endDate are required, startDate first.");
                    }
                    if (!account.Products.Contains(SizzleProduct))
                    {
                        return Results.Json(new { Result = (object)null, HasErrors = false, Messages = new List<object>() });
                    }
                    var data = PaymentSide.Usage(store, account);
                    var bills = PaymentSide.Bills(store, account);
                    var bill = bills.FirstOrDefault(b => b.From <= endDate.Value.Date && b.To >= startDate.Value.Date);
                    var hottest = Hottest(data, startDate.Value, endDate.Value);
                    var free = hottest.Sum(d => PaymentSide.DayCost(account, data.Hours[d]));
                    var season = bills.Where(b => b.To <= endDate.Value.Date).Sum(b => Hottest(data, b.From, b.To).Sum(d => PaymentSide.DayCost(account, data.Hours[d])));
                    return Results.Json(new
                    {
                        Result = new
                        {
                            EtSizzleSavings = hottest.Count == 0 ? new List<object>() : new List<object>
                            {
                                new
                                {
                                    InvoiceNumb = bill?.DocId,
                                    FreeElectricty = free.ToString("0.00", CultureInfo.InvariantCulture),
                                    SavFromLastBCy = free.ToString("0.00", CultureInfo.InvariantCulture),
                                    TotalSeasonalSav = Math.Max(season, free).ToString("0.00", CultureInfo.InvariantCulture)
                                }
                            },
                            EtHottestDays = hottest.Select(d => new
                            {
                                InvoiceNumb = bill?.DocId,
                                Temp = (PaymentSide.AverageTemperature(d) + 9).ToString("0", CultureInfo.InvariantCulture),
                                Date = d.ToString("yyyyMMdd", CultureInfo.InvariantCulture),
                                Usage = data.Hours[d].Sum().ToString("0.00", CultureInfo.InvariantCulture)
                            }).ToList()
                        },
                        HasErrors = false,
                        Messages = new List<object>()
                    });
                }));
        }

        private static double NightUse(UsageData data, DateTime from, DateTime to) =>
            PaymentSide.Range(from, to).Where(data.Hours.ContainsKey).Sum(d => data.Hours[d].Where((kwh, h) => h >= 21 || h < 6).Sum());

        private static List<DateTime> Hottest(UsageData data, DateTime from, DateTime to) =>
            PaymentSide.Range(from, to).Where(data.Hours.ContainsKey).OrderByDescending(PaymentSide.AverageTemperature).ThenBy(d => d).Take(3).ToList();

        // "Hourly"/"Hour", "Daily"/"Day", else monthly.
        private static string Granularity(string value) =>
            value != null && value.StartsWith("HOUR", StringComparison.OrdinalIgnoreCase) ? "Hour"
            : value != null && (value.StartsWith("DAY", StringComparison.OrdinalIgnoreCase) || value.StartsWith("DAILY", StringComparison.OrdinalIgnoreCase)) ? "Day"
            : "Month";

        public class Record
        {
            public DateTime DisplayedPeriod { get; set; }
            public DateTime PeriodStart { get; set; }
            public DateTime PeriodEnd { get; set; }
            public double TotalUsage { get; set; }
            public double Cost { get; set; }
            public bool IsEstimated { get; set; }
            public double LowTemperature { get; set; }
            public double AverageTemperature { get; set; }
            public double HighTemperature { get; set; }

            // Where the use comes from: a billed month, else the meter. One category, the whole period.
            [System.Text.Json.Serialization.JsonIgnore]
            public bool Billed { get; set; }

            public object[] LineItems => new object[]
            {
                new { Category = new { Label = Billed ? "Billed Data" : "Meter Data", Color = Billed ? "Green" : "Lighter Blue", Index = Billed ? 0 : 1 }, ActualPortion = 100 }
            };

            public object[] TooltipLineItems => LineItems;
        }

        // The client's UsageInfo records whose DisplayedPeriod falls in [from, to], oldest first.
        private static List<Record> Records(Store store, Account account, string granularity, DateTime from, DateTime to)
        {
            var data = PaymentSide.Usage(store, account);
            var records = new List<Record>();
            if (granularity == "Month")
            {
                var periods = PaymentSide.Bills(store, account).Select(b => (Month: PaymentSide.GraphPeriod(b), b.From, b.To, Amount: (double?)(double)b.Amount))
                    .Append((Month: new DateTime(data.OpenTo.AddDays(1).Year, data.OpenTo.AddDays(1).Month, 1), data.OpenFrom, To: data.LastDay, Amount: null));
                foreach (var p in periods.Where(p => p.Month >= from && p.Month <= to && p.From <= p.To).OrderBy(p => p.Month))
                {
                    var (kwh, cost) = PaymentSide.Sum(account, data, p.From, p.To);
                    var days = PaymentSide.Range(p.From, p.To).ToList();
                    records.Add(new Record
                    {
                        DisplayedPeriod = p.Month,
                        Billed = p.Amount != null,
                        PeriodStart = p.From,
                        PeriodEnd = p.To.AddDays(1).AddSeconds(-1),
                        TotalUsage = Math.Round(kwh, 2),
                        Cost = Math.Round(p.Amount ?? cost, 2),
                        LowTemperature = days.Min(PaymentSide.AverageTemperature) - 9,
                        AverageTemperature = Math.Round(days.Average(PaymentSide.AverageTemperature), 1),
                        HighTemperature = days.Max(PaymentSide.AverageTemperature) + 9
                    });
                }
                return records;
            }
            foreach (var day in data.Hours.Keys.Where(d => d >= from.Date && d <= to))
            {
                var hours = data.Hours[day];
                var temperature = PaymentSide.AverageTemperature(day);
                if (granularity == "Day")
                {
                    if (day >= from)
                    {
                        records.Add(new Record
                        {
                            DisplayedPeriod = day,
                            PeriodStart = day,
                            PeriodEnd = day.AddDays(1).AddSeconds(-1),
                            TotalUsage = Math.Round(hours.Sum(), 2),
                            Cost = Math.Round(PaymentSide.DayCost(account, hours), 2),
                            LowTemperature = temperature - 9,
                            AverageTemperature = temperature,
                            HighTemperature = temperature + 9
                        });
                    }
                    continue;
                }
                for (var h = 0; h < 24; h++)
                {
                    var time = day.AddHours(h);
                    if (time < from || time > to)
                    {
                        continue;
                    }
                    var t = Math.Round(temperature + 9 * Math.Sin(2 * Math.PI * (h - 9) / 24), 1);
                    records.Add(new Record
                    {
                        DisplayedPeriod = time,
                        PeriodStart = time,
                        PeriodEnd = time.AddHours(1).AddSeconds(-1),
                        TotalUsage = hours[h],
                        Cost = Math.Round(PaymentSide.HourCost(account, h, hours[h]), 4),
                        LowTemperature = t,
                        AverageTemperature = t,
                        HighTemperature = t
                    });
                }
            }
            return records;
        }
    }
}
