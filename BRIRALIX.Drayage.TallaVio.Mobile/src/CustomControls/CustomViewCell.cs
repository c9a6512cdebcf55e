using Xamarin.Forms;

namespace BRIRALIX.Drayage.TallaVio.Mobile.CustomControls
{
    /// <summary>
    /// A ViewCell that the platform renderer draws with separator lines.
    /// </summary>
    public class CustomViewCell : ViewCell
    {
    }
}
