namespace BRIRALIX.Drayage.TallaVio.Mobile.ViewModel.Imagin
{
    /// <summary>
    /// BEResult.Result codes (Common.Constants.ResultCodes MOBILEPHONE_NOT_REGISTERED, MOVE_DOSENT_EXIST).
    /// </summary>
    public enum ResultIndicator
    {
        NO_DEVICE = 11,
        NO_MOVE = 12
    }
}
