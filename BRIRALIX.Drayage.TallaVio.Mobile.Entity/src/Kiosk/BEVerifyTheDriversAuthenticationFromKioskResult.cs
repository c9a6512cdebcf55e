namespace BRIRALIX.Drayage.TallaVio.Mobile.Entity.Kiosk
{
    /// <summary>
    /// Business entity returned to verify the driver's authentication.
    /// </summary>
    public class BEVerifyTheDriversAuthenticationFromKioskResult : BEResult
    {
        /// <summary>
        /// Gets or sets QAAutoApproved
        /// </summary>
        public bool QAAutoApproved { get; set; }

        /// <summary>
        /// Gets or sets firstName.
        /// </summary>
        public string firstName { get; set; }

        /// <summary>
        /// Gets or sets lastName
        /// </summary>
        public string lastName { get; set; }

        /// <summary>
        /// Gets or sets tractorId
        /// </summary>
        public string tractorId { get; set; }

        /// <summary>
        /// Gets or sets workBasket
        /// </summary>
        public string workBasket { get; set; }
    }
}
