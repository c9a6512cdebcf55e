using System.CodeDom.Compiler;
using System.ComponentModel;
using System.Diagnostics;
using System.Xml.Serialization;
using System.ServiceModel;

namespace BRIRALIX.Drayage.TallaVio.Mobile.Entity {
    [GeneratedCodeAttribute("SlSvcUtil", "5.0.61118.0")]
    [DebuggerStepThroughAttribute()]
	[XmlTypeAttribute(Namespace="http://BRIRALIX.Drayage.MobileService/")]
	public partial class BEBillOfLading : object, INotifyPropertyChanged {
		
		private string contentKeyField;
		
		private string fileTypeField;
		
		private byte[] imageField;

        [XmlElementAttribute(DataType = "base64Binary", Order = 0)]
		public byte[] image {
			get {
				return this.imageField;
			}
			set {
				this.imageField = value;
				this.RaisePropertyChanged("image");
			}
		}
		
		[XmlElementAttribute(Order=1)]
		public string fileType {
			get {
				return this.fileTypeField;
			}
			set {
				this.fileTypeField = value;
				this.RaisePropertyChanged("fileType");
			}
		}
		
		[XmlElementAttribute(Order=2)]
		public string contentKey {
			get {
				return this.contentKeyField;
			}
			set {
				this.contentKeyField = value;
				this.RaisePropertyChanged("contentKey");
			}
		}
		
		public event PropertyChangedEventHandler PropertyChanged;
		
		protected void RaisePropertyChanged(string propertyName) {
			PropertyChangedEventHandler propertyChanged = this.PropertyChanged;
			if ((propertyChanged != null)) {
				propertyChanged(this, new PropertyChangedEventArgs(propertyName));
			}
		}
	}

	[GeneratedCodeAttribute("SlSvcUtil", "5.0.61118.0")]
	[DebuggerStepThroughAttribute()]
	[XmlTypeAttribute(Namespace = "http://BRIRALIX.Drayage.MobileService/")]
	public partial class Document : object, INotifyPropertyChanged
    {
		
		private string contentKeyField;
		
		private OrderMeta metaField;
		
		private string mimeTypeField;
		
		private bool needsToBeIndexedField;

        [XmlElementAttribute(Order = 0)]
		public OrderMeta Meta
        {
			get
            {
				return this.metaField;
			}
			set
            {
				this.metaField = value;
				this.RaisePropertyChanged("Meta");
			}
		}

		[XmlElementAttribute(Order = 1)]
		public bool NeedsToBeIndexed
        {
			get
            {
				return this.needsToBeIndexedField;
			}
			set
            {
				this.needsToBeIndexedField = value;
				this.RaisePropertyChanged("NeedsToBeIndexed");
			}
		}

        [XmlElementAttribute(Order = 2)]
        public string ContentKey
        {
			get
            {
				return this.contentKeyField;
			}
			set
            {
				this.contentKeyField = value;
				this.RaisePropertyChanged("ContentKey");
			}
		}
		
		[XmlElementAttribute(Order=3)]
		public string MimeType {
			get {
				return this.mimeTypeField;
			}
			set {
				this.mimeTypeField = value;
				this.RaisePropertyChanged("MimeType");
			}
		}
		
		public event PropertyChangedEventHandler PropertyChanged;
		
		protected void RaisePropertyChanged(string propertyName) {
			PropertyChangedEventHandler propertyChanged = this.PropertyChanged;
			if ((propertyChanged != null)) {
				propertyChanged(this, new PropertyChangedEventArgs(propertyName));
			}
		}
	}

	[GeneratedCodeAttribute("SlSvcUtil", "5.0.61118.0")]
	[DebuggerStepThroughAttribute()]
	[XmlTypeAttribute(Namespace = "http://BRIRALIX.Drayage.MobileService/")]
	[XmlIncludeAttribute(typeof(OrderMeta))]
	public partial class MetaData : object, INotifyPropertyChanged {
		
		private NVPair[] attributesField;

        [XmlArrayAttribute(Order = 0)]
		public NVPair[] Attributes {
			get {
				return this.attributesField;
			}
			set {
				this.attributesField = value;
				this.RaisePropertyChanged("Attributes");
			}
		}
		
		public event PropertyChangedEventHandler PropertyChanged;
		
		protected void RaisePropertyChanged(string propertyName) {
			PropertyChangedEventHandler propertyChanged = this.PropertyChanged;
			if ((propertyChanged != null)) {
				propertyChanged(this, new PropertyChangedEventArgs(propertyName));
			}
		}
	}

