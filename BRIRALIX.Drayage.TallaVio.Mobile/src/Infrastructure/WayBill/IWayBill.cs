/*
 * A component contract made up of a parameterless Start and Stop and nothing else.
 */
namespace BRIRALIX.Drayage.TallaVio.Mobile.Infrastructure.WayBill
{
    public interface IWayBill
    {
        void Start();
        void Stop();
    }
}
