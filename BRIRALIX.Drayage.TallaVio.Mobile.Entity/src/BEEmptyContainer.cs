/*
 * Declares an internal class with no members, so it holds no data.
 */
namespace BRIRALIX.Drayage.TallaVio.Mobile.Entity
{
    class BEEmptyContainer
    {
    }
}
