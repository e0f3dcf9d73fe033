/*
 * Builds a savings widget for one product type. It fetches the account's billing periods and
 * requests product savings for the first period. When the seasonal savings total is not zero, it
 * fills in the total, a three-bar usage chart for daytime, night-time and weekends, and a styled
 * description naming the period with the most usage. OnUserProfileLoaded stores the profile, sets
 * chart colours from the content item and starts LoadPrSavings, and OnAppearing repeats the load
 * whenever a profile is already stored. Any failure leaves ShouldShowPrWidget false, because every
 * load clears it first.
 */
using System;
using System.Collections.ObjectModel;
using System.Linq;
using System.Threading.Tasks;
using Prism.Navigation;
using Syncfusion.SfChart.XForms;
using DRALEVIA.Mobile.Common;
using DRALEVIA.Mobile.Core.DataServices;
using DRALEVIA.Mobile.Core.Models;
using DRALEVIA.Mobile.Models;
using DRALEVIA.Mobile.ViewModels.Events;
using DRALEVIA.Services.Client.Models;
using Xamarin.Forms;

namespace DRALEVIA.Mobile.ViewModels
{
    public class ProductReinforcementWidgetViewModel : BaseViewModel
    {
        /// <summary>
        /// Set in OnUserProfileLoaded; OnAppearing loads nothing until it is non-null.
        /// </summary>
        private UserProfile currentProfile;
        private readonly IConsumptionService ConsumptionService;

        private bool shouldShowPrWidget;
        public bool ShouldShowPrWidget
        {
            get => shouldShowPrWidget;
            set => SetProperty(ref shouldShowPrWidget, value);
        }

        private decimal totalPlanSavings;
        public decimal TotalPlanSavings
        {
            get => totalPlanSavings;
            set => SetProperty(ref totalPlanSavings, value);
        }

        private string seasonPassSavingsDateRange;
        public string SeasonPassSavingsDateRange
        {
            get => seasonPassSavingsDateRange;
            set => SetProperty(ref seasonPassSavingsDateRange, value);
        }

        private ChartColorCollection graphColors;
        public ChartColorCollection GraphColors
        {
            get => graphColors;
            set => SetProperty(ref graphColors, value);
        }

        private ObservableCollection<ComsumptionData> graphData;
        public ObservableCollection<ComsumptionData> GraphData
        {
            get => graphData;
            set => SetProperty(ref graphData, value);
        }

        private FormattedString detailPhrase;
        public FormattedString DetailPhrase
        {
            get => detailPhrase;
            set => SetProperty(ref detailPhrase, value);
        }

        private ProductSavings savings;
        public ProductSavings Savings
        {
            get { return savings; }
            set { SetProperty(ref savings, value); }
        }

        public CustomDelegateCommand UsageHistoryCommand { get; set; }

        public ProductReinforcementWidgetViewModel(IConsumptionService consumptionService, ISitecoreService sitecoreService, INavigationService navigationService) : base(sitecoreService, navigationService)
        {
            DisplayErrors = false;
            this.ConsumptionService = consumptionService;
            UsageHistoryCommand = new CustomDelegateCommand(OnUsageHistoryCommand);
        }

        private async void OnUsageHistoryCommand()
        {
            await NavigateAsync("BillAndPaymentHistoryPage");
        }

        protected override async void OnUserProfileLoaded(UserProfile profile)
        {
            currentProfile = profile;
            // The colour order (daytime, night-time, weekends) matches the order of the bars in
            // GraphData, so each bar takes the colour at its index. These reads need CurrentItem
            // to be loaded before the profile arrives.
            this.GraphColors = new ChartColorCollection()
            {
                Color.FromHex(CurrentItem["PPWDaytimeColor"]),
                Color.FromHex(CurrentItem["PPWNightTimeColor"]),
                Color.FromHex(CurrentItem["PPWWeekendsColor"])
            };
            await LoadPrSavings();
        }

