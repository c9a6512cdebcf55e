using System.ComponentModel;
using System.CodeDom.Compiler;
using System.Runtime.CompilerServices;
using Newtonsoft.Json;

namespace BRIRALIX.Drayage.TallaVio.Mobile.Infrastructure.WebServices.REST.Requests
{
    [JsonObject(MemberSerialization.OptIn)]
    [GeneratedCode("NJsonSchema", "6.6.6192.39835")]
    public class PushNotificationRequest : INotifyPropertyChanged
    {
        private string _token;
        private string _deviceToken;
        private string __mobileOs;

        [JsonPropertyAttribute("Token", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public string Token
        {
            get { return _token; }
            set
            {
                if (_token != value)
                {
                    _token = value;
                    RaisePropertyChanged("Token");
                }
            }
        }

        [JsonPropertyAttribute("DeviceToken", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public string DeviceToken
        {
            get { return _deviceToken; }
            set
            {
                if (_deviceToken != value)
                {
                    _deviceToken = value;
                    RaisePropertyChanged("DeviceToken");
                }
            }
        }

        [JsonPropertyAttribute("MobileOs", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public string MobileOs
        {
            get { return __mobileOs; }
            set
            {
                if (__mobileOs != value)
                {
                    __mobileOs = value;
                    RaisePropertyChanged("MobileOs");
                }
            }
        }

        public event PropertyChangedEventHandler PropertyChanged;

        public string ToJson()
        {
            return JsonConvert.SerializeObject(this);
        }

        public static PushNotificationRequest FromJson(string data)
        {
            return JsonConvert.DeserializeObject<PushNotificationRequest>(data);
        }

        protected virtual void RaisePropertyChanged([CallerMemberName] string propertyName = null)
        {
            var handler = PropertyChanged;
            if (handler != null)
                handler(this, new PropertyChangedEventArgs(propertyName));
        }
    }
}
