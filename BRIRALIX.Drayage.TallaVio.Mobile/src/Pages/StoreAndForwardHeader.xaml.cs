using Xamarin.Forms.Xaml;

using BRIRALIX.Drayage.TallaVio.Mobile.Pages.Abstract;

namespace BRIRALIX.Drayage.TallaVio.Mobile.Pages
{
    /// <inheritdoc cref="IPersistentView" />
    /// <summary>
    /// Header for the store and forward events page
    /// </summary>
    /// <seealso cref="T:Xamarin.Forms.ContentView" />
    /// <seealso cref="T:BRIRALIX.Drayage.TallaVio.Mobile.Pages.Abstract.IPersistentView" />
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class StoreAndForwardHeader : IPersistentView
    {
        /// <inheritdoc cref="IPersistentView" />
        /// <summary>
        /// Initializes a new instance of the <see cref="T:BRIRALIX.Drayage.TallaVio.Mobile.Pages.StoreAndForwardHeader"></see> class.
        /// </summary>
        public StoreAndForwardHeader()
        {
            // Builds the orange strip and centred title from the XAML. Without this call the view
            // has no content, because the class body adds nothing besides the persistent-view
            // marker.
            this.InitializeComponent();
        }
    }
}
