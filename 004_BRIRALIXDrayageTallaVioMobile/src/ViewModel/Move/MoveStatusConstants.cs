namespace BRIRALIX.Drayage.TallaVio.Mobile.ViewModel.Move
{
    /// <summary>
    /// BEMoveDetail.MoveStatus codes.
    /// </summary>
    public static class MoveStatusConstants
    {
        public const string COMPLETED = "C";
    }
}