        private async Task LoadPrSavings()
        {
            try
            {
                // The widget is hidden first, so every early return below leaves it hidden and the
                // view never shows stale savings from an earlier load.
                this.ShouldShowPrWidget = false;

                await PerformBusyActionAsync(async () =>
                {
                    var billingPeriods = await Task.Run(async () =>
                    {
                        // Errors from this call go to the callback, which passes them to
                        // ExceptionsManager; a null or empty response then stops the load quietly.
                        return await ConsumptionService.CallAsync(api => api.GetBillingPeriods(currentProfile.SelectedAccountNumber, currentProfile.SelectedEsiId), error =>
                        {
                            ExceptionsManager.Manage(this, error);
                        });
                    });

                    var isSucessful = billingPeriods != null && billingPeriods.Response != null && billingPeriods.Response.NotNullOrEmpty();

                    if (!isSucessful)
                    {
                        return;
                    }

                    // Only the first billing period is used, and its start and end dates must both
                    // have values, because .Value throws on a null date.
                    var billingPeriodInfo = billingPeriods.Response?.FirstOrDefault();
                    var startDate = billingPeriodInfo.BillingStart.Value;
                    var endDate = billingPeriodInfo.BillingEnd.Value;

                    var response = await Task.Run(async () =>
                    {
                        return await ConsumptionService.CallAsync(api => api.GetProductSavings(currentProfile.PartnerNumber, currentProfile.SelectedAccountNumber, currentProfile.SelectedEsiId, startDate, endDate));
                    });

                    if (response.HasError)
                    {
                        ExceptionsManager.Manage(this, response.Exception, ErrorPolicy.Continue);
                        return;
                    }

                    // Savings are shown only for this one product type code; any other type, or a
                    // missing savings object, ends the load with the widget hidden.
                    if (response.Response?.ProductSavings == null || response.Response?.ProductSavings.ProductType != "PRSNLYZTOU")
                    {
                        return;
                    }

                    Savings = response.Response.ProductSavings;
                    // A total of exactly zero keeps the widget hidden even when the usage figures
                    // are non-zero.
                    if (Savings.TotalSeasonalSavings != decimal.Zero)
                    {
                        this.ShouldShowPrWidget = true;
                        TotalPlanSavings = Savings.TotalSeasonalSavings;

                        var isDaytimeSaved = false;
                        var isNightimeSaved = false;
                        var isWeekendSaved = false;

                        int dayTimeValue, nightTimeValue;
                        int weekendValue = 0;

                        // Picks the single period with the highest usage, with ties going to
                        // daytime first, then night-time. For example, day 300, night 300 and
                        // weekend 400 choose weekend, and day 200, night 350 and weekend 350
                        // choose night-time.
                        if (Savings.DayTimeUsage >= Savings.NightTimeUsage)
                        {
                            if (Savings.DayTimeUsage >= Savings.WeekendUsage)
                            {
                                isDaytimeSaved = true;
                            }
                            else
                            {
                                isWeekendSaved = true;
                            }
                        }
                        else
                        {
                            if (Savings.NightTimeUsage >= Savings.WeekendUsage)
                            {
                                isNightimeSaved = true;
                            }
                            else
                            {
                                isWeekendSaved = true;
                            }
                        }

                        // The casts to int drop the fractional part, so 123.9 kWh is shown and
                        // charted as 123.
                        dayTimeValue = (int)Savings.DayTimeUsage;
                        nightTimeValue = (int)Savings.NightTimeUsage;
                        weekendValue = (int)Savings.WeekendUsage;

                        // Formatted with two decimals, so 12.5 becomes "$12.50".
                        var saveTotalAmount = $"${Savings.SavingsFromLastCycle:F2}";
                        var mostSavedPeriod = isDaytimeSaved ? "day" : isNightimeSaved ? "night" : "weekend";

                        // The first span of the content item's description acts as a format
                        // string: {0} takes "day", "night" or "weekend" and {1} takes the amount
                        // saved in the last cycle. The formatted text is written back into that
                        // span.
                        var detailText = ((FormattedString)CurrentItem["PPWDescription"]);
                        Span textSpan = detailText.Spans.FirstOrDefault();

                        textSpan.Text = string.Format(textSpan.Text, mostSavedPeriod, saveTotalAmount);

                        // The amount is taken from the most-used period and shown only on that
                        // period's bar.
                        var mostSavedSpends = isDaytimeSaved ? Savings.DayTimeAmount : isNightimeSaved ? Savings.NightTimeAmount : Savings.WeekendAmount;

                        // Each bar label shows its kWh, bold only for the most-used period; that
                        // period's label also gets a line break and its amount marked FREE.
                        FormattedString daytimeComment = new FormattedString();
                        daytimeComment.Spans.Add(new Span { Text = $"{dayTimeValue} kWh", FontAttributes = isDaytimeSaved ? FontAttributes.Bold : FontAttributes.None, FontSize = 20, TextColor = Color.Navy });

                        if (isDaytimeSaved)
                        {
                            daytimeComment.Spans.Add(new Span { Text = $"{System.Environment.NewLine}", FontSize = 12 });
                            daytimeComment.Spans.Add(new Span { Text = $"${mostSavedSpends:F2} FREE", FontAttributes = FontAttributes.Bold, FontSize = 20, TextColor = Color.Navy });
                        }

                        FormattedString nightTimeComment = new FormattedString();
                        nightTimeComment.Spans.Add(new Span { Text = $"{nightTimeValue} kWh", FontAttributes = isNightimeSaved ? FontAttributes.Bold : FontAttributes.None, FontSize = 20, TextColor = Color.Navy });

                        if (isNightimeSaved)
                        {
                            nightTimeComment.Spans.Add(new Span { Text = $"{System.Environment.NewLine}", FontSize = 12 });
                            nightTimeComment.Spans.Add(new Span { Text = $"${mostSavedSpends:F2} FREE", FontAttributes = FontAttributes.Bold, FontSize = 20, TextColor = Color.Navy });
                        }

                        FormattedString weekendComment = new FormattedString();
                        weekendComment.Spans.Add(new Span { Text = $"{weekendValue} kWh", FontAttributes = isWeekendSaved ? FontAttributes.Bold : FontAttributes.None, FontSize = 20, TextColor = Color.Navy });

                        if (isWeekendSaved)
                        {
                            weekendComment.Spans.Add(new Span { Text = $"{System.Environment.NewLine}", FontSize = 12 });
                            weekendComment.Spans.Add(new Span { Text = $"${mostSavedSpends:F2} FREE", FontAttributes = FontAttributes.Bold, FontSize = 20, TextColor = Color.Navy });
                        }

                        // Each entry pairs a localized period name from the content item with its
                        // usage and its marker label.
                        var collection = new System.Collections.Generic.List<ComsumptionData>()
                        {
                            new ComsumptionData
                            {
                                Period = CurrentItem["PPWDaytime"],
                                Consumption = dayTimeValue,
                                MarkerLabel = daytimeComment
                            },
                            new ComsumptionData
                            {
                                Period = CurrentItem["PPWNightTime"],
                                Consumption = nightTimeValue,
                                MarkerLabel = nightTimeComment
                            },
                            new ComsumptionData
                            {
                                Period = CurrentItem["PPWWeekends"],
                                Consumption = weekendValue,
                                MarkerLabel = weekendComment
                            }
                        };

                        GraphData = new ObservableCollection<ComsumptionData>(collection);

                        // Text inside angle brackets becomes bold. For example, "Most at <night>,
                        // saved <$12.50>." splits into "Most at ", "night>, saved " and
                        // "$12.50>.", which produce the spans "Most at ", bold "night", ", saved
                        // ", bold "$12.50" and ".".
                        var phrases = textSpan.Text.Split('<');

                        var detailPhraseStyled = new FormattedString();
                        foreach (var phrase in phrases)
                        {
                            if (phrase.IndexOf('>') > -1)
                            {
                                detailPhraseStyled.Spans.Add(new Span { Text = phrase.Split('>')[0], FontAttributes = FontAttributes.Bold, FontSize = 20, TextColor = Color.Navy });
                                detailPhraseStyled.Spans.Add(new Span { Text = phrase.Split('>')[1], FontAttributes = FontAttributes.None });
                            }
                            else
                            {
                                detailPhraseStyled.Spans.Add(new Span { Text = phrase, FontAttributes = FontAttributes.None });
                            }
                        }

                        DetailPhrase = detailPhraseStyled;
                    }
                }, false);
            }
            catch (Exception ex)
            {
                // An exception at any point, including after the widget was switched on, hides it
                // again before the failure is recorded and handed on with the Continue policy.
                this.ShouldShowPrWidget = false;
                ExceptionsManager.RecordEvent("GetPrSavingsFailure", this);
                ExceptionsManager.Manage(this, ex, ErrorPolicy.Continue);
            }
        }

        public override async void OnViewLoaded()
        {
            // Content is fetched only on the first load, then the base handling runs after it is
            // available.
            if (CurrentItem == null)
            {
                await GetSitecoreContentByName(ViewModelName);
            }
            base.OnViewLoaded();
        }

        public override async void OnAppearing()
        {
            base.OnAppearing();
            // Reloads the savings each time the view appears, but only after a profile has been
            // delivered.
            if (currentProfile != null)
            {
                await LoadPrSavings();
            }
        }
    }
}
