using System;
using System.Globalization;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace DRALEVIA.Mobile.Converters
{
    /// <summary>
    /// Base class to convert Boolean to another value.
    /// </summary>
    [ContentProperty(nameof(TrueValue))]
    public abstract class BooleanConverter<T> : IValueConverter, IMarkupExtension
    {
        /// <summary>
        /// Gets or sets the True object.
        /// </summary>
        /// <value>The True object.</value>
        public T TrueValue { get; set; }

        /// <summary>
        /// Gets or sets the False object.
        /// </summary>
        /// <value>The False object.</value>
        public T FalseValue { get; set; }

        /// <summary>
        /// Convert the specified boolean value to the True or False object.
        /// </summary>
        /// <returns>The converted value.</returns>
        /// <param name="value">Value, which must be a boolean.</param>
        /// <param name="targetType">Target type.</param>
        /// <param name="parameter">Parameter, which is returned instead of the True object when set.</param>
        /// <param name="culture">Culture.</param>
        public virtual object Convert(object value, Type targetType, object parameter, CultureInfo culture) =>
            value == null ? FalseValue : (bool)value == false ? FalseValue
            : parameter == null ? TrueValue : parameter;

        /// <summary>
        /// Convert the specified value and parameter back to a boolean.
        /// </summary>
        /// <returns>The original value.</returns>
        /// <param name="value">Value.</param>
        /// <param name="targetType">Target type.</param>
        /// <param name="parameter">Parameter.</param>
        /// <param name="culture">Culture.</param>
        public virtual object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture) =>
            value != null ? value.Equals(parameter == null ? TrueValue : parameter) : false;

        /// <summary>
        /// Provides the value.
        /// </summary>
        /// <returns>The value.</returns>
        /// <param name="serviceProvider">Service provider.</param>
        public object ProvideValue(IServiceProvider serviceProvider) => this;
    }
}
