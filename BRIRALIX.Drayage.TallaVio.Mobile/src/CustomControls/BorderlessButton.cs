using Xamarin.Forms;

namespace BRIRALIX.Drayage.TallaVio.Mobile.CustomControls
{
    /// <summary>
    /// A Button that the platform renderer draws without border or background.
    /// </summary>
    public class BorderlessButton : Button
    {
    }
}
