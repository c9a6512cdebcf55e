using System.ComponentModel;
using Newtonsoft.Json;
using System.ServiceModel;

namespace BRIRALIX.Drayage.TallaVio.Mobile.Infrastructure.WebServices.REST
{
    [JsonObject(MemberSerialization.OptIn)]
    [System.CodeDom.Compiler.GeneratedCode("NJsonSchema", "6.6.6192.39835")]
    public class IndexDocumentRequest : INotifyPropertyChanged
    {
        private string _contract;
        private string _documentKey;
        private string _documentType;
        
        [JsonProperty("Contract", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public string Contract
        {
            get { return _contract; }
            set 
            {
                if (_contract != value)
                {
                    _contract = value;
                    RaisePropertyChanged("Contract");
                }
            }
        }
        
        [JsonProperty("DocumentType", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public string DocumentType
        {
            get { return _documentType; }
            set 
            {
                if (_documentType != value)
                {
                    _documentType = value;
                    RaisePropertyChanged("DocumentType");
                }
            }
        }
        
        [JsonProperty("DocumentKey", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public string DocumentKey
        {
            get { return _documentKey; }
            set 
            {
                if (_documentKey != value)
                {
                    _documentKey = value;
                    RaisePropertyChanged("DocumentKey");
                }
            }
        }

        public string ToJson() 
        {
            return Newtonsoft.Json.JsonConvert.SerializeObject(this);
        }


        public static IndexDocumentRequest FromJson(string data) 
        {
            return Newtonsoft.Json.JsonConvert.DeserializeObject<IndexDocumentRequest>(data);
        }
        public event PropertyChangedEventHandler PropertyChanged;

        protected virtual void RaisePropertyChanged([System.Runtime.CompilerServices.CallerMemberName] string propertyName = null)
        {
            var handler = PropertyChanged;
            if (handler != null) handler.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }
    }

}
