/*
 * Message type for a completed login; Empty builds a new instance on every read.
 */
namespace BRIRALIX.Drayage.TallaVio.Mobile.Common
{
    public sealed class LoggedInMessage
    {
        public const string Name = "LoggedIn";

        public static LoggedInMessage Empty
        {
            get { return new LoggedInMessage();  }
        }
    }
	}
