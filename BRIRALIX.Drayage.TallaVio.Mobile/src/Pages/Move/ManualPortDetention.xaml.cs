/*
 * A page derived from NavigatingPage and marked as IPersistentView, whose constructor builds its
 * markup-defined layout and assigns a fixed ScreenName string.
 */
using BRIRALIX.Drayage.TallaVio.Mobile.Pages.Abstract;
using Xamarin.Forms;
using BRIRALIX.Drayage.TallaVio.Mobile.Resources.Strings;
using BRIRALIX.Drayage.TallaVio.Mobile.ViewModel.Move;
using Acr.UserDialogs;
using BRIRALIX.Drayage.TallaVio.Mobile.Domain.Services;
using Xamarin.Forms.PlatformConfiguration;
using BRIRALIX.Drayage.TallaVio.Mobile.Model;

namespace BRIRALIX.Drayage.TallaVio.Mobile.Pages.Move
{
    public partial class ManualPortDetention : NavigatingPage, IPersistentView
    {
        public ManualPortDetention()
        {
            // This loads the page's XAML markup, so any controls declared there exist only after
            // this call returns.
            InitializeComponent();
            ScreenName = "MANUALPORTDETENTION_PAGE";
        }       
    }
}
