namespace BRIRALIX.Drayage.TallaVio.Mobile.Entity.Kiosk
{
    /// <summary>
    ///  Business entity returned to send an audit trail data.
    /// </summary>
    public class BESendAuditTrailData : BEResult
    {
    }
}
