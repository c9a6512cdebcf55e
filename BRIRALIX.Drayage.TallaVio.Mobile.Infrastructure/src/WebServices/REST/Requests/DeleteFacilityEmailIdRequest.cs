/*
 * Wraps an array of integer facility email ids as a JSON request body, with change notification on
 * its one property and conversion to and from JSON through ToJson and FromJson.
 */
using System.ComponentModel;
using System.Runtime.CompilerServices;
using Newtonsoft.Json;

namespace BRIRALIX.Drayage.TallaVio.Mobile.Infrastructure.WebServices.REST.Requests
{
    public class DeleteFacilityEmailIdRequest : INotifyPropertyChanged
    {
        /// <summary>
        /// An empty array is serialized as "FacilityEmailIdList":[], while null drops the key. The
        /// setter compares references, so editing elements in place raises no PropertyChanged.
        /// </summary>
        private int[] _facilityEmailIds;

        [JsonPropertyAttribute("FacilityEmailIdList", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public int[] FacilityEmailIdList
        {
            get { return _facilityEmailIds; }
            set
            {
                if (_facilityEmailIds != value)
                {
                    _facilityEmailIds = value;
                    RaisePropertyChanged("FacilityEmailIdList");
                }
            }
        }

        public event PropertyChangedEventHandler PropertyChanged;

        public string ToJson()
        {
            return JsonConvert.SerializeObject(this);
        }

        public static DeleteFacilityEmailIdRequest FromJson(string data)
        {
            return JsonConvert.DeserializeObject<DeleteFacilityEmailIdRequest>(data);
        }

        protected virtual void RaisePropertyChanged([CallerMemberName] string propertyName = null)
        {
            var handler = PropertyChanged;
            if (handler != null)
                handler(this, new PropertyChangedEventArgs(propertyName));
        }
    }
}
