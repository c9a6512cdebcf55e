// Stand-in for the Android head's device information: this machine's name, system and network
// card stand for the phone's.
using System;
using System.Linq;
using System.Net.NetworkInformation;
using System.Runtime.InteropServices;
using System.Threading.Tasks;
using BRIRALIX.Drayage.TallaVio.Mobile.Infrastructure.Infrastructure;

namespace BRIRALIX.Drayage.TallaVio.Mobile.Droid
{
    public class NetworkInfoManager : INetworkInfoManager
    {
        public string GetVersion(string compiledVersion)
        {
            return $"{compiledVersion}|Android|{Environment.OSVersion.Version}|{RuntimeInformation.OSDescription}:{Environment.MachineName}";
        }

        public string GetMACAddress()
        {
            var mac = NetworkInterface.GetAllNetworkInterfaces()
                .Select(n => n.GetPhysicalAddress().ToString())
                .FirstOrDefault(a => a.Length == 12) ?? "020000000000";
            return (mac + "+" + Environment.MachineName).ToUpper();
        }

        public Task SendSMS(string number, string message)
        {
            Console.WriteLine($"SMS to {number}: {message}");
            return Task.CompletedTask;
        }

        public void PlayRingTone()
        {
            Console.WriteLine("Ring tone");
        }

        public bool GetGpsHardware() => true;

        public bool IsGpsEnabled() => true;
    }
}
