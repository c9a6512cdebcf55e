using BRIRALIX.Drayage.TallaVio.Mobile.Pages.Abstract;
using BRIRALIX.Drayage.TallaVio.Mobile.Resources.Strings;

namespace BRIRALIX.Drayage.TallaVio.Mobile.Pages.Imagin
{
    /// <summary>
    /// The move and its dwell summary, with the pad on which the customer signs the detention.
    /// </summary>
    public partial class DetentionESignatureView : NavigatingPage, IPersistentView
    {
        public DetentionESignatureView()
        {
            InitializeComponent();
            ScreenName = "DETENTION_ESIGNATURE_PAGE";
            Title = AppResources.detention_esignature;
        }
    }
}
