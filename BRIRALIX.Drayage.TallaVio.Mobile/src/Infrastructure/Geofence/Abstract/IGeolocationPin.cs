/*
 * A contract for a component that can only be started and stopped.
 */
namespace BRIRALIX.Drayage.TallaVio.Mobile.Infrastructure.Geofence.Abstract
{
    public interface IGeolocationPin
    {
        void Start();
        void Stop();
    }
}
