namespace BRIRALIX.Drayage.TallaVio.Mobile.Pages.Abstract
{
    /// <summary>
    /// Marks a view that the navigator keeps alive: its view model, content and binding context are
    /// not cleared when it leaves the navigation stack.
    /// </summary>
    public interface IPersistentView
    {
    }
}
