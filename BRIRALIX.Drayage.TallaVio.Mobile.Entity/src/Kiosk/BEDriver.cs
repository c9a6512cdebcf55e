namespace BRIRALIX.Drayage.TallaVio.Mobile.Entity.Kiosk
{
    /// <summary>
    /// to verify if the driver is kiosk Authenticated
    /// </summary>
    public class BEDriver
    {
        /// <summary>
        /// Gets or sets the value in which to determine whether the driver is kiosk Authenticated
        /// </summary>
        public bool IsAuthenticated { get; set; }

        /// <summary>
        /// Gets or sets driver first name
        /// </summary>
        public string firstName { get; set; }

        /// <summary>
        /// Gets or sets driver last name
        /// </summary>
        public string lastName { get; set; }

        /// <summary>
        /// Gets or sets the value in which to determine whether the is QAAutoApproved
        /// </summary>
        public bool IsQAAutoApproved { get; set; }

        /// <summary>
        /// Gets or sets tractor id
        /// </summary>
        public string tractorId { get; set; }

        /// <summary>
        /// Gets or sets work basket
        /// </summary>
        public string workBasket { get; set; }
    }
}
