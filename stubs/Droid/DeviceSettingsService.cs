// Stand-in for the device's settings service: the network state is this machine's (the back end's
// stand-in runs on it, so the loopback counts), unless a tester has switched the device off line
// by creating the file "offline" in the app's data folder.
using System;
using System.IO;
using System.Linq;
using System.Net.NetworkInformation;
using BRIRALIX.Drayage.TallaVio.Mobile.Infrastructure.Helpers;
using PCLStorage;

namespace BRIRALIX.Drayage.TallaVio.Mobile.Droid.Helpers
{
    public class DeviceSettingsService : IDeviceSettingsService
    {
        public static string OfflineSwitchPath => Path.Combine(FileSystem.Current.LocalStorage.Path, "offline");

        public void OpenDeviceSettings()
        {
            Console.WriteLine("Device settings opened");
        }

        public bool CheckLocationSettings()
        {
            return true;
        }

        public bool isNetworkReachable()
        {
            return !File.Exists(OfflineSwitchPath)
                && NetworkInterface.GetAllNetworkInterfaces().Any(n =>
                    n.OperationalStatus == OperationalStatus.Up || n.NetworkInterfaceType == NetworkInterfaceType.Loopback);
        }
    }
}
