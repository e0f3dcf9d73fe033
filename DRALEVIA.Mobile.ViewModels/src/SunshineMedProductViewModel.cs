/*
 * Shows a savings widget for a sunshine product and decides whether it is visible. When the user
 * profile arrives it is stored and the load runs, and each later appearance reloads only once a
 * profile is held. The load first checks that the plan service answers for the profile's partner,
 * account and SelectedEsiId, and hides the widget if it does not. LoadSeasonPass then reads the
 * billing periods, takes the first period's start and end, and asks for product savings in that
 * window. The widget stays shown only when that chain succeeds with a nonzero seasonal total and
 * ProductType "SUN_SHINE".
 */
using AutoMapper;
using System;
using System.Linq;
using System.Threading.Tasks;
using DRALEVIA.Mobile.Common;
using DRALEVIA.Mobile.Core;
using DRALEVIA.Mobile.Core.DataServices;
using DRALEVIA.Mobile.Core.Models;
using DRALEVIA.Mobile.ViewModels.Events;
using DRALEVIA.Services.Client.Models;
using Xamarin.Forms;
using ICommand = System.Windows.Input.ICommand;

namespace DRALEVIA.Mobile.ViewModels
{
	public class SunshineMedProductViewModel : BaseViewModel
	{
		private readonly IMapper mapper;
		/// <summary>
		/// Set only in OnUserProfileLoaded. OnAppearing checks it for null, and both load methods
		/// read the partner, account and SelectedEsiId from it.
		/// </summary>
		private UserProfile currentProfile;

		public SunshineMedProductViewModel(
			PlanService planService,
			IConsumptionService consumptionService,
			ISitecoreService sitecoreService,
			Prism.Navigation.INavigationService navigationService,
			IMapper mapper
		) : base(sitecoreService, navigationService)
		{
			DisplayErrors = false;
			ConsumptionService = consumptionService;
			PlanService = planService;
			this.mapper = mapper;
			// The command navigates to the bill and payment history page by name through the base
			// class's NavigateAsync.
			ViewBillHistoryCommand = new CustomDelegateCommand(OnViewBillHistory);
		}

		private async void OnViewBillHistory()
		{
			await NavigateAsync("BillAndPaymentHistoryPage");
		}

		private readonly IPlanService PlanService;
		private readonly IConsumptionService ConsumptionService;

		private bool showWidget;
		public bool ShowWidget
		{
			get => showWidget;
			set => SetProperty(ref showWidget, value);
		}

		private ProductSavings savings;
		public ProductSavings Savings
		{
			get => savings;
			set => SetProperty(ref savings, value);
		}

		private string discountedKwh;
		public string DiscountedKwh
		{
			get => discountedKwh;
			set => SetProperty(ref discountedKwh, value);
		}

		private string sunshineSavingsDateRange;
		public string SunshineSavingsDateRange
		{
			get => sunshineSavingsDateRange;
			set => SetProperty(ref sunshineSavingsDateRange, value);
		}
		public CustomDelegateCommand ViewBillHistoryCommand { get; set; }

		public override async void OnAppearing()
		{
			base.OnAppearing();
			// Before the first profile has arrived there is nothing to query, so appearing does
			// nothing and OnUserProfileLoaded does the first load.
			if (currentProfile != null)
			{

				await PerformBusyActionAsync(async () =>
				{
					await LoadEvSavings(true);
				});
			}
		}

		protected override async void OnUserProfileLoaded(UserProfile profile)
		{
			await PerformBusyActionAsync(async () =>
			{
				currentProfile = profile;

				await LoadEvSavings();
			});
		}

		public override async void OnViewLoaded()
		{
			if (CurrentItem == null)
			{
				await GetSitecoreContentByName(ViewModelName);
			}

			base.OnViewLoaded();
		}

