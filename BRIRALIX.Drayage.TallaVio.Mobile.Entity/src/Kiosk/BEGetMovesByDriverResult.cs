namespace BRIRALIX.Drayage.TallaVio.Mobile.Entity.Kiosk
{
    using System.Collections.Generic;

    /// <summary>
    /// Returned after loading move list.
    /// </summary>
    public class BEGetMovesByDriverResult : BEResult
    {
        /// <summary>
        /// Gets or sets MoveList
        /// </summary>
        public List<BELightMove> MoveList { get; set; }
    }
}
