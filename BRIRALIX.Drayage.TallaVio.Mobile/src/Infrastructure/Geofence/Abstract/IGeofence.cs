/*
 * A geofence worker contract with two separate start and stop pairs, one for the worker and one
 * for GPS listening.
 */
namespace BRIRALIX.Drayage.TallaVio.Mobile.Infrastructure.Geofence.Abstract
{
    public interface IGeofence
    {
        void Start();
        void Stop();
        void StartListeningGps();
        void StopListeningGps();
    }
}
