/*
 * Entry renderer that styles EntryControl instances when they are created and keeps the Android
 * keyboard action in line with the Forms ReturnType. On creation it clears the native background
 * and applies the font size in scaled pixels, and password entries get a fixed font family. Later
 * ReturnType changes map the value to an IME action and a matching label.
 */
using System.ComponentModel;
using Android.Content;
using Android.Graphics;
using Android.Text.Method;
using Android.Util;
using Android.Views;
using Android.Views.InputMethods;
using Android.Widget;
using DRALEVIA.Mobile.Controls;
using Xamarin.Forms.Platform.Android;

namespace DRALEVIA.Mobile.Droid.Renderers
{
    public class EntryControlRenderer : EntryRenderer
    {
        public EntryControlRenderer(Context context)
            : base(context)
        {
        }

        protected override void OnElementChanged(ElementChangedEventArgs<Xamarin.Forms.Entry> e)
        {
            base.OnElementChanged(e);
            // Plain Entry elements get no styling here, only the ReturnType handling below.
            if (e.NewElement is EntryControl entryControl)
            {
                if (entryControl.IsPassword)
                {
                    // Assigned on the Forms element, not directly on the native view.
                    entryControl.FontFamily = "MyriadPro-Regular";
                }
                Control.SetBackgroundColor(Color.Transparent);
                // Sp units make the size follow the user's system font scale.
                Control.SetTextSize(ComplexUnitType.Sp, (float)entryControl.FontSize);
            }
        }

        protected override void OnElementPropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            base.OnElementPropertyChanged(sender, e);
            // Update the keyboard return type/done button if changed in PCL
            if (e.PropertyName == Xamarin.Forms.Entry.ReturnTypeProperty.PropertyName)
            {
                // Runs only when ReturnType changes after creation, not on first attach.
                SetReturnType(Element);
            }
        }

        private void SetReturnType(Xamarin.Forms.Entry entry)
        {
            // The default branch covers Done, Default and any other value, mapping each to the
            // Done action and label.
            switch (entry.ReturnType)
            {
                case Xamarin.Forms.ReturnType.Go:
                    Control.ImeOptions = ImeAction.Go;
                    Control.SetImeActionLabel("Go", ImeAction.Go);
                    break;
                case Xamarin.Forms.ReturnType.Next:
                    Control.ImeOptions = ImeAction.Next;
                    Control.SetImeActionLabel("Next", ImeAction.Next);
                    break;
                case Xamarin.Forms.ReturnType.Send:
                    Control.ImeOptions = ImeAction.Send;
                    Control.SetImeActionLabel("Send", ImeAction.Send);
                    break;
                case Xamarin.Forms.ReturnType.Search:
                    Control.ImeOptions = ImeAction.Search;
                    Control.SetImeActionLabel("Search", ImeAction.Search);
                    break;
                default:
                    Control.ImeOptions = ImeAction.Done;
                    Control.SetImeActionLabel("Done", ImeAction.Done);
                    break;
            }
        }
    }
}
