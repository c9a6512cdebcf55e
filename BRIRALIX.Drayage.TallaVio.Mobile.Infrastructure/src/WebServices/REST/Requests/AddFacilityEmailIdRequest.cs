/*
 * Holds a request body that pairs a facility code and name with an array of email strings, and
 * converts it to and from JSON with Json.NET. Each property setter stores the new value and raises
 * PropertyChanged only when the value differs, so data bindings see only real changes. ToJson and
 * FromJson convert the whole object in one call.
 */
using System.ComponentModel;
using System.Runtime.CompilerServices;
using Newtonsoft.Json;

namespace BRIRALIX.Drayage.TallaVio.Mobile.Infrastructure.WebServices.REST.Requests
{
    public class AddFacilityEmailIdRequest : INotifyPropertyChanged
    {
        private string _facilityCode;
        private string _facilityName;
        /// <summary>
        /// The setter compares arrays by reference. Assigning a new array with the same entries
        /// still raises Emails, while editing entries in place raises nothing. A null array is left
        /// out of the JSON entirely.
        /// </summary>
        private string[] _emailIds;

        [JsonPropertyAttribute("FacilityCode", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public string FacilityCode
        {
            get { return _facilityCode; }
            set
            {
                if (_facilityCode != value)
                {
                    _facilityCode = value;
                    RaisePropertyChanged("FacilityCode");
                }
            }
        }

        [JsonPropertyAttribute("FacilityName", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public string FacilityName
        {
            get { return _facilityName; }
            set
            {
                if (_facilityName != value)
                {
                    _facilityName = value;
                    RaisePropertyChanged("FacilityName");
                }
            }
        }

        [JsonPropertyAttribute("Emails", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public string[] Emails
        {
            get { return _emailIds; }
            set
            {
                if (_emailIds != value)
                {
                    _emailIds = value;
                    RaisePropertyChanged("Emails");
                }
            }
        }
        public event PropertyChangedEventHandler PropertyChanged;

        public string ToJson()
        {
            return JsonConvert.SerializeObject(this);
        }

        public static AddFacilityEmailIdRequest FromJson(string data)
        {
            return JsonConvert.DeserializeObject<AddFacilityEmailIdRequest>(data);
        }

        /// <summary>
        /// Copies the handler into a local first, so a subscriber that detaches between the null
        /// check and the call cannot cause a null invocation. The setters pass names explicitly, so
        /// the CallerMemberName default applies only when a caller omits the argument.
        /// </summary>
        protected virtual void RaisePropertyChanged([CallerMemberName] string propertyName = null)
        {
            var handler = PropertyChanged;
            if (handler != null)
                handler(this, new PropertyChangedEventArgs(propertyName));
        }
    }
}
