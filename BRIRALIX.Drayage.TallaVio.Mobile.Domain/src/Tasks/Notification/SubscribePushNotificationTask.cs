/*
 * Holds a device's push token and mobile OS for a SubscribePushNotification task. Its type getter
 * always returns that constant.
 */
using BRIRALIX.Drayage.TallaVio.Mobile.Entity.Tasks.Abstract;

namespace BRIRALIX.Drayage.TallaVio.Mobile.Domain.Tasks.Notification
{
    public class SubscribePushNotificationTask : TaskDefinition
    {
        public override TaskType TaskType
        {
            get { return TaskType.SubscribePushNotification; }
        }

        public string Token { get; set; }
        public string MobileOs { get; set; }
    }
}
