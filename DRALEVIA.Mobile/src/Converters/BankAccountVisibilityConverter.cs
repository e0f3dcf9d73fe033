using System;
using System.Globalization;
using DRALEVIA.Services.Client.Models;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace DRALEVIA.Mobile.Converters
{
    /// <summary>
    /// BankAccountVisibilityConverter implements IValueConvertor and IMarkupExtension interface
    /// </summary>
    public class BankAccountVisibilityConverter : IValueConverter, IMarkupExtension
    {
        #region IValueConverter implementation
        /// <summary>
        /// Returns a bool value as result of comparison between a 'PaymentType' enum instance
        /// and Enum value representing PaymentTypeEnum.AccountNumber
        /// </summary>
        /// <returns>The converter.</returns>
        /// <param name="value">Payment type value to compare.</param>
        /// <param name="targetType">Target type.</param>
        /// <param name="parameter">Parameter.</param>
        /// <param name="culture">Culture.</param>
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            // A missing payment type hides the bank account section rather than throwing.
            if (value == null)
            {
                return false;
            }
            // Unboxing cast: a bound value of any other type throws here.
            var paymentType = (PaymentMethodInformation.PaymentTypeEnum)value;
            return paymentType == PaymentMethodInformation.PaymentTypeEnum.AccountNumber;
        }

        /// <summary>
        /// Convert back method
        /// </summary>
        /// <returns>The back.</returns>
        /// <param name="value">Value.</param>
        /// <param name="targetType">Target type.</param>
        /// <param name="parameter">Parameter.</param>
        /// <param name="culture">Culture.</param>
        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            // This is a one-way converter. Bindings using it must not push values back to the
            // source, or this throws.
            throw new NotImplementedException();
        }
        /// <summary>
        /// Provides the value of BankAccountVisibilityConverter converter.
        /// </summary>
        /// <returns>The converter value.</returns>
        /// <param name="serviceProvider">Service provider.</param>
        public object ProvideValue(IServiceProvider serviceProvider)
        {
            // Returning itself lets XAML use the converter inline as a markup extension without
            // declaring it as a resource.
            return this;
        }
        #endregion
    }
}
