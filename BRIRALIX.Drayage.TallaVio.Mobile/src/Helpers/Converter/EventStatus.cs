/*
 * The states an event can take, from planned and ongoing to completed, failed or on hold.
 */
namespace BRIRALIX.Drayage.TallaVio.Mobile.Helpers.Converter
{
    public enum EventStatus
    {
        Planned,
        Ongoing,
        Completed,
        Failed,
        ReadyToStart,
        OnHold
    }
}
