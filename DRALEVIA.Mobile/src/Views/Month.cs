using System;
using System.Collections.Generic;

namespace DRALEVIA.Mobile.Views
{
    public class Month : List<Week>
    {
        public int MonthNumber {get;  private set;}
        public string MonthName {get;  private set;}

        public Month(int monthNumber)
        {            
            MonthNumber = monthNumber;
            // Year 2000 is only a placeholder; monthNumber must be 1 to 12 or the constructor
            // throws ArgumentOutOfRangeException.
            // "MMMM" gives the full month name in the current culture.
            MonthName = new DateTime(2000, MonthNumber, 1).ToString("MMMM");      
        }    
    }
}
