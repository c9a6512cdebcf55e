/*
 * Device contract that mixes version and MAC address queries, asynchronous SMS sending, ringtone
 * playback, and GPS hardware and enabled checks.
 */
using System.Threading.Tasks;

namespace BRIRALIX.Drayage.TallaVio.Mobile.Infrastructure.Infrastructure
{
    public interface INetworkInfoManager
    {
        string GetVersion(string compileVersion);
        string GetMACAddress();
        Task SendSMS(string number, string message);
        void PlayRingTone();
        bool GetGpsHardware();
        bool IsGpsEnabled();
    }
}
