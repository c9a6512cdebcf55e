/*
 * Holds four string constants naming the start, stop, finish and finish-from-auto move calls.
 */
namespace BRIRALIX.Drayage.TallaVio.Mobile.Domain.Tasks.OrderMoves
{
    public static class RouteMoveTypes
    {
        public const string StartMove = "wsStartMove";
        public const string StopMove = "wsStopMove";
        public const string FinishMove = "wsFinishMove";
        public const string FinishMoveAuto = "wsFinishMoveFromAuto";
    }
}
