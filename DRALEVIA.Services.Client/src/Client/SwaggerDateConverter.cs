using System;
using Newtonsoft.Json;
using Newtonsoft.Json.Converters;

namespace DRALEVIA.Services.Client.Client
{
    /// <summary>
    /// Deserializes the date strings correctly to DateTime objects
    /// </summary>
    public class SwaggerDateConverter : IsoDateTimeConverter
    {
        #region Constructor
        public SwaggerDateConverter()
        {
            // Reads and writes dates as year-month-day only; any time part is not written.
            DateTimeFormat = "yyyy-MM-dd";
        }
        #endregion

    }

}
