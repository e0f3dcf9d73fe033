/*
 * Builds a due-date label from a date's month name and day plus an English ordinal suffix.
 */
using System;

namespace DRALEVIA.Mobile.Core.Common
{
    public class DateTimeExtensions
    {
        private static string ToFormalDateString(DateTime date)
        {
            string suffix;
            int day = date.Day;
            // Days 11, 12 and 13 take "th" even though they end in 1, 2 or 3; e.g. day 22 gives
            // "nd" and day 12 gives "th".
            if (day % 10 == 1 && day != 11)
            {
                suffix = "st";
            }
            else if (day % 10 == 2 && day != 12)
            {
                suffix = "nd";
            }
            else if (day % 10 == 3 && day != 13)
            {
                suffix = "rd";
            }
            else
            {
                suffix = "th";
            }
            // E.g. the 3rd of March gives "Due Date: March 3rd"; the month name follows the
            // current culture.
            return "Due Date: " + date.ToString("MMMM d") + suffix;
        }
    }
}
