using BRIRALIX.Drayage.TallaVio.Mobile.Pages.Abstract;
using Xamarin.Forms;
using BRIRALIX.Drayage.TallaVio.Mobile.Resources.Strings;
using BRIRALIX.Drayage.TallaVio.Mobile.CustomControls;

namespace BRIRALIX.Drayage.TallaVio.Mobile.Pages.Imagin
{
	/// <summary>
    /// Class UploadedDocumentListView.
    /// </summary>
	public partial class UploadedDocumentListView : NavigatingPage, IPersistentView
	{
        /// <summary>
        /// Initializes a new instance of the <see cref="UploadedDocumentListView" /> class.
        /// </summary>
		public UploadedDocumentListView()
		{
			// InitializeComponent must run first: it builds the XAML tree, including
			// DocumentListView, whose BindingContext the row tap commands resolve against.
			InitializeComponent();

            this.ScreenName = "PRINT_DOCUMENTS_VIEW_PAGE";

            // Title comes from localized resources, so it follows the device language.
            this.Title = AppResources.printDoc;
		}
	}
}
