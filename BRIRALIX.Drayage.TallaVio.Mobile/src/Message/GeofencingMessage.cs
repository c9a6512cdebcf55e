
/*
 * Geofence event messages, each carrying only a GeofenceStatus value. Each static property is a
 * shorthand that fills that value with the member of the same name, so senders pick an event by
 * property and receivers tell events apart by reading Status.
 */
namespace BRIRALIX.Drayage.TallaVio.Mobile.Message
{
    /// <summary>
    /// Geofence event payload. Every static property builds a new instance per read, so two
    /// messages never match by reference. Compare Status instead.
    /// </summary>
    public class GeofencingMessage
    {
        public const string Name = "Geofencing";

        public static GeofencingMessage UpdateArrival
        {
            get { return new GeofencingMessage { Status = GeofenceStatus.UpdateArrival }; }
        }

        public static GeofencingMessage UpdateDeparture
        {
            get { return new GeofencingMessage { Status = GeofenceStatus.UpdateDeparture }; }
        }

        public static GeofencingMessage AutoFinishMove
        {
            get { return new GeofencingMessage { Status = GeofenceStatus.AutoFinishMove }; }
        }

        public static GeofencingMessage AutoStartNextMove
        {
            get { return new GeofencingMessage { Status = GeofenceStatus.AutoStartNextMove }; }
        }

        public static GeofencingMessage UpdateUI
        {
            get { return new GeofencingMessage { Status = GeofenceStatus.UpdateUI }; }
        }
        public static GeofencingMessage StartFailedUpdateUI
        {
            get { return new GeofencingMessage { Status = GeofenceStatus.StartFailedUpdateUI }; }
        }

        /// <summary>
        /// The setter is public, so a receiver can change Status on a message it was given. Later
        /// reads of the static properties still start from their own value.
        /// </summary>
        public GeofenceStatus Status { get; set; }
    }
}
