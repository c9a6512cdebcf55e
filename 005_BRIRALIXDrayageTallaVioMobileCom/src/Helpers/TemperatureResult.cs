namespace BRIRALIX.Drayage.TallaVio.Mobile.Common.Helpers
{
    public enum TemperatureResult
    {
        BadFormat,
        Ok,
        FailMinValue,
        FailMaxValue
    }
}
