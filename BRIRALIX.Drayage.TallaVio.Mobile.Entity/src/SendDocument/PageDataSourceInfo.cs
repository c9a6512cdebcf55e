/*
 * An empty internal class that declares no data or behavior.
 */
namespace BRIRALIX.Drayage.TallaVio.Mobile.Entity.SendDocument
{
    internal class PageDataSourceInfo
    {
    }
}
