/*
 * Renderer that turns a MonthAndYearPickerView into a month-and-year chooser backed by an Android
 * dialog holding a DatePicker. The constructor builds the dialog from a layout and hides the
 * system day spinner. OnElementChanged wires the dialog's select and cancel views to listeners and
 * adds a tap gesture on the view's StackLayout that opens the dialog. Property changes push the
 * selected period and the min and max bounds into the DatePicker, and the OK listener writes the
 * picked month and year back to the view's SelectedPeriod.
 */
using System;
using System.ComponentModel;
using Android.App;
using Android.Content;
using Xamarin.Forms;
using Xamarin.Forms.Platform.Android;
using DRALEVIA.Mobile.Core.Models;
using DRALEVIA.Mobile.Controls;
using Android.Widget;
using Android.Views;

namespace DRALEVIA.Mobile.Droid.Renderers
{
    public class MonthAndYearPickerRenderer : ViewRenderer
    {
        readonly Context context;
        /// <summary>
        /// One dialog per renderer, created up front and reused on every tap; the listeners hide it
        /// rather than dismiss it.
        /// </summary>
        readonly Android.App.Dialog dialog;
        public MonthAndYearPickerRenderer(Context context) : base(context)
        {
            this.context = context;            
            dialog = new Android.App.Dialog(context);
            dialog.SetContentView(Resource.Layout.pickerMonthAndYear);
            
            // Looks up the framework's own "day" id; if the layout has a view with that id, it is
            // hidden so that only month and year remain.
            Android.Views.View day = dialog.FindViewById(Android.Content.Res.Resources.System.GetIdentifier("day", "id", "android"));
            if (day != null)
            {
                day.Visibility = ViewStates.Gone;
            }
        }

        protected override void OnElementChanged(ElementChangedEventArgs<Xamarin.Forms.View> e)
        {
            base.OnElementChanged(e);

            MonthAndYearPickerView monthAndYearPickerView = e.NewElement as MonthAndYearPickerView;
            StackLayout stackLayout = monthAndYearPickerView.Content as StackLayout;
            Android.Views.View selectionView = dialog.FindViewById(Resource.Id.TxtSelectMonthAndYear);
            Android.Views.View cancelView = dialog.FindViewById(Resource.Id.TxtCancel);

            // If the content is not a StackLayout or the layout lacks either view, no listeners or
            // gesture are added and the picker can't be opened.
            if (stackLayout != null && selectionView != null && cancelView != null)
            {
                // Set okayView and cancelView click events
                selectionView.SetOnClickListener(new MonthAndYearPickerOkListener(dialog, monthAndYearPickerView));
                cancelView.SetOnClickListener(new MonthAndYearPickerCancelListener(dialog, monthAndYearPickerView));

                var tapSelectView = new TapGestureRecognizer();
                tapSelectView.Command = new Command(LblSelectMonthAndYearTapped);
                stackLayout.GestureRecognizers.Add(tapSelectView);

            }
        }

        protected override void OnElementPropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            base.OnElementPropertyChanged(sender, e);

            // Get MonthYearPicker pointer & DtPicker inside dialog
            var elementMonthAndYearPicker = sender as MonthAndYearPickerView;
            var dtPicker = dialog.FindViewById<Android.Widget.DatePicker>(Resource.Id.DtPicker);

