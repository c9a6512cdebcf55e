/*
 * Defines a XAML page that reports a fixed screen name to a service resolved through
 * DependencyService each time it appears.
 */
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using BRIRALIX.Drayage.TallaVio.Mobile.Infrastructure.AppseeService;
using BRIRALIX.Drayage.TallaVio.Mobile.Pages.Abstract;

namespace BRIRALIX.Drayage.TallaVio.Mobile.Pages
{
    /// <seealso cref="Xamarin.Forms.ContentPage" />
    /// <seealso cref="BRIRALIX.Drayage.TallaVio.Mobile.Pages.Abstract.IPersistentView" />
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class MoveEvents : ContentPage, IPersistentView
    {
        public MoveEvents()
        {
            // Builds the controls declared in the compiled XAML, so it must run before any of them
            // are used.
            InitializeComponent();
        }

        protected override void OnAppearing()
        {
            base.OnAppearing();
            // Runs on every appearance, so the name is recorded once per visit; the service is
            // looked up each time rather than cached.
            DependencyService.Get<IAppseeService>().RecordScreenName("MOVE_EVENTS_PAGE");
        }
    }
}
