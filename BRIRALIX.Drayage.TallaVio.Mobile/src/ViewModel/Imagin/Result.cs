namespace BRIRALIX.Drayage.TallaVio.Mobile.ViewModel.Imagin
{
    /// <summary>
    /// BEResult.Result codes (Common.Constants.ResultCodes).
    /// </summary>
    public enum Result
    {
        Success = 0,
        Error = 1
    }
}
