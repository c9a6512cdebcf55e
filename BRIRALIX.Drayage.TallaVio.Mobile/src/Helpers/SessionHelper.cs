/*
 * Holds the storage manager used for session-expiry flags, and reads or writes those flags through
 * it. Init must run before any other member, because they all use Current.
 */
namespace BRIRALIX.Drayage.TallaVio.Mobile.Helpers
{
    using TELDEVIA.Xamarin.Forms.Persistence.Storage;
    using BRIRALIX.Drayage.TallaVio.Mobile.Common.Constants;
    using BRIRALIX.Drayage.TallaVio.Mobile.Entity;

    public static class SessionHelper
    {
        public static IPersistentStorageManager Current { get; private set; }

        public static void Init(IPersistentStorageManager persistentStorage)
        {
            Current = persistentStorage;
        }
        public static bool SessionExpiryValidator(BEResult result)
        {
            // Expiry is reported only when the stored expiration flag is true and the result code
            // is 99.
            if ((Current.ReadValue<bool>("SESSION_EXPIRATION_KEY")) && (result.Result == 99))
            {
                return true;
            }
            return false;
        }
        public static bool IsAlertDisplayedOnce()
        {
            if (Current.ReadValue<bool>("SESSION_EXPIRE_ALERT_SHOWN"))
            {
                return true;
            }
            return false;
        }
        /// <summary>
        /// Stores the flag that IsAlertDisplayedOnce reads, so an expiry alert can be marked as
        /// shown.
        /// </summary>
        public static void SetSessionAlertValue(bool value)
        {
            Current.AddValue("SESSION_EXPIRE_ALERT_SHOWN", value);
        }
    }
}
