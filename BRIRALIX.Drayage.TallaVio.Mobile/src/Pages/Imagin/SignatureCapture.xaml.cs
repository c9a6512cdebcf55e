/*
 * Defines a page that gets its navigation behaviour from NavigatingPage and is marked with
 * IPersistentView; its constructor builds the XAML layout, then sets a screen name and a localized
 * title.
 */
using Acr.UserDialogs;
using Xamarin.Forms.Xaml;
using BRIRALIX.Drayage.TallaVio.Mobile.Helpers;
using BRIRALIX.Drayage.TallaVio.Mobile.Pages.Abstract;
using BRIRALIX.Drayage.TallaVio.Mobile.Resources.Strings;
using Plugin.Media;
using Plugin.Media.Abstractions;
using Xamarin.Forms;
using SignaturePad.Forms;
using FFImageLoading.Forms;
using FFImageLoading.Transformations;


namespace BRIRALIX.Drayage.TallaVio.Mobile.Pages.Imagin
{
    public partial class SignatureCapture : NavigatingPage,  IPersistentView
    {
        public SignatureCapture()
        {
            // Runs first so that the values assigned below override any set in the XAML markup.
            InitializeComponent();
            ScreenName = "titleCaptureSignature";
            Title = AppResources.title_activity_send_signature;
        }

    }
}
