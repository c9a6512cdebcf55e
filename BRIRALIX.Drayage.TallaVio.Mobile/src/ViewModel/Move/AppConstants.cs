namespace BRIRALIX.Drayage.TallaVio.Mobile.ViewModel.Move
{
    /// <summary>
    /// Keys of values kept in the persistent storage (GeofenceTallaVio reads them by the same text).
    /// </summary>
    public static class AppConstants
    {
        public const string LAST_SNOOZE_TIME_KEY = "LAST SNOOZE TIME";
        public const string SHARE_SAVE_DATE_HOUR = "ShareSaveDateHour";
    }
}
