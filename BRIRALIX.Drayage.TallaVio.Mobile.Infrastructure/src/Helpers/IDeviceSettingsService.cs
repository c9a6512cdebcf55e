/*
 * Contract for opening device settings and checking location settings and network reachability.
 */
namespace BRIRALIX.Drayage.TallaVio.Mobile.Infrastructure.Helpers
{
    public interface IDeviceSettingsService
    {
        void OpenDeviceSettings();
        bool CheckLocationSettings();
        bool isNetworkReachable();
    }
}
