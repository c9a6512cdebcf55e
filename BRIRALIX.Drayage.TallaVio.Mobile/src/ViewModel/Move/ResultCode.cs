namespace BRIRALIX.Drayage.TallaVio.Mobile.ViewModel.Move
{
    /// <summary>
    /// BEResult.Result codes (Common.Constants.ResultCodes).
    /// </summary>
    public enum ResultCode
    {
        Error = 101
    }
}
