namespace BRIRALIX.Drayage.TallaVio.Mobile.Entity
{
    ///<summary>
    /// Business entity for a commodity.
    /// <para>Version 1.0.0</para>
    /// </summary>
    public class BECommodityRB
    {
        ///<summary>
        /// Description
        /// </summary>
        public string Description { get; set; } 
        ///<summary>
        /// Code
        /// </summary>
        public string Code { get; set; }
        ///<summary>
        /// Id
        /// </summary>
        public int Id { get; set; }
    }
}
