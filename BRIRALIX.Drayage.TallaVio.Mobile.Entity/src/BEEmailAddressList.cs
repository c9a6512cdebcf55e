/*
 * Holds an array of facility email entries as an XML-serializable result. The array is written as
 * BEFacilityEmailList elements at Order 0, and assigning it raises a change notification through
 * the RaisePropertyChanged that BEResult provides.
 */
namespace BRIRALIX.Drayage.TallaVio.Mobile.Entity {
    using System.Xml.Serialization;
    using System.CodeDom.Compiler;
    using BRIRALIX.Drayage.TallaVio.Mobile.Entity.SendDocument;
    
    public class BEEmailAddressList : BEResult {
        
        private BRIRALIX.Drayage.TallaVio.Mobile.Entity.SendDocument.BEFacilityEmailId[] facilityEmailListField;
        
        [System.Xml.Serialization.XmlElementAttribute("BEFacilityEmailList", Order=0)]
        public BRIRALIX.Drayage.TallaVio.Mobile.Entity.SendDocument.BEFacilityEmailId[] BEFacilityEmailList {
            get {
                return this.facilityEmailListField;
            }
            set {
                this.facilityEmailListField = value;
                this.RaisePropertyChanged("BEFacilityEmailList");
            }
        }
    }
}
