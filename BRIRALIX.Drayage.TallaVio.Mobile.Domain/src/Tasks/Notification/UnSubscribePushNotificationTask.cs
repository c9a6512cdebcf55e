/*
 * Holds the device token to unsubscribe in an UnSubscribePushNotification task. Its type getter
 * always returns that constant.
 */
using BRIRALIX.Drayage.TallaVio.Mobile.Entity.Tasks.Abstract;

namespace BRIRALIX.Drayage.TallaVio.Mobile.Domain.Tasks.Notification
{
    public class UnSubscribePushNotificationTask : TaskDefinition
    {
        public override TaskType TaskType
        {
            get { return TaskType.UnSubscribePushNotification; }
        }

        public string DeviceToken { get; set; }
    }
}
