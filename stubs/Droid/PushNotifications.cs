// Stand-in for the Android head's Firebase services: the instance-id service's token refresh
// (MyFirebaseIIDService.OnTokenRefresh) hands the app this install's device token, and a tapped
// notification's extras reach the app as MainActivity.OnNewIntent passes them on.
using System;
using System.Collections.Generic;
using System.Security.Cryptography;
using System.Text;
using PCLStorage;

namespace BRIRALIX.Drayage.TallaVio.Mobile.Droid
{
    public static class PushNotifications
    {
        /// <summary>
        /// This install's device token: the machine's name and a hash of the app's data folder.
        /// </summary>
        public static string DeviceToken =>
            Environment.MachineName + ":" + Convert.ToHexString(MD5.HashData(Encoding.UTF8.GetBytes(FileSystem.Current.LocalStorage.Path)));

        /// <summary>
        /// As MyFirebaseIIDService.OnTokenRefresh with a token: the device counts as registered.
        /// </summary>
        public static void OnTokenRefresh()
        {
            App.IsDeviceRegistered = true;
            App.FirebaseRegisteredDeviceToken = DeviceToken;
        }

        /// <summary>
        /// A notification tapped on the device: as MainActivity.OnNewIntent, extras with a type
        /// take the app to the page for a tapped notification, on the main thread.
        /// </summary>
        public static void OnNewIntent(IDictionary<string, string> extras)
        {
            if (extras.TryGetValue("type", out var type) && !string.IsNullOrEmpty(type))
            {
                FormsPlatform.InvokeOnMainThread(() => App.NavigateToPageAfterTappingOnPushNotification());
            }
        }
    }
}
