/*
 * Holds a commodity's name and code as two settable, unvalidated string properties.
 */
namespace BRIRALIX.Drayage.TallaVio.Mobile.ViewModel
{
    public class CommodityType
    {
        public string CommodityName { get; set; }
        public string CommodityCode { get; set; }
    }
}
