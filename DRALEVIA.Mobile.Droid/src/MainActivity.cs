using Android.App;
using Android.Content;
using Android.Content.PM;
using Android.Gms.Wallet;
using Android.OS;
using DRALEVIA.Mobile.Core;
using DRALEVIA.Mobile.Core.Common;
using DRALEVIA.Mobile.Core.DataServices;
using DRALEVIA.Mobile.Droid.DependencyService;
using DRALEVIA.Mobile.Droid.Models;
using DRALEVIA.Mobile.Interfaces;
using Newtonsoft.Json;

namespace DRALEVIA.Mobile.Droid
{
    /// <summary>
    /// The activity SplashActivity starts: it initialises Forms, registers the platform services the
    /// shared code resolves through DependencyService, and loads the app.
    /// </summary>
    [Activity(Theme = "@style/MainTheme",
                ConfigurationChanges = ConfigChanges.ScreenSize | ConfigChanges.Orientation)]
    public class MainActivity : global::Xamarin.Forms.Platform.Android.FormsAppCompatActivity
    {
        private static MainActivity current;

        /// <summary>
        /// A toolbar of the running activity by resource id, or null when there is none.
        /// </summary>
        public static AndroidX.AppCompat.Widget.Toolbar GetToolbar(int id)
        {
            return current?.FindViewById<AndroidX.AppCompat.Widget.Toolbar>(id);
        }

        protected override void OnCreate(Bundle savedInstanceState)
        {
            current = this;
            base.OnCreate(savedInstanceState);

            global::Xamarin.Essentials.Platform.Init(this, savedInstanceState);
            global::Xamarin.Forms.Forms.Init(this, savedInstanceState);

            global::Xamarin.Forms.DependencyService.Register<ISQLiteDb, SQLiteDb>();
            global::Xamarin.Forms.DependencyService.Register<ICultureInfo, PlatformCultureInfo>();
            global::Xamarin.Forms.DependencyService.Register<ISaveFile, SaveAndroidPdf>();
            global::Xamarin.Forms.DependencyService.Register<IAnalyticsTracker, PlatformAnalyticsTracker>();
            global::Xamarin.Forms.DependencyService.Register<IExecutionCorrelation, AndroidExecutionCorrelation>();
            global::Xamarin.Forms.DependencyService.Register<IGooglePayService, GooglePayService>();

            LoadApplication(new App(new AndroidInitializer()));
        }

        /// <summary>
        /// The Google Pay sheet's result (GooglePayService's request 991): the wallet's token, or
        /// none when the sheet was cancelled or failed, goes to the shared completion.
        /// </summary>
        protected override void OnActivityResult(int requestCode, Result resultCode, Intent data)
        {
            base.OnActivityResult(requestCode, resultCode, data);
            if (requestCode == GooglePayService.LOAD_PAYMENT_DATA_REQUEST_CODE)
            {
                GooglePayPayment.Complete(resultCode == Result.Ok
                    ? JsonConvert.DeserializeObject<GooglePaymentResponse>(PaymentData.GetFromIntent(data).ToJson()).PaymentMethodData.TokenizationData.Token
                    : null);
            }
        }
    }
}
