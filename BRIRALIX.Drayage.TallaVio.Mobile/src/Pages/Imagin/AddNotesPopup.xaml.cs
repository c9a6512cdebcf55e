/*
 * Popup page that passes the editor's text length to its bound view model on each edit, and blocks
 * the hardware back button.
 */
using Rg.Plugins.Popup.Pages;
using Xamarin.Forms;

namespace BRIRALIX.Drayage.TallaVio.Mobile.Pages.Imagin
{
    using ViewModel.Imagin;

    public partial class AddNotesPopup : PopupPage, Abstract.IPersistentView
    {
        public AddNotesPopup()
        {
            InitializeComponent();
        }
        public AddNotesPopupViewModel vm
        {
            get
            {
                // Yields null when the binding context is another type.
                return this.BindingContext as AddNotesPopupViewModel;
            }
        }

        private void Handle_TextChanged(object sender, TextChangedEventArgs e)
        {
            var email = (Editor)sender;

            if (email != null)
            {
                vm.TextLength = ((Xamarin.Forms.InputView)sender).Text.Length;
            }
        }

        protected override bool OnBackButtonPressed()
        {
            // Returning true marks the back press as handled, so the popup stays open.
            return true;
        }
    }
}
