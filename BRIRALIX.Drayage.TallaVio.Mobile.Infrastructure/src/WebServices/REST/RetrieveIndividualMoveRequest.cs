using System.ComponentModel;
using Newtonsoft.Json;
using System.ServiceModel;

namespace BRIRALIX.Drayage.TallaVio.Mobile.Infrastructure.WebServices.REST
{
    [JsonObject(MemberSerialization.OptIn)]
    [System.CodeDom.Compiler.GeneratedCode("NJsonSchema", "6.6.6192.39835")]
    public class RetrieveIndividualMoveRequest : INotifyPropertyChanged
    {
        private string _externalMoveId;
        private double? _latitude;
        private double? _longitude;
        private string _pDate;
        private string _timezone;
        private string _vAccuracy;
        private string _vProvider;
        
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
        
        [JsonProperty("PDate", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public string PDate
        {
            get { return _pDate; }
            set 
            {
                if (_pDate != value)
                {
                    _pDate = value;
                    RaisePropertyChanged("PDate");
                }
            }
        }
        
        [JsonProperty("Timezone", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public string Timezone
        {
            get { return _timezone; }
            set 
            {
                if (_timezone != value)
                {
                    _timezone = value;
                    RaisePropertyChanged("Timezone");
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
        
        [JsonProperty("ExternalMoveId", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public string ExternalMoveId
        {
            get { return _externalMoveId; }
            set 
            {
                if (_externalMoveId != value)
                {
                    _externalMoveId = value;
                    RaisePropertyChanged("ExternalMoveId");
                }
            }
        }

        public string ToJson()
        {
            return Newtonsoft.Json.JsonConvert.SerializeObject(this);
        }


        public static RetrieveIndividualMoveRequest FromJson(string data)
        {
            return Newtonsoft.Json.JsonConvert.DeserializeObject<RetrieveIndividualMoveRequest>(data);
        }
        public event PropertyChangedEventHandler PropertyChanged;

        protected virtual void RaisePropertyChanged([System.Runtime.CompilerServices.CallerMemberName] string propertyName = null)
        {
            var handler = PropertyChanged;
            if (handler != null) handler.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }
    }

}
