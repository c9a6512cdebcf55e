/*
 * Names which of two tabs is chosen: the left one or the right one.
 */
namespace BRIRALIX.Drayage.TallaVio.Mobile.CustomControls
{
    public enum TabSelected
    {
        LeftTab,
        RightTab
    }
}