	[GeneratedCodeAttribute("SlSvcUtil", "5.0.61118.0")]
	[DebuggerStepThroughAttribute()]
	[XmlTypeAttribute(Namespace = "http://BRIRALIX.Drayage.MobileService/")]
	public partial class NVPair : object, INotifyPropertyChanged {
		
		private string nameField;
		
		private string valField;

        [XmlAttributeAttribute()]
        public string Name
        {
			get
            {
				return this.nameField;
			}
			set
            {
				this.nameField = value;
				this.RaisePropertyChanged("Name");
			}
		}
		
		[XmlAttributeAttribute()]
        public string Val
        {
			get
            {
				return this.valField;
			}
			set
            {
				this.valField = value;
				this.RaisePropertyChanged("Val");
			}
		}

        public event PropertyChangedEventHandler PropertyChanged;
		
		protected void RaisePropertyChanged(string propertyName)
        {
			PropertyChangedEventHandler propertyChanged = this.PropertyChanged;
			if ((propertyChanged != null)) {
				propertyChanged(this, new PropertyChangedEventArgs(propertyName));
			}
		}
	}

	[GeneratedCodeAttribute("SlSvcUtil", "5.0.61118.0")]
	[DebuggerStepThroughAttribute()]
	[XmlTypeAttribute(Namespace = "http://BRIRALIX.Drayage.MobileService/")]
	public partial class OrderMeta : MetaData {
		
		private string aCTUAL_DELIVERYField;
		
		private string aCTUAL_PICKUPField;
		
		private string alternateSystemIdField;
		
		private string alternateSystemIdKeyField;
		
		private string aPPT_FROMField;
		
		private string aPPT_TOField;
		
		private string bOOKBL_NUMBERField;
		
		private string cONSIGNEEField;
		
		private string cUSTOMER_CODEField;
		
		private string dEL_FACILITY_CITYField;
		
		private string dEL_FACILITY_CODEField;
		
		private string dEL_FACILITY_NAMEField;
		
		private string dEL_FACILITY_STATEField;
		
		private string dEL_FACILITY_ZIPField;
		
		private string dOC_CREATE_DATEField;
		
		private string dOC_DESCRIPTIONField;
		
		private string dOC_RECEIVEDField;
		
		private string dOC_REQUIREDField;
		
		private string dOC_TYPEField;
		
		private string documentTypeField;
		
		private string documentTypeKeyField;
		
		private string eQUIP_TYPE_CODEField;
		
		private string hAZARDField;
		
		private string isDocRequiredKeyField;
		
		private string loadIdField;
		
		private string loadMetaKeyField;
		
		private string moveField;
		
		private string moveGroupField;
		
		private string moveGroupKeyField;
		
		private string moveOrderKeyField;
		
		private string pU_FACILITY_ADDRESSField;
		
		private string pU_FACILITY_CITYField;
		
		private string pU_FACILITY_CODEField;
		
		private string pU_FACILITY_STATEField;
		
		private string pU_FACILITY_ZIPField;
		
		private string rEF_NUMBERField;
		
		private string requirementIDField;
		
		private string requirementKeyField;
		
		private string shipmentIdField;
		
		private string shipmentIdKeyField;
		
		private string uNIT_NUMBERField;

        [XmlElementAttribute(Order = 0)]
		public string LoadMetaKey {
			get {
				return this.loadMetaKeyField;
			}
			set {
				this.loadMetaKeyField = value;
				this.RaisePropertyChanged("LoadMetaKey");
			}
		}
		
		[XmlElementAttribute(Order=1)]
		public string MoveOrderKey {
			get {
				return this.moveOrderKeyField;
			}
			set {
				this.moveOrderKeyField = value;
				this.RaisePropertyChanged("MoveOrderKey");
			}
		}
		
		[XmlElementAttribute(Order=2)]
		public string MoveGroupKey {
			get {
				return this.moveGroupKeyField;
			}
			set {
				this.moveGroupKeyField = value;
				this.RaisePropertyChanged("MoveGroupKey");
			}
		}
		
		[XmlElementAttribute(Order=3)]
		public string RequirementKey {
			get {
				return this.requirementKeyField;
			}
			set {
				this.requirementKeyField = value;
				this.RaisePropertyChanged("RequirementKey");
			}
		}
		
		[XmlElementAttribute(Order=4)]
		public string DocumentTypeKey {
			get {
				return this.documentTypeKeyField;
			}
			set {
				this.documentTypeKeyField = value;
				this.RaisePropertyChanged("DocumentTypeKey");
			}
		}
		
