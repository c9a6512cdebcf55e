using System.Collections.Generic;

namespace BRIRALIX.Drayage.TallaVio.Mobile.Infrastructure.PubSubEvents
{
    /// <summary>
    /// Asks the screens to refresh the moves; the moves named here are to be paused instead.
    /// </summary>
    public sealed class RefreshMoveMessage
    {
        public const string Name = "RefreshMove";

        public RefreshMoveMessage(List<string> movesToPause)
        {
            MovesToPause = movesToPause;
        }

        public List<string> MovesToPause { get; }
    }
}
