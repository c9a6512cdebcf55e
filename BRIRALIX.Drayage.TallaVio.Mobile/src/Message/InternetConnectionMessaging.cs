/*
 * A message payload that carries the connection status. OnLine and OffLine each build a new
 * instance on every read, so a receiver that changes Status affects no other sender.
 */
namespace BRIRALIX.Drayage.TallaVio.Mobile.Message
{
    public class InternetConnectionMessaging
    {
        /// <summary>
        /// A fixed string that identifies these messages.
        /// </summary>
        public const string Name = "InternetConnection";

        public static InternetConnectionMessaging OnLine
        {
            get { return new InternetConnectionMessaging { Status = Connection.OnLine }; }
        }

        public static InternetConnectionMessaging OffLine
        {
            get { return new InternetConnectionMessaging { Status = Connection.OffLine }; }
        }

        public Connection Status { get; set; }
    }
}
