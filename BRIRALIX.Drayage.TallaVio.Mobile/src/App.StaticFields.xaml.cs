/*
 * Keeps app-wide static flags and a device token string on the App class, so any code can read or
 * change them without an App instance.
 */
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace BRIRALIX.Drayage.TallaVio.Mobile
{
    public partial class App : Application
    {
        private static string extMoveIdTemp = string.Empty;
        public static bool IsELDEnabled = false;
        public static bool IsDeviceRegistered = false;
        public static bool IsFirebaseSubscribed = false;
        public static string FirebaseRegisteredDeviceToken = string.Empty;
    }
}
