using System;

namespace DRALEVIA.Mobile.Core.Common
{
    public class DateTimeExtensions
    {
        private static string ToFormalDateString(DateTime date)
        {
            DateTime dateTime = date;
            string str1 = string.Empty;
            int day = dateTime.Day;
            // Days 11 to 13 take "th" despite ending in 1 to 3. For example, 1 gives "1st", 12
            // gives "12th", and 22 gives "22nd".
            if (day % 10 == 1 && day != 11)
            {
                str1 = "st";
            }
            else if (day % 10 == 2 && day != 12)
            {
                str1 = "nd";
            }
            else if (day % 10 == 3 && day != 13)
            {
                str1 = "rd";
            }
            else
            {
                str1 = "th";
            }
            return "Due Date: " + dateTime.ToString("MMMM d") + str1;
        }
    }
}
