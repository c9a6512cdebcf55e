/*
 * A compiled XAML page that builds its layout, tags itself with a fixed screen name and shows the
 * navigation back button when constructed.
 */
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using BRIRALIX.Drayage.TallaVio.Mobile.Pages.Abstract;
using BRIRALIX.Drayage.TallaVio.Mobile.Pages.Move;
using BRIRALIX.Drayage.TallaVio.Mobile.Resources.Strings;

namespace BRIRALIX.Drayage.TallaVio.Mobile.Pages
{
	[XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class ErrorMoves : NavigatingPage, IPersistentView
    {        
        public ErrorMoves()
        {
            // Loads the XAML layout, so its named controls exist before any later code uses them.
            InitializeComponent();
            ScreenName = "ERRORMOVES_PAGE";
            NavigationPage.SetHasBackButton(this, true);
        }
    }
}
