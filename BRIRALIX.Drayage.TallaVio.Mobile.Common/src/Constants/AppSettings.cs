/*
 * Collects the key names under which the app stores its preferences, the message names it sends
 * between components, and fixed database settings. Nested classes group the message names for the
 * geolocation and GPS services, so each service's start, stop and cancel names sit together.
 */
namespace BRIRALIX.Drayage.TallaVio.Mobile.Common.Constants
{
    public static class AppSettings
    {

        public const string AcceptedTermsKey = "userAcceptedTerms";

        #region Credentials

        public const string User = "user";

        public const string Password = "password";

        #endregion

        #region Settings 
        public const string Language = "language";
                
        public const string DeleteHistoryDays = "deleteHistoryDays";

        public const string SelectedDocumentTypes = "selectedDocumentTypes";
        #endregion

        #region Debug
        public const string ActivateLog = "activateLog";
        #endregion

        #region MessageCanceled
        public const string CancelledMessage = "CancelledMessage";
        #endregion

        #region ContextApp

        public static class ContextApp
        {
            public const string BeMoveDetail = "ONGOING_MOVE";
            public const string BeCustomMoveDetail = "CUSTOM_DETAIL_MOVE";
        }
        #endregion

        #region Database
        /// <summary>
        /// Both bools are compile-time constants, so any branch on them is fixed when the calling
        /// code compiles.
        /// </summary>
        public const bool ReplaceDatabase = true;
        public const bool ContextDatabase = false;
        public const string DataBaseName = "tallavio.db3";
        public const string DataBasePreferences = "dataBaseVersion";
        /// <summary>
        /// The version number itself, not a key; DataBasePreferences above is the key name.
        /// </summary>
        public const int DataBaseVersionLocal = 1;
        #endregion

        #region Geolocation
        public static class Geolocation
        {
            public const string StartGeolocationServiceMessage = "StartGeolocationServiceMessage";
            public const string StopGeolocationServiceMessage = "StopGeolocationServiceMessage";
            public const string TicketGeolocationServiceMessage = "TicketGeolocationServiceMessage";
            public const string CancelledMessage = "GeolocationCancelledMessage";
        }
        #endregion

        public static class GpsApp
        {
            public const string StartGpsServiceMessage = "StartGpsServiceMessage";
            public const string StopGpsServiceMessage = "StopGpsServiceMessage";
            public const string PauseGpsServiceMessage = "PauseGpsServiceMessage";
            public const string TicketGpsServiceMessage = "TicketGpsServiceMessage";
            /// <summary>
            /// Same text as the top-level CancelledMessage, unlike Geolocation's, so a receiver
            /// that matches by string cannot tell the GPS cancel from the general one.
            /// </summary>
            public const string CancelledMessage = "CancelledMessage";
        }
    }
}
