/*
 * A start and stop pair for a service, with no arguments and no results.
 */
namespace BRIRALIX.Drayage.TallaVio.Mobile.Infrastructure.MainService
{
    public interface IMainTaskManagerService
    {
        void StartMainTaskManagerService();
        void StopMainTaskManagerService();
    }
}