		[XmlElementAttribute(Order=5)]
		public string IsDocRequiredKey {
			get {
				return this.isDocRequiredKeyField;
			}
			set {
				this.isDocRequiredKeyField = value;
				this.RaisePropertyChanged("IsDocRequiredKey");
			}
		}
		
		[XmlElementAttribute(Order=6)]
		public string AlternateSystemIdKey {
			get {
				return this.alternateSystemIdKeyField;
			}
			set {
				this.alternateSystemIdKeyField = value;
				this.RaisePropertyChanged("AlternateSystemIdKey");
			}
		}
		
		[XmlElementAttribute(Order=7)]
		public string ShipmentIdKey {
			get {
				return this.shipmentIdKeyField;
			}
			set {
				this.shipmentIdKeyField = value;
				this.RaisePropertyChanged("ShipmentIdKey");
			}
		}
		
		[XmlElementAttribute(Order=8)]
		public string LoadId {
			get {
				return this.loadIdField;
			}
			set {
				this.loadIdField = value;
				this.RaisePropertyChanged("LoadId");
			}
		}
		
		[XmlElementAttribute(Order=9)]
		public string Move {
			get {
				return this.moveField;
			}
			set {
				this.moveField = value;
				this.RaisePropertyChanged("Move");
			}
		}
		
		[XmlElementAttribute(Order=10)]
		public string MoveGroup {
			get {
				return this.moveGroupField;
			}
			set {
				this.moveGroupField = value;
				this.RaisePropertyChanged("MoveGroup");
			}
		}
		
		[XmlElementAttribute(Order=11)]
		public string RequirementID {
			get {
				return this.requirementIDField;
			}
			set {
				this.requirementIDField = value;
				this.RaisePropertyChanged("RequirementID");
			}
		}
		
		[XmlElementAttribute(Order=12)]
		public string DocumentType {
			get {
				return this.documentTypeField;
			}
			set {
				this.documentTypeField = value;
				this.RaisePropertyChanged("DocumentType");
			}
		}
		
		[XmlElementAttribute(Order=13)]
		public string AlternateSystemId {
			get {
				return this.alternateSystemIdField;
			}
			set {
				this.alternateSystemIdField = value;
				this.RaisePropertyChanged("AlternateSystemId");
			}
		}
		
		[XmlElementAttribute(Order=14)]
		public string ShipmentId {
			get {
				return this.shipmentIdField;
			}
			set {
				this.shipmentIdField = value;
				this.RaisePropertyChanged("ShipmentId");
			}
		}
		
		[XmlElementAttribute(Order=15)]
		public string UNIT_NUMBER {
			get {
				return this.uNIT_NUMBERField;
			}
			set {
				this.uNIT_NUMBERField = value;
				this.RaisePropertyChanged("UNIT_NUMBER");
			}
		}
		
		[XmlElementAttribute(Order=16)]
		public string REF_NUMBER {
			get {
				return this.rEF_NUMBERField;
			}
			set {
				this.rEF_NUMBERField = value;
				this.RaisePropertyChanged("REF_NUMBER");
			}
		}
		
		[XmlElementAttribute(Order=17)]
		public string BOOKBL_NUMBER {
			get {
				return this.bOOKBL_NUMBERField;
			}
			set {
				this.bOOKBL_NUMBERField = value;
				this.RaisePropertyChanged("BOOKBL_NUMBER");
			}
		}
		
		[XmlElementAttribute(Order=18)]
		public string HAZARD {
			get {
				return this.hAZARDField;
			}
			set {
				this.hAZARDField = value;
				this.RaisePropertyChanged("HAZARD");
			}
		}
		
		[XmlElementAttribute(Order=19)]
		public string EQUIP_TYPE_CODE {
			get {
				return this.eQUIP_TYPE_CODEField;
			}
			set {
				this.eQUIP_TYPE_CODEField = value;
				this.RaisePropertyChanged("EQUIP_TYPE_CODE");
			}
		}
		
		[XmlElementAttribute(Order=20)]
		public string CUSTOMER_CODE {
			get {
				return this.cUSTOMER_CODEField;
			}
			set {
				this.cUSTOMER_CODEField = value;
				this.RaisePropertyChanged("CUSTOMER_CODE");
			}
		}
		
		[XmlElementAttribute(Order=21)]
		public string CONSIGNEE {
			get {
				return this.cONSIGNEEField;
			}
			set {
				this.cONSIGNEEField = value;
				this.RaisePropertyChanged("CONSIGNEE");
			}
		}
		
