namespace BRIRALIX.Drayage.TallaVio.Mobile.Entity.SendDocument
{
    using BRIRALIX.Drayage.TallaVio.Mobile.Entity.Infrastructure;

    /// <summary>
    /// Business entity for Containing a Email Id
    /// </summary>
    public class BEFacilityEmailId : BaseEntity
    {
        /// <summary>
        /// Gets or sets he FacilityEmailId
        /// </summary>
        public int FacilityEmailId { get; set; }

        /// <summary>
        /// Gets or sets the Email
        /// </summary>
        public string Email { get; set; }
    }
}
