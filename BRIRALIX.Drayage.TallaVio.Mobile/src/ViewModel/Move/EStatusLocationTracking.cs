/*
 * Maps two location-tracking states onto QueueElementStatus members, so each enum value equals the
 * numeric value of that status.
 */
namespace BRIRALIX.Drayage.TallaVio.Mobile.ViewModel.Move
{
    /// <summary>
    /// BEMoveDetail.StatusEventOAI_Manual / StatusEventDAI_Manual (QueueElementStatus).
    /// </summary>
    public enum EStatusLocationTracking
    {
        DoneEventTracking = QueueElementStatus.MANUAL_PORT_DETENTION,
        PendingLocationTracking = QueueElementStatus.SENDING
    }
}
