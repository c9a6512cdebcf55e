using TELDEVIA.Xamarin.Forms.Persistence;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using BRIRALIX.Drayage.TallaVio.Mobile.Pages.Abstract;
using BRIRALIX.Drayage.TallaVio.Mobile.Helpers.Converter;
using BRIRALIX.Drayage.TallaVio.Mobile.Infrastructure.AppseeService;
using BRIRALIX.Drayage.TallaVio.Mobile.Resources.Strings;

namespace BRIRALIX.Drayage.TallaVio.Mobile.Pages.Move
{
    /// <summary>
    /// Class : <c>MoveRequiredDocuments</c>
    /// It is the content page class which handles the UI to view the Move Documents required list
    /// </summary>
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class MoveRequiredDocuments : IPersistentView
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="T:BRIRALIX.Drayage.TallaVio.Mobile.Pages.Move.MoveRequiredDocuments"/> view
        /// </summary>
        public MoveRequiredDocuments()
        {
            // Must run before anything touches named XAML elements or the page content.
            InitializeComponent();
            Title = AppResources.title_activity_move_required_documents;
        }

        /// <summary>
        /// This event is called when Page Appearing
        /// </summary>
        protected override void OnAppearing()
        {
            base.OnAppearing();
            // The screen name is a fixed key for the analytics service; renaming it splits this
            // page's usage history. Recording here rather than in the constructor counts every
            // time the page is shown again.
            DependencyService.Get<IAppseeService>().RecordScreenName("MOVE_REQUIRED_DOCUMENTS");
        }
    }
}
