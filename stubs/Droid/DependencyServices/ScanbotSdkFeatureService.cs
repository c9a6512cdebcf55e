// Stand-in for the Android head's document-scanner service (the Scanbot SDK, which MainApplication
// initialises with its licence key): no scanner SDK runs here, so no licence is held and
// IsScanbotLicenseValid is false; the app then shows its licence message and never starts the
// scanner. Filtering needs the SDK as well, so ApplyImageFilter hands the image back unfiltered,
// as the SDK hands back a filtered one (the "FILTERED_IMAGE" message).
using System;
using System.IO;
using System.Threading;
using BRIRALIX.Drayage.TallaVio.Mobile.Services;
using Xamarin.Forms;

namespace BRIRALIX.Drayage.TallaVio.Mobile.Droid.DependencyServices
{
    public class ScanbotSdkFeatureService : IScanbotSdkFeatureService
    {
        public bool IsScanbotLicenseValid()
        {
            return false;
        }

        public void StartScanningUi()
        {
            throw new InvalidOperationException("The scanner does not start without a Scanbot licence.");
        }

        public async void ApplyImageFilter(string filter, ImageSource image)
        {
            if (!(image is StreamImageSource source))
                return;
            using (var stream = await source.Stream(CancellationToken.None))
            using (var bytes = new MemoryStream())
            {
                await stream.CopyToAsync(bytes);
                MessagingCenter.Send(new CameraActivityResult(bytes.ToArray()), "FILTERED_IMAGE");
            }
        }
    }
}
