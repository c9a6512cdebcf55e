/*
 * A plain data holder for a notification id, type, subtype and type-specific id.
 */
namespace BRIRALIX.Drayage.TallaVio.Mobile.Model
{
    public class PushNotificationModel
    {
        public string notificationId { get; set; }
        public string type { get; set; }
        public string subType { get; set; }
        public string typeNotificationId { get; set; }
    }
}
