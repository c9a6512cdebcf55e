using System;

namespace BRIRALIX.Drayage.TallaVio.Mobile.Entity
{
    /// <summary>
    /// Equipment of a peel pile and until when it stands there
    /// </summary>
    public class BEPeelPile
    {
        public string EquipmentNo { get; set; }

        public DateTime ExpiryDate { get; set; }
    }
}
