namespace BRIRALIX.Drayage.TallaVio.Mobile.Infrastructure.WebServices.REST
{
    using System = global::System;
    using Newtonsoft.Json;
    
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("NJsonSchema", "6.6.6192.39835")]
    [JsonObject(MemberSerialization.OptIn)]
    public class StopMoveRequest : System.ComponentModel.INotifyPropertyChanged
    {
        private int? _moveId;
        private string _fecha;
        private double? _latitude;
        private double? _longitude;
        private string _externalMoveId;
        private string _timezone;
        private string _vAccuracy;
        private string _vProvider;
        
        [JsonProperty("ExternalMoveId", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public string ExternalMoveId
        {
            get
            {
                return _externalMoveId;
            }
            set
            {
                var currentValue = _externalMoveId;
                var newValue = value;
                
                if (currentValue != newValue)
                {
                    _externalMoveId = value;
                    RaisePropertyChanged("ExternalMoveId");
                }
            }
        }
        
        [JsonProperty("MoveId", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public int? MoveId
        {
            get
            {
                return _moveId;
            }
            set
            {
                var currentValue = _moveId;
                var newValue = value;
                
                if (currentValue != newValue)
                {
                    _moveId = value;
                    RaisePropertyChanged("MoveId");
                }
            }
        }
        
        [JsonProperty("Fecha", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public string Fecha
        {
            get
            {
                return _fecha;
            }
            set
            {
                var currentValue = _fecha;
                var newValue = value;
                
                if (currentValue != newValue)
                {
                    _fecha = value;
                    RaisePropertyChanged("Fecha");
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
        
        public static StopMoveRequest FromJson(string data)
        {
            return Newtonsoft.Json.JsonConvert.DeserializeObject<StopMoveRequest>(data);
        }
        
        protected virtual void RaisePropertyChanged([System.Runtime.CompilerServices.CallerMemberName] string propertyName = null)
        {
            var handler = PropertyChanged;
            if (handler != null)
                handler(this, new System.ComponentModel.PropertyChangedEventArgs(propertyName));
        }
    
    }
}
