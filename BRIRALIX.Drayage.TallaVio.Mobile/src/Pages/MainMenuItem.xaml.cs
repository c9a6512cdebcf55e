/*
 * Code-behind for a XAML-compiled menu item view that implements IPersistentView; its constructor
 * just loads the compiled markup.
 */
using BRIRALIX.Drayage.TallaVio.Mobile.Pages.Abstract;
using Xamarin.Forms.Xaml;
using BRIRALIX.Drayage.TallaVio.Mobile.Entity;

namespace BRIRALIX.Drayage.TallaVio.Mobile.Pages
{
#pragma warning disable CS1591 // Missing XML comment for publicly visible type or member 'MainMenuItem.MainMenuItem()'
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class MainMenuItem : IPersistentView
    {
        public MainMenuItem ()
		{
			// Builds the element tree from the XAML, so named elements stay null until this call
			// returns.
			InitializeComponent ();
		}
    }
#pragma warning restore CS1591 // Missing XML comment for publicly visible type or member 'MainMenuItem.MainMenuItem()'
}
