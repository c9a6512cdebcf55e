namespace BRIRALIX.Drayage.TallaVio.Mobile.Infrastructure.WebServices.REST
{
    using System = global::System;
    using Newtonsoft.Json;
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("NJsonSchema", "6.6.6192.39835")]
    [JsonObject(MemberSerialization.OptIn)]
    public class VerifyDriverAuthenticationRequest : System.ComponentModel.INotifyPropertyChanged
    {
        private string _imei;
        private string _dateTime;
        private string _timeZone;
        private double? _latitude;
        private double? _longitude;
        private string _version;
        private string _vAccuracy;
        private string _vProvider;
        private string _deviceOs;

        [JsonProperty("Imei", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public string Imei
        {
            get
            {
                return _imei;
            }
            set
            {
                var currentValue = _imei;
                var newValue = value;
                
                if (currentValue != newValue)
                {
                    _imei = value;
                    RaisePropertyChanged("Imei");
                }
            }
        }
        
        [JsonProperty("DateTime", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public string DateTime
        {
            get
            {
                return _dateTime;
            }
            set
            {
                var currentValue = _dateTime;
                var newValue = value;
                
                if (currentValue != newValue)
                {
                    _dateTime = value;
                    RaisePropertyChanged("DateTime");
                }
            }
        }

        [JsonProperty("TimeZone", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public string TimeZone
        {
            get
            {
                return _timeZone;
            }
            set
            {
                var currentValue = _timeZone;
                var newValue = value;
                
                if (currentValue != newValue)
                {
                    _timeZone = value;
                    RaisePropertyChanged("TimeZone");
                }
            }
        }

        [JsonProperty("Latitude", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public double? Latitude
        {
            get
            {
                return _latitude;
            }
            set
            {
                var currentValue = _latitude;
                var newValue = value;
                
                if (currentValue != newValue)
                {
                    _latitude = value;
                    RaisePropertyChanged("Latitude");
                }
            }
        }
        
        [JsonProperty("Longitude", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public double? Longitude
        {
            get
            {
                return _longitude;
            }
            set
            {
                var currentValue = _longitude;
                var newValue = value;
                
                if (currentValue != newValue)
                {
                    _longitude = value;
                    RaisePropertyChanged("Longitude");
                }
            }
        }
        
        [JsonProperty("Version", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public string Version
        {
            get
            {
                return _version;
            }
            set
            {
                var currentValue = _version;
                var newValue = value;
                
                if (currentValue != newValue)
                {
                    _version = value;
                    RaisePropertyChanged("Version");
                }
            }
        }
        
        [JsonProperty("VAccuracy", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public string VAccuracy
        {
            get
            {
                return _vAccuracy;
            }
            set
            {
                var currentValue = _vAccuracy;
                var newValue = value;
                
                if (currentValue != newValue)
                {
                    _vAccuracy = value;
                    RaisePropertyChanged("VAccuracy");
                }
            }
        }
        
        [JsonProperty("VProvider", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public string VProvider
        {
            get
            {
                return _vProvider;
            }
            set
            {
                var currentValue = _vProvider;
                var newValue = value;
                
                if (currentValue != newValue)
                {
                    _vProvider = value;
                    RaisePropertyChanged("VProvider");
                }
            }
        }
        
        [JsonProperty("DeviceOs", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public string DeviceOs
        {
            get
            {
                return _deviceOs;
            }
            set
            {
                var currentValue = _deviceOs;
                var newValue = value;
                
                if (currentValue != newValue)
                {
                    _deviceOs = value;
                    RaisePropertyChanged("DeviceOs");
                }
            }
        }

        public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged;
        
        public string ToJson()
        {
            return Newtonsoft.Json.JsonConvert.SerializeObject(this);
        }
        
        public static VerifyDriverAuthenticationRequest FromJson(string data)
        {
            return Newtonsoft.Json.JsonConvert.DeserializeObject<VerifyDriverAuthenticationRequest>(data);
        }
        
        protected virtual void RaisePropertyChanged([System.Runtime.CompilerServices.CallerMemberName] string propertyName = null)
        {
            var handler = PropertyChanged;
            if (handler != null)
                handler(this, new System.ComponentModel.PropertyChangedEventArgs(propertyName));
        }
    
    }
}
