namespace BRIRALIX.Drayage.TallaVio.Mobile.Helpers.Converter
{
    using System;
    using System.Globalization;
    using Xamarin.Forms;

    /// <summary>
    /// Class to convert boolean values from true to false and vice versa.
    /// </summary>
    public class InverseBooleanConverter : IValueConverter
    {
        /// <summary>
        /// Convert a Boolean object.
        /// </summary>
        /// <param name="value">
        /// Object value to convert.
        /// </param>
        /// <param name="targetType">
        /// The target type.
        /// </param>
        /// <param name="parameter">
        /// parameter value the binding is evaluating.
        /// </param>
        /// <param name="culture">
        /// The culture.
        /// </param>
        /// <returns>
        /// Converted value.
        /// </returns>
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            // Null gives false rather than true, so an unset source keeps the target false.
            if (value == null)
            {
                return false;
            }

            // Unboxing cast: a non-bool value throws InvalidCastException.
            return !(bool)value;
        }

        /// <summary>
        /// Converts back the object provided.
        /// </summary>
        /// <param name="value">
        /// Object value to convert.
        /// </param>
        /// <param name="targetType">
        /// The target type.
        /// </param>
        /// <param name="parameter">
        /// parameter value the binding is evaluating.
        /// </param>
        /// <param name="culture">
        /// The culture.
        /// </param>
        /// <returns>
        /// Converted value.
        /// </returns>
        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            // One-way only; a two-way binding that writes back through this converter throws.
            throw new NotSupportedException();
        }
    }
}
