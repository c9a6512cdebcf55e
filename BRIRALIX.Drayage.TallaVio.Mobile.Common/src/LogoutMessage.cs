/*
 * Logout message type; each read of Empty creates a new instance.
 */
namespace BRIRALIX.Drayage.TallaVio.Mobile.Common
{
    public sealed class LogoutMessage
    {
        public const string Name = "LogoutMessage";

        public static LogoutMessage Empty
        {
            get { return new LogoutMessage(); }
        }
    }
}
