/*
 * Shows a captured page for preview, lets the user apply image filters, and then either keeps the
 * page or goes back to capture it again. OnPushed builds OriginalImage from imageBytes, or from
 * imageBitMap when no bytes are set, and applies the auto filter on the main thread through the
 * platform IScanbotSdkFeatureService. Filtered output comes back through a "FILTERED_IMAGE"
 * MessagingCenter message. The page subscribes to it while visible, and each message replaces the
 * stored image and PreviewImage. Keep passes the latest image data to UploadDocument, Discard
 * passes previewSendDocument to OpenCamera, and both then pop the page.
 */
using System;
using System.IO;
using System.Threading.Tasks;
using System.Windows.Input;
using BRIRALIX.Drayage.TallaVio.Mobile.Entity.SendDocument;
using Xamarin.Forms;
using BRIRALIX.Drayage.TallaVio.Mobile.Infrastructure.Files;
using BRIRALIX.Drayage.TallaVio.Mobile.Infrastructure.ViewModels;
using BRIRALIX.Drayage.TallaVio.Mobile.Navigation;
using BRIRALIX.Drayage.TallaVio.Mobile.Resources.Strings;
using BRIRALIX.Drayage.TallaVio.Mobile.Services;

namespace BRIRALIX.Drayage.TallaVio.Mobile.ViewModel.Imagin
{
    public class SendDocumentPreviewImageViewModel : CustomViewModelBase
    {
        private readonly IFolderProvider _folderProvider;
        private ImageSource _previewImage;
        private ImageSource _originalImage;

        /// <summary>
        /// The document being previewed; it is handed to OpenCamera when the page is discarded.
        /// </summary>
        public BeSendDocument previewSendDocument;

        /// <summary>
        /// Raw image data set by the caller and then replaced by each filtered result; when null,
        /// imageBitMap is converted to bytes instead.
        /// </summary>
        public byte[] imageBytes;

        public object imageBitMap;

        private byte[] byteArray;

        public SendDocumentPreviewImageViewModel(INavigator navigator, IFolderProvider folderProvider)
        {
            _navigator = navigator;
            _folderProvider = folderProvider;
        }

        public override void OnAppearing()
        {
            // The subscription is made on each appearance and removed in OnDisappearing, so filter
            // results are only taken while the page is shown.
            HandlerReceivedFilterImageMessage();
            base.OnAppearing();
        }
        
        public override async void OnPushed()
        {
            base.OnPushed();
            using (StartLoading(AppResources.LoadingMessage))
            {
                await Task.Run(() =>
                {
                    // Bytes take precedence over the bitmap, the same rule the message handler
                    // uses.
                    ByteArray = imageBytes == null ? _folderProvider.ObjectToByteArray(imageBitMap) : imageBytes;
                    // The factory opens a new MemoryStream each time the source is read, so the
                    // image can be loaded more than once from the same bytes.
                    OriginalImage = ImageSource.FromStream(() => new MemoryStream(ByteArray));
                    
                    // The filter call is marshalled to the main thread because this code runs
                    // inside Task.Run.
                    Device.BeginInvokeOnMainThread(() =>
                    {
                        ApplyFilter(AppResources.img_filter_auto,OriginalImage);
                    });
                });
            }
        }

        void HandlerReceivedFilterImageMessage()
        {
            MessagingCenter.Subscribe<CameraActivityResult>(this, "FILTERED_IMAGE", (sender) =>
            {
                // Storing the filtered data here means KeepCommand uploads the filtered version
                // rather than the first capture.
                imageBytes = sender.Data;
                imageBitMap = sender.bitMap;
                
                Device.BeginInvokeOnMainThread(() =>
                {
                    var imgByteArray = imageBytes == null
                        ? _folderProvider.ObjectToByteArray(imageBitMap)
                        : imageBytes;

                    PreviewImage = ImageSource.FromStream(() => new MemoryStream(imgByteArray));
                });
            });
        }
        
        public override void OnDisappearing()
        {
            base.OnDisappearing();
            MessagingCenter.Unsubscribe<CameraActivityResult>(this, "FILTERED_IMAGE");
        }

        public ICommand KeepCommand => CreateCommand(async () =>
        {
            // Passes whatever image data is current, which is the original capture if no filter
            // message has arrived; if UploadDocument is unset, nothing is passed but the page
            // still closes.
            UploadDocument?.Invoke(imageBytes,imageBitMap);
            await _navigator.PopAsync();
        });
        
        public ICommand DiscardCommand => CreateCommand(async () =>
        {
            OpenCamera?.Invoke(previewSendDocument);
            await _navigator.PopAsync();
        });
        
        public ICommand FilterCommand => this.CreateCommand<Button>((sender) =>
        {
            // The tapped button's Text is used as the filter name given to the service.
            var filter = sender.Text;
            // The filter is always applied to OriginalImage, so choosing one filter after another
            // does not stack their effects.
            ApplyFilter(filter, OriginalImage);
        });

        void ApplyFilter(string filter, ImageSource image)
        {
            DependencyService.Get<IScanbotSdkFeatureService>().ApplyImageFilter(filter, image);
        }

        public ImageSource PreviewImage
        {
            get { return _previewImage; }
            set { SetProperty(ref _previewImage, value); }
        }

        public ImageSource OriginalImage
        {
            get => _originalImage;
            set => SetProperty(ref _originalImage, value);
        }

        public byte[] ByteArray
        {
            get => byteArray;
            set => SetProperty(ref byteArray, value);
        }

        public Action<byte[],object> UploadDocument { get; set; }

        public Action<BeSendDocument> OpenCamera { get; set; }
    }
}
