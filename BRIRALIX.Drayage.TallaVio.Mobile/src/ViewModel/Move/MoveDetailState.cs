namespace BRIRALIX.Drayage.TallaVio.Mobile.ViewModel.Move
{
    /// <summary>
    /// BEMoveDetail.CurrentState() once every event of the move was sent (END_DEPARTURE).
    /// </summary>
    public enum MoveDetailState
    {
        Finish = 1004
    }
}
