/*
 * Code-behind for a Xamarin.Forms view whose layout is compiled from its XAML; it only loads that
 * markup and implements IPersistentView.
 */
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using BRIRALIX.Drayage.TallaVio.Mobile.Pages.Abstract;
using BRIRALIX.Drayage.TallaVio.Mobile.Resources.Strings;

namespace BRIRALIX.Drayage.TallaVio.Mobile.Pages.Move
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class StoreAndForwardItem : ContentView, IPersistentView
    {
        public StoreAndForwardItem()
        {
            // Builds the controls declared in the XAML; named elements stay null until this runs.
            InitializeComponent();
        }
    }
}
