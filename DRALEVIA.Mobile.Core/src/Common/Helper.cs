/*
 * Static helpers for the UI layer. They detect the device platform, map page and culture names to
 * enum names, and build picker sources for months, years, card types and bank account types. They
 * also hold a built-in English text table. FetchAndInitialzeAppConstants stores that table in the
 * shared static ConstantDictionary and returns it. For any language other than "en-US" it hands
 * back whatever was stored before, which is null until an "en-US" call has run.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using DRALEVIA.Mobile.Interfaces;
using static DRALEVIA.Mobile.Models.AppEnums;
using Xamarin.Essentials;
using Xamarin.Forms;

namespace DRALEVIA.Mobile.Common
{
    public class Helper
    {
        public static string _currentPage;
        /// <summary>
        /// Equals here is ordinal and case-sensitive, so every platform string other than exactly
        /// "Android" is reported as IOS.
        /// </summary>
        public static Models.AppEnums.DeviceOSEnum CurrentDeviceOS()
        {
            if (Device.RuntimePlatform.Equals("Android"))
            {
                return Models.AppEnums.DeviceOSEnum.Android;
            }
            return Models.AppEnums.DeviceOSEnum.IOS;
        }
        /// <summary>
        /// Convert.ToString on an enum gives the member name, so the two known pages map to the
        /// same text they came in as. Any other name, including null, returns null.
        /// </summary>
        public static string CurrentPage(string currentPage)
        {
            switch (currentPage)
            {
                case "LoginPage":
                    return Convert.ToString(PageEnum.LoginPage);
                case "ResetCredentialsPage":
                    return Convert.ToString(PageEnum.ResetCredentialsPage);
            }
            return null;
        }
        /// <summary>
        /// Requires an ICultureInfo implementation registered with DependencyService. Only a
        /// DisplayName exactly equal to "English" or "Spanish" matches, and every other name falls
        /// back to English.
        /// </summary>
        public static string CurrentLanguage()
        {
            switch (DependencyService.Get<ICultureInfo>().CurrentCulture.DisplayName)
            {
                case "English":
                    return Convert.ToString(Language.English);
                case "Spanish":
                    return Convert.ToString(Language.Spanish);
                default:
                    return Convert.ToString(Language.English);
            }
        }

        /// <summary>
        /// Null until FetchAndInitialzeAppConstants runs with "en-US", and replaced by a new
        /// dictionary on each such call.
        /// </summary>
        public static Dictionary<string, string> ConstantDictionary { get; set; }
        public static Dictionary<string, string> DefaultConstantDictionary { get; set; }

        /// <summary>
        /// Holds the same names that CurrentLanguage matches the culture display name against.
        /// </summary>
        public static List<string> Languages = new List<string>() { "English", "Spanish" };

        /// <summary>
        /// Index i holds the label for i + 1 days, e.g. "5 Days Before Due Date" sits at index 4.
        /// </summary>
        public static List<string> PaymentDueRange = new List<string>() { "1 Day Before Due Date", "2 Days Before Due Date", "3 Days Before Due Date", "4 Days Before Due Date", "5 Days Before Due Date", "6 Days Before Due Date", "7 Days Before Due Date", "8 Days Before Due Date", "9 Days Before Due Date", "10 Days Before Due Date" };


        /// <summary>
        /// The ObservableCollection constructor copies the elements, so callers can change the
        /// result without touching Constants.MONTHS.
        /// </summary>
        public static ObservableCollection<int> GetMonths()
        {
            return new ObservableCollection<int>(Constants.MONTHS);
        }

        /// <summary>
        /// Twenty consecutive years starting at the current local year: for year Y the list runs
        /// from Y to Y + 19.
        /// </summary>
        public static ObservableCollection<int> GetYears()
        {
            List<int> years = new List<int>();
            int currentYear = System.DateTime.Today.Year;
            for (int year = 0; year < 20; year++)
            {
                years.Add(currentYear + year);
            }

            return new ObservableCollection<int>(years);
        }

        /// <summary>
        /// Each call returns a fresh copy, as in GetMonths.
        /// </summary>
        public static ObservableCollection<string> GetCardTypes()
        {
            return new ObservableCollection<string>(Constants.CARD_TYPES);
        }
        public static ObservableCollection<string> GetBankAccountTypes()
        {
            return new ObservableCollection<string>(Constants.BANK_ACCOUNT_TYPES);
        }

        #region App Constants Implementation

        /// <summary>
        /// Only the exact, case-sensitive string "en-US" rebuilds the table. A null
        /// SelectedLanguage throws from the Equals call.
        /// </summary>
        public static Dictionary<string, string> FetchAndInitialzeAppConstants(string SelectedLanguage)
        {
            if (SelectedLanguage.Equals("en-US"))
            {
                // The collection initializer calls Add, so a repeated key would throw
                // ArgumentException here. The billing-cycle entry is a composite format string
                // with one {0} slot.
                ConstantDictionary = new Dictionary<string, string>()
                {
                    {"MASTERMENU_MYACCOUNTSUMMARY","MyAccount Summary" },
                    {"MASTERMENU_MYENERGYDASHBOARD","MyEnergy Dashboard" },
                    {"MASTERMENU_BILLANDPAYMENTS","Bill & Payments" },
                    {"MASTERMENU_PROFILEANDSETTINGS","Profile & Settings" },
                    {"MASTERMENU_PROFILE","Profile" },
                    {"MASTERMENU_ACCOUNTSETTINGS","Account Settings" },
                    {"MASTERMENU_BILLANDPAYMENTSETTINGS","Bill & Payment Settings" },
                    {"MASTERMENU_MESSAGES","Messages" },
                    {"MASTERMENU_CUSTOMERSUPPORT","Customer Support" },
                    {"MASTERMENU_FAQ","FAQs" },
                    {"MASTERMENU_SIGNOUT","Sign Out" },

                    //Plan and Products
                    {"PLANANDPRODUCTVIEW_TITLE", "Plan & Product" },
                    {"PLANANDPRODUCTVIEW_MYPLAN", "My Plan" },
                    {"PLANANDPRODUCTVIEW_SUBTITLE", "DRALEVIA Energy Smart Value 12sm" },
                    {"PLANANDPRODUCTVIEW_TERM", "Term" },
                    {"PLANANDPRODUCTVIEW_ENDDATE", "End Date" },
                    {"PLANANDPRODUCTVIEW_MY_PRODUCTS", "My Products" },
                    {"PLANANDPRODUCTVIEW_DRALEVIA_ITHERMOSTAT", "DRALEVIA iThermostat" },
                    {"PLANANDPRODUCTVIEW_MANAGE_SETTINGS", "Manage Settings" },
                    //Bill and Payment
                    {"BILLANDPAYMENTVIEW_BACKWARDSLASH", "/"},
                    {"BILLANDPAYMENTVIEW_DOLLAR", "$"},
                    {"BILLANDPAYMENTVIEW_DUEDATE", "Due Date:"},
                    {"BILLANDPAYMENTVIEW_MAKEAPAYMENT", "Make a Payment"},
                    {"BILLANDPAYMENTVIEW_AUTOPAY", "AutoPay Scheduled"},
                    {"BILLANDPAYMENTVIEW_AUTOPAY_ON", "AutoPay On"},
                    {"BILLANDPAYMENT_EXPIRATION_WARNING", "Your card will expire soon"},
                    { "BILLANDPAYMENT_DISCONNECT_DATE", "Disconnect Date: " },

                    //MessageCenter
                    {"MESSAGECENTERVIEW_TITLE", "Alerts"},
                    {"MESSAGECENTERVIEW_NO_ALERTS", "You have no new alerts yet"},
                    {"MESSAGECENTERVIEW_VIEW_ALL_ALERTS", "View All Alerts"},

                    //Welcome&Login View
                    {"SIGN_IN_TO_YOUR_ACCOUNT", "Sign in to your Account" },
                    {"PASSWORD", "Password" },
                    {"USERNAME", "Username" },
                    {"REMEMBER_ME", "Remember me" },
                    {"ENABLE_TOUCH_ID","Enable Touch ID" },
                    {"SIGN_IN", "Sign In" },
                    {"FORGOT_USER_NAME", "Forgot user name?" },
                    {"FORGOT_PASSWORD", "Forgot password?" },
                    {"NEW_TO_DRALEVIA_ENERGY", "New to DRALEVIA Energy?" },
                    {"REGISTER_YOUR_ACCOUNT", "Register your account" },

                    //AccountDashboardView
                     { "SERVICE_ADDRESS_TITLE", "Service Address" },
                    { "ACCOUNT_NUMBER_TITLE", "Account Number" },
                    //UsageBreakdown
                    {"USAGE_BREAKDOWN_TOTAL", "Total" },
                    {"USAGE_BREAKDOWN_TIMEFRAMEMONTH", "Month" },
                    {"USAGE_BREAKDOWN_TIMEFRAMEDAY", "Day" },
                    {"USAGE_BREAKDOWN_TIMEFRAMEHOUR", "Hour" },
                    //Usage Graph
                    {"USAGE_GRAPH_TITLE", "Usage Graph" },
                    {"ACCOUNTDASHBOARD_USAGEGRAPH_FORECASTEDBILLTOTAL", "Forecasted bill total" },
                    {"ACCOUNTDASHBOARD_USAGEGRAPH_CURRENTBILLINGCYCLE", "Current billing cycle: {0} days left" },
                    {"ACCOUNTDASHBOARD_USAGEGRAPH_MOREDETAILS", "More Details" },
                     //CompareYourBIlls
                    {"COMPARYOURBILLS_SAMEBILLINGCYCLE", "Please select different bill cycle months to compare." },
                    //EnergySavingTips
                    {"ENERGYSAVINGTIPS_TITLE", "Energy Saving Tip" },
                    //AccountDashboardView
                     { "BILLANDPAYMENTPREFERENCES_TITLE", "Bill & Payment Preferences" },
                    { "MANAGE_PAYMENT_METHOD_TITLE", "Manage Payment Methods" },
                    {"MESSAGECENTERVIEW_NO_HOMECOMARE", "Check back to see how your home compares to others like yours." }

                };
                return ConstantDictionary;
            }
            // Other languages get the table from the last "en-US" call, or null if no such call
            // has happened.
            return ConstantDictionary;
        }
        #endregion
    }
}
