/*
 * Exercises the energy and plan features from the signed-in dashboard. The usage graph is drilled
 * down from months to days to hours, and the usage breakdown, bill comparison and savings widgets
 * are checked for the account's product. The tests also cover a plan change order, pages opened in
 * the signed-in web view or the system launcher, and customer support. Widget view models are read
 * from named views' BindingContext on the main thread. The Syncfusion chart's series, item sources
 * and binding paths are read by reflection, so the checks follow what the chart actually draws.
 * Backend results are confirmed through API clients resolved from the app's container.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Input;
using DRALEVIA.Mobile.ViewModels;
using DRALEVIA.Services.Client.Api;
using DRALEVIA.Services.Client.Client;
using DRALEVIA.Services.Client.Models;
using Syncfusion.SfChart.XForms;
using Xamarin.Essentials;
using Xamarin.Forms;
using Xunit;

namespace DRALEVIA.Tests
{
    /// <summary>Energy use, savings widgets, plan change, service on the web and customer support.</summary>
    [Collection("App")]
    public class EnergyAndPlanTests
    {
        private readonly AppFixture app;

        public EnergyAndPlanTests(AppFixture app)
        {
            this.app = app;
        }

        /// <summary>Signs in from the login page as a user does, past the one-time welcome; returns the dashboard.</summary>
        private Task<AccountDashboardViewModel> SignIn(string user, string password) => app.SignInToDashboard(user, password);

        /// <summary>The view model of a named view on the page shown.</summary>
        private Task<T> Widget<T>(string name) => Device.InvokeOnMainThreadAsync(() => (T)app.Page.FindByName<BindableObject>(name).BindingContext);

        /// <summary>The text of a named label in a view.</summary>
        private static Task<string> ViewText(View view, string name) => Device.InvokeOnMainThreadAsync(() => view.FindByName<Label>(name).Text);

        /// <summary>The usage graph's detail of the selected column: its period, then each row as "label value".</summary>
        private static Task<List<string>> UsageDetailRows(View view) => Device.InvokeOnMainThreadAsync(() =>
        {
            var rows = view.FindByName<StackLayout>("layBreakdownItems").Children.OfType<Frame>()
                .Select(f => string.Join(" ", ((StackLayout)f.Content).Children.OfType<Label>().Select(l => l.Text)));
            return new[] { ((IElementController)view.FindByName<Frame>("frmDetailFrame")).Descendants().OfType<Label>().First().Text }.Concat(rows).ToList();
        });

        /// <summary>The stacked columns the usage graph draws for days and hours.</summary>
        private static List<StackingColumnSeries> StackedColumns(View view) => view.FindByName<SfChart>("chart").Series.OfType<StackingColumnSeries>().ToList();

        /// <summary>Taps the usage graph's "View detailed usage" link, which must be on screen.</summary>
        private static Task TapDetailedUsageLink(View view) => Device.InvokeOnMainThreadAsync(() =>
        {
            var link = view.FindByName<Label>("lblViewDetailedUsage");
            Assert.True(link.IsVisible && ((View)link.Parent).IsVisible && view.FindByName<Frame>("frmDetailFrame").IsVisible, "the link is on screen");
            Assert.Equal("View detailed usage", link.Text);
            link.GestureRecognizers.OfType<TapGestureRecognizer>().Single().SendTapped(link);
        });

        private Task<Mobile.Controls.AuthenticatedWebView> WebView() => Device.InvokeOnMainThreadAsync(() => app.Page.FindByName<Mobile.Controls.AuthenticatedWebView>("webViewer"));

        [Fact]
        public async Task Energy_dashboard_shows_forecast_use_and_cost_by_month_day_and_hour_breakdown_and_two_bills()
        {
            await SignIn("jsmith", "Energy#2024");
            var card = await Widget<AccountDashboardUsageGraphViewModel>("accountDashboardUsageGraphView");
            // Both projected costs must parse as whole numbers for int.Parse, and the low one must
            // be below the high one.
            await app.WaitFor(() => card.ProjectedHighCost != null, "the forecast");
            Assert.InRange(card.BillingPeriodPercent, 0, 100);
            Assert.True(int.Parse(card.ProjectedLowCost) < int.Parse(card.ProjectedHighCost));
            await app.Ui(() => card.ViewMoreDetailsCommand.Execute());
            await app.On<MyEnergyDashboardViewModel>("MyEnergyDashboardPage");
            var graph = await Widget<UsageGraphViewModel>("usageGraphView");
            var view = await Device.InvokeOnMainThreadAsync(() => app.Page.FindByName<Mobile.Controls.UsageGraphView>("usageGraphView"));
            var breakdown = await Widget<UsageBreakdownViewModel>("usageBreakdownView");
            var compare = await Widget<CompareYourBillsViewModel>("compareYourBillsView");

            // Six months, the last bill (seed: 1105 kWh, $128.45) before the open cycle.
            await app.WaitFor(() => graph.UsageHistory?.Count == 6, "six months of use");
            var month = graph.UsageHistory[4];
            Assert.Equal((1105d, 128.45d), (month.TotalUsage, month.TotalCost));
            // The columns read the months' names (e.g. "OCT"), the period its first and last month and year.
            string Mon(DateTime d) => CultureInfo.CurrentCulture.DateTimeFormat.GetAbbreviatedMonthName(d.Month);
            var columns = await Device.InvokeOnMainThreadAsync(() => view.FindByName<ColumnSeries>("usageHistoryColumnSeries"));
            // The X values are read through the series' own XBindingPath, and must equal the
            // months' names upper-cased in the current culture.
            Assert.Equal(graph.UsageHistory.Select(m => Mon(m.Period).ToUpper()),
                ((IEnumerable<UsageDetails>)columns.ItemsSource).Select(m => typeof(UsageDetails).GetProperty(columns.XBindingPath).GetValue(m)));
            // The temperature line reads each month's average temperature.
            var line = await Device.InvokeOnMainThreadAsync(() => view.FindByName<SfChart>("chart").Series.OfType<LineSeries>().Single());
            // Only months whose average temperature is not 0 are expected on the line. An item
            // without the bound property gives null and would fail the comparison.
            Assert.Equal(graph.UsageHistory.Where(m => m.AverageTemperature != 0).Select(m => (object)m.AverageTemperature),
                ((IEnumerable<object>)line.ItemsSource).Select(t => t.GetType().GetProperty(line.YBindingPath)?.GetValue(t)));
            var first = graph.UsageHistory[0].Period;
            var last = graph.UsageHistory[5].Period;
            // The interval label is built from the first and sixth month with their years, so a
            // period spanning a new year shows both years.
            Assert.Equal($"{Mon(first)} {first.Year} - {Mon(last)} {last.Year}", await ViewText(view, "lblPeriodsInterval"));

            // Tapping the month's column shows its usage, cost and temperatures, and the link to its days.
            await app.Ui(() => columns.SelectedDataPointIndex = 4);
            var rows = await UsageDetailRows(view);
            Assert.Equal($"{Mon(month.Period)}, {month.Period.Year}", rows[0]);
            Assert.Contains("Usage 1105 kWh", rows);
            Assert.Contains("Cost $128.45", rows);
            Assert.Contains($"High temperature {month.HighTemperature}° F", rows);
            Assert.Contains($"Average temperature {month.AverageTemperature}° F", rows);
            Assert.Contains($"Low temperature {month.LowTemperature}° F", rows);
            await TapDetailedUsageLink(view);
            // After the link, the graph must switch to days, and every day must fall within the
            // selected month's start and end dates.
            await app.WaitFor(() => graph.SelectedGranularity == GetUsageInfoRequest.GranularityEnum.Day
                && graph.UsageHistory.All(d => d.Period >= month.PeriodStart && d.Period <= month.PeriodEnd), "the days of the month");
            var day = graph.UsageHistory[0];
            // Selecting the first day gives a header of month, day and year.
            await app.Ui(() => StackedColumns(view).First().SelectedDataPointIndex = 0);
            Assert.Equal($"{Mon(day.Period)} {day.Period.Day}, {day.Period.Year}", (await UsageDetailRows(view))[0]);
            await TapDetailedUsageLink(view);
            // Drilling into that day needs six hourly entries, all on the same date.
            await app.WaitFor(() => graph.SelectedGranularity == GetUsageInfoRequest.GranularityEnum.Hour
                && graph.UsageHistory.Count == 6 && graph.UsageHistory.All(h => h.Period.Date == day.Period), "the hours of the day");
            // Free Nights: the hours before 6 am cost nothing.
            Assert.All(graph.UsageHistory, h => Assert.Equal(0, h.TotalCost));
            // Hours are the finest level: a selected hour shows no detail link.
            await app.Ui(() => StackedColumns(view).First().SelectedDataPointIndex = 1);
            Assert.False(await Device.InvokeOnMainThreadAsync(() => view.FindByName<Label>("lblViewDetailedUsage").IsVisible));
            Assert.Equal(GetUsageInfoRequest.GranularityEnum.Hour, graph.SelectedGranularity);
            // The oldest month shown drills down to its own days as well.
            await app.Ui(() => { graph.SelectedGranularityTabItem = graph.GranularityTabItems[0]; graph.OnFiltersChangeCommand.Execute(); });
            await app.WaitFor(() => graph.UsageHistory?.Count == 6 && graph.UsageHistory[0].Period == first, "the months");
            var oldest = graph.UsageHistory[0];
            await app.Ui(() => columns.SelectedDataPointIndex = 0);
            await TapDetailedUsageLink(view);
            // The oldest month drills down as well, to six days within its dates, each with usage
            // above zero.
            await app.WaitFor(() => graph.SelectedGranularity == GetUsageInfoRequest.GranularityEnum.Day && graph.UsageHistory.Count == 6
                && graph.UsageHistory.All(d => d.Period >= oldest.PeriodStart && d.Period <= oldest.PeriodEnd && d.TotalUsage > 0), "the days of the oldest month");
            // The second chart type switches to cost; the wait needs the title "$" and each value
            // equal to its cost.
            await app.Ui(() => { graph.SelectedChartTypeTabItem = graph.ChartTypeTabItems[1]; graph.OnFiltersChangeCommand.Execute(); });
            await app.WaitFor(() => graph.IsCostGraph && graph.ChartTypeTitle == "$" && graph.UsageHistory.All(h => h.TotalValue == h.TotalCost), "the cost graph");

            await app.WaitFor(() => breakdown.UsageBreakdownItems?.Count > 0, "the breakdown");
            // The total for the last bill must be 1105 to zero decimal places; the percentages may
            // add up to 99 through 101, to allow for rounding.
            Assert.Equal(1105, breakdown.TotalConsumption, 0);
            Assert.InRange(breakdown.UsageBreakdownItems.Sum(i => i.Percentage), 99, 101);
            await app.Ui(() => { breakdown.SelectedTabItem = breakdown.TabItems[1]; breakdown.OnTabItemCommandChangeCommand.Execute(); });
            // The second tab covers three bills: 1105 + 1210 + 1322 = 3637 kWh once rounded.
            await app.WaitFor(() => Math.Round(breakdown.TotalConsumption) == 1105 + 1210 + 1322, "three bills broken down");

            await app.WaitFor(() => compare.GraphEntries?.Count == 2 && compare.PercentageUsed != null, "the bill comparison");
            // Two bills are compared, with usages of 1105 and 1210 kWh.
            Assert.Equal(new int?[] { 1105, 1210 }, compare.GraphEntries.Select(e => e.TotalUsage));
            Assert.Equal("10% more energy used", compare.PercentageUsed);
            // The bill pickers list the bills by month and year, e.g. "Oct 2026".
            var picker = await Device.InvokeOnMainThreadAsync(() => app.Page.FindByName<View>("compareYourBillsView").FindByName<Picker>("pickInitialPeriod"));
            // Each billing period becomes a picker item of its abbreviated month and year, in the
            // same order.
            Assert.Equal(compare.BillingPeriods.Select(p => $"{Mon(p.GraphPeriod)} {p.GraphPeriod.Year}"), picker.Items);
        }

        [Fact]
        public async Task Savings_widgets_show_only_for_the_accounts_product_and_the_ev_widget_opens_the_registration()
        {
            await SignIn("jsmith", "Energy#2024");
            var pr = await Widget<ProductReinforcementWidgetViewModel>("productReinforcementWidgetView");
            var ev = await Widget<ElectricVehicleSavingsViewModel>("electricVehicleSavingsView");
            var sizzle = await Widget<SizzleWidgetViewModel>("sizzleWidgetView");
            var sun = await Widget<SunshineMedProductViewModel>("sunshineMedProductView");
            // Home: the personalised time-of-use plan only.
            await app.WaitFor(() => pr.ShouldShowPrWidget && !sun.ShowWidget, "the plan savings widget");
            Assert.True(pr.TotalPlanSavings > 0);
            Assert.False(ev.ShouldShowEvWidget || sizzle.ShowSizzleInfo);

            // Lake House: the EV plan.
            var header = await Widget<AccountServiceAddressHeaderViewModel>("accountServiceAddressHeaderView");
            await app.WaitFor(() => header.CanSwitchContractAccount, "the account switch");
            await app.Ui(() => header.SwitchContractAccountCommand.Execute());
            var selector = await app.On<AccountSelectorViewModel>("AccountSelectorViewPage");
            // Switching to the second account must swap the widgets: the EV widget with its
            // get-started button shows, and the plan savings widget hides.
            await app.Ui(() => selector.OnAccountSelctedCommand.Execute(selector.AccountListItems.First(a => a.AccountNumber == "210000000102")));
            await app.On<AccountDashboardViewModel>("AccountDashboardPage");
            await app.WaitFor(() => ev.ShouldShowEvWidget && ev.ShouldShowEvGetStarted && !pr.ShouldShowPrWidget && !sun.ShowWidget, "the EV widget");
            await app.Ui(() => ev.GetStartedCommand.Execute());
            var web = await app.On<AuthenticatedWebViewerViewModel>("AuthenticatedWebViewerPage");
            // Get Started opens the signed-in web viewer with a fixed title and an address ending
            // in that account's EV code.
            Assert.Equal(("Connect EV", "http://127.0.0.1:5080/web/ev/EV000102"), (web.Title, web.TargetUrl));
        }

        [Fact]
        public async Task Summer_sizzle_widget_shows_the_three_hottest_days_where_the_account_has_it()
        {
            await SignIn("mgarcia", "Sunny$Days9");
            var sizzle = await Widget<SizzleWidgetViewModel>("sizzleWidgetView");
            var pr = await Widget<ProductReinforcementWidgetViewModel>("productReinforcementWidgetView");
            await app.WaitFor(() => sizzle.ShowSizzleSavings, "the Summer Sizzle savings");
            Assert.True(sizzle.TotalSavingsAmount > 0);
            // The hottest days read as "76º on Oct 26" on the widget.
            var months = string.Join("|", CultureInfo.CurrentCulture.DateTimeFormat.AbbreviatedMonthNames.Where(m => m != ""));
            var days = await Device.InvokeOnMainThreadAsync(() => ((IElementController)app.Page.FindByName<View>("sizzleWidgetView")).Descendants()
                .OfType<Label>().Select(l => l.Text).Where(t => t != null && t.Contains("º on ")).ToList());
            // Exactly three labels on the widget must match "degrees º on month day", with a
            // two-digit day.
            Assert.Equal(3, days.Count);
            Assert.All(days, d => Assert.Matches($@"^\d+º on ({months}) \d{{2}}$", d));
            Assert.StartsWith("$", sizzle.SummerPassDescription2);
            Assert.False(pr.ShouldShowPrWidget);
        }

        [Fact]
        public async Task Plan_change_from_the_menu_orders_the_picked_start_date_and_goes_back_to_the_dashboard()
        {
            await SignIn("jsmith", "Energy#2024");
            var plan = await Widget<PlanAndProductViewModel>("planAndProductView");
            await app.WaitFor(() => plan.PlanName == "Free Nights 12", "the plan");
            await app.TapMenu("Shop Plans");
            var shop = await app.On<ShopPlanViewModel>("ShopPlanPage");
            await app.WaitFor(() => shop.Offers?.Count > 0 && shop.CurrentPlan != null, "the offers and the current plan");
            // The offers must not include the plan the account already has.
            Assert.DoesNotContain(shop.Offers, o => o.Name == "Free Nights 12");
            // The offer's row as the list shows it; the user taps its Select Plan.
            await app.Ui(() =>
            {
                // A row is built from the list's ItemTemplate and bound to the chosen offer, so
                // its Select Plan button runs the same binding as a row in the list.
                var row = (View)app.Page.FindByName<CollectionView>("OffersCollection").ItemTemplate.CreateContent();
                row.BindingContext = shop.Offers.First(o => o.Name == "Saver 24");
                ((IButtonController)((IElementController)row).Descendants().OfType<Button>().Single(b => b.Text == "Select Plan")).SendClicked();
            });
            await app.On<OrderInformationViewModel>("OrderInformationPage");
            // The order page is held in a local, so later lookups stay on it even when the shown
            // page changes.
            var page = app.Page;
            RadioButton[] dates = null;
            await app.WaitFor(() => (dates = page.FindByName<StackLayout>("connectDates").Children.OfType<RadioButton>().ToArray()).Length == 3, "the start dates");
            await app.WaitFor(() => ((IElementController)page).Descendants().OfType<Label>().Any(l => l.Text == "Saver 24: 24 months at 11.8 cents/kWh"), "the new plan");
            var link = page.FindByName<Label>("lblDifferentDate");
            // The different-date link has to be tapped to reveal the date list before a date can
            // be checked.
            await app.Ui(() => link.GestureRecognizers.OfType<TapGestureRecognizer>().Single().SendTapped(link));
            await app.WaitFor(() => page.FindByName<StackLayout>("connectDates").IsVisible, "the date list");
            // The second date's Value must be a DateTime after today, and the order must confirm
            // with that same date.
            var picked = (DateTime)dates[1].Value;
            Assert.True(picked > DateTime.Today);
            await app.Ui(() => dates[1].IsChecked = true);
            // The order waits for both boxes.
            var button = page.FindByName<Button>("btnPlaceOrder");
            await app.Ui(() => page.FindByName<CheckBox>("authorizationCheck").IsChecked = true);
            // With only the authorization box checked the order button stays disabled; it is
            // enabled only after the terms box is checked too.
            Assert.False(await Device.InvokeOnMainThreadAsync(() => button.IsEnabled));
            await app.Ui(() => page.FindByName<CheckBox>("termsCheck").IsChecked = true);
            await app.WaitFor(() => button.IsEnabled, "the order button");
            await app.Ui(() => ((IButtonController)button).SendClicked());
            var done = await app.On<OrderConfirmationViewModel>("OrderConfirmationPage");
            await app.WaitFor(() => done.NewPlanConfirmation != null, "the confirmation");
            Assert.Equal(("Success", picked), (done.NewPlanConfirmation.Indicator, done.StartDate));

            await app.Ui(() => ((IButtonController)app.Page.FindByName<Button>("btnAccountSummary")).SendClicked());
            await app.On<AccountDashboardViewModel>("AccountDashboardPage");
            var profile = plan.UserProfile;
            // The backend must hold one pending plan, with the picked date written in MM/dd/yyyy
            // form.
            var held = await ((IPlanApi)app.App.Container.Resolve(typeof(IPlanApi))).PlanGetPlansAndProductsAsync(profile.PartnerNumber, profile.SelectedAccountNumber, profile.SelectedEsiId);
            Assert.Equal(("Saver 24", picked.ToString("MM/dd/yyyy")), (held.PendingPlanDetails.Single().PlanName, held.PendingPlanDetails.Single().ContractStartDate));
        }

        [Fact]
        public async Task A_plan_change_must_start_after_today()
        {
            await SignIn("jsmith", "Energy#2024");
            var profile = (await Widget<PlanAndProductViewModel>("planAndProductView")).UserProfile;
            var api = (IEnrollmentApi)app.App.Container.Resolve(typeof(IEnrollmentApi));
            // The plan change is sent straight to the API with today as the start date; the call
            // must throw an ApiException with code 400.
            var error = await Assert.ThrowsAsync<ApiException>(() => api.ChangePlan(new ChangePlanRequest
            {
                BusinessPartnerNumber = profile.PartnerNumber, ContractAccountNumber = profile.SelectedAccountNumber, Esiid = profile.SelectedEsiId,
                ProductId = "OF-FLEX", ProductTerm = 0, StartDate = DateTime.Today.ToString("yyyy-MM-dd'T'HH:mm:ss'Z'")
            }));
            Assert.Equal(400, error.ErrorCode);
        }

        [Fact]
        public async Task Move_or_change_service_opens_the_signed_in_web_page_and_manage_settings_the_launcher()
        {
            var dashboard = await SignIn("jsmith", "Energy#2024");
            var plan = await Widget<PlanAndProductViewModel>("planAndProductView");
            await app.WaitFor(() => plan.PlanName != null, "the plan");
            await app.Ui(() => plan.ManageSettingsTapCommand.Execute());
            // Manage settings opens its constant address in the system launcher, checked as the
            // last address opened.
            Assert.Equal(Mobile.Common.Constants.PlanAndProductWebURL, Launcher.Opened.Last().ToString());
            await app.Ui(() => plan.MoveOrChangeServiceTapCommand.Execute());
            var web = await app.On<AuthenticatedWebViewerViewModel>("AuthenticatedWebViewerPage");
            var view = await WebView();
            Assert.Equal("Change My Service", app.Page.Title);
            // What the web view loads: the page tagged as the app's traffic, with the signed-in token.
            await app.WaitFor(() => view.IsValid, "the address and token");
            // The loaded address is the constant with the traffic tag added, and the token is the
            // profile's access token.
            Assert.Equal((Mobile.Common.Constants.AddOrChangeServiceWebURL + "?traffic=Appdroid", dashboard.UserProfile.AccessToken), (view.Url, view.BearerToken));
        }

        [Fact]
        public async Task A_malformed_web_address_loads_nothing()
        {
            await SignIn("jsmith", "Energy#2024");
            // A url query value that is not an address is passed by navigation; the view model
            // must clear it and the web view must load nothing and stay hidden.
            await app.Navigate("/MasterPage/NavigationPage/AccountDashboardPage/AuthenticatedWebViewerPage?url=not%20an%20address&title=Broken");
            var web = await app.On<AuthenticatedWebViewerViewModel>("AuthenticatedWebViewerPage");
            var view = await WebView();
            Assert.Equal(("", false), (web.TargetUrl, web.TargetUrlIsValid));
            Assert.False(view.IsValid || view.IsVisible);
        }

        [Fact]
        public async Task Customer_support_lists_outage_numbers_dials_the_first_number_and_searches_the_faq()
        {
            await SignIn("jsmith", "Energy#2024");
            MasterMenuPageViewModel menu = null;
            // The menu view model is the flyout's BindingContext; the wait needs its items to
            // include Customer Support before a tap.
            await app.WaitFor(() => (menu = ((FlyoutPage)Application.Current.MainPage).Flyout.BindingContext as MasterMenuPageViewModel)
                ?.MenuItems?.Any(i => i.Text == "Customer Support") == true, "the menu");
            await app.Ui(() => menu.TapGestureCommand.Execute(menu.MenuItems.First(i => i.Text == "Customer Support")));
            var support = await app.On<CustomerSupportViewModel>("CustomerSupportPage");
            await app.WaitFor(() => support.LocationList?.Count == 3, "the outage numbers");
            await app.ChooseItem("Gulf Coast Power Delivery");
            // "1-800-555-0152 or 1-800-555-0153": only the first number is dialled.
            await app.Ui(() => support.DialNumberCommand.Execute(support.SelectedLocation.CompanyContact));
            Assert.Equal("tel:1-800-555-0152", Launcher.Opened.Last().ToString());
            await app.Ui(() => support.SearchFaqCommand.Execute());
            var web = await app.On<AuthenticatedWebViewerViewModel>("AuthenticatedWebViewerPage");
            // Search FAQ opens the signed-in web viewer with its title and the support address
            // tagged with the same traffic value.
            Assert.Equal(("Search our FAQs", "http://127.0.0.1:5080/web/support?traffic=Appdroid"), (app.Page.Title, web.TargetUrl));
        }
    }
}
