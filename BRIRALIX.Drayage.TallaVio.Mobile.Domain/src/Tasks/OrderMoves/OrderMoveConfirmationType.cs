/*
 * Holds one-letter confirmation codes; ArriveD and ArrivalD share the value "D".
 */
namespace BRIRALIX.Drayage.TallaVio.Mobile.Domain.Tasks.OrderMoves
{
    internal class OrderMoveConfirmationType
    {
        internal const string Arrived = "A";
        internal const string ArriveD = "D";
        internal const string ArrivalOrigin = "O";
        internal const string ArrivalD = "D";

    }
}
