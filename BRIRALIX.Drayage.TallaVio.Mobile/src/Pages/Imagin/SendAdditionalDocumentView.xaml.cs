/*
 * Xamarin.Forms page that takes its title from localized resources and reports its screen name
 * whenever it appears.
 */
namespace BRIRALIX.Drayage.TallaVio.Mobile.Pages.Imagin
{
    using Common;
    using CustomControls;
    using Helpers.Behaviors;
    using Helpers.Converter;
    using Infrastructure.AppseeService;
    using Xamarin.Forms;
    using Xamarin.Forms.Xaml;

    public partial class SendAdditionalDocumentView : ContentPage, Abstract.IPersistentView
    {
        protected override void OnAppearing()
        {
            base.OnAppearing();
            // Runs on every appearance, so coming back to this page reports it again.
            DependencyService.Get<IAppseeService>().RecordScreenName("SEND_ADDITIONAL_DOCUMENTS_VIEW_PAGE");
        }

        public SendAdditionalDocumentView()
        {
            InitializeComponent();
            // Set after InitializeComponent, so it replaces any title the XAML set.
            this.Title = Mobile.Resources.Strings.AppResources.documentType;
        }
    }
}
