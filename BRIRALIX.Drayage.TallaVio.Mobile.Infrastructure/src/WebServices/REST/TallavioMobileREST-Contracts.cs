using Newtonsoft.Json;
namespace BRIRALIX.Drayage.TallaVio.Mobile.Infrastructure.WebServices.REST {
    /// <summary>
    /// This is a strongly typed Request class that is primarily used for communication with SavePosition
    /// </summary>
    [JsonObject(MemberSerialization.OptIn)]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("NJsonSchema", "6.6.6192.39835")]
    public class SavePositionRequest : System.ComponentModel.INotifyPropertyChanged {
        private string _dateTime;
        private string _dateTimeUtc;
        private string _gmt;
        private double? _latitude;
        private double? _longitude;
        private string _proNumber;
        private string _vAccuracy;
        private string _vProvider;
        private string _customerOrderNo;
        private int _customerOrderId;
        private bool _isCustomerOnBoardedInConnect;
        
        #region Properties
        
        [JsonProperty("Latitude", Required = Required.DisallowNull, NullValueHandling = NullValueHandling.Ignore)]
        public double? Latitude {
            get {
                return _latitude;
            }
            set {
                if (_latitude != value) {
                    _latitude = value;
                    RaisePropertyChanged("Latitude");
                }
            }
        }
        
        [JsonProperty("Longitude", Required = Required.DisallowNull, NullValueHandling = NullValueHandling.Ignore)]
        public double? Longitude {
            get {
                return _longitude;
            }
            set {
                if (_longitude != value) {
                    _longitude = value;
                    RaisePropertyChanged("Longitude");
                }
            }
        }
        
        [JsonProperty("DateTime", Required = Required.DisallowNull, NullValueHandling = NullValueHandling.Ignore)]
        public string DateTime {
            get {
                return _dateTime;
            }
            set {
                if (_dateTime != value) {
                    _dateTime = value;
                    RaisePropertyChanged("DateTime");
                }
            }
        }
        
        [JsonProperty("DateTimeUtc", Required = Required.DisallowNull, NullValueHandling = NullValueHandling.Ignore)]
        public string DateTimeUtc {
            get {
                return _dateTimeUtc;
            }
            set {
                if (_dateTimeUtc != value) {
                    _dateTimeUtc = value;
                    RaisePropertyChanged("DateTimeUtc");
                }
            }
        }
        
        [JsonProperty("Gmt", Required = Required.DisallowNull, NullValueHandling = NullValueHandling.Ignore)]
        public string Gmt {
            get {
                return _gmt;
            }
            set {
                if (_gmt != value) {
                    _gmt = value;
                    RaisePropertyChanged("Gmt");
                }
            }
        }
        
        [JsonProperty("VAccuracy", Required = Required.DisallowNull, NullValueHandling = NullValueHandling.Ignore)]
        public string VAccuracy {
            get {
                return _vAccuracy;
            }
            set {
                if (_vAccuracy != value) {
                    _vAccuracy = value;
                    RaisePropertyChanged("VAccuracy");
                }
            }
        }
        
        [JsonProperty("ProNumber", Required = Required.DisallowNull, NullValueHandling = NullValueHandling.Ignore)]
        public string ProNumber {
            get {
                return _proNumber;
            }
            set {
                if (_proNumber != value) {
                    _proNumber = value;
                    RaisePropertyChanged("ProNumber");
                }
            }
        }
        
        [JsonProperty("VProvider", Required = Required.DisallowNull, NullValueHandling = NullValueHandling.Ignore)]
        public string VProvider {
            get {
                return _vProvider;
            }
            set {
                if (_vProvider != value) {
                    _vProvider = value;
                    RaisePropertyChanged("VProvider");
                }
            }
        }
        
        [JsonProperty("CustomerOrderNo", Required = Required.DisallowNull, NullValueHandling = NullValueHandling.Ignore)]
        public string CustomerOrderNo {
            get {
                return _customerOrderNo;
            }
            set {
                if (_customerOrderNo != value) {
                    _customerOrderNo = value;
                    RaisePropertyChanged("CustomerOrderNo");
                }
            }
        }
        
        [JsonProperty("CustomerOrderId", Required = Required.DisallowNull, NullValueHandling = NullValueHandling.Ignore)]
        public int CustomerOrderId {
            get {
                return _customerOrderId;
            }
            set {
                if (_customerOrderId != value) {
                    _customerOrderId = value;
                    RaisePropertyChanged("CustomerOrderId");
                }
            }
        }
        
        [JsonProperty("IsCustomerOnBoardedInConnect", Required = Required.DisallowNull, NullValueHandling = NullValueHandling.Ignore)]
        public bool IsCustomerOnBoardedInConnect {
            get {
                return _isCustomerOnBoardedInConnect;
            }
            set {
                if (_isCustomerOnBoardedInConnect != value) {
                    _isCustomerOnBoardedInConnect = value;
                    RaisePropertyChanged("IsCustomerOnBoardedInConnect");
                }
            }
        }

        #endregion
        
        public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged;
        
        public string ToJson() {
            return JsonConvert.SerializeObject(this);
        }
        
        public static SavePositionRequest FromJson(string data) {
            return JsonConvert.DeserializeObject<SavePositionRequest>(data);
        }
        
        protected virtual void RaisePropertyChanged([global::System.Runtime.CompilerServices.CallerMemberName()] string propertyName = null) {
            var handler = PropertyChanged;
            if (handler != null) {
                handler(this, new System.ComponentModel.PropertyChangedEventArgs(propertyName));
            }
        }
    }
    
    /// <summary>
    /// This is a strongly typed Request class that is primarily used for communication with SendAdditionalInformationForAnOrder
    /// </summary>
    [JsonObject(MemberSerialization.OptIn)]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("NJsonSchema", "6.6.6192.39835")]
    public class SendAdditionalInformationForAnOrderRequest : System.ComponentModel.INotifyPropertyChanged {
        private BRIRALIX.Drayage.TallaVio.Mobile.Entity.BEAdditionalInformation _additionalInformation;
        private double? _latitude;
        private double? _longitude;
        private string _pDate;
        private string _timezone;
        private string _vAccuracy;
        private string _vProvider;
        
        [JsonProperty("AdditionalInformation", Required = Required.DisallowNull, NullValueHandling = NullValueHandling.Ignore)]
        public BRIRALIX.Drayage.TallaVio.Mobile.Entity.BEAdditionalInformation AdditionalInformation {
            get {
                return _additionalInformation;
            }
            set {
                if (_additionalInformation != value) {
                    _additionalInformation = value;
                    RaisePropertyChanged("AdditionalInformation");
                }
            }
        }
        
        [JsonProperty("Latitude", Required = Required.DisallowNull, NullValueHandling = NullValueHandling.Ignore)]
        public double? Latitude {
            get {
                return _latitude;
            }
            set {
                if (_latitude != value) {
                    _latitude = value;
                    RaisePropertyChanged("Latitude");
                }
            }
        }
        
        [JsonProperty("Longitude", Required = Required.DisallowNull, NullValueHandling = NullValueHandling.Ignore)]
        public double? Longitude {
            get {
                return _longitude;
            }
            set {
                if (_longitude != value) {
                    _longitude = value;
                    RaisePropertyChanged("Longitude");
                }
            }
        }
        
        [JsonProperty("PDate", Required = Required.DisallowNull, NullValueHandling = NullValueHandling.Ignore)]
        public string PDate {
            get {
                return _pDate;
            }
            set {
                if (_pDate != value) {
                    _pDate = value;
                    RaisePropertyChanged("PDate");
                }
            }
        }
        
        [JsonProperty("Timezone", Required = Required.DisallowNull, NullValueHandling = NullValueHandling.Ignore)]
        public string Timezone {
            get {
                return _timezone;
            }
            set {
                if (_timezone != value) {
                    _timezone = value;
                    RaisePropertyChanged("Timezone");
                }
            }
        }
        
        [JsonProperty("VAccuracy", Required = Required.DisallowNull, NullValueHandling = NullValueHandling.Ignore)]
        public string VAccuracy {
            get {
                return _vAccuracy;
            }
            set {
                if (_vAccuracy != value) {
                    _vAccuracy = value;
                    RaisePropertyChanged("VAccuracy");
                }
            }
        }
        
        [JsonProperty("VProvider", Required = Required.DisallowNull, NullValueHandling = NullValueHandling.Ignore)]
        public string VProvider {
            get {
                return _vProvider;
            }
            set {
                if (_vProvider != value) {
                    _vProvider = value;
                    RaisePropertyChanged("VProvider");
                }
            }
        }
        
        public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged;
        
        public string ToJson() {
            return JsonConvert.SerializeObject(this);
        }
        
        public static SendAdditionalInformationForAnOrderRequest FromJson(string data) {
            return JsonConvert.DeserializeObject<SendAdditionalInformationForAnOrderRequest>(data);
        }
        
        protected virtual void RaisePropertyChanged([global::System.Runtime.CompilerServices.CallerMemberName()] string propertyName = null) {
            var handler = PropertyChanged;
            if (handler != null) {
                handler(this, new System.ComponentModel.PropertyChangedEventArgs(propertyName));
            }
        }
    }
    
    /// <summary>
    /// This is a strongly typed Request class that is primarily used for communication with SendDeviationAlert
    /// </summary>
    [JsonObject(MemberSerialization.OptIn)]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("NJsonSchema", "6.6.6192.39835")]
    public class SendDeviationAlertRequest : System.ComponentModel.INotifyPropertyChanged {
        private double? _latitude;
        private double? _longitude;
        private string _pFechaActual;
        private string _proNumber;
        private string _routeId;
        private string _vAccuracy;
        private string _vProvider;
        
        [JsonProperty("Latitude", Required = Required.DisallowNull, NullValueHandling = NullValueHandling.Ignore)]
        public double? Latitude {
            get {
                return _latitude;
            }
            set {
                if (_latitude != value) {
                    _latitude = value;
                    RaisePropertyChanged("Latitude");
                }
            }
        }
        
        [JsonProperty("Longitude", Required = Required.DisallowNull, NullValueHandling = NullValueHandling.Ignore)]
        public double? Longitude {
            get {
                return _longitude;
            }
            set {
                if (_longitude != value) {
                    _longitude = value;
                    RaisePropertyChanged("Longitude");
                }
            }
        }
        
        [JsonProperty("ProNumber", Required = Required.DisallowNull, NullValueHandling = NullValueHandling.Ignore)]
        public string ProNumber {
            get {
                return _proNumber;
            }
            set {
                if (_proNumber != value) {
                    _proNumber = value;
                    RaisePropertyChanged("ProNumber");
                }
            }
        }
        
        [JsonProperty("RouteId", Required = Required.DisallowNull, NullValueHandling = NullValueHandling.Ignore)]
        public string RouteId {
            get {
                return _routeId;
            }
            set {
                if (_routeId != value) {
                    _routeId = value;
                    RaisePropertyChanged("RouteId");
                }
            }
        }
        
        [JsonProperty("PFechaActual", Required = Required.DisallowNull, NullValueHandling = NullValueHandling.Ignore)]
        public string PFechaActual {
            get {
                return _pFechaActual;
            }
            set {
                if (_pFechaActual != value) {
                    _pFechaActual = value;
                    RaisePropertyChanged("PFechaActual");
                }
            }
        }
        
        [JsonProperty("VAccuracy", Required = Required.DisallowNull, NullValueHandling = NullValueHandling.Ignore)]
        public string VAccuracy {
            get {
                return _vAccuracy;
            }
            set {
                if (_vAccuracy != value) {
                    _vAccuracy = value;
                    RaisePropertyChanged("VAccuracy");
                }
            }
        }
        
        [JsonProperty("VProvider", Required = Required.DisallowNull, NullValueHandling = NullValueHandling.Ignore)]
        public string VProvider {
            get {
                return _vProvider;
            }
            set {
                if (_vProvider != value) {
                    _vProvider = value;
                    RaisePropertyChanged("VProvider");
                }
            }
        }
        
        public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged;
        
        public string ToJson() {
            return JsonConvert.SerializeObject(this);
        }
        
        public static SendDeviationAlertRequest FromJson(string data) {
            return JsonConvert.DeserializeObject<SendDeviationAlertRequest>(data);
        }
        
        protected virtual void RaisePropertyChanged([global::System.Runtime.CompilerServices.CallerMemberName()] string propertyName = null) {
            var handler = PropertyChanged;
            if (handler != null) {
                handler(this, new System.ComponentModel.PropertyChangedEventArgs(propertyName));
            }
        }
    }
    
    /// <summary>
    /// This is a strongly typed Request class that is primarily used for communication with SendDigitalizeDocument
    /// </summary>
    [JsonObject(MemberSerialization.OptIn)]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("NJsonSchema", "6.6.6192.39835")]
    public class SendDigitalizeDocumentRequest : System.ComponentModel.INotifyPropertyChanged {
        private byte[] _content;
        private string _docType;
        private string _externalMoveId;
        private string _fileFormat;
        private double? _latitude;
        private double? _longitude;
        private string _pageNumber;
        private string _vAccuracy;
        private string _vProvider;
        
        [JsonProperty("ExternalMoveId", Required = Required.DisallowNull, NullValueHandling = NullValueHandling.Ignore)]
        public string ExternalMoveId {
            get {
                return _externalMoveId;
            }
            set {
                if (_externalMoveId != value) {
                    _externalMoveId = value;
                    RaisePropertyChanged("ExternalMoveId");
                }
            }
        }
        
        [JsonProperty("DocType", Required = Required.DisallowNull, NullValueHandling = NullValueHandling.Ignore)]
        public string DocType {
            get {
                return _docType;
            }
            set {
                if (_docType != value) {
                    _docType = value;
                    RaisePropertyChanged("DocType");
                }
            }
        }
        
        [JsonProperty("Content", Required = Required.DisallowNull, NullValueHandling = NullValueHandling.Ignore)]
        public byte[] Content {
            get {
                return _content;
            }
            set {
                if (_content != value) {
                    _content = value;
                    RaisePropertyChanged("Content");
                }
            }
        }
        
        [JsonProperty("PageNumber", Required = Required.DisallowNull, NullValueHandling = NullValueHandling.Ignore)]
        public string PageNumber {
            get {
                return _pageNumber;
            }
            set {
                if (_pageNumber != value) {
                    _pageNumber = value;
                    RaisePropertyChanged("PageNumber");
                }
            }
        }
        
        [JsonProperty("FileFormat", Required = Required.DisallowNull, NullValueHandling = NullValueHandling.Ignore)]
        public string FileFormat {
            get {
                return _fileFormat;
            }
            set {
                if (_fileFormat != value) {
                    _fileFormat = value;
                    RaisePropertyChanged("FileFormat");
                }
            }
        }
        
        [JsonProperty("Latitude", Required = Required.DisallowNull, NullValueHandling = NullValueHandling.Ignore)]
        public double? Latitude {
            get {
                return _latitude;
            }
            set {
                if (_latitude != value) {
                    _latitude = value;
                    RaisePropertyChanged("Latitude");
                }
            }
        }
        
        [JsonProperty("Longitude", Required = Required.DisallowNull, NullValueHandling = NullValueHandling.Ignore)]
        public double? Longitude {
            get {
                return _longitude;
            }
            set {
                if (_longitude != value) {
                    _longitude = value;
                    RaisePropertyChanged("Longitude");
                }
            }
        }
        
        [JsonProperty("VAccuracy", Required = Required.DisallowNull, NullValueHandling = NullValueHandling.Ignore)]
        public string VAccuracy {
            get {
                return _vAccuracy;
            }
            set {
                if (_vAccuracy != value) {
                    _vAccuracy = value;
                    RaisePropertyChanged("VAccuracy");
                }
            }
        }
        
        [JsonProperty("VProvider", Required = Required.DisallowNull, NullValueHandling = NullValueHandling.Ignore)]
        public string VProvider {
            get {
                return _vProvider;
            }
            set {
                if (_vProvider != value) {
                    _vProvider = value;
                    RaisePropertyChanged("VProvider");
                }
            }
        }
        
        public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged;
        
        public string ToJson() {
            return JsonConvert.SerializeObject(this);
        }
        
        public static SendDigitalizeDocumentRequest FromJson(string data) {
            return JsonConvert.DeserializeObject<SendDigitalizeDocumentRequest>(data);
        }
        
        protected virtual void RaisePropertyChanged([global::System.Runtime.CompilerServices.CallerMemberName()] string propertyName = null) {
            var handler = PropertyChanged;
            if (handler != null) {
                handler(this, new System.ComponentModel.PropertyChangedEventArgs(propertyName));
            }
        }
    }
    
    /// <summary>
    /// This is a strongly typed Request class that is primarily used for communication with SendMergePDF
    /// </summary>
    [JsonObject(MemberSerialization.OptIn)]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("NJsonSchema", "6.6.6192.39835")]
    public class SendMergePDFRequest : System.ComponentModel.INotifyPropertyChanged {
        private string _docType;
        private double? _latitude;
        private double? _longitude;
        private string _moveId;
        private string _source;
        private string _vAccuracy;
        private string _vProvider;
        
        [JsonProperty("DocType", Required = Required.DisallowNull, NullValueHandling = NullValueHandling.Ignore)]
        public string DocType {
            get {
                return _docType;
            }
            set {
                if (_docType != value) {
                    _docType = value;
                    RaisePropertyChanged("DocType");
                }
            }
        }
        
        [JsonProperty("MoveId", Required = Required.DisallowNull, NullValueHandling = NullValueHandling.Ignore)]
        public string MoveId {
            get {
                return _moveId;
            }
            set {
                if (_moveId != value) {
                    _moveId = value;
                    RaisePropertyChanged("MoveId");
                }
            }
        }
        
        [JsonProperty("Source", Required = Required.DisallowNull, NullValueHandling = NullValueHandling.Ignore)]
        public string Source {
            get {
                return _source;
            }
            set {
                if (_source != value) {
                    _source = value;
                    RaisePropertyChanged("Source");
                }
            }
        }
        
        [JsonProperty("Latitude", Required = Required.DisallowNull, NullValueHandling = NullValueHandling.Ignore)]
        public double? Latitude {
            get {
                return _latitude;
            }
            set {
                if (_latitude != value) {
                    _latitude = value;
                    RaisePropertyChanged("Latitude");
                }
            }
        }
        
        [JsonProperty("Longitude", Required = Required.DisallowNull, NullValueHandling = NullValueHandling.Ignore)]
        public double? Longitude {
            get {
                return _longitude;
            }
            set {
                if (_longitude != value) {
                    _longitude = value;
                    RaisePropertyChanged("Longitude");
                }
            }
        }
        
        [JsonProperty("VAccuracy", Required = Required.DisallowNull, NullValueHandling = NullValueHandling.Ignore)]
        public string VAccuracy {
            get {
                return _vAccuracy;
            }
            set {
                if (_vAccuracy != value) {
                    _vAccuracy = value;
                    RaisePropertyChanged("VAccuracy");
                }
            }
        }
        
        [JsonProperty("VProvider", Required = Required.DisallowNull, NullValueHandling = NullValueHandling.Ignore)]
        public string VProvider {
            get {
                return _vProvider;
            }
            set {
                if (_vProvider != value) {
                    _vProvider = value;
                    RaisePropertyChanged("VProvider");
                }
            }
        }
        
        public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged;
        
        public string ToJson() {
            return JsonConvert.SerializeObject(this);
        }
        
        public static SendMergePDFRequest FromJson(string data) {
            return JsonConvert.DeserializeObject<SendMergePDFRequest>(data);
        }
        
        protected virtual void RaisePropertyChanged([global::System.Runtime.CompilerServices.CallerMemberName()] string propertyName = null) {
            var handler = PropertyChanged;
            if (handler != null) {
                handler(this, new System.ComponentModel.PropertyChangedEventArgs(propertyName));
            }
        }
    }
    
    /// <summary>
    /// This is a strongly typed Request class that is primarily used for communication with SendRailBilling
    /// </summary>
    [JsonObject(MemberSerialization.OptIn)]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("NJsonSchema", "6.6.6192.39835")]
    public class SendRailBillingRequest : System.ComponentModel.INotifyPropertyChanged {
        private BRIRALIX.Drayage.TallaVio.Mobile.Entity.BEAdditionalInformation _beAdditionalInformation;
        private double? _latitude;
        private double? _longitude;
        private string _pDate;
        private string _timezone;
        private string _vAccuracy;
        private string _vProvider;
        
        [JsonProperty("BeAdditionalInformation", Required = Required.DisallowNull, NullValueHandling = NullValueHandling.Ignore)]
        public BRIRALIX.Drayage.TallaVio.Mobile.Entity.BEAdditionalInformation BeAdditionalInformation {
            get {
                return _beAdditionalInformation;
            }
            set {
                if (_beAdditionalInformation != value) {
                    _beAdditionalInformation = value;
                    RaisePropertyChanged("BeAdditionalInformation");
                }
            }
        }
        
        [JsonProperty("Latitude", Required = Required.DisallowNull, NullValueHandling = NullValueHandling.Ignore)]
        public double? Latitude {
            get {
                return _latitude;
            }
            set {
                if (_latitude != value) {
                    _latitude = value;
                    RaisePropertyChanged("Latitude");
                }
            }
        }
        
        [JsonProperty("Longitude", Required = Required.DisallowNull, NullValueHandling = NullValueHandling.Ignore)]
        public double? Longitude {
            get {
                return _longitude;
            }
            set {
                if (_longitude != value) {
                    _longitude = value;
                    RaisePropertyChanged("Longitude");
                }
            }
        }
        
        [JsonProperty("PDate", Required = Required.DisallowNull, NullValueHandling = NullValueHandling.Ignore)]
        public string PDate {
            get {
                return _pDate;
            }
            set {
                if (_pDate != value) {
                    _pDate = value;
                    RaisePropertyChanged("PDate");
                }
            }
        }
        
        [JsonProperty("Timezone", Required = Required.DisallowNull, NullValueHandling = NullValueHandling.Ignore)]
        public string Timezone {
            get {
                return _timezone;
            }
            set {
                if (_timezone != value) {
                    _timezone = value;
                    RaisePropertyChanged("Timezone");
                }
            }
        }
        
        [JsonProperty("VAccuracy", Required = Required.DisallowNull, NullValueHandling = NullValueHandling.Ignore)]
        public string VAccuracy {
            get {
                return _vAccuracy;
            }
            set {
                if (_vAccuracy != value) {
                    _vAccuracy = value;
                    RaisePropertyChanged("VAccuracy");
                }
            }
        }
        
        [JsonProperty("VProvider", Required = Required.DisallowNull, NullValueHandling = NullValueHandling.Ignore)]
        public string VProvider {
            get {
                return _vProvider;
            }
            set {
                if (_vProvider != value) {
                    _vProvider = value;
                    RaisePropertyChanged("VProvider");
                }
            }
        }
        
        public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged;
        
        public string ToJson() {
            return JsonConvert.SerializeObject(this);
        }
        
        public static SendRailBillingRequest FromJson(string data) {
            return JsonConvert.DeserializeObject<SendRailBillingRequest>(data);
        }
        
        protected virtual void RaisePropertyChanged([global::System.Runtime.CompilerServices.CallerMemberName()] string propertyName = null) {
            var handler = PropertyChanged;
            if (handler != null) {
                handler(this, new System.ComponentModel.PropertyChangedEventArgs(propertyName));
            }
        }
    }
}
