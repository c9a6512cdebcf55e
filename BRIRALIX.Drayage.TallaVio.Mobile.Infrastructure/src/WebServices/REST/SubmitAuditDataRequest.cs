namespace BRIRALIX.Drayage.TallaVio.Mobile.Infrastructure.WebServices.REST
{
    using System = global::System;
    using Newtonsoft.Json;

    [System.CodeDom.Compiler.GeneratedCodeAttribute("NJsonSchema", "6.6.6192.39835")]
    [JsonObject(MemberSerialization.OptIn)]
    public class SubmitAuditDataRequest : System.ComponentModel.INotifyPropertyChanged
    {
        private int? _action;
        private string _contentKey;
        private string _documentType;
        private string _externalMoveId;
        private string _mimeType;
        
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
        
        [JsonProperty("DocumentType", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public string DocumentType
        {
            get
            {
                return _documentType;
            }
            set
            {
                var currentValue = _documentType;
                var newValue = value;
                
                if (currentValue != newValue)
                {
                    _documentType = value;
                    RaisePropertyChanged("DocumentType");
                }
            }
        }
        
        [JsonProperty("ContentKey", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public string ContentKey
        {
            get
            {
                return _contentKey;
            }
            set
            {
                var currentValue = _contentKey;
                var newValue = value;
                
                if (currentValue != newValue)
                {
                    _contentKey = value;
                    RaisePropertyChanged("ContentKey");
                }
            }
        }

        [JsonProperty("MimeType", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public string MimeType
        {
            get
            {
                return _mimeType;
            }
            set
            {
                var currentValue = _mimeType;
                var newValue = value;
                
                if (currentValue != newValue)
                {
                    _mimeType = value;
                    RaisePropertyChanged("MimeType");
                }
            }
        }

        [JsonProperty("Action", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public int? Action
        {
            get
            {
                return _action;
            }
            set
            {
                var currentValue = _action;
                var newValue = value;
                
                if (currentValue != newValue)
                {
                    _action = value;
                    RaisePropertyChanged("Action");
                }
            }
        }

        public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged;
        
        public string ToJson()
        {
            return Newtonsoft.Json.JsonConvert.SerializeObject(this);
        }
        
        public static SubmitAuditDataRequest FromJson(string data)
        {
            return Newtonsoft.Json.JsonConvert.DeserializeObject<SubmitAuditDataRequest>(data);
        }
        
        protected virtual void RaisePropertyChanged([System.Runtime.CompilerServices.CallerMemberName] string propertyName = null)
        {
            var handler = PropertyChanged;
            if (handler != null)
                handler(this, new System.ComponentModel.PropertyChangedEventArgs(propertyName));
        }
    
    }
}
