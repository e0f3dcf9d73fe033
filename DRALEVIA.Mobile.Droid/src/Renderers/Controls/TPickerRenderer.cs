/*
 * Renders Forms Pickers on Android. For a TPicker it applies a fixed text color and padding, then
 * font, border, alignment and placeholder color, and it reapplies each of these when its property
 * changes. For every Picker it handles focus itself. Gaining focus opens an AlertDialog that holds
 * a NumberPicker filled with the items. OK writes the chosen index back to the element. The
 * pickerDialog field makes sure only one dialog exists at a time, and every way of closing the
 * dialog clears it and IsFocused.
 */
using System.ComponentModel;
using Android.App;
using Android.Content;
using Android.Text;
using DRALEVIA.Mobile.Controls;
using DRALEVIA.Mobile.Droid.Renderers.Controls;
using Android.Widget;
using System.Linq;
using Android.Views;
using Xamarin.Forms;
using Xamarin.Forms.Platform.Android;

[assembly: ExportRenderer(typeof(Picker), typeof(TPickerRenderer))]
namespace DRALEVIA.Mobile.Droid.Renderers.Controls 
{
	public class TPickerRenderer : PickerRenderer
	{
		/// <summary>
		/// This is non-null only while a dialog built by SetupPickerDialog is open. It stops a
		/// second focus request from stacking another dialog.
		/// </summary>
		private AlertDialog pickerDialog;

		public TPickerRenderer(Context context) : base(context)
		{

		}
		protected override void OnElementChanged(ElementChangedEventArgs<Picker> e)
		{
			base.OnElementChanged(e);
			if (e.OldElement == null)
			{
				// remove keyboard
				Control.InputType = InputTypes.TextFlagNoSuggestions;
			}

			// set properties
			if (Element is TPicker view)
			{
				// apply background
				Control.Background = null;

                // Apply Font Size
                Control.TextSize = 15;
                // The fixed size of 15 set above is overwritten at once by SetFont below.
                Control.SetTextColor(Android.Graphics.Color.Rgb(69, 75, 82));
				
				// Padding for picker itself (b/w edges)
                Control.SetPadding(5, 6, 0, 0);

				SetFont(view);
				// SetHasBorder runs after the fixed padding. A TPicker without a border therefore
				// ends with zero padding instead of 5,6,0,0.
				SetHasBorder(view);
				SetHorizontalTextAlignment(view);
				SetPlaceholderColor(view);
			}
		}

        #region HACK FOR PICKER DONE NOT COLOR ISSUE
        /// <summary>
        /// The base handler is not called, so focus is handled entirely here. True opens the
        /// dialog, and false closes any open one.
        /// </summary>
        protected override void OnFocusChangeRequested(object sender, VisualElement.FocusRequestArgs e)
        {
            if (e.Focus)
            {
                SetupPickerDialog();
            }
            else
            {
                if (pickerDialog != null)
                {
                    pickerDialog.Hide();
                    // Clearing IsFocused here, and dropping the reference, lets the next focus
                    // request build a fresh dialog.
                    ElementController.SetValueFromRenderer(VisualElement.IsFocusedPropertyKey, false);
                    pickerDialog = null;
                }
            }
        }

        /// <summary>
        /// This is null when no element is attached, which is why the dismiss handler calls it with
        /// ?.
        /// </summary>
        IElementController ElementController => Element as IElementController;

