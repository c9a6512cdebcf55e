/*
 * Wraps an EmptyContainerRequest together with a location fix, a date string, a time zone and
 * accuracy and provider strings into one JSON body. The inner request is written as a nested
 * object under the key BEEmptyContainer. The inner request must be assigned before ToJson for it
 * to appear, and FromJson reverses the process by creating both objects. Each setter raises
 * PropertyChanged only on a change, and changes made inside the inner request are not passed on as
 * events from this object.
 */
using System.CodeDom.Compiler;
using System.ComponentModel;
using System.Runtime.CompilerServices;
using Newtonsoft.Json;

namespace BRIRALIX.Drayage.TallaVio.Mobile.Infrastructure.WebServices.REST.Requests
{
    public class SendEmptyContainer : INotifyPropertyChanged
    {
        /// <summary>
        /// Held by reference, so edits made to the inner object after it is assigned show up in the
        /// next ToJson output without raising any event on this object.
        /// </summary>
        private EmptyContainerRequest _emptyContainerRequest;
        private double? _latitude;
        private double? _longitude;
        private string _pDate;
        private string _timezone;
        private string _vAccuracy;
        private string _vProvider;

        /// <summary>
        /// EmptyContainerRequest defines no equality, so the setter compares references, and
        /// assigning a different instance with identical values still raises. The notification uses
        /// the C# name BeEmptyContainerRequest, not the JSON key BEEmptyContainer, so bindings must
        /// listen for the C# name.
        /// </summary>
        [JsonPropertyAttribute("BEEmptyContainer", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public EmptyContainerRequest BeEmptyContainerRequest
        {
            get { return _emptyContainerRequest; }
            set
            {
                if (_emptyContainerRequest != value)
                {
                    _emptyContainerRequest = value;
                    RaisePropertyChanged("BeEmptyContainerRequest");
                }
            }
        }

        /// <summary>
        /// Nullable so that a missing fix is left out of the JSON rather than sent as 0.0. For
        /// example, Latitude null and Longitude 12.5 produce only "Longitude":12.5.
        /// </summary>
        [JsonPropertyAttribute("Latitude", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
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

        [JsonPropertyAttribute("Longitude", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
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

        /// <summary>
        /// The date is taken and sent as a preformatted string. No parsing or time zone conversion
        /// happens here, so PDate and Timezone are sent exactly as they were set.
        /// </summary>
        [JsonPropertyAttribute("PDate", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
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

        [JsonPropertyAttribute("Timezone", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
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

        [JsonPropertyAttribute("VAccuracy", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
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

        [JsonPropertyAttribute("VProvider", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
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

        public event PropertyChangedEventHandler PropertyChanged;

        public string ToJson()
        {
            return JsonConvert.SerializeObject(this);
        }

        public static SendEmptyContainer FromJson(string data)
        {
            return JsonConvert.DeserializeObject<SendEmptyContainer>(data);
        }

        /// <summary>
        /// Reads the handler into a local so that an unsubscribe between the check and the call
        /// cannot cause a null call. The CallerMemberName default applies only when a caller omits
        /// the name.
        /// </summary>
        protected virtual void RaisePropertyChanged([CallerMemberName] string propertyName = null)
        {
            var handler = PropertyChanged;
            if (handler != null)
                handler(this, new PropertyChangedEventArgs(propertyName));
        }
    }
}
