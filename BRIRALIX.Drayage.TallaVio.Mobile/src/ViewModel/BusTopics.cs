namespace BRIRALIX.Drayage.TallaVio.Mobile.ViewModel
{
    /// <summary>
    /// Message names sent through IBus.
    /// </summary>
    public static class BusTopics
    {
        public const string CultureChangedMessage = Infrastructure.Localization.CultureChangedMessage.Name;
    }
}
