/*
 * Draws one week of a date-picker calendar as seven tappable day labels bound to a Week, where
 * each label sits inside a Frame. UpdateLabels rebuilds every label's text and colours whenever
 * the binding context or the week's SelectedDate changes, and it marks the due date, today and
 * days that can't be picked. A tap first broadcasts "UnselectAll" through MessagingCenter so that
 * every visible cell clears its highlight. It then writes the date to the PaymentDateSelectorPage
 * found two parents up and highlights the tapped label. Taps only work after a binding context has
 * been set, because that pass attaches the gesture recognizers.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using DRALEVIA.Mobile.Views;
using Xamarin.Forms;

namespace DRALEVIA.Mobile.Cells
{
    public partial class PaymentDateSelectorCell : ViewCell
    {
        /// <summary>
        /// Sunday-to-Saturday order; UnselectAll and UpdateLabels walk this list and expect each
        /// label's Parent to be a Frame.
        /// </summary>
        List<Label> Labels { get; set; }
        Week Week { get; set; }
        /// <summary>
        /// Copied from Week.LastDate on each UpdateLabels pass; the tap handler and UnselectAll
        /// treat days after it as unselectable.
        /// </summary>
        DateTime LastDate { get; set; }

        public PaymentDateSelectorCell()
        {
            InitializeComponent();
            Labels = new List<Label>
            {
                LblSunday,
                LblMonday,
                LblTuesday,
                LblWednesday,
                LblThursday,
                LblFriday,
                LblSaturday
            };
        }
        protected override void OnBindingContextChanged()
        {
            base.OnBindingContextChanged();
            if (BindingContext != null)
            {
                Week = BindingContext as Week;
                Week.PropertyChanged += Week_PropertyChanged;
                UpdateLabels();
            }
        }
        protected override void OnAppearing()
        {
            base.OnAppearing();
            // Every on-screen cell subscribes, so one cell's tap clears the highlight in all of
            // them, its own included; OnDisappearing removes the subscription.
            MessagingCenter.Subscribe<PaymentDateSelectorCell>(this, "UnselectAll", (sender) => {
                UnselectAll();
            });
        }
        protected override void OnDisappearing()
        {
            base.OnDisappearing();
            MessagingCenter.Unsubscribe<PaymentDateSelectorCell>(this, "UnselectAll");
        }

        void Week_PropertyChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e)
        {
            // Only a SelectedDate change redraws the labels; other Week property changes are
            // ignored.
            if (e.PropertyName == nameof(Week.SelectedDate))
            {
                UpdateLabels();
            }
        }

        /// <summary>
        /// Finds the date in Week.Dates that falls on the label's weekday, or default(DateTime)
        /// when the week has no such day or the label is not one of the seven.
        /// </summary>
        DateTime GetDateForLabel(Label label)
        {
            if (label == LblSunday)
            {
                return Week.Dates.Where(p => p.DayOfWeek == DayOfWeek.Sunday).FirstOrDefault();
            }
            if (label == LblMonday)
            {
                return Week.Dates.Where(p => p.DayOfWeek == DayOfWeek.Monday).FirstOrDefault();
            }
            if (label == LblTuesday)
            {
                return Week.Dates.Where(p => p.DayOfWeek == DayOfWeek.Tuesday).FirstOrDefault();
            }
            if (label == LblWednesday)
            {
                return Week.Dates.Where(p => p.DayOfWeek == DayOfWeek.Wednesday).FirstOrDefault();
            }
            if (label == LblThursday)
            {
                return Week.Dates.Where(p => p.DayOfWeek == DayOfWeek.Thursday).FirstOrDefault();
            }
            if (label == LblFriday)
            {
                return Week.Dates.Where(p => p.DayOfWeek == DayOfWeek.Friday).FirstOrDefault();
            }
            if (label == LblSaturday)
            {
                return Week.Dates.Where(p => p.DayOfWeek == DayOfWeek.Saturday).FirstOrDefault();
            }
            return default(DateTime);
        }

        void Frame_Touched(Frame frame)
        {
            var label = frame.Content as Label;
            var date = GetDateForLabel(label);

            // Hidden, past or too-late days ignore the tap; for example, with today the 10th and
            // LastDate the 20th, tapping the 9th or the 21st returns here.
            if (date == default(DateTime)
            || date < DateTime.Today
            || date > LastDate)
            { return; }
            // Clearing comes before setting, so the new highlight applied below is not wiped by
            // the broadcast this cell also receives.
            MessagingCenter.Send<PaymentDateSelectorCell>(this, "UnselectAll");
            ((PaymentDateSelectorPage)Parent.Parent).SelectedDate = date;
            SetSelected(label, true);
        }

        public void UnselectAll()
        {
            foreach (var label in Labels)
            {
                var frame = label.Parent as Frame;
                var date = GetDateForLabel(label);
                // Past and too-late days, including the default date, are skipped so their
                // light-gray text keeps its colour.
                if (date < DateTime.Today || date > LastDate)
                {
                    continue;
                }
                SetSelected(label, false);
            }
        }

        void SetSelected(Label label, bool selected)
        {
            var frame = label.Parent as Frame;
            // Spans carry their own ForegroundColor, which overrides the label's TextColor, so
            // each span is recoloured as well.
            if (!selected)
            {
                frame.BackgroundColor = Color.White;
                label.TextColor = (Color)((App)Application.Current).Resources["SecondaryTextColorDark"];
                if (label.FormattedText != null)
                {
                    foreach (var formattedText in label.FormattedText.Spans)
                    {
                        formattedText.ForegroundColor = label.TextColor;
                    }
                }
            }
            else
            {
                frame.BackgroundColor = (Color)((App)Application.Current).Resources["PrimaryColor"];
                label.TextColor = Color.White;
                // Every span goes white so the whole label reads against the primary-coloured
                // frame.
                foreach (var formattedText in label.FormattedText.Spans)
                {
                    formattedText.ForegroundColor = label.TextColor;
                }
            }
        }

        void UpdateLabels()
        {
            foreach (var label in Labels)
            {
                var date = GetDateForLabel(label);
                var frame = label.Parent as Frame;
                LastDate = Week.LastDate;
                // The recognizer is added only once per frame, so the repeated calls on every
                // SelectedDate change don't stack tap handlers.
                if (frame.GestureRecognizers.Count == 0)
                {
                    frame.GestureRecognizers.Add(new TapGestureRecognizer()
                    {
                        Command = new Command((e) =>
                        {
                            Frame_Touched(frame);
                        }),
                        NumberOfTapsRequired = 1
                    });
                }
                // Weekday slots with no matching date in the week are hidden.
                frame.IsVisible = date != default(DateTime);

                bool isSelected = Week.SelectedDate != default(DateTime) &&
                                    Week.SelectedDate == date;

                // Unselected styling is applied before the text is rebuilt; the selected styling
                // waits until the end so it can recolour the new spans.
                if (!isSelected)
                {
                    SetSelected(label, false);
                }
                // Due date wins over today, which wins over out-of-range; if the due date is
                // today, the label shows red "DUE" rather than "Today".
                if (date.Date == Week.DueDate)
                {
                    var formattedText = new FormattedString();
                    formattedText.Spans.Add(new Span
                    {
                        Text = "DUE \n",
                        FontSize = 8,
                        ForegroundColor = Color.Red,
                        FontAttributes = FontAttributes.Bold
                    });
                    formattedText.Spans.Add(new Span
                    {
                        Text = date.Day.ToString(),
                        ForegroundColor = Color.Red,
                        FontAttributes = FontAttributes.Bold
                    });
                    label.FormattedText = formattedText;
                }
                else if (date.Date == DateTime.Today)
                {
                    var formattedText = new FormattedString();
                    formattedText.Spans.Add(new Span
                    {
                        Text = "Today \n",
                        FontSize = 8,
                        ForegroundColor = (Color)((App)Application.Current).Resources["SecondaryTextColorDark"]
                    });
                    formattedText.Spans.Add(new Span
                    {
                        Text = date.Day.ToString(),
                        ForegroundColor = (Color)((App)Application.Current).Resources["SecondaryTextColorDark"]
                    });
                    label.FormattedText = formattedText;
                }
                else if (date < DateTime.Today || date > Week.LastDate)
                {
                    var formattedText = new FormattedString();
                    formattedText.Spans.Add(new Span
                    {
                        Text = date.Day.ToString(),
                        ForegroundColor = Color.LightGray
                    });
                    label.FormattedText = formattedText;
                }
                else
                {
                    var formattedText = new FormattedString();
                    formattedText.Spans.Add(new Span
                    {
                        Text = date.Day.ToString(),
                        ForegroundColor = (Color)((App)Application.Current).Resources["SecondaryTextColorDark"]
                    });
                    label.FormattedText = formattedText;
                }
                // Applied last so the freshly built spans turn white on the highlighted frame.
                if (isSelected)
                {
                    SetSelected(label, true);
                }
            }
        }
    }
}
