/*
 * Popup page built from its XAML markup that ignores the device back button.
 */
using Rg.Plugins.Popup.Pages;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using BRIRALIX.Drayage.TallaVio.Mobile.Pages.Abstract;

namespace BRIRALIX.Drayage.TallaVio.Mobile.Pages.Dialog
{
	public partial class PromptStartMovePopup : PopupPage, IPersistentView
    {
		public PromptStartMovePopup ()
		{
			InitializeComponent ();		
        }
        protected override bool OnBackButtonPressed()
        {
            // Returning true marks the back press as handled, so it does not close this popup.
            return true;
        }
    }
}
