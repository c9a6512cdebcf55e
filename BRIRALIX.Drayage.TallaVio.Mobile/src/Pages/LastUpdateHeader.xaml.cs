/*
 * Xamarin.Forms view whose layout comes from its paired XAML, marked IPersistentView.
 */
using BRIRALIX.Drayage.TallaVio.Mobile.Pages.Abstract;
using Xamarin.Forms;

namespace BRIRALIX.Drayage.TallaVio.Mobile.Pages
{
    public partial class LastUpdateHeader : ContentView, IPersistentView
    {
        public LastUpdateHeader()
        {
            // Loads the XAML layout; named child elements stay null until this runs.
            InitializeComponent();
        }
    }
}
