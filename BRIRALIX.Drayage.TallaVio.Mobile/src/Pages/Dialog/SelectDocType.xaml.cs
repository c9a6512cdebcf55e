/*
 * A dialog page whose list drops each selection as soon as it is made, and which reports a fixed
 * screen name to an analytics service resolved through DependencyService whenever it is shown.
 */
using Acr.UserDialogs;
using TELDEVIA.Xamarin.Forms.Logging;
using BRIRALIX.Drayage.TallaVio.Mobile.Pages.Abstract;
using BRIRALIX.Drayage.TallaVio.Mobile.Pages.Dialog;
using BRIRALIX.Drayage.TallaVio.Mobile.Resources.Strings;
using Xamarin.Forms;
using BRIRALIX.Drayage.TallaVio.Mobile.Common;
using Plugin.Permissions.Abstractions;
using BRIRALIX.Drayage.TallaVio.Mobile.Infrastructure.AppseeService;

namespace BRIRALIX.Drayage.TallaVio.Mobile.Pages.Dialog {
    public partial class SelectDocType : ContentPage, IPersistentView {
        public SelectDocType() {
            InitializeComponent();

            SelectionList.ItemSelected += (sender, e) =>
            {
                var lv = (ListView)sender;
                // Clearing the selection removes the row highlight, so tapping the same row again
                // still counts as a new selection.
                lv.SelectedItem = null;
            };
        }

        protected override void OnAppearing()
        {
            base.OnAppearing();

            // Runs on every appearance, not only the first, so each return to this page is
            // recorded under the same name.
            DependencyService.Get<IAppseeService>().RecordScreenName("SELECT_DOCUMENTTYPE_PAGE");
        }
    }
}
