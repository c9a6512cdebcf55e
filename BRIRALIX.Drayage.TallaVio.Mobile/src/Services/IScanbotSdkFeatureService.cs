/*
 * Declares the platform document-scanner operations that the shared code asks of each platform:
 * checking the license, opening the scanning screen and applying a named filter to an image.
 */
using Xamarin.Forms;

namespace BRIRALIX.Drayage.TallaVio.Mobile.Services
{
    /// <summary>
    /// Platform document-scanner service (DependencyService).
    /// </summary>
    public interface IScanbotSdkFeatureService
    {
        bool IsScanbotLicenseValid();
        void StartScanningUi();
        void ApplyImageFilter(string filter, ImageSource image);
    }
}
