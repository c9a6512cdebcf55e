/*
 * Builds a Xamarin.Forms page that loads its XAML layout, sets a fixed screen name and takes its
 * title from localized resources.
 */
using Xamarin.Forms;
using BRIRALIX.Drayage.TallaVio.Mobile.Pages.Abstract;
using BRIRALIX.Drayage.TallaVio.Mobile.Resources.Strings;

namespace BRIRALIX.Drayage.TallaVio.Mobile.Pages.Imagin
{
    public partial class ScannedDocumentViewer : NavigatingPage, IPersistentView
    {
        public ScannedDocumentViewer()
        {
            InitializeComponent();
            ScreenName = "PRINT_DOCUMENTS_VIEW_PAGE";
            // The title is read from the string resources rather than hard-coded.
            Title = AppResources.docPreview;
        }
    }
}
