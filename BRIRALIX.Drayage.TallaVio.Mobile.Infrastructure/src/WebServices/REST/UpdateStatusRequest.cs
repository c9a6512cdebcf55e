namespace BRIRALIX.Drayage.TallaVio.Mobile.Infrastructure.WebServices.REST
{
    using System = global::System;
    using Newtonsoft.Json;

    [System.CodeDom.Compiler.GeneratedCodeAttribute("NJsonSchema", "6.6.6192.39835")]
    [JsonObject(MemberSerialization.OptIn)]
    public class UpdateStatusRequest : System.ComponentModel.INotifyPropertyChanged
    {
        private Entity.BEOrder _order;
        private double? _latitude;
        private double? _longitude;
        private string _vAccuracy;
        private string _vProvider;

        [JsonProperty("Order", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public Entity.BEOrder Order
        {
            get
            {
                return _order;
            }
            set
            {
                var currentValue = _order;
                var newValue = value;
                
                if (currentValue != newValue)
                {
                    _order = value;
                    RaisePropertyChanged("Order");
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
        
        public static UpdateStatusRequest FromJson(string data)
        {
            return Newtonsoft.Json.JsonConvert.DeserializeObject<UpdateStatusRequest>(data);
        }
        
        protected virtual void RaisePropertyChanged([System.Runtime.CompilerServices.CallerMemberName] string propertyName = null)
        {
            var handler = PropertyChanged;
            if (handler != null)
                handler(this, new System.ComponentModel.PropertyChangedEventArgs(propertyName));
        }
    
    }
}
