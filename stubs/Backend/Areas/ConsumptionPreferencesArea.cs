// Stand-in for the DRALEVIA REST services, area Consumption (IConsumptionApi), the preferences side: an account's
// alerts (budget, usage, payment due), the energy-use report and the language (the usage side is ConsumptionArea).
using System.Globalization;
using System.Linq;
using Microsoft.AspNetCore.Builder;
using Microsoft.AspNetCore.Http;

namespace Backend.Areas
{
    public static class ConsumptionPreferencesArea
    {
        private static readonly string[] Languages = { "English", "Spanish" };

        public static void Map(WebApplication app, Store store)
        {
            var area = app.MapGroup("/api/Consumption");

            area.MapGet("/GetCustomerPreferencesMobile", (string requestBusinessPartnerNumber, string requestContractAccountNumber, string requestEsiId, HttpRequest request) =>
                PaymentSide.WithAccount(store, request, requestContractAccountNumber, (customer, account) =>
                {
                    if (Check(customer, account, requestBusinessPartnerNumber, requestEsiId) is IResult wrong)
                    {
                        return wrong;
                    }
                    var p = account.Preferences;
                    return Results.Json(new
                    {
                        Success = true,
                        BudgetAlert = p.BudgetAlert,
                        // The amount as a number, as the profile page formats it.
                        BudgetAlertAmount = p.BudgetAlertAmount?.Replace("$", ""),
                        UsageAlert = p.UsageAlert,
                        UsageAlertPercent = p.UsageAlertPercent.ToString(CultureInfo.InvariantCulture),
                        EurReport = p.EurReport,
                        PaymentDueAlert = p.PaymentDueAlert,
                        PaymentDueAlertRange = p.PaymentDueAlertRange?.ToString(CultureInfo.InvariantCulture),
                        Language = p.Language
                    });
                }));

            // Values left out stay as they are. The payment-due range is a day count, alone or as the app's
            // "3 Days Before Due Date" (1 to 10).
            area.MapGet("/SetCustomerPreferencesMobile", (string requestContractAccountNumber, string requestBusinessPartnerNumber, string requestEsiId,
                string requestEmailAddress, bool? requestBudgetAlert, string requestBudgetAlertAmount, bool? requestUsageAlert, string requestUsageAlertPercent,
                bool? requestEurReport, bool? requestPaymentDueAlert, string requestPaymentDueAlertRange, string requestLanguagePreference, HttpRequest request) =>
                PaymentSide.WithAccount(store, request, requestContractAccountNumber, (customer, account) =>
                {
                    if (Check(customer, account, requestBusinessPartnerNumber, requestEsiId) is IResult wrong)
                    {
                        return wrong;
                    }
                    var p = account.Preferences;
                    var budgetAlert = requestBudgetAlert ?? p.BudgetAlert;
                    var budgetAmount = requestBudgetAlertAmount?.Trim() ?? p.BudgetAlertAmount;
                    var usageAlert = requestUsageAlert ?? p.UsageAlert;
                    var usagePercent = p.UsageAlertPercent;
                    var paymentDueAlert = requestPaymentDueAlert ?? p.PaymentDueAlert;
                    // -1: not a day count.
                    var range = string.IsNullOrWhiteSpace(requestPaymentDueAlertRange) ? p.PaymentDueAlertRange
                        : int.TryParse(new string(requestPaymentDueAlertRange.Trim().TakeWhile(char.IsDigit).ToArray()), out var days) && days >= 1 && days <= 10 ? days : -1;
                    var language = requestLanguagePreference?.Trim() ?? p.Language;
                    string error = null;
                    if (budgetAlert && !(decimal.TryParse(budgetAmount?.Replace("$", ""), NumberStyles.Number, CultureInfo.InvariantCulture, out var amount) && amount > 0))
                    {
                        error = "The budget alert needs an amount above $0.";
                    }
                    else if (requestUsageAlertPercent != null && !(int.TryParse(requestUsageAlertPercent.Trim(), out usagePercent) && usagePercent >= 0 && usagePercent <= 100))
                    {
                        error = "The usage alert percent must be 0 to 100.";
                    }
                    else if (usageAlert && usagePercent == 0)
                    {
                        error = "The usage alert needs a percent.";
                    }
                    else if (range == -1)
                    {
                        error = "The payment-due range must be 1 to 10 days.";
                    }
                    else if (paymentDueAlert && range == null)
                    {
                        error = "The payment-due alert needs a range.";
                    }
                    else if (!Languages.Contains(language))
                    {
                        error = "The language must be English or Spanish.";
                    }
                    else if (!string.IsNullOrWhiteSpace(requestEmailAddress) && !CustomerArea.IsEmail(requestEmailAddress.Trim()))
                    {
                        error = requestEmailAddress + " is not an e-mail address.";
                    }
                    if (error != null)
                    {
                        return CustomerArea.Fail(400, error);
                    }
                    p.BudgetAlert = budgetAlert;
                    p.BudgetAlertAmount = budgetAmount;
                    p.UsageAlert = usageAlert;
                    p.UsageAlertPercent = usagePercent;
                    p.EurReport = requestEurReport ?? p.EurReport;
                    p.PaymentDueAlert = paymentDueAlert;
                    p.PaymentDueAlertRange = range;
                    p.Language = language;
                    p.Email = string.IsNullOrWhiteSpace(requestEmailAddress) ? p.Email : requestEmailAddress.Trim();
                    return Results.Json(new { Success = true });
                }));
        }

        private static IResult Check(Customer customer, Account account, string bp, string esiid) =>
            string.IsNullOrWhiteSpace(bp) || bp.Trim() != customer.Bp ? CustomerArea.Fail(404, "Business partner " + bp + " is not yours.")
            : !string.IsNullOrWhiteSpace(esiid) && esiid.Trim() != account.Esiid ? CustomerArea.Fail(400, "ESI ID " + esiid + " is not the account's.")
            : null;
    }
}
