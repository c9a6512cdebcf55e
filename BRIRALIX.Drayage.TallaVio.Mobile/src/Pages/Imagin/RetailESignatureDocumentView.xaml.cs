/*
 * Code-behind for a Xamarin.Forms page that, on construction, loads its compiled XAML, then sets a
 * fixed screen name and a title from the app's localized strings.
 */
using System.Diagnostics.CodeAnalysis;
using Xamarin.Forms.Xaml;
using BRIRALIX.Drayage.TallaVio.Mobile.Pages.Abstract;
using BRIRALIX.Drayage.TallaVio.Mobile.Resources.Strings;

namespace BRIRALIX.Drayage.TallaVio.Mobile.Pages.Imagin
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class RetailESignatureDocumentView : NavigatingPage, IPersistentView
    {
        public RetailESignatureDocumentView()
        {
            // Builds the controls declared in the page's XAML, so it runs before any other setup.
            InitializeComponent();
            ScreenName = "RETAIL_ESIGNATURE_DOCUMENTS_VIEW_PAGE";
            Title = AppResources.bolDocument;
        }
    }
}
