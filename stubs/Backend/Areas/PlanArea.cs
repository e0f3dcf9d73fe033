// Stand-in for the DRALEVIA REST services, area Plan (IPlanApi): the account's plan, a plan change waiting to
// start, and its products.
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using Microsoft.AspNetCore.Builder;
using Microsoft.AspNetCore.Http;

namespace Backend.Areas
{
    public static class PlanArea
    {
        public const string EvProduct = "FPPSPTOULD";

        public static void Map(WebApplication app, Store store)
        {
            var area = app.MapGroup("/api/Plan");

            area.MapGet("/GetPlansAndProducts", (string requestBusinessPartnerNumber, string requestAccountNumber, string requestEsiid,
                string requestLanguagePreference, string requestChannel, HttpRequest request) =>
                PaymentSide.WithAccount(store, request, requestAccountNumber, (customer, account) =>
                    PaymentSide.CheckBp(customer, requestBusinessPartnerNumber) ?? PaymentSide.CheckEsiid(account, requestEsiid) ?? Results.Json(new
                    {
                        PlanDetails = account.Plan == null ? new List<object>() : new List<object> { Detail(store, account, account.Plan) },
                        PendingPlanDetails = account.PendingPlan == null ? new List<object>() : new List<object> { Detail(store, account, account.PendingPlan) },
                        ProductCategories = account.Products.Select(p => new { Name = p }).ToList()
                    })));
        }

        // The client's PlanDetail: term as "12 Months" or "Month to Month", rate in cents per kWh, dates MM/dd/yyyy.
        private static object Detail(Store store, Account account, Plan plan) => new
        {
            PlanName = plan.Name,
            Term = plan.TermMonths > 1 ? plan.TermMonths + " Months" : "Month to Month",
            Rate = (plan.Rate * 100).ToString("0.0##", CultureInfo.InvariantCulture),
            ContractStartDate = plan.StartDaysAgo == null ? "" : PaymentSide.Day(store, plan.StartDaysAgo.Value).ToString("MM/dd/yyyy", CultureInfo.InvariantCulture),
            ContractEndDate = plan.EndInDays == null ? "" : store.Today.AddDays(plan.EndInDays.Value).ToString("MM/dd/yyyy", CultureInfo.InvariantCulture),
            MoveOutDate = "",
            EvProduct = plan.ProductType == EvProduct,
            EvNumber = plan.ProductType == EvProduct ? "EV" + account.Ca.Substring(account.Ca.Length - 6) : null,
            EvEnrollmentCompleted = false
        };
    }
}
