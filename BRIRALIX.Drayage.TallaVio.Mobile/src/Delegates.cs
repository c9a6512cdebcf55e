using BRIRALIX.Drayage.TallaVio.Mobile.Message;

namespace BRIRALIX.Drayage.TallaVio.Mobile
{
    /// <summary>
    /// Callback types of the app's static and view-model events.
    /// </summary>
    public delegate void UIUpdateDelegate(string message);

    public delegate void MapUpdateDelegate(string message);

    public delegate void RouteUpdateDelegate(string message);

    public delegate void ScreenRefreshDelegate(GeofencingMessage message);

    public delegate void DocStatusUpdateDelegate(string message);
}
