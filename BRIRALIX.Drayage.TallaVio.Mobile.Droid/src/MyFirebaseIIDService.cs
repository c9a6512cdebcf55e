/*
 * Handles Firebase token refreshes: stores a non-empty token on App and passes the token to
 * SendRegistrationToServer.
 */
using Android.App;
using Android.Util;
using Firebase.Iid;

namespace BRIRALIX.Drayage.TallaVio.Mobile.Droid
{
	[Service]
	[IntentFilter(new[] { "com.google.firebase.INSTANCE_ID_EVENT" })]
	public class MyFirebaseIIDService : FirebaseInstanceIdService
	{
		const string TAG = "MyFirebaseIIDService";

        public override void OnTokenRefresh()
        {
			var refreshedToken = FirebaseInstanceId.Instance.Token;

			Log.Debug(TAG, "Refreshed token received");

			// An empty token leaves the earlier App values unchanged but is still passed along.
			if (!string.IsNullOrEmpty(refreshedToken))
            {
				App.IsDeviceRegistered = true;
				App.FirebaseRegisteredDeviceToken = refreshedToken;
			}

			SendRegistrationToServer(refreshedToken);
        }

        void SendRegistrationToServer(string token)
		{
		}
	}
}
