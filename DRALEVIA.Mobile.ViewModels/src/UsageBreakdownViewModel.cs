/*
 * Shows the share of energy use and cost by category for a chosen number of recent bills. Once the
 * profile and content item are available, five content labels become tab texts mapped to 1, 3, 6,
 * 9 and 12 bills, the last-bill tab is selected and data is fetched. Changing tabs reruns the
 * fetch for the profile currently held by ProfileService. Each fetch either fills the items and
 * totals or hides the breakdown.
 */
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Threading.Tasks;
using DRALEVIA.Mobile.Common;
using DRALEVIA.Mobile.Core.DataServices;
using DRALEVIA.Mobile.Core.Models;
using DRALEVIA.Mobile.ViewModels.Events;
using DRALEVIA.Mobile.ViewModels;
using DRALEVIA.Services.Client.Api;

namespace DRALEVIA.Mobile.ViewModels
{
	public class UsageBreakdownViewModel : BaseViewModel
	{
		public UsageBreakdownViewModel(ISitecoreService sitecoreService, IConsumptionApi consumptionApi, IConsumptionService consumptionService) : base(sitecoreService)
		{
			ConsumptionService = consumptionService;
			ShowUsageBreakdown = true;
		}

		private IConsumptionService ConsumptionService { get; set; }
		/// <summary>
		/// Keys are the displayed label texts from the content item and values are bill counts. It
		/// stays null until OnUserProfileLoaded builds it.
		/// </summary>
		private Dictionary<string, int> BreakdownMappingDictionary { get; set; }

		private ObservableCollection<string> tabItems;
		public ObservableCollection<string> TabItems
		{
			get => tabItems;
			set => SetProperty(ref tabItems, value);
		}

		private string selectedTabItem;
		public string SelectedTabItem
		{
			get => selectedTabItem;
			set => SetProperty(ref selectedTabItem, value);
		}

		private ObservableCollection<UsageBreakdownItemModel> usageBreakdownItems;
		public ObservableCollection<UsageBreakdownItemModel> UsageBreakdownItems
		{
			get => usageBreakdownItems;
			set => SetProperty(ref usageBreakdownItems, value);
		}

		private double totalConsumption;
		public double TotalConsumption
		{
			get => totalConsumption;
			set => SetProperty(ref totalConsumption, value);
		}

		private double totalCost;
		public double TotalCost
		{
			get => totalCost;
			set => SetProperty(ref totalCost, value);
		}

		private bool showUsageBreakdown = true;
		public bool ShowUsageBreakdown
		{
			get => showUsageBreakdown;
			set => SetProperty(ref showUsageBreakdown, value);
		}

		private CustomDelegateCommand onTabItemCommandChangeCommand;
		/// <summary>
		/// Created lazily on first access. It reads the profile from ProfileService at run time and
		/// does nothing when no profile is current.
		/// </summary>
		public CustomDelegateCommand OnTabItemCommandChangeCommand => onTabItemCommandChangeCommand ??= new CustomDelegateCommand(async () =>
		{
			await PerformBusyActionAsync(async () =>
			{
				var profile = ProfileService.GetCurrentProfile();
				if (profile != null)
				{
					await UpdateUsageBreakdownAsync(profile);
				}
			});
		});

		public override async void OnViewLoaded()
		{
			if (CurrentItem == null)
			{
				await GetSitecoreContentByName(ViewModelName);
			}

			base.OnViewLoaded();
		}

		protected override async void OnUserProfileLoaded(UserProfile profile)
		{
			await PerformBusyActionAsync(async () =>
			{
				// Get content from Sitecore
				var lastBillMED = CurrentItem.GetValue("LabelLastBillMED");
				var last3BillsMED = CurrentItem.GetValue("LabelLast3BillsMED");
				var last6BillsMED = CurrentItem.GetValue("LabelLast6BillsMED");
				var last9BillsMED = CurrentItem.GetValue("LabelLast9BillsMED");
				var last12BillsMED = CurrentItem.GetValue("LabelLast12BillsMED");

				// The collection initializer adds each key in turn, so two labels with the same
				// text throw ArgumentException and a null label throws ArgumentNullException.
				BreakdownMappingDictionary = new Dictionary<string, int>
				{
					{ lastBillMED, 1 },
					{ last3BillsMED, 3 },
					{ last6BillsMED, 6 },
					{ last9BillsMED, 9 },
                    { last12BillsMED, 12 }
				};

				TabItems = new ObservableCollection<string>(BreakdownMappingDictionary.Keys.ToList());

				// Set the default tab item to the display text of the last bill / 1 cycle option
				SelectedTabItem = lastBillMED;

				await UpdateUsageBreakdownAsync(profile);
			});
		}

		/// <summary>
		/// Turns a tab label into a bill count. For example, the text of LabelLast6BillsMED gives
		/// 6. An unknown label, a map that is not yet built, or a count of zero or less all fall
		/// back to 1.
		/// </summary>
		private int GetPresetDuration(string presetName)
		{
			if (BreakdownMappingDictionary != null
				&& BreakdownMappingDictionary.TryGetValue(presetName, out int duration)
				&& duration > 0)
			{
				return duration;
			}

			return 1;
		}

		private async Task UpdateUsageBreakdownAsync(UserProfile profile)
		{
			var duration = GetPresetDuration(SelectedTabItem);
			var usageBreakdownResult = await Task.Run(() => ConsumptionService.CallAsync
			(
				async svc =>
				{
					// The duration from the selected tab is sent as the number of bills to cover.
					return await svc.GetUsageBreakdown(profile.PartnerNumber, profile.SelectedAccountNumber, profile.SelectedEsiId, duration);
				}
			));

			if (usageBreakdownResult.IsEmpty || usageBreakdownResult.HasError)
			{
				ShowUsageBreakdown = false;
				return;
			}

			// A successful call goes on, so it shows the breakdown again after an earlier failure
			// hid it.
			var usageBreakdownDataResponse = usageBreakdownResult.Response;
			if (usageBreakdownDataResponse != null)
			{
				// Items with zero or negative percentage are dropped, so only categories with a
				// positive share are listed.
				UsageBreakdownItems = new ObservableCollection<UsageBreakdownItemModel>(usageBreakdownDataResponse.BreakdownItems.Where(x => x.Percentage > 0).ToList());
				TotalConsumption = usageBreakdownDataResponse.TotalConsumption;
				TotalCost = usageBreakdownDataResponse.TotalCost;
			}

			// Visibility is based on the response's full BreakdownItems list, not on the filtered
			// collection above.
			ShowUsageBreakdown = usageBreakdownDataResponse.BreakdownItems.NotNullOrEmpty();
		}
	}
}
