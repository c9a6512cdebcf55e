using BRIRALIX.Drayage.TallaVio.Mobile.Pages.Abstract;
using Xamarin.Forms;
namespace BRIRALIX.Drayage.TallaVio.Mobile.Pages
{
    /// <summary>
    /// Class for displaying the OngoingProgressPage.
    /// </summary>
	public partial class OnGoingProgress : ContentView, IPersistentView
	{
        /// <summary>
        /// Default constructor
        /// </summary>
		public OnGoingProgress ()
		{
			// Builds the XAML tree; its bindings read DetailGeneral and the ToManual commands from
			// the inherited BindingContext.
			InitializeComponent ();
		}
	}
}
