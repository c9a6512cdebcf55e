/*
 * Pairs two strings as a key that compares and hashes by value through Tuple.
 */
namespace BRIRALIX.Drayage.TallaVio.Mobile.Domain.Tasks.OrderMoves
{
    internal class MoveConfirmationKey : System.Tuple<string, string>
    {
        public MoveConfirmationKey(string item1, string item2) : base(item1, item2)
        {

        }
    }
}
