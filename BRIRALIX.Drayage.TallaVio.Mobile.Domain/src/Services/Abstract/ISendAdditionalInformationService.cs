namespace BRIRALIX.Drayage.TallaVio.Mobile.Domain.Services.Abstract
{
    /// <summary>
    /// Sends additional move information; only the mock implements it so far.
    /// </summary>
    public interface ISendAdditionalInformationService
    {
    }
}
