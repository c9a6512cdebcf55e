/*
 * A single-method contract that reports connectivity as a bool.
 */
namespace BRIRALIX.Drayage.TallaVio.Mobile.Infrastructure.Infrastructure
{
    public interface IGeneralService
    {
        bool IsConnectivity();
    }
}
