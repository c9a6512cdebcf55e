/*
 * A service contract that offers only a parameterless Start and Stop.
 */
namespace BRIRALIX.Drayage.TallaVio.Mobile.Infrastructure.ObsaliaTrucking
{
    public interface IObsaliaTruckingService
    {
        void Start();
        void Stop();
    }
}
