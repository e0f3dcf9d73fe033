/*
 * Builds a week-by-week calendar grouped by month, running from the Sunday on or before today up
 * to LastDate, or 180 days ahead when LastDate is unset. Each time the page appears it rebuilds
 * that list, copies SelectedDate into every week and stamps DueDate on the week that contains it.
 * Callers set DueDate, LastDate and SelectedDate before the page appears, and the Done button
 * closes it.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace DRALEVIA.Mobile.Views
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class PaymentDateSelectorPage : ContentPage
    {
        DateTime selectedDate;

        public DateTime DueDate { get; set; }
        public DateTime LastDate { get; set; }
        public event EventHandler SelectedDateChanged;
        public DateTime SelectedDate
        {
            get
            {
                return selectedDate;
            }
            // The event fires on every assignment, even when the value is unchanged, and it passes
            // null rather than EventArgs.Empty.
            set
            {
                selectedDate = value;
                SelectedDateChanged?.Invoke(this, null);
            }
        }

        public PaymentDateSelectorPage()
        {
            InitializeComponent();
        }

        protected override void OnAppearing()
        {
            base.OnAppearing();

            // The list is rebuilt on each appearance, so the weeks always start from the current
            // day and use the current property values.
            this.LvDates.ItemsSource = GetMonths();

            var lstMonths = LvDates.ItemsSource as List<Month>;

            foreach (var month in lstMonths)
            {
                foreach (var week in month)
                {
                    week.SelectedDate = this.SelectedDate;
                }
            }

            var selectedWeek = lstMonths.SelectMany(m => m.ToList()).ToList();
            foreach (var week in selectedWeek)
            {
                // Matching uses d.Date == DueDate, so a DueDate carrying a time of day matches no
                // week. Only the first matching week is updated.
                if (week.Dates.Any(d => d.Date == DueDate))
                {
                    week.DueDate = DueDate;
                    break;
                }
            }            
        }

        void Done_Clicked(object sender, EventArgs e)
        {
            // A modal presentation is closed first. The pop is not awaited.
            if (Navigation.ModalStack.Count > 0)
            {
                Navigation.PopModalAsync();
            }
            else if (Navigation.NavigationStack.Count > 0)
            {
                Navigation.PopAsync();
            }
        }

        List<Month> GetMonths()
        {
            List<Month> months = new List<Month>();

            DateTime currDate = DateTime.Today.Date;
            // DateTime.MinValue means LastDate was never set. For example, today plus 180 days
            // gives the default end.
            DateTime lastDate = LastDate == DateTime.MinValue ? currDate.AddDays(180) : LastDate;
            var month = new Month(currDate.Month);

            // The grid is aligned to Sunday, so the first week can hold days from the previous
            // month while sitting under today's month.
            while (currDate.DayOfWeek != DayOfWeek.Sunday)
            {
                currDate = currDate.AddDays(-1);
            }
            months.Add(month);

            var week = new Week();
            week.LastDate = lastDate;
            month.Add(week);
            while (currDate <= lastDate)
            {
                week.AddDate(currDate);
                week.DueDate = this.DueDate;
                currDate = currDate.AddDays(1);
                // When the 1st of a month arrives, a new month starts with a fresh week even
                // mid-week. The continue skips the Sunday check, so a 1st that falls on a Sunday
                // opens only one week. A month whose 1st is past lastDate is never added to the
                // list.
                if (currDate.Day == 1)
                {
                    if (currDate != DateTime.Today.Date)
                    {
                        month = new Month(currDate.Month);
                        if (currDate <= lastDate)
                        {
                            months.Add(month);
                        }
                        week = new Week();
                        week.LastDate = lastDate;
                        month.Add(week);
                        continue;
                    }
                }


                // Each Sunday after the start opens a new week in the current month.
                if (currDate.DayOfWeek == DayOfWeek.Sunday)
                {
                    if (currDate != DateTime.Today.Date)
                    {
                        week = new Week();
                        week.LastDate = lastDate;
                        month.Add(week);
                    }
                }
            }
            return months;
        }
    }

    public class Week : INotifyPropertyChanged
    {
        public DateTime DueDate { get; set; }
        public DateTime LastDate { get; set; }
        public List<DateTime> Dates = new List<DateTime>();

        DateTime selectedDate;
        /// <summary>
        /// Setting this raises PropertyChanged, so bound cells refresh. DueDate and LastDate raise
        /// nothing.
        /// </summary>
        public DateTime SelectedDate
        {
            get
            {
                return selectedDate;
            }
            set
            {
                selectedDate = value;
                PropertyChanged?.Invoke(this, new PropertyChangedEventArgs("SelectedDate"));
            }
        }

        public event PropertyChangedEventHandler PropertyChanged;

        public void AddDate(DateTime date)
        {
            Dates.Add(date);
        }



    }
}
