/*
 * A Xamarin.Forms content view compiled from XAML that implements IPersistentView and whose
 * constructor just builds its XAML-defined layout.
 */
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using BRIRALIX.Drayage.TallaVio.Mobile.Domain.Services;
using BRIRALIX.Drayage.TallaVio.Mobile.Pages.Abstract;
using BRIRALIX.Drayage.TallaVio.Mobile.Resources.Strings;
using BRIRALIX.Drayage.TallaVio.Mobile.Helpers.Converter;
using BRIRALIX.Drayage.TallaVio.Mobile.Infrastructure;

namespace BRIRALIX.Drayage.TallaVio.Mobile.Pages.Move
{
	[XamlCompilation(XamlCompilationOptions.Compile)]
	public partial class PlannedItem : ContentView, IPersistentView
    {
		public PlannedItem()
		{
			// Builds the view tree from the paired XAML and wires its named elements, so anything
			// that touches those elements must run after this call.
			InitializeComponent();
		}
	}
}
