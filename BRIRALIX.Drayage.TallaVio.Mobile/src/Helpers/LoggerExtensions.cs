using System;
using TELDEVIA.Xamarin.Forms.Logging.Abstract;

namespace BRIRALIX.Drayage.TallaVio.Mobile.Helpers
{
    /// <summary>
    /// The logger calls the view models make beside ILogger's own.
    /// </summary>
    public static class LoggerExtensions
    {
        public static void LogError(this ILogger logger, Exception exception)
        {
            logger.LogError(exception.ToString());
        }

        public static void LogWarn(this ILogger logger, string message)
        {
            logger.LogWarning(message);
        }
    }
}
