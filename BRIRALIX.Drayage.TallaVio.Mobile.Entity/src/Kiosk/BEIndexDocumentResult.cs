namespace BRIRALIX.Drayage.TallaVio.Mobile.Entity.Kiosk
{
    /// <summary>
    /// Business entity returned to call index document.
    /// </summary>
    public class BEIndexDocumentResult : BEResult
    {
    }
}