		[XmlElementAttribute(Order=22)]
		public string APPT_FROM {
			get {
				return this.aPPT_FROMField;
			}
			set {
				this.aPPT_FROMField = value;
				this.RaisePropertyChanged("APPT_FROM");
			}
		}
		
		[XmlElementAttribute(Order=23)]
		public string APPT_TO {
			get {
				return this.aPPT_TOField;
			}
			set {
				this.aPPT_TOField = value;
				this.RaisePropertyChanged("APPT_TO");
			}
		}
		
		[XmlElementAttribute(Order=24)]
		public string PU_FACILITY_CODE {
			get {
				return this.pU_FACILITY_CODEField;
			}
			set {
				this.pU_FACILITY_CODEField = value;
				this.RaisePropertyChanged("PU_FACILITY_CODE");
			}
		}
		
		[XmlElementAttribute(Order=25)]
		public string PU_FACILITY_ADDRESS {
			get {
				return this.pU_FACILITY_ADDRESSField;
			}
			set {
				this.pU_FACILITY_ADDRESSField = value;
				this.RaisePropertyChanged("PU_FACILITY_ADDRESS");
			}
		}
		
		[XmlElementAttribute(Order=26)]
		public string PU_FACILITY_CITY {
			get {
				return this.pU_FACILITY_CITYField;
			}
			set {
				this.pU_FACILITY_CITYField = value;
				this.RaisePropertyChanged("PU_FACILITY_CITY");
			}
		}
		
		[XmlElementAttribute(Order=27)]
		public string PU_FACILITY_STATE {
			get {
				return this.pU_FACILITY_STATEField;
			}
			set {
				this.pU_FACILITY_STATEField = value;
				this.RaisePropertyChanged("PU_FACILITY_STATE");
			}
		}
		
		[XmlElementAttribute(Order=28)]
		public string PU_FACILITY_ZIP {
			get {
				return this.pU_FACILITY_ZIPField;
			}
			set {
				this.pU_FACILITY_ZIPField = value;
				this.RaisePropertyChanged("PU_FACILITY_ZIP");
			}
		}
		
		[XmlElementAttribute(Order=29)]
		public string ACTUAL_PICKUP {
			get {
				return this.aCTUAL_PICKUPField;
			}
			set {
				this.aCTUAL_PICKUPField = value;
				this.RaisePropertyChanged("ACTUAL_PICKUP");
			}
		}
		
		[XmlElementAttribute(Order=30)]
		public string DEL_FACILITY_CODE {
			get {
				return this.dEL_FACILITY_CODEField;
			}
			set {
				this.dEL_FACILITY_CODEField = value;
				this.RaisePropertyChanged("DEL_FACILITY_CODE");
			}
		}
		
		[XmlElementAttribute(Order=31)]
		public string DEL_FACILITY_NAME {
			get {
				return this.dEL_FACILITY_NAMEField;
			}
			set {
				this.dEL_FACILITY_NAMEField = value;
				this.RaisePropertyChanged("DEL_FACILITY_NAME");
			}
		}
		
		[XmlElementAttribute(Order=32)]
		public string DEL_FACILITY_CITY {
			get {
				return this.dEL_FACILITY_CITYField;
			}
			set {
				this.dEL_FACILITY_CITYField = value;
				this.RaisePropertyChanged("DEL_FACILITY_CITY");
			}
		}
		
		[XmlElementAttribute(Order=33)]
		public string DEL_FACILITY_STATE {
			get {
				return this.dEL_FACILITY_STATEField;
			}
			set {
				this.dEL_FACILITY_STATEField = value;
				this.RaisePropertyChanged("DEL_FACILITY_STATE");
			}
		}
		
		[XmlElementAttribute(Order=34)]
		public string DEL_FACILITY_ZIP {
			get {
				return this.dEL_FACILITY_ZIPField;
			}
			set {
				this.dEL_FACILITY_ZIPField = value;
				this.RaisePropertyChanged("DEL_FACILITY_ZIP");
			}
		}
		
		[XmlElementAttribute(Order=35)]
		public string ACTUAL_DELIVERY {
			get {
				return this.aCTUAL_DELIVERYField;
			}
			set {
				this.aCTUAL_DELIVERYField = value;
				this.RaisePropertyChanged("ACTUAL_DELIVERY");
			}
		}
		
		[XmlElementAttribute(Order=36)]
		public string DOC_DESCRIPTION {
			get {
				return this.dOC_DESCRIPTIONField;
			}
			set {
				this.dOC_DESCRIPTIONField = value;
				this.RaisePropertyChanged("DOC_DESCRIPTION");
			}
		}
		
