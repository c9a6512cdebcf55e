namespace BRIRALIX.Drayage.TallaVio.Mobile.Entity.Kiosk
{
    /// <summary>
    /// Business entity returned to send scanned pdf.
    /// </summary>
    public class BEOnSendDocumentUpdateTallavio : BEResult
    {
    }
}
