/*
 * Flyout page renderer that makes each child view after the first span the full window width. The
 * first AddView call passes through unchanged. Later calls get their drawer layout width set from
 * the window or display width, read through the API that fits the running Android version.
 */
using Android.Content;
using AndroidX.DrawerLayout.Widget;
using Xamarin.Forms.Platform.Android;
using Android.Views;
using Android.OS;
using Android.Util;

namespace DRALEVIA.Mobile.Droid.Renderers
{
    public class MasterPageRenderer : FlyoutPageRenderer
    {
        /// <summary>
        /// False until the first child has been added.
        /// </summary>
        private bool firstDone;

        public MasterPageRenderer(Context context) : base(context)
        {

        }

        public override void AddView(global::Android.Views.View child)
        {
            IWindowManager wm = (((global::Android.App.Activity)this.Context).WindowManager);
            int width = 0;

            if (firstDone)
            {
                var abs = new DisplayMetrics();

                // No metrics get - No DefaultDisplay api used
                // Value from Bounds

                if ((int)Build.VERSION.SdkInt >= 31)
                {
                    // API 31 and later read the width from the current window metrics bounds.
                    width = wm.CurrentWindowMetrics.Bounds.Width();
                }

                // No metrics get - No CurrentWindowMetrics api used
                // Value from RealMetrics

                if ((int)Build.VERSION.SdkInt == (int)BuildVersionCodes.R)
                {
                    // Android R (API 30) uses the real display metrics.
                    wm.DefaultDisplay.GetRealMetrics(abs);
                    width = abs.WidthPixels;
                }

                // Deprecation
                // Value from Metrics

                if ((int)Build.VERSION.SdkInt < (int)BuildVersionCodes.R)
                {
                    // Versions before R use GetMetrics on the default display.
                    wm.DefaultDisplay.GetMetrics(abs);
                    width = abs.WidthPixels;
                }

                // Layout params

                DrawerLayout.LayoutParams layoutParams = (DrawerLayout.LayoutParams)child.LayoutParameters;
                // Overrides the width in the child's existing layout params, which are cast to
                // DrawerLayout.LayoutParams.
                layoutParams.Width = width;
                base.AddView(child, layoutParams);

            }
            else
            {
                firstDone = true;
                base.AddView(child);
            }
        }
    }
}
