namespace BRIRALIX.Drayage.TallaVio.Mobile.Entity.SendDocument
{
    using System.Collections.Generic;
    using BRIRALIX.Drayage.TallaVio.Mobile.Common.Helpers;

    /// <summary>
    /// Class for conatining Facility email
    /// </summary>
    public class BeFacilityEmail : BindableBase
    {
        /// <summary>
        /// Gets or sets the facility code
        /// </summary>
        private string _facilityCode;

        /// <summary>
        /// Gets or sets the facility code
        /// </summary>
        public string FacilityCode
        {
            get => this._facilityCode;
            // The base SetProperty assigns the value and notifies only when the code actually
            // changes.
            set => this.SetProperty(ref this._facilityCode, value);
        }

        /// <summary>
        /// Gets or sets the facility email
        /// </summary>
        public IList<CustomerEmail> FacilityEmails { get; set; } = new List<CustomerEmail>();
    }
}