            // If a new date is selected, scroll to date.
            if (e.PropertyName == MonthAndYearPickerView.SelectedPeriodProperty.PropertyName)
            {
                if (dtPicker != null)
                {
                    if (elementMonthAndYearPicker?.SelectedPeriod != null)
                    {
                        // DatePicker months are zero-based, so Period month 1 becomes 0; the day
                        // is always set to the first.
                        dtPicker.UpdateDate(elementMonthAndYearPicker.SelectedPeriod.Year, elementMonthAndYearPicker.SelectedPeriod.Month - 1, 1);
                    }
                }
            }
            else if (e.PropertyName == MonthAndYearPickerView.MinYearProperty.PropertyName ||
                     e.PropertyName == MonthAndYearPickerView.MinMonthInMinYearProperty.PropertyName)
            {
                // DatePicker.MinDate and MaxDate take milliseconds since the Unix epoch, which are
                // computed here from a DateTime.
                var epoch = new DateTime(1970, 1, 1);

                // Month must be 1 or greater
                var year = elementMonthAndYearPicker.MinYear > 0 ? elementMonthAndYearPicker.MinYear : 1;
                // A non-positive MinYear falls back to year 1, and a non-positive month falls back
                // to January.
                var month = elementMonthAndYearPicker.MinMonthInMinYear > 0 ? elementMonthAndYearPicker.MinMonthInMinYear : 1;
                var minDate = new DateTime(year, month, 1);

                // Min/MaxDate must be > 1970-01-01, otherwise exception is thrown.
                if (minDate >= epoch)
                {
                    // Example: MinYear 2020 with MinMonthInMinYear 0 gives 2020-01-01, which is
                    // converted to UTC and then to milliseconds since 1970.
                    dtPicker.MinDate = 0; // First set MinDate to zero to eliminate any possible exceptions
                    dtPicker.MinDate = (long)minDate.ToUniversalTime().Subtract(epoch).TotalMilliseconds;
                }
            }
            else if (e.PropertyName == MonthAndYearPickerView.MaxYearProperty.PropertyName ||
                     e.PropertyName == MonthAndYearPickerView.MaxMonthInMaxYearProperty.PropertyName)
            {
                var epoch = new DateTime(1970, 1, 1);

                // Month must be 1 or greater
                var year = elementMonthAndYearPicker.MaxYear > 0 ? elementMonthAndYearPicker.MaxYear : 1;
                // An unset max month defaults to December, so MaxYear 2030 alone allows dates up
                // to 2030-12-01.
                var month = elementMonthAndYearPicker.MaxMonthInMaxYear > 0 ? elementMonthAndYearPicker.MaxMonthInMaxYear : 12;
                var maxDate = new DateTime(year, month, 1);

                // Min/MaxDate must be > 1970-01-01, otherwise exception is thrown.
                dtPicker.MaxDate = 0; // First set MaxDate to zero to eliminate any possible exceptions
                dtPicker.MaxDate = (long)maxDate.ToUniversalTime().Subtract(epoch).TotalMilliseconds;
            }
        }

        // Select month and year click - called from tap gesture, when using the cell renderer
        private void LblSelectMonthAndYearTapped()
        {
            // Shows the shared dialog; the choice is made later in the listeners.
            dialog.Show();
        }
    }

    /// <summary>
    /// Cancel listener that only hides the dialog; it also holds the dialog and the view for the OK
    /// listener to reuse.
    /// </summary>
    public class MonthAndYearPickerCancelListener : Java.Lang.Object, Android.Views.View.IOnClickListener
    {
        protected readonly Android.App.Dialog dialog;
        protected readonly MonthAndYearPickerView monthAndYearPickerView;

        public MonthAndYearPickerCancelListener(Dialog dialog, MonthAndYearPickerView monthAndYearPickerView)
        {
            this.dialog = dialog;
            this.monthAndYearPickerView = monthAndYearPickerView;
        }

        public virtual void OnClick(Android.Views.View v)
        {
            dialog.Hide();
        }
    }

    public class MonthAndYearPickerOkListener : MonthAndYearPickerCancelListener
    {
        public MonthAndYearPickerOkListener(
            Android.App.Dialog dialog,
            MonthAndYearPickerView monthAndYearPickerView) : base(dialog, monthAndYearPickerView)
        {
        }

        public override void OnClick(Android.Views.View v)
        {
            // Call base OnClick event
            base.OnClick(v);

            // Get picked date
            Android.Widget.DatePicker dtp = dialog.FindViewById(Resource.Id.DtPicker) as Android.Widget.DatePicker;
            // Close and repaint keyboard
            dtp.ClearFocus();

            // Get selected Month and Year            
            int month = dtp.Month + 1;
            int year = dtp.Year;
            // dtp.Month is zero-based, so it is incremented to give Period a one-based month, and
            // the new Period replaces the view's SelectedPeriod.
            monthAndYearPickerView.SelectedPeriod = new Period { Month = month, Year = year };
        }
    }
}
