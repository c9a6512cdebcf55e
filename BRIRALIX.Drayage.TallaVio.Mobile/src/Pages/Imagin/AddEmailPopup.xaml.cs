/*
 * Popup page that builds its layout from XAML and stays open when the device back button is
 * pressed.
 */
using BRIRALIX.Drayage.TallaVio.Mobile.CustomControls;
using TELDEVIA.Xamarin.Forms.Mvvm;
using BRIRALIX.Drayage.TallaVio.Mobile.Pages.Abstract;
using Xamarin.Forms.Xaml;

namespace BRIRALIX.Drayage.TallaVio.Mobile.Pages.Imagin
{
    public partial class AddEmailPopup : Rg.Plugins.Popup.Pages.PopupPage, IPersistentView
    {
        public AddEmailPopup()
        {
            InitializeComponent();
        }

        protected override bool OnBackButtonPressed()
        {
            // Returning true marks the back press as handled, so the popup is not closed by it.
            return true;
        }
    }
}
