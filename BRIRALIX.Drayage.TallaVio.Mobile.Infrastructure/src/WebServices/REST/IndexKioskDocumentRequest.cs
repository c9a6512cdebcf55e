using System.ComponentModel;
using Newtonsoft.Json;
using System.ServiceModel;

namespace BRIRALIX.Drayage.TallaVio.Mobile.Infrastructure.WebServices.REST
{
    [JsonObject(MemberSerialization.OptIn)]
    [System.CodeDom.Compiler.GeneratedCode("NJsonSchema", "6.6.6192.39835")]
    public class IndexKioskDocumentRequest : INotifyPropertyChanged
    {
        private string _contentKey;
        private string _documentType;
        private string _externalMoveId;

        [JsonProperty("ContentKey", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public string ContentKey
        {
            get { return _contentKey; }
            set
            {
                if (_contentKey != value)
                {
                    _contentKey = value;
                    RaisePropertyChanged("ContentKey");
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

        public string ToJson()
        {
            return Newtonsoft.Json.JsonConvert.SerializeObject(this);
        }


        public static IndexKioskDocumentRequest FromJson(string data)
        {
            return Newtonsoft.Json.JsonConvert.DeserializeObject<IndexKioskDocumentRequest>(data);
        }
        public event PropertyChangedEventHandler PropertyChanged;

        protected virtual void RaisePropertyChanged([System.Runtime.CompilerServices.CallerMemberName] string propertyName = null)
        {
            var handler = PropertyChanged;
            if (handler != null) handler.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }
    }

}
