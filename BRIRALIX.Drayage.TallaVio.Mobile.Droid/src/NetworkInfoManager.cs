/*
 * Gives shared code facts about the device: a version string, a device identifier, GPS presence
 * and state, and a notification sound. The identifier and the version are built from fields read
 * when the object is created.
 */
using System;
using System.Threading.Tasks;
using Android.Telephony;
using Android.Media;
using Android.Locations;
using Android.App;
using Android.Content;
using Android.Content.PM;
using Android.OS;
using Android.Net;
using Android.Provider;
using BRIRALIX.Drayage.TallaVio.Mobile.Infrastructure.Infrastructure;

namespace BRIRALIX.Drayage.TallaVio.Mobile.Droid
{
    public class NetworkInfoManager : INetworkInfoManager
    {
        private MediaPlayer _mediaPlayer;

        /// <summary>
        /// Read once for each instance; when it is empty, GetMACAddress uses a new random GUID, so
        /// the identifier then changes on every call.
        /// </summary>
        private readonly string android_id = Settings.Secure.GetString(Application.Context.ContentResolver,
            Settings.Secure.AndroidId);

        private readonly string dots = ":";
        private readonly string manufacturer = Build.Manufacturer;
        private readonly string model = Build.Model;
        private readonly string nameOS = "Android";
        private readonly string pipe = "|";
        private readonly string plus = "+";
        private readonly string version = Build.VERSION.Release;

        /// <summary>
        /// Example: compiledVersion "2.1" on Android 10 from maker M with model X gives
        /// "2.1|Android|10|M:X".
        /// </summary>
        public string GetVersion(string compiledVersion)
        {
            return string.Format("{0}{1}{2}{3}{4}{5}{6}{7}{8}", compiledVersion, pipe, nameOS, pipe, version, pipe,
                manufacturer, dots, model);
        }

        public string GetMACAddress()
        {
            // The fixed value loses its colons and becomes "020000000000"; with android_id "abc",
            // manufacturer "m" and model "x", the upper-cased result is "020000000000+M|X|ABC".
            var mac = "02:00:00:00:00:00".Replace(":", string.Empty);

            var uniqueId = string.Empty;

            if (string.IsNullOrEmpty(android_id))
                uniqueId = Guid.NewGuid().ToString();
            else
                uniqueId = android_id;

            var result = mac + plus + manufacturer + pipe + model + pipe + uniqueId;

            return result.ToUpper();
        }

        public async Task SendSMS(string number, string message)
        {
        }

        public void PlayRingTone()
        {
            // Each call creates and starts a new player for the bundled sound; the field holds
            // only the latest player.
            _mediaPlayer = MediaPlayer.Create(Application.Context, Resource.Raw.sound_notification);
            _mediaPlayer.Start();
        }

        public bool GetGpsHardware()
        {
            return Application.Context.PackageManager.HasSystemFeature(PackageManager.FeatureLocationGps);
        }

        /// <summary>
        /// Checks whether the GPS provider is switched on, while GetGpsHardware only checks that
        /// the device has GPS.
        /// </summary>
        public bool IsGpsEnabled()
        {
            return ((LocationManager) Application.Context.GetSystemService("location")).IsProviderEnabled("gps");
        }
    }
}
