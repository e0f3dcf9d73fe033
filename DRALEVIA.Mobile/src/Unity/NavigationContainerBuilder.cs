/*
 * Registers the app's screens with the container adapter so that navigation and view-model lookup
 * can find them. RegisterTypes makes two kinds of call: RegisterTypeForNavigation for pages, most
 * paired with a view model, and RegisterTypeForViewModelLocation for smaller views, two of which
 * name their view model explicitly. The builder holds no state and acts only when RegisterTypes is
 * called with an adapter. A new page or view needs its own entry here, in the matching group.
 */
using Prism.Ioc;
using DRALEVIA.Mobile.Controls;
using DRALEVIA.Mobile.Core.Unity;
using DRALEVIA.Mobile.ViewModels;
using DRALEVIA.Mobile.Views;
using Xamarin.Forms;

namespace DRALEVIA.Mobile.Unity
{
    /// <summary>
    /// Shares the IContainerBuilder contract, a single RegisterTypes method taking an
    /// IContainerAdapter, with ServiceContainerBuilder and SwaggerClientContainerBuilder.
    /// </summary>
    public class NavigationContainerBuilder : IContainerBuilder
    {
        /// <summary>
        /// Makes only registration calls and returns nothing. No call feeds a value into the next,
        /// so the grouping of calls follows related screens and has no effect on the result.
        /// </summary>
        public void RegisterTypes(IContainerAdapter container)
        {
            // NavigationPage is the Xamarin.Forms navigation container and is registered without a
            // view model of its own, so other registered pages can be hosted inside it.
            container.RegisterTypeForNavigation<NavigationPage>();
            // In each two-argument call the first type is the page and the second is the view
            // model registered with it. Renaming either type means updating the pair here as well.
            container.RegisterTypeForNavigation<AuthenticatedWebViewerPage, AuthenticatedWebViewerViewModel>();
            container.RegisterTypeForNavigation<LoginPage, LoginViewModel>();
            container.RegisterTypeForNavigation<AdminLoginPage, AdminLoginViewModel>();
            container.RegisterTypeForNavigation<ResetCredentialsPage, ResetCredentialsViewModel>();
            container.RegisterTypeForNavigation<AccountInformationPage, AccountInformationViewModel>();
            container.RegisterTypeForNavigation<AccountInformationStepTwoPage, AccountInformationStepTwoViewModel>();
            container.RegisterTypeForNavigation<AccountInformationStepThreePage, AccountInformationStepThreeViewModel>();
            container.RegisterTypeForNavigation<MasterPage, MasterViewModel>();
            container.RegisterTypeForNavigation<MasterMenuPage, MasterMenuViewModel>();
            container.RegisterTypeForNavigation<FingerPrintAuthPage, FingerPrintAuthViewModel>();

            // The account selection, dashboard, payment-method and bill-payment pages follow,
            // using the same page and view-model pairing.
            container.RegisterTypeForNavigation<AccountSelectorViewPage, AccountSelectorViewModel>();
            container.RegisterTypeForNavigation<CardPaymentMethodPage, CardPaymentMethodViewModel>();
            container.RegisterTypeForNavigation<AccountDashboardPage, AccountDashboardViewModel>();
            container.RegisterTypeForNavigation<BankAccPaymentMethodPage, BankAccPaymentMethodViewModel>();
            container.RegisterTypeForNavigation<ManagePaymentMethodPage, ManagePaymentMethodViewModel>();
            container.RegisterTypeForNavigation<AccountSelectorViewPage>();
            // ErrorPage is registered in the same way as the feature pages.
            container.RegisterTypeForNavigation<ErrorPage, ErrorViewModel>();
            container.RegisterTypeForNavigation<PayMyBillPage, PayMyBillViewModel>();
            container.RegisterTypeForNavigation<PayMyBillSplitPaymentPage, PayMyBillSplitPaymentViewModel>();
            container.RegisterTypeForNavigation<PayMyBillTotalPage, PayMyBillTotalViewModel>();
            container.RegisterTypeForNavigation<BillAndPaymentHistoryPage, BillAndPaymentHistoryViewModel>();
            container.RegisterTypeForNavigation<BillAndPaymentPreferencesPage, BillAndPaymentPreferencesViewModel>();
            container.RegisterTypeForNavigation<AccountSettingsPage, AccountSettingsViewModel>();
            container.RegisterTypeForNavigation<ProfileInformationPage, ProfileInformationViewModel>();
            container.RegisterTypeForNavigation<MyEnergyDashboardPage, MyEnergyDashboardViewModel>();
            container.RegisterTypeForNavigation<CommunicationPrefsPage, CommunicationPrefsViewModel>();
            container.RegisterTypeForNavigation<CustomerSupportPage, CustomerSupportViewModel>();
            container.RegisterTypeForNavigation<CommunicationMessagesPage, CommunicationMessagesViewModel>();

            // The security, password, address and email editing pages, then the settings editors,
            // each keep their own view-model pairing.
            container.RegisterTypeForNavigation<EnterSecurityInformationPage, EnterSecurityInformationViewModel>();
            container.RegisterTypeForNavigation<ResetPasswordPage, ResetPasswordViewModel>();
            container.RegisterTypeForNavigation<EditMailingAddressPage, EditMailingAddressViewModel>();
            container.RegisterTypeForNavigation<EditEmailPage, EditEmailViewModel>();

            container.RegisterTypeForNavigation<EditAccountSettingsPage, EditAccountSettingsViewModel>();
            container.RegisterTypeForNavigation<EditCustomerInformationPage, EditCustomerInformationViewModel>();
            container.RegisterTypeForNavigation<EditLoginPreferencesPage, EditLoginPreferencesViewModel>();
            container.RegisterTypeForNavigation<EditPaymentMethodPage, EditPaymentMethodViewModel>();

            container.RegisterTypeForNavigation<TORRADORWelcomeMessagePage, TORRADORWelcomeMessageViewModel>();
            // MaintenancePage is registered like any other page alongside the payment
            // verification, document, rewards and plan pages.
            container.RegisterTypeForNavigation<MaintenancePage, MaintenanceViewModel>();
            container.RegisterTypeForNavigation<OneTimePaymentVerificationPage, OneTimePaymentVerificationViewModel>();
            container.RegisterTypeForNavigation<PdfViewerPage, PdfViewerViewModel>();
            container.RegisterTypeForNavigation<RedeemRewardsPage, RedeemRewardsViewModel>();
            container.RegisterTypeForNavigation<RenewPlanPage, RenewPlanViewModel>();
            container.RegisterTypeForNavigation<ShopPlanPage, ShopPlanViewModel>();
            container.RegisterTypeForNavigation<OrderInformationPage, OrderInformationViewModel>();
            container.RegisterTypeForNavigation<OrderConfirmationPage, OrderConfirmationViewModel>();

            // From here on the views are registered for view-model location only, with no
            // navigation entry. The single-argument form leaves the view model to the adapter's
            // own lookup.
            container.RegisterTypeForViewModelLocation<BillAndPaymentView>();
            container.RegisterTypeForViewModelLocation<AccountDashboardUsageGraphView>();
            container.RegisterTypeForViewModelLocation<RewardsHistoryView>();
            container.RegisterTypeForViewModelLocation<FreedomRewardsView>();
            container.RegisterTypeForViewModelLocation<ProductReinforcementWidgetView>();
            container.RegisterTypeForViewModelLocation<ElectricVehicleSavingsView>();
            container.RegisterTypeForViewModelLocation<SunshineMedProductView>();
            container.RegisterTypeForViewModelLocation<SizzleWidgetView>();
            container.RegisterTypeForViewModelLocation<PlanAndProductView>();
            container.RegisterTypeForViewModelLocation<MessageCenterView>();
            container.RegisterTypeForViewModelLocation<UsageGraphView>();
            container.RegisterTypeForViewModelLocation<UsageBreakdownView>();
            container.RegisterTypeForViewModelLocation<CompareYourBillsView>();
            // This view's view model is named explicitly because its name does not follow the
            // view's name: DunningLevelAlertManagerView is paired with
            // DunningLevelOverlayViewModel.
            container.RegisterTypeForViewModelLocation<DunningLevelAlertManagerView, DunningLevelOverlayViewModel>();
            container.RegisterTypeForViewModelLocation<EnergySavingTipsView>();
            container.RegisterTypeForViewModelLocation<AccountServiceAddressHeaderView>();
            container.RegisterTypeForViewModelLocation<EmergencyNotificationAlertExpanderView>();
            // Like the dunning alert above, EmergencyNotificationAlertManagerView gets
            // EmergencyNotificationOverlayViewModel explicitly, because the names differ.
            // EmergencyNotificationAlertExpanderView, one line up, uses the single-argument form.
            container.RegisterTypeForViewModelLocation<EmergencyNotificationAlertManagerView, EmergencyNotificationOverlayViewModel>();
        }

    }
}
