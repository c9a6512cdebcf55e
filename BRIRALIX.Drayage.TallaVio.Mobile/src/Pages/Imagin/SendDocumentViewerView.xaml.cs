/*
 * Xamarin.Forms page code-behind that builds its XAML layout, sets its screen name, and clears the
 * photo list's selection after each tap.
 */
using BRIRALIX.Drayage.TallaVio.Mobile.Pages.Abstract;
using Xamarin.Forms;
using BRIRALIX.Drayage.TallaVio.Mobile.CustomControls;

namespace BRIRALIX.Drayage.TallaVio.Mobile.Pages.Imagin
{
    public partial class SendDocumentViewerView : NavigatingPage, IPersistentView
    {
        public SendDocumentViewerView()
        {
            InitializeComponent();
            ScreenName = "SEND_DOCUMENTS_VIEWER_VIEW_PAGE";
        }

        private void PhotosListOnItemTapped(object sender, ItemTappedEventArgs e)
        {
            if (e == null)
            {
                return;
            }

            // Resetting the selection keeps the tapped row from staying highlighted.
            PhotosListView.SelectedItem = null;
        }
    }
}
