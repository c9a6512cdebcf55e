/*
 * The server's answer to RetrieveTheOrdersInformation in MovesClient, read as XML in the mobile
 * service namespace, with the status fields it inherits from BEResult alongside the driver's
 * settings and moves.
 */
namespace BRIRALIX.Drayage.TallaVio.Mobile.Entity
{
    /// <summary>
    /// The driver's plan: the parameters the app works with and the driver's moves
    /// </summary>
    [System.Xml.Serialization.XmlTypeAttribute(Namespace = "http://BRIRALIX.Drayage.MobileService/")]
    public class BEPlan : BEResult
    {
        public int PlanId { get; set; }

        public string UserName { get; set; }

        public string Disclaimer { get; set; }

        public string DriverTerminalId { get; set; }

        /// <summary>
        /// Whole minutes, while several other intervals and day counts below are held as text.
        /// </summary>
        public int RefreshMovesInXMinutes { get; set; }

        /// <summary>
        /// Stored as a string, so callers parse it before using it as a number.
        /// </summary>
        public string SendCurrentLocationIn { get; set; }

        public int WayBillIntervalMinutes { get; set; }

        /// <summary>
        /// Also text, not an int, despite naming a count of days.
        /// </summary>
        public string DeleteHistoryDays { get; set; }

        public string CellphoneSMSRouteDeviationAlert { get; set; }

        public string MessageSMSRouteDeviationAlert { get; set; }

        public string DatePieceTypeCommodity { get; set; }

        public string EqpSTLastUpdateDate { get; set; }

        public string BriralixEquipmentPrefix { get; set; }

        public bool StopRetailMoves { get; set; }

        public bool IsContiguityEnforced { get; set; }

        public bool LockManualUpdates { get; set; }

        public bool BlockFalseUpdates { get; set; }

        public bool SmartLock { get; set; }

        public bool Detention { get; set; }

        public double EventValidationDistanceInKM { get; set; }

        public string[] InternalCustomers { get; set; }

        /// <summary>
        /// Moves of the same BEMoveDetail type that MoveDetailRepository stores under each move's
        /// ExternalMoveId.
        /// </summary>
        public BEMoveDetail[] MoveList { get; set; }
    }
}
