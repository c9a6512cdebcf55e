namespace BRIRALIX.Drayage.TallaVio.Mobile.Entity.SendDocument
{
    using BRIRALIX.Drayage.TallaVio.Mobile.Common.Helpers;

    /// <summary>
    /// Class for conatining Customer email
    /// </summary>
    public class CustomerEmail : BEFacilityEmailId
    {
        /// <summary>
        /// Gets or sets the value in which to determine whether the email is deleted
        /// </summary>
        private bool _isDeleted;

        /// <summary>
        /// Gets or sets the value in which to determine whether the email is deleted
        /// </summary>
        public bool IsDeleted
        {
            get => this._isDeleted;
            // This goes through BaseEntity.SetProperty, which raises PropertyChanged only when the
            // flag really flips.
            set => this.SetProperty(ref this._isDeleted, value);
        }

        /// <summary>
        /// Gets or sets the flag to indicate whether email was sent or not
        /// </summary>
        private bool _wasSent;

        /// <summary>
        /// Gets or sets the flag to indicate whether email was sent or not
        /// </summary>
        public bool WasSent
        {
            get => this._wasSent;
            // Setting the same value again raises no notification.
            set => this.SetProperty(ref this._wasSent, value);
        }
    }
}
