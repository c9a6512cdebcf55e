/*
 * Parses a typed temperature, clamps it to the Celsius or Fahrenheit range and reports the outcome
 * through a TemperatureResult. Both ValidFormat methods hand the clamping to LimitToRange, which
 * records its outcome in a shared static field that the caller then reads back. The clamp and that
 * read must therefore happen in that order, with no other LimitToRange call between them.
 */
using System;
using System.Globalization;

namespace BRIRALIX.Drayage.TallaVio.Mobile.Common.Helpers
{
    public static class TemperatureHelper
    {
        public const string CelsiusCode = "C";
        public const string FahrenheitCode = "F";

        public const double MinCelsiusValue = -273.00;
        public const double MaxCelsiusValue = 999.99; // Max = 999 && Decimals = 2
        public const double MinFahrenheitValue = -460.00;
        public const double MaxFahrenheitValue = 999.99; // Max = 999 && Decimals = 2

        private static TemperatureResult temperatureResult;

        public static double ValidFormatCelsius(String temperature, out TemperatureResult resultMethod) {
            double dTemp = 0;

            try {
                // Commas become dots before invariant parsing, so "12,5" reads as 12.5, but
                // "1,234.5" becomes "1.234.5" and fails; null or empty input also lands in the
                // catch, giving BadFormat and 0.
                dTemp = double.Parse(temperature.Replace(",", "."), CultureInfo.InvariantCulture);
            }
            catch (Exception) {
                resultMethod = TemperatureResult.BadFormat;
                return 0;
            }

            // E.g. 1000 is clamped to 999.99 with FailMaxValue, and -300 to -273 with
            // FailMinValue.
            double limitTemp = dTemp.LimitToRange(MinCelsiusValue, MaxCelsiusValue);

            resultMethod = temperatureResult;

            return limitTemp;
        }

        public static double ValidFormatFahrenheit(String temperature, out TemperatureResult resultMethod) {
            double dTemp = 0;

            try
            {
                dTemp = double.Parse(temperature.Replace(",", "."), CultureInfo.InvariantCulture);
            }
            catch (Exception) {
                resultMethod = TemperatureResult.BadFormat;
                return 0;
            }

            double limitTemp = dTemp.LimitToRange(MinFahrenheitValue, MaxFahrenheitValue);

            resultMethod = temperatureResult;

            return limitTemp;
        }

        public static double LimitToRange(this double value, double inclusiveMinimum, double inclusiveMaximum) {
            if (value < inclusiveMinimum) {
                temperatureResult = TemperatureResult.FailMinValue;
                return inclusiveMinimum;
            }
            if (value > inclusiveMaximum) {
                temperatureResult = TemperatureResult.FailMaxValue;
                return inclusiveMaximum;
            }

            temperatureResult = TemperatureResult.Ok;
            return value;
        }
    }
}
