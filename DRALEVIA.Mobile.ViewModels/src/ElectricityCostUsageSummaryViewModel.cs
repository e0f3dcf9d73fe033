/*
 * Shows the current forecast cost and usage for the selected account. When the base class delivers
 * the user profile, the forecast is fetched on a thread-pool thread inside the busy wrapper. The
 * two numbers are then turned into display strings. Any failure is recorded and the previous text
 * is left in place.
 */
using System;
using System.Threading.Tasks;
using DRALEVIA.Mobile.Common;
using DRALEVIA.Mobile.Core.DataServices;
using DRALEVIA.Mobile.Core.Models;

namespace DRALEVIA.Mobile.ViewModels
{
    public class ElectricityCostUsageSummaryViewModel : BaseViewModel
    {
        private readonly IConsumptionService consumptionService;

        private string currentCost;
        public string CurrentCost
        {
            get
            {
                return currentCost;
            }
            set
            {
                SetProperty(ref currentCost, value);
            }
        }

        private string currentUsage;
        public string CurrentUsage
        {
            get
            {
                return currentUsage;
            }
            set
            {
                SetProperty(ref currentUsage, value);
            }
        }

        public ElectricityCostUsageSummaryViewModel(
            IConsumptionService consumptionService) : base()
        {
            this.consumptionService = consumptionService;
        }

        protected override async void OnUserProfileLoaded(UserProfile profile)
        {
            try
            {
                await PerformBusyActionAsync(async () =>
                {
                    // Task.Run runs the service call away from the thread that raised the profile
                    // event.
                    var forecastInfo = await Task.Run(async () =>
                    {
                        return await consumptionService.GetForecastInfo(profile.SelectedAccountNumber, profile.SelectedEsiId, profile.PartnerNumber);
                    });

                    // The values are formatted with the current culture and fixed affixes; for
                    // example, a cost of 42.5 becomes "$42.5" and a usage of 310 becomes "310Kwh".
                    this.CurrentCost = "$" + forecastInfo.CurrentForecastCost.ToString();
                    this.CurrentUsage = forecastInfo.CurrentForecastUsage.ToString() + "Kwh";

                    ExceptionsManager.RecordEvent("Current cost usage success", this);
                }, false);
            }
            catch (Exception error)
            {
                // Neither property is changed on failure, so the last shown values remain.
                ExceptionsManager.RecordException(this, error);
                ExceptionsManager.RecordEvent("Current cost usage failure", this);
            }
        }
    }
}
