/*
 * Keeps a TSwitch's SwitchSettings colors in step with its on/off state and dims it when disabled.
 * Any exception raised while handling a change is swallowed.
 */
using Android.Content;
using DRALEVIA.Mobile.Controls;
using System.ComponentModel;
using DRALEVIA.Mobile.Droid.Renderers;
using Xamarin.Forms;
using Xamarin.Forms.Platform.Android;

[assembly: ExportRenderer(typeof(TSwitch), typeof(CustomSwitchRenderer))]
namespace DRALEVIA.Mobile.Droid.Renderers { 
    public class CustomSwitchRenderer : ViewRenderer
    {
        public CustomSwitchRenderer(Context context) : base(context)
        {

        }
        protected override void OnElementPropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            try
            {
                base.OnElementPropertyChanged(sender, e);
                // "Renderer" changes when the renderer is attached, so the colors are set once at
                // first display as well as on each toggle.
                if (e.PropertyName == "Renderer" || e.PropertyName == "IsOn" || e.PropertyName == "SwitchSettings")
                {
                    var customSwitch = sender as TSwitch;
                    if (customSwitch != null)
                    {
                        if (customSwitch.IsOn == true)
                        {
                            // Only the thumb uses the thumb color. The thumb border, track border
                            // and track all take the track color of the current state.
                            customSwitch.SwitchSettings.ThumbColor = customSwitch.ThumbColorOn;
                            customSwitch.SwitchSettings.ThumbBorderColor = customSwitch.TrackColorOn;
                            customSwitch.SwitchSettings.TrackBorderColor = customSwitch.TrackColorOn;
                            customSwitch.SwitchSettings.TrackColor = customSwitch.TrackColorOn;
                        }
                        else
                        {
                            customSwitch.SwitchSettings.ThumbColor = customSwitch.ThumbColorOff;
                            customSwitch.SwitchSettings.ThumbBorderColor = customSwitch.TrackColorOff;
                            customSwitch.SwitchSettings.TrackBorderColor = customSwitch.TrackColorOff;
                            customSwitch.SwitchSettings.TrackColor = customSwitch.TrackColorOff;
                        }
                    }
                }
                else if (e.PropertyName == "IsEnabled")
                {
                    var customSwitch = sender as TSwitch;
                    if (customSwitch != null)
                    {
                        // A disabled switch is drawn at half opacity, and enabling it restores
                        // full opacity.
                        customSwitch.Opacity = customSwitch.IsEnabled ? 1 : 0.5;
                    }
                }
            }
            catch
            {

            }
        }
    }
}
