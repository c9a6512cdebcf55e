/*
 * Builds the page's XAML-defined controls for a document image preview, then gives it a fixed
 * screen identifier and a localized title.
 */
using BRIRALIX.Drayage.TallaVio.Mobile.Pages.Abstract;
using BRIRALIX.Drayage.TallaVio.Mobile.Resources.Strings;

namespace BRIRALIX.Drayage.TallaVio.Mobile.Pages.Imagin
{
    public partial class SendDocumentPreviewImage : NavigatingPage, IPersistentView
    {
        public SendDocumentPreviewImage()
        {
            InitializeComponent();
            ScreenName = "SEND_DOCUMENTS_PREVIEW_PAGE";

            // The title is read from the string resources rather than written inline.
            Title = AppResources.title_send_document_preview;
        }
    }
}
