using System;
using BRIRALIX.Drayage.TallaVio.Mobile.Infrastructure.Settings;
namespace BRIRALIX.Drayage.TallaVio.Mobile.Infrastructure.WebServices
{
    public static class Constants
    {
        /// <summary>
        /// Timeouts are in seconds, not milliseconds.
        /// </summary>
        public const int ShortTimeoutInSeconds = 30;

        public const int LongTimeoutInSeconds = 60;

        public const string MediaType = "application/json";

        public const string AuthenticationSchema = "bearer";

        /// <summary>
        /// Prefix only: the document address is appended after "url=" by the caller.
        /// </summary>
        public const string GoogleDocumentViewerUrl = "https://docs.google.com/viewerng/viewer?embedded=true&url=";

        /// <summary>
        /// These relative paths end in "=" so the key or work order number is appended directly;
        /// they resolve against the client's BaseAddress.
        /// </summary>
        public const string OpenBOLDocumentUrl = "api/Imaging/GetDocumentAsAttachment?contentKey=";

        public const string OpenDeliveryReceiptDocumentUrl = "api/Imaging/GetDeliveryReceiptAsAttachment?workOrderNo=";

        public const string GetDocumentAsPdfAttachment = "api/Imaging/GetDocumentAsPdfAttachment?contentKey=";

        /// <summary>
        /// When falling back to the compiling settings file, this can come in handy if endpoints
        /// without a mock version is to be tested, in order to save individual endpoint data in the settings file
        /// </summary>
        public static string TestHost
        { get { return LazyTestHost.Value; } }

        /// <summary>
        /// When falling back to the compiling settings file, this can come in handy if endpoints
        /// without a mock version is to be tested, in order to save individual endpoint data in the settings file
        /// </summary>
        public static int TestPort
        { get { return LazyTestPort.Value; } }

        /// <summary>
        /// When falling back to the compiling settings file, this can come in handy if endpoints
        /// without a mock version is to be tested, in order to save individual endpoint data in the settings file
        /// </summary>
        public static int TestTimeout
        { get { return LazyTestTimeout.Value; } }

        /// <summary>
        /// Identity values are read from the same current configuration as the service test values.
        /// </summary>
        public static string IdentityTestHost
        { get { return LazyIdentityTestHost.Value; } }

        public static int IdentityTestPort
        { get { return LazyIdentityTestPort.Value; } }

        #region Testing

        /// <summary>
        /// Each value is read once on first access and then cached for the life of the process;
        /// later configuration changes are not seen.
        /// </summary>
        private static readonly Lazy<string> LazyIdentityTestHost =
            new Lazy<string>(() => InstanceConfigurationManager.Current.GetString("Identity.TestHost"));

        /// <summary>
        /// int.Parse throws if the setting is missing or not numeric. Lazy caches that exception,
        /// so every later access throws it again.
        /// </summary>
        private static readonly Lazy<int> LazyIdentityTestPort =
            new Lazy<int>(() => int.Parse(InstanceConfigurationManager.Current.GetString("Identity.TestPort")));

        private static readonly Lazy<string> LazyTestHost =
            new Lazy<string>(() => InstanceConfigurationManager.Current.GetString("Service.TestHost"));

        private static readonly Lazy<int> LazyTestPort =
            new Lazy<int>(() => int.Parse(InstanceConfigurationManager.Current.GetString("Service.TestPort")));

        private static readonly Lazy<int> LazyTestTimeout =
            new Lazy<int>(() => int.Parse(InstanceConfigurationManager.Current.GetString("Service.TestTimeout")));
        #endregion Testing

        /// <summary>
        /// Result codes of the REST document and signature calls; OK is the code BEResult.IsCorrect
        /// checks for, and Unknown marks a result not yet received.
        /// </summary>
        public enum Errors
        {
            Unknown = -1,
            OK = 0,
            OperationException = 1,
            DetentionSignConsOrCurrentMoveNull = 2,
            DetentionSignConsOrCurrentMoveNotNull = 3,
            DetentionSignConsFacilityResolveError = 4
        }
    }
}
