/*
 * Colors a native SwitchCompat from three attached Forms properties: a thumb color, plus a track
 * color for the on state and one for the off state. The colors are read once when the effect
 * attaches. The thumb is tinted once, and the track is tinted again on every checked change by the
 * handler that is subscribed on attach and removed on detach. That handler also pushes the native
 * checked state back into the Forms Switch.
 */
using AndroidX.AppCompat.Widget;
using AndroidX.Core.Graphics;
using Android.Widget;
using Xamarin.Forms.Platform.Android;
using DRALEVIA.Mobile.Effects;
using Color = Xamarin.Forms.Color;

namespace DRALEVIA.Mobile.Droid.Effects
{
    public class ToggledSwitchColorEffect : PlatformEffect
    {
        /// <summary>
        /// These are cached at attach time, so later changes to the attached properties do not
        /// reach the switch until the effect is attached again.
        /// </summary>
        private Color colorOn;
        private Color colorOff;
        private Color colorThumb;

        protected override void OnAttached()
        {
            if (Android.OS.Build.VERSION.SdkInt >= Android.OS.BuildVersionCodes.JellyBean)
            {
                var switchControl = Control as SwitchCompat;
                if (switchControl != null)
                {
                    colorThumb = (Color)Element.GetValue(DRALEVIA.Mobile.Effects.ToggledSwitchColorEffect.ColorThumbProperty);
                    colorOn = (Color)Element.GetValue(DRALEVIA.Mobile.Effects.ToggledSwitchColorEffect.ColorOnProperty);
                    colorOff = (Color)Element.GetValue(DRALEVIA.Mobile.Effects.ToggledSwitchColorEffect.ColorOffProperty);
                    switchControl.CheckedChange += OnCheckedChange;
                    // SrcAtop paints the color only over the drawable's existing pixels, which
                    // keeps the track shape. The starting color follows the current checked state.
                    switchControl.TrackDrawable.SetColorFilter(BlendModeColorFilterCompat.CreateBlendModeColorFilterCompat(switchControl.Checked ? colorOn.ToAndroid() : colorOff.ToAndroid(), BlendModeCompat.SrcAtop));
                    switchControl.ThumbDrawable.SetColorFilter(BlendModeColorFilterCompat.CreateBlendModeColorFilterCompat(colorThumb.ToAndroid(), BlendModeCompat.SrcAtop));  
                }
            }
        }

        protected override void OnDetached()
        {
            if (Android.OS.Build.VERSION.SdkInt >= Android.OS.BuildVersionCodes.JellyBean)
            {
                var switchControl = Control as SwitchCompat;
                if (switchControl != null)
                {
                    // Unsubscribing stops a detached effect from recoloring the control or writing
                    // to the element.
                    switchControl.CheckedChange -= OnCheckedChange;
                }
            }
        }

        private void OnCheckedChange(object sender, CompoundButton.CheckedChangeEventArgs checkedChangeEventArgs)
        {
            ((Xamarin.Forms.IElementController)Element)?.SetValueFromRenderer(Xamarin.Forms.Switch.IsToggledProperty, checkedChangeEventArgs.IsChecked);
            var switchControl = Control as SwitchCompat;
            if (switchControl != null)
            {
                switchControl.TrackDrawable.SetColorFilter(BlendModeColorFilterCompat.CreateBlendModeColorFilterCompat(checkedChangeEventArgs.IsChecked ? colorOn.ToAndroid() : colorOff.ToAndroid(), BlendModeCompat.SrcAtop));
            }
        }
    }
}
