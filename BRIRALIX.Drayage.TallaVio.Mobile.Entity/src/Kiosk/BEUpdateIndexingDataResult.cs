namespace BRIRALIX.Drayage.TallaVio.Mobile.Entity.Kiosk
{
    /// <summary>
    /// Business entity returned to update indexing data.
    /// </summary>
    public class BEUpdateIndexingDataResult : BEResult
    {
    }
}
