using BRIRALIX.Drayage.TallaVio.Mobile.Pages.Abstract;
using BRIRALIX.Drayage.TallaVio.Mobile.Resources.Strings;

namespace BRIRALIX.Drayage.TallaVio.Mobile.Pages.Imagin
{
    /// <summary>
    /// The move and its dwell summary, from which the bill of lading is opened for the customer to sign.
    /// </summary>
    public partial class RetailESignatureView : NavigatingPage, IPersistentView
    {
        public RetailESignatureView()
        {
            InitializeComponent();
            ScreenName = "RETAIL_ESIGNATURE_PAGE";
            Title = AppResources.retail_e_signature;
        }
    }
}
