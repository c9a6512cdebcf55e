
/*
 * A message payload whose Status is an instruction; each read of RefreshMoveForNotification builds
 * a new instance that requests a move refresh.
 */
namespace BRIRALIX.Drayage.TallaVio.Mobile.Message
{
    public class NotificationMessage
    {
        public static NotificationMessage RefreshMoveForNotification
        {
            get { return new NotificationMessage { Status = NotificationStatus.RefreshMoveAction }; }
        }

        public NotificationStatus Status { get; set; }
    }
}
