/*
 * Holds one process-wide ILogger. Current is null until Init runs, and each call to Init replaces
 * it.
 */
using TELDEVIA.Xamarin.Forms.Logging.Abstract;

namespace BRIRALIX.Drayage.TallaVio.Mobile.Infrastructure.Infrastructure
{
    public static class Logger
    {
        public static ILogger Current { get; private set; }

        public static void Init(ILogger logger)
        {
            Current = logger;
        }
    }
}
