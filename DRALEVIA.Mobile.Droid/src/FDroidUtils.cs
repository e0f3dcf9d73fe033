/*
 * Finds the Android renderer or native control behind a named Xamarin.Forms element, and converts
 * density-independent pixels to physical pixels. The generic overloads only cast the result of the
 * matching object-returning overload.
 */
using System;
using System.Reflection;
using Android.App;
using Android.Util;
using Xamarin.Forms;

namespace DRALEVIA.Mobile.Droid
{
    public static class FDroidUtils
    {
        public static TNativeView FindRenderer<TNativeView>(Xamarin.Forms.Platform.Android.IVisualElementRenderer parent, string name)
        {
            return (TNativeView)FindRenderer(parent, name);
        }

        public static object FindRenderer(Xamarin.Forms.Platform.Android.IVisualElementRenderer parent, string name)
        {
            VisualElement child = ((Element)parent.Element).FindByName<VisualElement>(name);
            if (child == null)
            {
                // If no element is registered under the name, this falls back to a private
                // instance field of that name on the parent element's own type; a missing field
                // throws.
                FieldInfo field = parent.Element.GetType().GetField(name, BindingFlags.NonPublic | BindingFlags.Instance);

                if (field == null)
                    throw new Exception("FindRenderer not find with name:" + name);

                child = field.GetValue(parent.Element) as VisualElement;
            }

            return Xamarin.Forms.Platform.Android.Platform.GetRenderer(child);
        }

        public static object FindRenderer(Element elem, string name)
        {
            var parent = Xamarin.Forms.Platform.Android.Platform.GetRenderer(elem.FindByName<VisualElement>(name));
            // Reads the renderer's Control property by reflection and returns it as an Android
            // view, or null if it is not one.
            return parent.GetType().GetProperty("Control").GetValue(parent) as Android.Views.View;
        }

        public static TNativeView FindRenderer<TNativeView>(Element elem, string name)
        {
            return (TNativeView)FindRenderer(elem, name);
        }

        public static int Dp(int dp)
        {
            // On a display with density 2.0, Dp(16) returns 32; any fractional part is truncated.
            return (int)TypedValue.ApplyDimension(ComplexUnitType.Dip, dp, Android.App.Application.Context.Resources.DisplayMetrics);
        }
    }
}
