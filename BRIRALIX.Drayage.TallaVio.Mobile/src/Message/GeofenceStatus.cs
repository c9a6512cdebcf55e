/*
 * Geofence message kinds: arrival and departure updates, automatic move steps, and UI refresh
 * requests.
 */
namespace BRIRALIX.Drayage.TallaVio.Mobile.Message
{
    public enum GeofenceStatus
    {
        UpdateArrival,
        UpdateDeparture,
        AutoFinishMove,
        AutoStartNextMove,
        UpdateUI,
        StartFailedUpdateUI
    }
}
