/*
 * Defines two XML-serializable types that raise change notifications. One is an equipment size and
 * type record with codes, numeric ids, an update string and a computed display label. The other
 * wraps an array of these records with a list id and its own last-updated string. The Order values
 * fix the element sequence the serializer writes and reads. Each setter stores its value and then
 * raises PropertyChanged for its own name.
 */
namespace BRIRALIX.Drayage.TallaVio.Mobile.Entity {
    using System.Xml.Serialization;
    using System.CodeDom.Compiler;
    using System.ComponentModel;
    
    /// <summary>
    /// The ten serialized properties follow Order 0 to 9. EqpSizeTypeDescriptionFormatted has only
    /// a getter, so XmlSerializer does not write it.
    /// </summary>
    public class BEEquipmentSizeType: INotifyPropertyChanged {
        
        private string eqpSizeTypeDescriptionField;
        
        private string eqpSizeTypeCodeField;
        
        private string eqpTypecodeField;
        
        private string eqpSizecodeField;
        
        private string eqpFamilyCodeField;
        
        private int eqpSizeTypeIdField;
        
        private int eqpSizeIdField;
        
        private int eqpTypeIdField;
        
        private int eqpFamilyIdField;

        /// <summary>
        /// Kept as a string, so any date text passes through unparsed.
        /// </summary>
        private string updatedDateField;

        [System.Xml.Serialization.XmlElementAttribute(Order=0)]
        public string EqpSizeTypeDescription {
            get {
                return this.eqpSizeTypeDescriptionField;
            }
            set {
                this.eqpSizeTypeDescriptionField = value;
                this.RaisePropertyChanged("EqpSizeTypeDescription");
                // The formatted label is built from this value, so its binding is told to re-read
                // it. Without this line, a displayed label would stay stale.
                this.RaisePropertyChanged("EqpSizeTypeDescriptionFormatted");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=1)]
        public string EqpSizeTypeCode {
            get {
                return this.eqpSizeTypeCodeField;
            }
            set {
                this.eqpSizeTypeCodeField = value;
                this.RaisePropertyChanged("EqpSizeTypeCode");
                // The code also chooses the label's format, so the label is notified here too.
                this.RaisePropertyChanged("EqpSizeTypeDescriptionFormatted");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=2)]
        public string EqpTypecode {
            get {
                return this.eqpTypecodeField;
            }
            set {
                this.eqpTypecodeField = value;
                this.RaisePropertyChanged("EqpTypecode");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=3)]
        public string EqpSizecode {
            get {
                return this.eqpSizecodeField;
            }
            set {
                this.eqpSizecodeField = value;
                this.RaisePropertyChanged("EqpSizecode");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=4)]
        public string EqpFamilyCode {
            get {
                return this.eqpFamilyCodeField;
            }
            set {
                this.eqpFamilyCodeField = value;
                this.RaisePropertyChanged("EqpFamilyCode");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=5)]
        public int EqpSizeTypeId {
            get {
                return this.eqpSizeTypeIdField;
            }
            set {
                this.eqpSizeTypeIdField = value;
                this.RaisePropertyChanged("EqpSizeTypeId");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=6)]
        public int EqpSizeId {
            get {
                return this.eqpSizeIdField;
            }
            set {
                this.eqpSizeIdField = value;
                this.RaisePropertyChanged("EqpSizeId");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=7)]
        public int EqpTypeId {
            get {
                return this.eqpTypeIdField;
            }
            set {
                this.eqpTypeIdField = value;
                this.RaisePropertyChanged("EqpTypeId");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=8)]
        public int EqpFamilyId {
            get {
                return this.eqpFamilyIdField;
            }
            set {
                this.eqpFamilyIdField = value;
                this.RaisePropertyChanged("EqpFamilyId");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=9)]
        public string UpdatedDate
        {
            get
            {
                return this.updatedDateField;
            }
            set
            {
                this.updatedDateField = value;
                this.RaisePropertyChanged("UpdatedDate");
            }
        }

        public string EqpSizeTypeDescriptionFormatted
        {
            // Code "99" yields the description alone, and any other code is prefixed to it. For
            // example, code "20" with description "Dry Van" gives "20 - Dry Van". A null code
            // concatenates as empty text, giving " - Dry Van".
            get { return
                (EqpSizeTypeCode == "99" ?
                    EqpSizeTypeDescription :
                    EqpSizeTypeCode + " - " + EqpSizeTypeDescription); }
        }

        public event PropertyChangedEventHandler PropertyChanged;

        protected void RaisePropertyChanged(string propertyName) {
            // The handler is copied to a local before the null check, so an unsubscription between
            // the check and the call cannot cause a null invocation.
            PropertyChangedEventHandler propertyChanged = this.PropertyChanged;
            if (propertyChanged != null) {
                propertyChanged(this, new PropertyChangedEventArgs(propertyName));
            }
        }

    }
    
    /// <summary>
    /// Wraps a batch of records. Its PropertyChanged is separate from the records' own events, so
    /// edits inside a record do not reach listeners of the list.
    /// </summary>
    public class BEEquipmentSizeTypesList: INotifyPropertyChanged {
        
        private BEEquipmentSizeType[] eqpSizeTypesField;
        
        private int equipmentSizeTypesIdField;

        private string lastUpdatedDateField;

        /// <summary>
        /// XmlArray places the records inside one EqpSizeTypes wrapper element. Replacing the array
        /// raises a single notification.
        /// </summary>
        [System.Xml.Serialization.XmlArrayAttribute(Order=0)]
        public BEEquipmentSizeType[] EqpSizeTypes {
            get {
                return this.eqpSizeTypesField;
            }
            set {
                this.eqpSizeTypesField = value;
                this.RaisePropertyChanged("EqpSizeTypes");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=1)]
        public int EquipmentSizeTypesId {
            get {
                return this.equipmentSizeTypesIdField;
            }
            set {
                this.equipmentSizeTypesIdField = value;
                this.RaisePropertyChanged("EquipmentSizeTypesId");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=2)]
        public string LastUpdatedDate
        {
            get
            {
                return this.lastUpdatedDateField;
            }
            set
            {
                this.lastUpdatedDateField = value;
                this.RaisePropertyChanged("LastUpdatedDate");
            }
        }

        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// Uses the same copy-then-invoke pattern as the record's helper.
        /// </summary>
        protected void RaisePropertyChanged(string propertyName) {
            PropertyChangedEventHandler propertyChanged = this.PropertyChanged;
            if (propertyChanged != null) {
                propertyChanged(this, new PropertyChangedEventArgs(propertyName));
            }
        }
    }
    
}
