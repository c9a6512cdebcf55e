namespace BRIRALIX.Drayage.TallaVio.Mobile.ViewModel.Move
{
    /// <summary>
    /// BEResult.Result of a web-service send (Common.Constants.ResultCodes SUCCESS / TRANSACTION_FAILED).
    /// </summary>
    public enum StatusCode
    {
        Success = 0,
        Failure = 1
    }
}
