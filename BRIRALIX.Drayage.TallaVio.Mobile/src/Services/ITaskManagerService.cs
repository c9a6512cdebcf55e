/*
 * Starts and stops background task processing through a platform-neutral interface.
 */
namespace BRIRALIX.Drayage.TallaVio.Mobile.Services
{
    public interface ITaskManagerService
    {
        void Start();
        void Stop();
    }
}
