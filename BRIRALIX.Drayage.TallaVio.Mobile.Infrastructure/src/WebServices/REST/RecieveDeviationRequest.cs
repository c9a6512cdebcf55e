using System;
using System.ComponentModel;
using Newtonsoft.Json;
using System.ServiceModel;

namespace BRIRALIX.Drayage.TallaVio.Mobile.Infrastructure.WebServices.REST
{
    [JsonObject(MemberSerialization.OptIn)]
    [System.CodeDom.Compiler.GeneratedCode("NJsonSchema", "6.6.6192.39835")]
    public class RecieveDeviationRequest : INotifyPropertyChanged
    {
        private double? _latitude;
        private double? _longitude;
        private string _pFechaActual;
        private string _proNumber;
        private string _routeId;
        private string _timeZone;
        private string _vAccuracy;
        private string _vProvider;
        private int? _vSendEmail;
        
        [JsonProperty("Latitude", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public double? Latitude
        {
            get { return _latitude; }
            set 
            {
                if (_latitude != value)
                {
                    _latitude = value;
                    RaisePropertyChanged("Latitude");
                }
            }
        }
        
        [JsonProperty("Longitude", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public double? Longitude
        {
            get { return _longitude; }
            set 
            {
                if (_longitude != value)
                {
                    _longitude = value;
                    RaisePropertyChanged("Longitude");
                }
            }
        }
        
        [JsonProperty("ProNumber", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public string ProNumber
        {
            get { return _proNumber; }
            set 
            {
                if (_proNumber != value)
                {
                    _proNumber = value;
                    RaisePropertyChanged("ProNumber");
                }
            }
        }
        
        [JsonProperty("RouteId", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public string RouteId
        {
            get { return _routeId; }
            set 
            {
                if (_routeId != value)
                {
                    _routeId = value;
                    RaisePropertyChanged("RouteId");
                }
            }
        }
        
        [JsonProperty("PFechaActual", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public string PFechaActual
        {
            get { return _pFechaActual; }
            set 
            {
                if (_pFechaActual != value)
                {
                    _pFechaActual = value;
                    RaisePropertyChanged("PFechaActual");
                }
            }
        }
        
        [JsonProperty("TimeZone", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public string TimeZone
        {
            get { return _timeZone; }
            set 
            {
                if (_timeZone != value)
                {
                    _timeZone = value;
                    RaisePropertyChanged("TimeZone");
                }
            }
        }
        
        [JsonProperty("VAccuracy", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public string VAccuracy
        {
            get { return _vAccuracy; }
            set 
            {
                if (_vAccuracy != value)
                {
                    _vAccuracy = value;
                    RaisePropertyChanged("VAccuracy");
                }
            }
        }
        
        [JsonProperty("VProvider", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public string VProvider
        {
            get { return _vProvider; }
            set 
            {
                if (_vProvider != value)
                {
                    _vProvider = value;
                    RaisePropertyChanged("VProvider");
                }
            }
        }
        
        [JsonProperty("VSendEmail", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public int? VSendEmail
        {
            get { return _vSendEmail; }
            set 
            {
                if (_vSendEmail != value)
                {
                    _vSendEmail = value;
                    RaisePropertyChanged("VSendEmail");
                }
            }
        }

        public string ToJson()
        {
            return Newtonsoft.Json.JsonConvert.SerializeObject(this);
        }


        public static RecieveDeviationRequest FromJson(string data)
        {
            return Newtonsoft.Json.JsonConvert.DeserializeObject<RecieveDeviationRequest>(data);
        }
        public event PropertyChangedEventHandler PropertyChanged;

        protected virtual void RaisePropertyChanged([System.Runtime.CompilerServices.CallerMemberName] string propertyName = null)
        {
            var handler = PropertyChanged;
            if (handler != null) handler.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }
    }

}
