/*
 * A Xamarin.Forms content view whose compiled XAML layout is built in its constructor; it also
 * implements IPersistentView.
 */
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using BRIRALIX.Drayage.TallaVio.Mobile.Pages.Abstract;

namespace BRIRALIX.Drayage.TallaVio.Mobile.Pages
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class OnGoingHeader : ContentView, IPersistentView
    {
        public OnGoingHeader()
        {
            // Builds the view tree declared in the XAML, so named elements are only usable after
            // this call.
            InitializeComponent();
        }
	}
}
