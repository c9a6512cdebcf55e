namespace BRIRALIX.Drayage.TallaVio.Mobile.ViewModel
{
    /// <summary>
    /// Keys of values kept in the persistent storage.
    /// </summary>
    public static class PersistenceKeys
    {
        public const string CurrentDriverID = "CurrentDriverID";
        public const string DeviceFirebaseToken = "DeviceFirebaseToken";
    }
}
