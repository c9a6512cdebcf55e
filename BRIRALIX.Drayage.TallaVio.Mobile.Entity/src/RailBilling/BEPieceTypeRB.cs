namespace BRIRALIX.Drayage.TallaVio.Mobile.Entity.RailBilling
{
    /// <summary>
    /// BusinessEntity for Containing a PieceType with RailBilling information
    /// </summary>
    public class BEPieceTypeRB
    {
        /// <summary>
        /// Gets or sets the Description
        /// </summary>
        public string Description { get; set; }

        /// <summary>
        /// Gets or sets the Code
        /// </summary>
        public string Code { get; set; }

        /// <summary>
        /// Gets or sets the Id
        /// </summary>
        public int Id { get; set; }
    }
}
