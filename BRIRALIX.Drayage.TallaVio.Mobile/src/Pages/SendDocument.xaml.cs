/*
 * Code-behind for a page holding two lists; tapping a row in either list clears that list's
 * selection so no row stays highlighted.
 */
using Xamarin.Forms;
using BRIRALIX.Drayage.TallaVio.Mobile.Pages.Abstract;

namespace BRIRALIX.Drayage.TallaVio.Mobile.Pages
{
    public partial class SendDocument : NavigatingPage, IPersistentView
    {
        public SendDocument()
        {
            InitializeComponent();

            ScreenName = "SEND_DOCUMENTS_PAGE";

            // Subscribed after InitializeComponent, which creates both list controls from the
            // XAML.
            LstSendDocument.ItemTapped += LstSendDocumentOnItemTapped;
            LstAddDocument.ItemTapped += LstAddDocumentOnItemTapped;
        }

        void LstAddDocumentOnItemTapped(object sender, ItemTappedEventArgs e)
        {
            if (e == null) return;
            // Setting SelectedItem to null removes the tapped row's highlight.
            LstAddDocument.SelectedItem = null;
        }

        void LstSendDocumentOnItemTapped(object sender, ItemTappedEventArgs e)
        {
            if (e == null) return;
            LstSendDocument.SelectedItem = null;
        }
    }
}