		/// <summary>
		/// Sets the widget visible up front, then runs the plan check and LoadSeasonPass inside a
		/// busy action. Any exception that reaches the catch hides the widget and is passed on with
		/// ErrorPolicy.Continue instead of being rethrown.
		/// </summary>
		private async Task LoadEvSavings(bool forceReload = false)
		{
			try
			{
				ShowWidget = true;
				await PerformBusyActionAsync(async () =>
				{
					var result = await PlanService.GetPlansAndProducts(currentProfile.PartnerNumber, currentProfile.SelectedAccountNumber, currentProfile.SelectedEsiId);

					// A failed plans call ends the load and hides the widget.
					if (result.Response == null || result.HasError)
					{
						ShowWidget = false;
						ExceptionsManager.RecordEvent("Sunshine-GetPlansAndProductsFailure", this);
						ExceptionsManager.Manage(this, result.Exception);
						return; 
					}

					showWidget = true;

					var plan = result.Response.PlanDetails.FirstOrDefault();

					// Visibility is settled here. It is true only when LoadSeasonPass returns true
					// and Savings.ProductType matches "SUN_SHINE" exactly, so savings for any
					// other product type still hide the widget.
					bool isLoadSeasonPassSuccess = await LoadSeasonPass(currentProfile);
					if (isLoadSeasonPassSuccess)
					{
						if (Savings.ProductType == "SUN_SHINE")
							ShowWidget = true;
						else
							ShowWidget = false;

					}
					else { ShowWidget = false; }
				});
			}
			catch (Exception e)
			{
				ShowWidget = false;
				ExceptionsManager.RecordEvent("Sunshine-GetEvSavingsFailure", this);
				ExceptionsManager.Manage(this, e, ErrorPolicy.Continue, "");
			}
		}

		/// <summary>
		/// Fills Savings with fixed sample values and builds the two display strings the same way
		/// LoadSeasonPass does. It needs CurrentItem to be loaded, because the kWh text comes from
		/// its SunshineKwh entry.
		/// </summary>
		private void MockData()
		{
			this.Savings = new ProductSavings()
			{
				SavingsFromLastCycle = 11.47M,
				TotalSeasonalSavings = 11.47M,

				StartDate = new DateTime(2022, 9, 13, 12, 0, 0),
				EndDate = new DateTime(2022, 10, 11, 12, 0, 0),
				EvSavingsMonth = "",
				FreeEvMiles = "",
				FreeEvUsage = "",
				TimeSavedMost = "16-17",
				KWhDiscounted = "123",
				ProductType = "SUN_SHINE"
			};
			this.DiscountedKwh = string.Format(CurrentItem["SunshineKwh"], Savings.KWhDiscounted);
			// Both dates use the "d" short date pattern of the current culture, joined by " - ".
			this.SunshineSavingsDateRange = $"{Savings.StartDate:d} - {Savings.EndDate:d}";
		}

		/// <summary>
		/// Returns true only when billing periods exist, the savings call succeeds with a body, and
		/// TotalSeasonalSavings is nonzero. Every other path returns false, and the caller then
		/// hides the widget.
		/// </summary>
		private async Task<bool> LoadSeasonPass(UserProfile profile)
		{
			var hasBillingPeriods = false;
			// Task.Run moves the service call off the calling thread, and errors from this call
			// are sent to ExceptionsManager through the error callback.
			var result = await Task.Run(() => ConsumptionService.CallAsync
					(
						svc => svc.GetBillingPeriods(profile.SelectedAccountNumber, profile.SelectedEsiId)
						, error => ExceptionsManager.Manage(this, error)
					));

			hasBillingPeriods = result != null && result.Response != null && result.Response.NotNullOrEmpty();
			if (!hasBillingPeriods)
			{
				return false;
			}

			// Only the first billing period, in the order the service returned them, is used. Its
			// BillingStart and BillingEnd become the window for the savings request.
			var billingCycle = result.Response?.FirstOrDefault();
			var startDate = billingCycle.BillingStart.Value;
			var endDate = billingCycle.BillingEnd.Value;

			var productSavingsResult = await Task.Run(() => ConsumptionService.CallAsync
					(
						api => api.GetProductSavings(currentProfile.PartnerNumber, currentProfile.SelectedAccountNumber, currentProfile.SelectedEsiId, startDate, endDate)
					));

			if (productSavingsResult.HasError)
			{
				ExceptionsManager.Manage(this, productSavingsResult.Exception, ErrorPolicy.Continue, "");
				return false;
			}

			if (productSavingsResult.Response?.ProductSavings == null)
			{
				return false;
			}

			// Savings is assigned before the zero checks, so a later false return still leaves
			// these values in the bound property.
			Savings = productSavingsResult.Response.ProductSavings;

			if (Savings.TotalSeasonalSavings == decimal.Zero)
			{
				return false;
			}

			// The display strings are refreshed only when last cycle savings are nonzero,
			// otherwise they keep their earlier values. For example, if SunshineKwh held "{0} kWh"
			// and KWhDiscounted is "123", DiscountedKwh becomes "123 kWh".
			if (Savings.SavingsFromLastCycle != decimal.Zero)
			{
				DiscountedKwh = string.Format(CurrentItem["SunshineKwh"], Savings.KWhDiscounted);
				SunshineSavingsDateRange = $"{Savings.StartDate:d} - {Savings.EndDate:d}";
			}

			return true;
		}
	}
}