        void SetupPickerDialog()
        {
            var model = Element;
            if (pickerDialog != null)
                return;

            NumberPicker picker = new NumberPicker(Context);
            
            if (model.Items != null && model.Items.Any())
            {
                // With three items the wheel runs from 0 to 2. With no items the range is left at
                // its default and no labels are shown.
                picker.MaxValue = model.Items.Count - 1;
                picker.MinValue = 0;
                picker.SetDisplayedValues(model.Items.ToArray());
                // Wrapping is turned off before Value is set. An unselected picker (SelectedIndex
                // -1) is then clamped to the first item instead of wrapping.
                picker.WrapSelectorWheel = false;
                picker.DescendantFocusability = DescendantFocusability.BlockDescendants;
                picker.Value = model.SelectedIndex;
            }

            LinearLayout linear = new LinearLayout(Context) { Orientation = Orientation.Vertical };
            linear.AddView(picker);

            ElementController.SetValueFromRenderer(VisualElement.IsFocusedPropertyKey, true);
            var builder = new AlertDialog.Builder(Context);
            builder.SetView(linear);
            // When TitleColor is set, no dialog title is added. A null Title becomes an empty
            // title.
            if (!Element.IsSet(Xamarin.Forms.Picker.TitleColorProperty))
                builder.SetTitle(model.Title ?? "");
            builder.SetNegativeButton(global::Android.Resource.String.Cancel, (s, a) =>
            {
                ElementController.SetValueFromRenderer(VisualElement.IsFocusedPropertyKey, false);
                pickerDialog = null;
            });
            builder.SetPositiveButton(global::Android.Resource.String.Ok, (s, a) =>
            {
                // Writing SelectedIndex first means Element.SelectedIndex already holds the wheel
                // value when the text is updated. For example, items A, B, C with the wheel at 2
                // show "C".
                ElementController.SetValueFromRenderer(Xamarin.Forms.Picker.SelectedIndexProperty, picker.Value);
                if (Element != null)
                {
                    if (model.Items.Count > 0 && Element.SelectedIndex>=0)
                        Control.Text = (model.Items[Element.SelectedIndex]);

                    ElementController.SetValueFromRenderer(VisualElement.IsFocusedPropertyKey, false);
                }
                pickerDialog = null;
            });

            this.pickerDialog = builder.Create();
            // This runs on every dismissal, including after either button, so focus is always
            // cleared and the native dialog is disposed.
            pickerDialog.DismissEvent += (sender, args) =>
            {
                ElementController?.SetValueFromRenderer(VisualElement.IsFocusedPropertyKey, false);
                this.pickerDialog?.Dispose();
                this.pickerDialog = null;
            };
            this.pickerDialog.Show();
        }
        #endregion
        protected override void OnElementPropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            base.OnElementPropertyChanged(sender, e);
            var view = Element as TPicker;
            if (view == null)
                return;

            // Alignment is matched by property name through Entry's property, because only the
            // name string is compared.
            if (e.PropertyName == TPicker.FontProperty.PropertyName)
            {
                SetFont(view);
            }
            else if (e.PropertyName == TPicker.HasBorderProperty.PropertyName)
            {
                SetHasBorder(view);
            }
            else if (e.PropertyName == TPicker.PlaceholderColorProperty.PropertyName)
            {
                SetPlaceholderColor(view);
            }
            else if (e.PropertyName == Xamarin.Forms.Entry.HorizontalTextAlignmentProperty.PropertyName)
            {
                SetHorizontalTextAlignment(view);
            }
        }

        void SetDefaultValues(TPicker view)
        {
            Control.Gravity = GravityFlags.CenterVertical;
            Control.InputType = Control.InputType | InputTypes.TextFlagNoSuggestions;
        }

        #region Properties
        void SetFont(TPicker view)
        {
            // apply font
            var font = view.Font.WithSize(view.FontSize);
            // The font is resized to the element's FontSize and converted to scaled pixels. The
            // typeface is replaced only for a non-default font, so the default keeps the platform
            // typeface.
            Control.TextSize = (float)font.ToScaledPixel();
			if (view.Font != Font.Default)
			{
				Control.Typeface = view.Font.ToExtendedTypeface(Context);
            }
        }

        void SetHorizontalTextAlignment(TPicker view)
        {
            switch (view.HorizontalTextAlignment)
            {
                case Xamarin.Forms.TextAlignment.Start:
                    Control.Gravity = Android.Views.GravityFlags.CenterVertical | Android.Views.GravityFlags.Left;
                    break;
                case Xamarin.Forms.TextAlignment.Center:
                    Control.Gravity = Android.Views.GravityFlags.CenterVertical | Android.Views.GravityFlags.CenterHorizontal;
                    break;
                case Xamarin.Forms.TextAlignment.End:
                    Control.Gravity = Android.Views.GravityFlags.CenterVertical | Android.Views.GravityFlags.Right;
                    break;
                default:
                    return;
            }
        }

        /// <summary>
        /// Default leaves the Android hint color unchanged.
        /// </summary>
        void SetPlaceholderColor(TPicker view) 
		{
			// apply placeholder color
			if (view.PlaceholderColor != Xamarin.Forms.Color.Default)
			    Control.SetHintTextColor(view.PlaceholderColor.ToAndroid());
		}

		/// <summary>
		/// With a border, nothing changes here, and the cleared background and fixed padding from
		/// OnElementChanged stay in place.
		/// </summary>
		void SetHasBorder(TPicker view)
		{
            // apply border
            if (!view.HasBorder)
            {
                Control.SetBackgroundColor(Xamarin.Forms.Color.Transparent.ToAndroid());
                Control.SetPadding(0, 0, 0, 0);
            }
        }
        #endregion
    }
}