		[XmlElementAttribute(Order=37)]
		public string DOC_TYPE {
			get {
				return this.dOC_TYPEField;
			}
			set {
				this.dOC_TYPEField = value;
				this.RaisePropertyChanged("DOC_TYPE");
			}
		}
		
		[XmlElementAttribute(Order=38)]
		public string DOC_REQUIRED {
			get {
				return this.dOC_REQUIREDField;
			}
			set {
				this.dOC_REQUIREDField = value;
				this.RaisePropertyChanged("DOC_REQUIRED");
			}
		}
		
		[XmlElementAttribute(Order=39)]
		public string DOC_RECEIVED {
			get {
				return this.dOC_RECEIVEDField;
			}
			set {
				this.dOC_RECEIVEDField = value;
				this.RaisePropertyChanged("DOC_RECEIVED");
			}
		}

        [XmlElementAttribute(Order = 40)]
		public string DOC_CREATE_DATE {
			get

            {
				return this.dOC_CREATE_DATEField;
			}
			set {
				this.dOC_CREATE_DATEField = value;
				this.RaisePropertyChanged("DOC_CREATE_DATE");
			}
		}
	}

	[GeneratedCodeAttribute("SlSvcUtil", "5.0.61118.0")]
	[DebuggerStepThroughAttribute()]
	[XmlTypeAttribute(Namespace = "http://BRIRALIX.Drayage.MobileService/")]
	public partial class MoveData : object, INotifyPropertyChanged
    {	
		private OrderMeta[] assessorialsField;
		
		private Document[] documentsField;
		
		private OrderMeta metaField;

        [XmlElementAttribute(Order = 0)]
		public OrderMeta Meta
        {
			get
            {
				return this.metaField;
			}
			set
            {
				this.metaField = value;
				this.RaisePropertyChanged("Meta");
			}
		}

        [XmlArrayAttribute(Order=1)]
		public OrderMeta[] Assessorials
        {
			get {
				return this.assessorialsField;
			}
			set {
				this.assessorialsField = value;
				this.RaisePropertyChanged("Assessorials");
			}
		}
		
		[XmlArrayAttribute(Order=2)]
		public Document[] Documents {
			get {
				return this.documentsField;
			}
			set {
				this.documentsField = value;
				this.RaisePropertyChanged("Documents");
			}
		}
		
		public event PropertyChangedEventHandler PropertyChanged;
		
		protected void RaisePropertyChanged(string propertyName) {
			PropertyChangedEventHandler propertyChanged = this.PropertyChanged;
			if ((propertyChanged != null)) {
				propertyChanged(this, new PropertyChangedEventArgs(propertyName));
			}
		}
	}

	[GeneratedCodeAttribute("SlSvcUtil", "5.0.61118.0")]
	[DebuggerStepThroughAttribute()]
	[XmlTypeAttribute(Namespace = "http://BRIRALIX.Drayage.MobileService/")]
	public partial class LoadData : object, INotifyPropertyChanged {
		
		private Document[] documentsField;
		
		private string loadIdField;
		
		private OrderMeta metaField;
		
		private MoveData[] movesField;

        [XmlElementAttribute(Order = 0)]
		public string LoadId {
			get {
				return this.loadIdField;
			}
			set {
				this.loadIdField = value;
				this.RaisePropertyChanged("LoadId");
			}
		}
		
		[XmlArrayAttribute(Order=1)]
		public MoveData[] Moves {
			get {
				return this.movesField;
			}
			set {
				this.movesField = value;
				this.RaisePropertyChanged("Moves");
			}
		}

        [XmlElementAttribute(Order = 2)]
		public OrderMeta Meta
        {
			get
            {
				return this.metaField;
			}
			set
            {
				this.metaField = value;
				this.RaisePropertyChanged("Meta");
			}
		}

        [XmlArrayAttribute(Order = 3)]
		public Document[] Documents
        {
			get
            {
				return this.documentsField;
			}
			set
            {
				this.documentsField = value;
				this.RaisePropertyChanged("Documents");
			}
		}
		
		public event PropertyChangedEventHandler PropertyChanged;
		
		protected void RaisePropertyChanged(string propertyName) {
			PropertyChangedEventHandler propertyChanged = this.PropertyChanged;
			if ((propertyChanged != null)) {
				propertyChanged(this, new PropertyChangedEventArgs(propertyName));
			}
		}
	}
}
