/*
 * A message payload that carries the route header state, and Name is the fixed string that
 * identifies it. Process, OnRoute and OffRoute each return a new instance on every read, so no two
 * senders share an object whose Status could be changed.
 */
namespace BRIRALIX.Drayage.TallaVio.Mobile.Message
{
    public class RouteHeaderMessaging
    {
        public const string Name = "RouteHeader";

        public static RouteHeaderMessaging Process
        {
            get { return new RouteHeaderMessaging { Status = HeaderStatus.Process }; }
        }

        public static RouteHeaderMessaging OnRoute
        {
            get { return new RouteHeaderMessaging { Status = HeaderStatus.OnRoute }; }
        }

        public static RouteHeaderMessaging OffRoute
        {
            get { return new RouteHeaderMessaging { Status = HeaderStatus.OffRoute }; }
        }

        public HeaderStatus Status { get; set; }
    }
}
