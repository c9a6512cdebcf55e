namespace BRIRALIX.Drayage.TallaVio.Mobile.Infrastructure.WebServices.REST
{
    using System = global::System;
    using Newtonsoft.Json;
    
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("NJsonSchema", "6.6.6192.39835")]
    [JsonObject(MemberSerialization.OptIn)]
    public class SetRouteRequest : System.ComponentModel.INotifyPropertyChanged
    {
        private double? _latitude;
        private double? _longitude;
        private string _proNumber;
        private string _pDate;
        private string _routeId;
        private string _timezone;
        private string _vAccuracy;
        private string _vProvider;
        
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

        [JsonProperty("ProNumber", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public string ProNumber
        {
            get
            {
                return _proNumber;
            }
            set
            {
                var currentValue = _proNumber;
                var newValue = value;
                
                if (currentValue != newValue)
                {
                    _proNumber = value;
                    RaisePropertyChanged("ProNumber");
                }
            }
        }

        [JsonProperty("RouteId", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public string RouteId
        {
            get
            {
                return _routeId;
            }
            set
            {
                var currentValue = _routeId;
                var newValue = value;
                
                if (currentValue != newValue)
                {
                    _routeId = value;
                    RaisePropertyChanged("RouteId");
                }
            }
        }

        [JsonProperty("PDate", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public string PDate
        {
            get
            {
                return _pDate;
            }
            set
            {
                var currentValue = _pDate;
                var newValue = value;
                
                if (currentValue != newValue)
                {
                    _pDate = value;
                    RaisePropertyChanged("PDate");
                }
            }
        }
        
        [JsonProperty("Timezone", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public string Timezone
        {
            get
            {
                return _timezone;
            }
            set
            {
                var currentValue = _timezone;
                var newValue = value;
                
                if (currentValue != newValue)
                {
                    _timezone = value;
                    RaisePropertyChanged("Timezone");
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

        public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged;
        
        public string ToJson()
        {
            return Newtonsoft.Json.JsonConvert.SerializeObject(this);
        }
        
        public static SetRouteRequest FromJson(string data)
        {
            return Newtonsoft.Json.JsonConvert.DeserializeObject<SetRouteRequest>(data);
        }
        
        protected virtual void RaisePropertyChanged([System.Runtime.CompilerServices.CallerMemberName] string propertyName = null)
        {
            var handler = PropertyChanged;
            if (handler != null)
                handler(this, new System.ComponentModel.PropertyChangedEventArgs(propertyName));
        }
    
    }
}
