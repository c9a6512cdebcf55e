/*
 * Turns Firebase data messages into local notifications that reopen MainActivity.
 * OnMessageReceived reads the title, body, type, subType and typeNotifId keys, leaving any absent
 * key as an empty string. A notification is posted only when both title and body are present.
 * SendNotification puts the routing fields into the launch intent as extras, and the id from
 * GetNotificationIdDE serves as both the notification id and the PendingIntent request code.
 */
using System;
using Android.App;
using Android.Content;
using Android.Media;
using Android.Support.V4.App;
using Firebase.Messaging;
using BRIRALIX.Drayage.TallaVio.Mobile.Infrastructure.Infrastructure;
using BRIRALIX.Drayage.TallaVio.Mobile.Model;

namespace BRIRALIX.Drayage.TallaVio.Mobile.Droid
{
    [Service]
    [IntentFilter(new[] { "com.google.firebase.MESSAGING_EVENT" })]
    public class FirebaseNotificationService : FirebaseMessagingService
    {
        const string TAG = "FirebaseNotificationService";
        public override void OnMessageReceived(RemoteMessage message)
        {
            try
            {
                // Only the data payload is read; any title or body in the message's notification
                // section is not consulted.
                var notificationBody = message.Data;
                if (notificationBody != null)
                {
                    string notifTitle = string.Empty;
                    if (notificationBody.ContainsKey("title") == true)
                    {
                        notifTitle = notificationBody["title"].ToString();
                        BRIRALIX.Drayage.TallaVio.Mobile.Infrastructure.Infrastructure.Logger.Current.LogInfo("PushNotificationreceived: Title : " + notifTitle);

                    }

                    string notifBody = string.Empty;
                    if (notificationBody.ContainsKey("body") == true)
                    {
                        notifBody = notificationBody["body"].ToString();
                        BRIRALIX.Drayage.TallaVio.Mobile.Infrastructure.Infrastructure.Logger.Current.LogInfo("PushNotificationreceived: Body : " + notifBody);


                    }
                    string type = string.Empty;
                    if (notificationBody.ContainsKey("type") == true)
                    {
                        type = notificationBody["type"].ToString();

                    }

                    string subType = string.Empty;
                    if (notificationBody.ContainsKey("subType") == true)
                    {
                        subType = notificationBody["subType"].ToString();

                    }

                    string typeNotificationId = string.Empty;
                    if (notificationBody.ContainsKey("typeNotifId") == true)
                    {
                        typeNotificationId = notificationBody["typeNotifId"].ToString();

                    }

                    // The payload key typeNotifId fills typeNotificationId and is written back
                    // under typeNotifId as an intent extra.
                    PushNotificationModel pushNotificationModel = new PushNotificationModel()
                    {
                        type = type,
                        subType = subType,
                        typeNotificationId = typeNotificationId

                    };

                    // A message missing its title or its body is still logged for whichever part
                    // it has, but posts no notification.
                    if (!string.IsNullOrEmpty(notifTitle) && !string.IsNullOrEmpty(notifBody))
                    {
                        SendNotification(notifTitle, notifBody, pushNotificationModel);
                    }
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }


        private void SendNotification(string title, string body, PushNotificationModel pushNotificationModel)
        {
            var intent = new Intent(this, typeof(MainActivity));

            var notificationId = GetNotificationIdDE(pushNotificationModel.type, pushNotificationModel.subType);

            // With ClearTop and SingleTop, a MainActivity already on top receives the extras
            // through OnNewIntent instead of being recreated.
            intent.AddFlags(ActivityFlags.ClearTop | ActivityFlags.SingleTop);
            intent.PutExtra("type", pushNotificationModel.type);
            intent.PutExtra("subType", pushNotificationModel.subType);
            intent.PutExtra("typeNotifId", pushNotificationModel.typeNotificationId);

           

            // UpdateCurrent with a shared request code overwrites the extras of an earlier pending
            // intent with the same id, so tapping an older notification with that id delivers the
            // newest extras.
            PendingIntent pendingIntent = PendingIntent.GetActivity(this, notificationId, intent, PendingIntentFlags.UpdateCurrent);
            
            var notificationBuilder =
                new NotificationCompat.Builder(this, MainActivity.CHANNEL_ID)
                .SetSmallIcon(Resource.Drawable.IC_appicon)
                .SetContentTitle(title)
                .SetContentText(body)
                .SetContentIntent(pendingIntent)
                .SetSound(RingtoneManager.GetDefaultUri(RingtoneType.Notification))
                .SetAutoCancel(true)
                .SetPriority((int)NotificationPriority.Max)
                .SetVisibility((int)NotificationVisibility.Public);

            var notificationManager = GetSystemService(Context.NotificationService) as NotificationManager;

            // Notifying with an id that is already shown replaces that notification, so this
            // service shows at most one notification for id 1 and one for id 0.
            notificationManager.Notify(notificationId, notificationBuilder.Build());
        }

        // Returns true whenever the process importance is anything other than Foreground, for
        // example Visible.
        private bool IsApplicationInTheBackground()
        {
            ActivityManager.RunningAppProcessInfo myProcess = new ActivityManager.RunningAppProcessInfo();
            ActivityManager.GetMyMemoryState(myProcess);
            bool isInBackground = myProcess.Importance != Importance.Foreground;

            return isInBackground;
        }

        // Type "DestinationChanged" gives 1; any other type, including an empty one, gives 0.
        private int GetNotificationIdDE(string type , string subType)
        {
            int notificationId = 0;
            try
            {
                if (type == "DestinationChanged")
                {
                    notificationId = 1;
                }
              
                else
                {
                    notificationId = 0;
                }
            }
            catch (Exception ex)
            {
                Logger.Current.LogError("Firebase push notification : " + ex.ToString());
            }
            return notificationId;
            
        }
    }
}
