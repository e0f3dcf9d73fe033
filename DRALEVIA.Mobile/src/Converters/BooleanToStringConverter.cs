using System;

namespace DRALEVIA.Mobile.Converters
{
    /// <summary>
    /// Convert boolean value to string.
    /// </summary>
    public class BooleanToStringConverter : BooleanConverter<string>
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="T:DRALEVIA.Mobile.Converters.BooleanToStringConverter"/> class.
        /// </summary>
        public BooleanToStringConverter() { }
    }
}
