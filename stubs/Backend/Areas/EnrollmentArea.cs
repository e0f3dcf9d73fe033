// Stand-in for the DRALEVIA V2 services behind IEnrollmentApi (V2ServicesBaseUrl, paths of their own): the plan
// offers for a service address, the meter-read dates a plan change can start on, and the plan change itself
// (it waits on the account as its pending plan).
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using Microsoft.AspNetCore.Builder;
using Microsoft.AspNetCore.Http;

namespace Backend.Areas
{
    public static class EnrollmentArea
    {
        private const decimal CancellationFee = 150m;
        private const double BaseCharge = 9.95;

        public static void Map(WebApplication app, Store store)
        {
            var area = app.MapGroup("/v2/enrollment");

            area.MapGet("/meter/dates/{esiid}/{partnerNumber}", (string esiid, string partnerNumber, HttpRequest request) =>
                PaymentSide.Run(store, request, customer =>
                {
                    if (partnerNumber != customer.Bp)
                    {
                        return Error(404, "Business partner " + partnerNumber + " is not yours.");
                    }
                    var account = customer.Accounts.FirstOrDefault(a => a.Esiid == esiid);
                    if (account == null)
                    {
                        return Error(404, "ESI ID " + esiid + " is not one of yours.");
                    }
                    var dates = MeterReads(store, account);
                    return Results.Json(new
                    {
                        result = new
                        {
                            DefaultDate = dates.FirstOrDefault(d => Fee(store, account, d) == 0, dates[0]),
                            Message = "",
                            ListOfMeterRead = dates.Select(d => new
                            {
                                MeterReadDate = d,
                                ECFFee = Fee(store, account, d).ToString("0.00", CultureInfo.InvariantCulture)
                            }).ToList()
                        },
                        hasErrors = false,
                        messages = new List<string>()
                    });
                }));

            // The offers for the service address, less the plan the account has.
            area.MapPost("/offerset", async (HttpRequest request) =>
            {
                var body = await PaymentSide.Body(request);
                var esiid = PaymentSide.Str(body, "esiid");
                if (string.IsNullOrWhiteSpace(esiid))
                {
                    return Error(400, "esiid is missing.");
                }
                return PaymentSide.Run(store, request, customer =>
                {
                    var account = customer.Accounts.FirstOrDefault(a => a.Esiid == esiid.Trim());
                    if (account == null)
                    {
                        return Error(404, "ESI ID " + esiid + " is not one of yours.");
                    }
                    var zip = PaymentSide.Str(body, "postalCode");
                    if (!string.IsNullOrEmpty(zip) && zip.Trim() != account.Address?.Zip)
                    {
                        return Error(400, "ESI ID " + esiid + " is not in ZIP code " + zip + ".");
                    }
                    var web = request.Scheme + "://" + request.Host + "/web/plans/";
                    return Results.Json(new
                    {
                        result = new
                        {
                            offers = store.Seed.Offers.Where(o => o.Name != account.Plan?.Name).Select(o => new
                            {
                                name = o.Name,
                                id = o.Id,
                                campaignId = "CMP-" + o.Id,
                                cancellationFee = o.TermMonths > 1 ? CancellationFee.ToString("0", CultureInfo.InvariantCulture) : null,
                                baseRate = o.Rate,
                                term = Term(o),
                                rates = new[] { 500, 1000, 2000 }.Select(use => new
                                {
                                    AverageMonthlyUse = use,
                                    AveragePriceperkWh = Math.Round(o.Rate + BaseCharge / use, 4)
                                }).ToList(),
                                termsOfServiceLink = web + o.Id + "/terms",
                                yourRightsLink = web + o.Id + "/rights",
                                electricityFactsLink = web + o.Id + "/efl",
                                oneLineSummary = o.Description,
                                disclosureStatementLink = web + o.Id + "/disclosure",
                                totalGreenUp = false,
                                percentGreen = "0"
                            }).ToList()
                        },
                        hasErrors = false,
                        messages = new List<object>()
                    });
                });
            });

            area.MapPost("/shopping/swap", async (HttpRequest request) =>
            {
                var body = await PaymentSide.Body(request);
                var start = PaymentSide.Date(body, "StartDate");
                var offer = store.Seed.Offers.FirstOrDefault(o => o.Id == PaymentSide.Str(body, "ProductId"));
                if (body == null || start == null)
                {
                    return Error(400, "StartDate is missing or not a date.");
                }
                if (offer == null)
                {
                    return Error(400, "ProductId names no offer.");
                }
                return PaymentSide.Run(store, request, customer =>
                {
                    if (PaymentSide.Str(body, "BusinessPartnerNumber") != customer.Bp)
                    {
                        return Error(404, "The business partner is not yours.");
                    }
                    var account = customer.Accounts.FirstOrDefault(a => a.Ca == PaymentSide.Str(body, "ContractAccountNumber"));
                    if (account == null || account.Esiid != PaymentSide.Str(body, "Esiid"))
                    {
                        return Error(404, "The contract account and ESI ID are not one of yours.");
                    }
                    var term = PaymentSide.Num(body, "ProductTerm");
                    if (term != null && term != Term(offer))
                    {
                        return Error(400, "ProductTerm is not the offer's term.");
                    }
                    if (start.Value.Date <= store.Today)
                    {
                        return Error(400, "The start date must be after today.");
                    }
                    var days = (start.Value.Date - store.Today).Days;
                    account.PendingPlan = new Plan
                    {
                        Id = offer.Id,
                        Name = offer.Name,
                        TermMonths = offer.TermMonths,
                        Rate = offer.Rate,
                        StartDaysAgo = -days,
                        EndInDays = offer.TermMonths > 1 ? (start.Value.Date.AddMonths(offer.TermMonths) - store.Today).Days : (int?)null
                    };
                    return Results.Json(new
                    {
                        result = new { indicator = "Success", serviceContractNumber = PaymentSide.ContractId(account) + start.Value.ToString("MMdd") },
                        hasErrors = false,
                        messages = new List<object>()
                    });
                });
            });
        }

        // The V2 error shape.
        private static IResult Error(int status, string message) =>
            Results.Json(new { result = (object)null, hasErrors = true, messages = new List<string> { message } }, statusCode: status);

        private static int Term(Offer offer) => offer.TermMonths > 1 ? offer.TermMonths : 0;

        // The next three meter reads: the end of the current billing cycle and the two after it.
        private static List<DateTime> MeterReads(Store store, Account account)
        {
            var next = PaymentSide.Usage(store, account).OpenTo.AddDays(1);
            while (next <= store.Today)
            {
                next = next.AddMonths(1);
            }
            return Enumerable.Range(0, 3).Select(i => next.AddMonths(i)).ToList();
        }

        // The early cancellation fee when a fixed-term plan is left before its end.
        private static decimal Fee(Store store, Account account, DateTime date) =>
            account.Plan?.TermMonths > 1 && account.Plan.EndInDays != null && date < store.Today.AddDays(account.Plan.EndInDays.Value) ? CancellationFee : 0;
    }
}
