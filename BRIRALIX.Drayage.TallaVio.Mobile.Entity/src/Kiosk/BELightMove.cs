namespace BRIRALIX.Drayage.TallaVio.Mobile.Entity.Kiosk
{
    /// <summary>
    /// Business entity returned to into move list.
    /// </summary>
    public class BELightMove : BEResult
    {
        /// <summary>
        /// Gets or sets externalMoveId
        /// </summary>
        public string externalMoveId { get; set; }

        /// <summary>
        /// Gets or sets containerNumber
        /// </summary>
        public string containerNumber { get; set; }

        /// <summary>
        /// Gets or sets originAppointment
        /// </summary>
        public System.DateTime originAppointment { get; set; }

        /// <summary>
        /// Gets or sets originLocation
        /// </summary>
        public string originLocation { get; set; }

        /// <summary>
        /// Gets or sets originAddress
        /// </summary>
        public string originAddress { get; set; }

        /// <summary>
        /// Gets or sets originCityAndState
        /// </summary>
        public string originCityAndState { get; set; }

        /// <summary>
        /// Gets or sets destinationAppointment
        /// </summary>
        public string destinationAppointment { get; set; }

        /// <summary>
        /// Gets or sets destinationLocation
        /// </summary>
        public string destinationLocation { get; set; }

        /// <summary>
        /// Gets or sets destinationAddress
        /// </summary>
        public string destinationAddress { get; set; }

        /// <summary>
        /// Gets or sets destinationCityAndState
        /// </summary>
        public string destinationCityAndState { get; set; }

        /// <summary>
        /// Gets or sets moveDate
        /// </summary>
        public string moveDate { get; set; }
    }
}
