// Stand-in for Xamarin.Essentials' DeviceDisplay: whether the app asked to keep the screen on
// (kept, since a desktop screen is not the app's to hold).
namespace Xamarin.Essentials
{
    public static class DeviceDisplay
    {
        public static bool KeepScreenOn { get; set; }
    }
}
