/*
 * Launcher activity shown with the splash theme that starts MainActivity as soon as it is created.
 * Because NoHistory is set, the splash screen is not kept on the back stack, so Back from
 * MainActivity does not return to it.
 */
using Android.App;
using Android.Content;
using Android.OS;
using Android.Runtime;


namespace DRALEVIA.Mobile.Droid
{
    [Activity(Icon = "@drawable/icon",
                MainLauncher = true,
                NoHistory = true,
                Theme = "@style/Theme.Splash",
                ConfigurationChanges = Android.Content.PM.ConfigChanges.ScreenSize | Android.Content.PM.ConfigChanges.Orientation)]
    public class SplashActivity : Activity
    {
        protected override void OnCreate(Bundle bundle)
        {
            base.OnCreate(bundle);

            Intent intent = new Intent(this, typeof(MainActivity));
            StartActivity(intent);
        }
    }
}
