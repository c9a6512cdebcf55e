using Xamarin.Forms;

namespace BRIRALIX.Drayage.TallaVio.Mobile.CustomControls
{
    /// <summary>
    /// An Entry that the platform renderer draws without underline or padding.
    /// </summary>
    public class BorderlessEntry : Entry
    {
    }
}
