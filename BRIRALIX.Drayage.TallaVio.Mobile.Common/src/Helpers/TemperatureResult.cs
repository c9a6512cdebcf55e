/*
 * The outcome of a temperature check; BadFormat is 0, so an unset TemperatureResult reads as
 * BadFormat, and every later name is an alias for an earlier value.
 */
namespace BRIRALIX.Drayage.TallaVio.Mobile.Common.Helpers
{
    public enum TemperatureResult
    {
        BadFormat,
        Ok,
        FailMinValue,
        FailMaxValue,
        // The names the view models compare, one for each result TemperatureHelper gives.
        OK = Ok,
        ValidTemperature = Ok,
        NOT_ALLOWED = BadFormat,
        EmptyTemperature = BadFormat,
        OUT_OF_RANGE = FailMinValue,
        OutOfRange1 = FailMinValue,
        OUT_OF_RANGE_DECIMAL = FailMaxValue,
        OutOfRange2 = FailMaxValue
    }
}
