using System;
using System.Collections.Generic;
using System.ComponentModel;
using BRIRALIX.Drayage.TallaVio.Mobile.Common;

namespace BRIRALIX.Drayage.TallaVio.Mobile.Entity
{
    [System.CodeDom.Compiler.GeneratedCodeAttribute("SlSvcUtil", "5.0.61118.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace = "http://BRIRALIX.Drayage.MobileService/")]
    public class BECommodities : INotifyPropertyChanged
    {
        private string codeField;

        private string dateModifiedField;

        private string descriptionField;

        [System.Xml.Serialization.XmlElementAttribute(Order = 0)]
        public string Code
        {
            get
            {
                return this.codeField;
            }
            set
            {
                this.codeField = value;
                RaisePropertyChanged("Code");
            }
        }

        [System.Xml.Serialization.XmlElementAttribute(Order = 1)]
        public string Description
        {
            get
            {
                return this.descriptionField;
            }
            set
            {
                this.descriptionField = value;
                RaisePropertyChanged("Description");
            }
        }

        [System.Xml.Serialization.XmlElementAttribute(Order = 2)]
        public string DateModified
        {
            get
            {
                return this.dateModifiedField;
            }
            set
            {
                this.dateModifiedField = value;
                RaisePropertyChanged("DateModified");
            }
        }

        public event PropertyChangedEventHandler PropertyChanged;

        protected void RaisePropertyChanged(string propertyName)
        {
            PropertyChangedEventHandler handler = PropertyChanged;
            if (handler != null)
            {
                handler(this, new PropertyChangedEventArgs(propertyName));
            }
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("SlSvcUtil", "5.0.61118.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace = "http://BRIRALIX.Drayage.MobileService/")]
    public class BEPieceType : INotifyPropertyChanged
    {
        private string codeField;

        private string dateModifiedField;

        private string descriptionField;

        [System.Xml.Serialization.XmlElementAttribute(Order = 0)]
        public string Code
        {
            get
            {
                return this.codeField;
            }
            set
            {
                this.codeField = value;
                RaisePropertyChanged("Code");
            }
        }

        [System.Xml.Serialization.XmlElementAttribute(Order = 1)]
        public string Description
        {
            get
            {
                return this.descriptionField;
            }
            set
            {
                this.descriptionField = value;
                RaisePropertyChanged("Description");
            }
        }

        [System.Xml.Serialization.XmlElementAttribute(Order = 2)]
        public string DateModified
        {
            get
            {
                return this.dateModifiedField;
            }
            set
            {
                this.dateModifiedField = value;
                RaisePropertyChanged("DateModified");
            }
        }

        public event PropertyChangedEventHandler PropertyChanged;

        protected void RaisePropertyChanged(string propertyName)
        {
            PropertyChangedEventHandler handler = PropertyChanged;
            if (handler != null)
            {
                handler(this, new PropertyChangedEventArgs(propertyName));
            }
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("SlSvcUtil", "5.0.61118.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace = "http://BRIRALIX.Drayage.MobileService/")]
    public class BEWorkOrderDocument : INotifyPropertyChanged
    {
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public Nullable<int> _documentId;

        [System.Xml.Serialization.XmlElementAttribute(Order = 0)]
        public Nullable<int> DocumentId
        {
            get { return _documentId; }
            set
            {
                _documentId = value;
                RaisePropertyChanged("DocumentId");
            }
        }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public Nullable<int> _fileRepositoryId;

        [System.Xml.Serialization.XmlElementAttribute(Order = 1)]
        public Nullable<int> FileRepositoryId
        {
            get { return _fileRepositoryId; }
            set
            {
                _fileRepositoryId = value;
                RaisePropertyChanged("FileRepositoryId");
            }
        }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public string _documentType;

        [System.Xml.Serialization.XmlElementAttribute(Order = 2)]
        public string DocumentType
        {
            get { return _documentType; }
            set
            {
                _documentType = value;
                RaisePropertyChanged("DocumentType");
            }
        }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public string _internalDocId;

        [System.Xml.Serialization.XmlElementAttribute(Order = 3)]
        public string InternalDocId
        {
            get { return _internalDocId; }
            set
            {
                _internalDocId = value;
                RaisePropertyChanged("InternalDocId");
            }
        }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public string _indexedDate;

        [System.Xml.Serialization.XmlElementAttribute(Order = 4)]
        public string IndexedDate
        {
            get { return _indexedDate; }
            set
            {
                _indexedDate = value;
                RaisePropertyChanged("IndexedDate");
            }
        }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public string _pegasusDate;

        [System.Xml.Serialization.XmlElementAttribute(Order = 5)]
        public string PegasusDate
        {
            get { return _pegasusDate; }
            set
            {
                _pegasusDate = value;
                RaisePropertyChanged("PegasusDate");
            }
        }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool _isMandatory;

        [System.Xml.Serialization.XmlElementAttribute(Order = 6)]
        public bool IsMandatory
        {
            get { return _isMandatory; }
            set
            {
                _isMandatory = value;
                RaisePropertyChanged("IsMandatory");
            }
        }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool _isScanned;

        [System.Xml.Serialization.XmlElementAttribute(Order = 7)]
        public bool IsScanned
        {
            get { return _isScanned; }
            set
            {
                _isScanned = value;
                RaisePropertyChanged("IsScanned");
            }
        }

        public event PropertyChangedEventHandler PropertyChanged;

        protected void RaisePropertyChanged(string propertyName)
        {
            PropertyChangedEventHandler handler = PropertyChanged;
            if (handler != null)
            {
                handler(this, new PropertyChangedEventArgs(propertyName));
            }
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("SlSvcUtil", "5.0.61118.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace = "http://BRIRALIX.Drayage.MobileService/")]
    public class BEDetentionSignature : INotifyPropertyChanged
    {
        private bool _isDetentionSigned;
        private bool _isDetentionButtonVisible;

        private string _moveId;

        [System.Xml.Serialization.XmlElementAttribute(Order = 0)]
        public string MoveId
        {
            get { return _moveId; }
            set
            {
                _moveId = value;
                RaisePropertyChanged("MoveId");
            }
        }

        [System.Xml.Serialization.XmlElementAttribute(Order = 1)]
        public bool IsDetentionSigned
        {
            get { return _isDetentionSigned; }
            set
            {
                _isDetentionSigned = value;
                RaisePropertyChanged("IsDetentionSigned");
            }
        }

        [System.Xml.Serialization.XmlElementAttribute(Order = 2)]
        public bool IsDetentionButtonVisible
        {
            get { return _isDetentionButtonVisible; }
            set
            {
                _isDetentionButtonVisible = value;
                RaisePropertyChanged("IsDetentionButtonVisible");
            }
        }

        public event PropertyChangedEventHandler PropertyChanged;

        protected void RaisePropertyChanged(string propertyName)
        {
            PropertyChangedEventHandler handler = PropertyChanged;
            if (handler != null)
            {
                handler(this, new PropertyChangedEventArgs(propertyName));
            }
        }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public int DetentionSignatureId
        {
            get { return 1; }
            set
            {
            }
        }
    }

    public class BEWorkOrderDocumentList : BEResult
    {
        private List<BEWorkOrderDocument> _workOrderDocument;

        [System.Xml.Serialization.XmlElementAttribute("WorkOrderDocuments", Order = 0)]
        public List<BEWorkOrderDocument> WorkOrderDocuments
        {
            get { return _workOrderDocument; }
            set
            {
                _workOrderDocument = value;
                RaisePropertyChanged("WorkOrderDocuments");
            }
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("SlSvcUtil", "5.0.61118.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace = "http://BRIRALIX.Drayage.MobileService/")]
    public class BEOrder : INotifyPropertyChanged
    {
        private string activityDateField;
        private string activityTimeField;
        private string activityTimeZoneField;
        private string arriveDepartIndicatorField;
        private string customerSignerNameField;
        private string externalMoveIdField;
        private string lateReasonCodeField;
        private int moveIdField;
        private string originDestinationIndicatorField;
        private int signatureField;
        private DwellTimeCalc dwellTime;
        private string lateReasonDescriptionField;

        [System.Xml.Serialization.XmlElementAttribute(Order = 0)]
        public int MoveId
        {
            get { return this.moveIdField; }
            set
            {
                this.moveIdField = value;
                RaisePropertyChanged("MoveId");
            }
        }

        [System.Xml.Serialization.XmlElementAttribute(Order = 1)]
        public string OriginDestinationIndicator
        {
            get { return this.originDestinationIndicatorField; }
            set
            {
                this.originDestinationIndicatorField = value;
                RaisePropertyChanged("OriginDestinationIndicator");
            }
        }

        [System.Xml.Serialization.XmlElementAttribute(Order = 2)]
        public string ArriveDepartIndicator
        {
            get { return this.arriveDepartIndicatorField; }
            set
            {
                this.arriveDepartIndicatorField = value;
                RaisePropertyChanged("ArriveDepartIndicator");
            }
        }

        [System.Xml.Serialization.XmlElementAttribute(Order = 3)]
        public string ActivityDate
        {
            get { return this.activityDateField; }
            set
            {
                this.activityDateField = value;
                RaisePropertyChanged("ActivityDate");
            }
        }

        [System.Xml.Serialization.XmlElementAttribute(Order = 4)]
        public string ActivityTime
        {
            get { return this.activityTimeField; }
            set
            {
                this.activityTimeField = value;
                RaisePropertyChanged("ActivityTime");
            }
        }

        [System.Xml.Serialization.XmlElementAttribute(Order = 5)]
        public string ActivityTimeZone
        {
            get { return this.activityTimeZoneField; }
            set
            {
                this.activityTimeZoneField = value;
                RaisePropertyChanged("ActivityTimeZone");
            }
        }

        [System.Xml.Serialization.XmlElementAttribute(Order = 6)]
        public int Signature
        {
            get { return this.signatureField; }
            set
            {
                this.signatureField = value;
                RaisePropertyChanged("Signature");
            }
        }

        [System.Xml.Serialization.XmlElementAttribute(Order = 7)]
        public string LateReasonCode
        {
            get { return this.lateReasonCodeField; }
            set
            {
                this.lateReasonCodeField = value;
                RaisePropertyChanged("LateReasonCode");
            }
        }

        [System.Xml.Serialization.XmlElementAttribute(Order = 8)]
        public string CustomerSignerName
        {
            get { return this.customerSignerNameField; }
            set
            {
                this.customerSignerNameField = value;
                RaisePropertyChanged("CustomerSignerName");
            }
        }

        [System.Xml.Serialization.XmlElementAttribute(Order = 9)]
        public string ExternalMoveId
        {
            get { return this.externalMoveIdField; }
            set
            {
                this.externalMoveIdField = value;
                RaisePropertyChanged("ExternalMoveId");
            }
        }

        [System.Xml.Serialization.XmlElementAttribute(Order = 10)]
        public DwellTimeCalc DwellTime
        {
            get { return this.dwellTime; }
            set
            {
                this.dwellTime = value;
                RaisePropertyChanged("DwellTime");
            }
        }

        [System.Xml.Serialization.XmlElementAttribute(Order = 11)]
        public string LateReasonDescription
        {
            get { return this.lateReasonDescriptionField; }
            set
            {
                this.lateReasonDescriptionField = value;
                RaisePropertyChanged("LateReasonDescription");
            }
        }

        public event PropertyChangedEventHandler PropertyChanged;

        protected void RaisePropertyChanged(string propertyName)
        {
            PropertyChangedEventHandler handler = PropertyChanged;
            if (handler != null)
            {
                handler(this, new PropertyChangedEventArgs(propertyName));
            }
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("SlSvcUtil", "5.0.61118.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace = "http://BRIRALIX.Drayage.MobileService/")]
    public class DwellTimeCalc : INotifyPropertyChanged
    {
        private string locationKey;

        private System.Nullable<int> dwellTime;

        [System.Xml.Serialization.XmlElementAttribute(Order = 0)]
        public string LocationKey
        {
            get { return this.locationKey; }
            set
            {
                this.locationKey = value;
                RaisePropertyChanged("LocationKey");
            }
        }

        [System.Xml.Serialization.XmlElementAttribute(Order = 1)]
        public Nullable<int> DwellTime
        {
            get { return this.dwellTime; }
            set
            {
                this.dwellTime = value;
                RaisePropertyChanged("DwellTime");
            }
        }

        public event PropertyChangedEventHandler PropertyChanged;

        protected void RaisePropertyChanged(string propertyName)
        {
            PropertyChangedEventHandler handler = PropertyChanged;
            if (handler != null)
            {
                handler(this, new PropertyChangedEventArgs(propertyName));
            }
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("SlSvcUtil", "5.0.61118.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace = "http://BRIRALIX.Drayage.MobileService/")]
    public class BEArrivalDeparture : INotifyPropertyChanged
    {
        private string activityDateField;
        private string activityTimeField;
        private string activityTimeZoneField;
        private string arriveDepartIndicatorField;
        private string customerSignerNameField;
        private string externalMoveIdField;
        private string lateReasonCodeField;
        private int moveIdField;
        private string originDestinationIndicatorField;
        private int signatureField;
        private DwellTimeCalc dwellTime;

        [System.Xml.Serialization.XmlElementAttribute(Order = 0)]
        public int MoveId
        {
            get { return this.moveIdField; }
            set
            {
                this.moveIdField = value;
                RaisePropertyChanged("MoveId");
            }
        }

        [System.Xml.Serialization.XmlElementAttribute(Order = 1)]
        public string OriginDestinationIndicator
        {
            get { return this.originDestinationIndicatorField; }
            set
            {
                this.originDestinationIndicatorField = value;
                RaisePropertyChanged("OriginDestinationIndicator");
            }
        }

        [System.Xml.Serialization.XmlElementAttribute(Order = 2)]
        public string ArriveDepartIndicator
        {
            get { return this.arriveDepartIndicatorField; }
            set
            {
                this.arriveDepartIndicatorField = value;
                RaisePropertyChanged("ArriveDepartIndicator");
            }
        }

        [System.Xml.Serialization.XmlElementAttribute(Order = 3)]
        public string ActivityDate
        {
            get { return this.activityDateField; }
            set
            {
                this.activityDateField = value;
                RaisePropertyChanged("ActivityDate");
            }
        }

        [System.Xml.Serialization.XmlElementAttribute(Order = 4)]
        public string ActivityTime
        {
            get { return this.activityTimeField; }
            set
            {
                this.activityTimeField = value;
                RaisePropertyChanged("ActivityTime");
            }
        }

        [System.Xml.Serialization.XmlElementAttribute(Order = 5)]
        public string ActivityTimeZone
        {
            get { return this.activityTimeZoneField; }
            set
            {
                this.activityTimeZoneField = value;
                RaisePropertyChanged("ActivityTimeZone");
            }
        }

        [System.Xml.Serialization.XmlElementAttribute(Order = 6)]
        public int Signature
        {
            get { return this.signatureField; }
            set
            {
                this.signatureField = value;
                RaisePropertyChanged("Signature");
            }
        }

        [System.Xml.Serialization.XmlElementAttribute(Order = 7)]
        public string CustomerSignerName
        {
            get { return this.customerSignerNameField; }
            set
            {
                this.customerSignerNameField = value;
                RaisePropertyChanged("CustomerSignerName");
            }
        }

        [System.Xml.Serialization.XmlElementAttribute(Order = 8)]
        public string LateReasonCode
        {
            get { return this.lateReasonCodeField; }
            set
            {
                this.lateReasonCodeField = value;
                RaisePropertyChanged("LateReasonCode");
            }
        }

        [System.Xml.Serialization.XmlElementAttribute(Order = 9)]
        public string ExternalMoveId
        {
            get { return this.externalMoveIdField; }
            set
            {
                this.externalMoveIdField = value;
                RaisePropertyChanged("ExternalMoveId");
            }
        }

        [System.Xml.Serialization.XmlElementAttribute(Order = 10)]
        public DwellTimeCalc DwellTime
        {
            get { return this.dwellTime; }
            set
            {
                this.dwellTime = value;
                RaisePropertyChanged("DwellTime");
            }
        }

        public event PropertyChangedEventHandler PropertyChanged;

        protected void RaisePropertyChanged(string propertyName)
        {
            PropertyChangedEventHandler handler = PropertyChanged;
            if (handler != null)
            {
                handler(this, new PropertyChangedEventArgs(propertyName));
            }
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("SlSvcUtil", "5.0.61118.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace = "http://BRIRALIX.Drayage.MobileService/")]
    public class BEPayout : INotifyPropertyChanged
    {

        private string aCCOUNTCODEField;

        private decimal aMOUNTField;

        private string cOMMENTField;

        private string dESCRIPTIONField;

        private int sEQUENCEField;

        [System.Xml.Serialization.XmlElementAttribute(Order = 0)]
        public string ACCOUNTCODE
        {
            get
            {
                return this.aCCOUNTCODEField;
            }
            set
            {
                this.aCCOUNTCODEField = value;
                RaisePropertyChanged("ACCOUNTCODE");
            }
        }

        [System.Xml.Serialization.XmlElementAttribute(Order = 1)]
        public int SEQUENCE
        {
            get
            {
                return this.sEQUENCEField;
            }
            set
            {
                this.sEQUENCEField = value;
                RaisePropertyChanged("SEQUENCE");
            }
        }

        [System.Xml.Serialization.XmlElementAttribute(Order = 2)]
        public string DESCRIPTION
        {
            get
            {
                return this.dESCRIPTIONField;
            }
            set
            {
                this.dESCRIPTIONField = value;
                RaisePropertyChanged("DESCRIPTION");
            }
        }

        [System.Xml.Serialization.XmlElementAttribute(Order = 3)]
        public string COMMENT
        {
            get
            {
                return this.cOMMENTField;
            }
            set
            {
                this.cOMMENTField = value;
                RaisePropertyChanged("COMMENT");
            }
        }

        [System.Xml.Serialization.XmlElementAttribute(Order = 4)]
        public decimal AMOUNT
        {
            get
            {
                return this.aMOUNTField;
            }
            set
            {
                this.aMOUNTField = value;
                RaisePropertyChanged("AMOUNT");
            }
        }

        public event PropertyChangedEventHandler PropertyChanged;

        protected void RaisePropertyChanged(string propertyName)
        {
            PropertyChangedEventHandler handler = PropertyChanged;
            if (handler != null)
            {
                handler(this, new PropertyChangedEventArgs(propertyName));
            }
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("SlSvcUtil", "5.0.61118.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace = "http://BRIRALIX.Drayage.MobileService/")]
    public class BEShipmentDetail : INotifyPropertyChanged
    {

        private string commodityCodeField;

        private string commodityDescriptionField;

        private string parkingLocationField;

        private int pieceCountField;

        private string pieceCountUnitsField;

        private string pieceTypeCodeField;

        private string shipmentValueCurrencyField;

        private string shipmentValueField;

        [System.Xml.Serialization.XmlElementAttribute(Order = 0)]
        public string CommodityDescription
        {
            get
            {
                return this.commodityDescriptionField;
            }
            set
            {
                this.commodityDescriptionField = value;
                RaisePropertyChanged("CommodityDescription");
            }
        }

        [System.Xml.Serialization.XmlElementAttribute(Order = 1)]
        public string CommodityCode
        {
            get
            {
                return this.commodityCodeField;
            }
            set
            {
                this.commodityCodeField = value;
                RaisePropertyChanged("CommodityCode");
            }
        }

        [System.Xml.Serialization.XmlElementAttribute(Order = 2)]
        public string ParkingLocation
        {
            get
            {
                return this.parkingLocationField;
            }
            set
            {
                this.parkingLocationField = value;
                RaisePropertyChanged("ParkingLocation");
            }
        }

        [System.Xml.Serialization.XmlElementAttribute(Order = 3)]
        public int PieceCount
        {
            get
            {
                return this.pieceCountField;
            }
            set
            {
                this.pieceCountField = value;
                RaisePropertyChanged("PieceCount");
            }
        }

        [System.Xml.Serialization.XmlElementAttribute(Order = 4)]
        public string PieceCountUnits
        {
            get
            {
                return this.pieceCountUnitsField;
            }
            set
            {
                this.pieceCountUnitsField = value;
                RaisePropertyChanged("PieceCountUnits");
            }
        }

        [System.Xml.Serialization.XmlElementAttribute(Order = 5)]
        public string PieceTypeCode
        {
            get
            {
                return this.pieceTypeCodeField;
            }
            set
            {
                this.pieceTypeCodeField = value;
                RaisePropertyChanged("PieceTypeCode");
            }
        }

        [System.Xml.Serialization.XmlElementAttribute(Order = 6)]
        public string ShipmentValue
        {
            get
            {
                return this.shipmentValueField;
            }
            set
            {
                this.shipmentValueField = value;
                RaisePropertyChanged("ShipmentValue");
            }
        }

        [System.Xml.Serialization.XmlElementAttribute(Order = 7)]
        public string ShipmentValueCurrency
        {
            get
            {
                return this.shipmentValueCurrencyField;
            }
            set
            {
                this.shipmentValueCurrencyField = value;
                RaisePropertyChanged("ShipmentValueCurrency");
            }
        }

        public event PropertyChangedEventHandler PropertyChanged;

        protected void RaisePropertyChanged(string propertyName)
        {
            PropertyChangedEventHandler handler = PropertyChanged;
            if (handler != null)
            {
                handler(this, new PropertyChangedEventArgs(propertyName));
            }
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("SlSvcUtil", "5.0.61118.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace = "http://BRIRALIX.Drayage.MobileService/")]
    public class BEDocument : BEResult
    {

        private byte[] documentField;

        private string formatField;

        [System.Xml.Serialization.XmlElementAttribute(DataType = "base64Binary", Order = 0)]
        public byte[] document
        {
            get
            {
                return this.documentField;
            }
            set
            {
                this.documentField = value;
                RaisePropertyChanged("document");
            }
        }

        [System.Xml.Serialization.XmlElementAttribute(Order = 1)]
        public string format
        {
            get
            {
                return this.formatField;
            }
            set
            {
                this.formatField = value;
                RaisePropertyChanged("format");
            }
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("SlSvcUtil", "5.0.61118.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace = "http://BRIRALIX.Drayage.MobileService/")]
    public class BEDocumentTypeList : BEResult
    {

        private string[] documentTypeListField;

        [System.Xml.Serialization.XmlElementAttribute("DocumentTypeList", Order = 0)]
        public string[] DocumentTypeList
        {
            get
            {
                return this.documentTypeListField;
            }
            set
            {
                this.documentTypeListField = value;
                RaisePropertyChanged("DocumentTypeList");
            }
        }
    }

    public class BEScanStatusList : BEResult
    {

        private SendDocument.DocumentScanStatus[] scanStatusListField;

        [System.Xml.Serialization.XmlElementAttribute("ScanStatusList", Order = 0)]
        public SendDocument.DocumentScanStatus[] ScanStatusList
        {
            get
            {
                return this.scanStatusListField;
            }
            set
            {
                this.scanStatusListField = value;
                RaisePropertyChanged("ScanStatusList");
            }
        }
    }


    [System.CodeDom.Compiler.GeneratedCodeAttribute("SlSvcUtil", "5.0.61118.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace = "http://BRIRALIX.Drayage.MobileService/")]
    public class BEWayBill : BEResult
    {
        
        private string railBillConfField;
        
        [System.Xml.Serialization.XmlElementAttribute(Order=0)]
        public string RailBillConf {
            get {
                return this.railBillConfField;
            }
            set {
                this.railBillConfField = value;
                RaisePropertyChanged("RailBillConf");
            }
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("SlSvcUtil", "5.0.61118.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace = "http://BRIRALIX.Drayage.MobileService/")]
    public class BEObsalia : BEResult
    {
        
        private BERouteDetails[] routeDetailsListField;

        private BERoute[] routeListField;

        [System.Xml.Serialization.XmlElementAttribute("RouteList", Order=0)]
        public BERoute[] RouteList {
            get {
                return this.routeListField;
            }
            set {
                this.routeListField = value;
                RaisePropertyChanged("RouteList");
            }
        }

        [System.Xml.Serialization.XmlElementAttribute("RouteDetailsList", Order=1)]
        public BERouteDetails[] RouteDetailsList {
            get {
                return this.routeDetailsListField;
            }
            set {
                this.routeDetailsListField = value;
                RaisePropertyChanged("RouteDetailsList");
            }
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("SlSvcUtil", "5.0.61118.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace = "http://BRIRALIX.Drayage.MobileService/")]
    public class BEPayoutResult : BEResult
    {
        private BEPayout[] payoutListField;

        [System.Xml.Serialization.XmlElementAttribute("PayoutList", Order = 0)]
        public BEPayout[] PayoutList
        {
            get
            {
                return this.payoutListField;
            }
            set
            {
                this.payoutListField = value;
                RaisePropertyChanged("PayoutList");
            }
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("SlSvcUtil", "5.0.61118.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace = "http://BRIRALIX.Drayage.MobileService/")]
    public class BEPeelPileList : BEResult
    {
        public int VesselDetailsId
        {
            get
            {
                return 1;
            }
            set
            {

            }
        }

        private List<BEPeelPile> peelPileList;

        [System.Xml.Serialization.XmlElementAttribute(Order = 0)]
        public List<BEPeelPile> PeelPileList
        {
            get
            {
                return this.peelPileList;
            }
            set
            {
                this.peelPileList = value;
                RaisePropertyChanged("PeelPileList");
            }
        }
    }
}
