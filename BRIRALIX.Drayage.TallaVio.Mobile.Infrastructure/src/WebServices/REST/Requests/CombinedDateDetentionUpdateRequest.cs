using System;
using System.ComponentModel;
using System.Runtime.CompilerServices;
using Newtonsoft.Json;
using BRIRALIX.Drayage.TallaVio.Mobile.Entity;

namespace BRIRALIX.Drayage.TallaVio.Mobile.Infrastructure.WebServices.REST.Requests
{
    /// <summary>
    /// Combined date/detention update request body.
    /// </summary>
    public class CombinedDateDetentionUpdateRequest : INotifyPropertyChanged
    {
        /// <summary>
        /// Arrival, detention signature and departure travel as three nested objects in one body,
        /// and any of them left null is omitted from the JSON.
        /// </summary>
        private BEOrder _arriveUpdateDto;
        private CustomerDetentionESignatureRequest _detentionSignatureDto;
        private BEOrder _departUpdateDto;
        private double? _latitude;
        private double? _longitude;
        private string _vAccuracy;
        private string _vProvider;
        private string _dateTime;
        private string _timeZone;

        /// <summary>
        /// Gets or sets the ArriveUpdateDto data for the Depart request.
        /// </summary>
        /// <value>The ArriveUpdateDto data of the Depart request.</value>
        [JsonProperty(PropertyName = "ArriveUpdateDto", Required = Required.Default,
            NullValueHandling = NullValueHandling.Ignore)]
        public BEOrder ArriveUpdateDto
        {
            get { return _arriveUpdateDto; }
            set
            {
                // This compares by reference. Replacing the order with an equal-valued BEOrder
                // raises the event, while edits made inside the current order raise nothing on
                // this request.
                if (!Object.ReferenceEquals(_arriveUpdateDto, value))
                {
                    _arriveUpdateDto = value;
                    RaisePropertyChanged();
                }
            }
        }

        /// <summary>
        /// Gets or sets the DetentionSignatureDto data for the Depart request.
        /// </summary>
        /// <value>The DetentionSignatureDto data for the Depart request.</value>
        [JsonProperty(PropertyName = "DetentionSignatureDto", Required = Required.Default,
            NullValueHandling = NullValueHandling.Ignore)]
        public CustomerDetentionESignatureRequest DetentionSignatureDto
        {
            get { return _detentionSignatureDto; }
            set
            {
                // This compares by reference, so changes made inside the current signature object
                // do not raise PropertyChanged here.
                if (!Object.ReferenceEquals(_detentionSignatureDto, value))
                {
                    _detentionSignatureDto = value;
                    RaisePropertyChanged();
                }
            }
        }

        [JsonProperty(PropertyName = "DepartUpdateDto", Required = Required.Default,
            NullValueHandling = NullValueHandling.Ignore)]
        public BEOrder DepartUpdateDto
        {
            get { return _departUpdateDto; }
            set
            {
                if (!Object.ReferenceEquals(_departUpdateDto, value))
                {
                    _departUpdateDto = value;
                    RaisePropertyChanged();
                }
            }
        }


        /// <summary>
        /// Gets or sets the Latitude for the Depart request.
        /// </summary>
        /// <value>The Latitude of the Depart request.</value>
        [JsonProperty(PropertyName = "Latitude", Required = Required.Default,
            NullValueHandling = NullValueHandling.Ignore)]
        public double? Latitude
        {
            // A null coordinate is left out of the JSON rather than sent as 0.
            get { return _latitude; }
            set
            {
                // For nullable values, null to null counts as unchanged and null to a value as
                // changed. NaN never equals itself, so assigning NaN again raises the event every
                // time.
                if (_latitude != value)
                {
                    _latitude = value;
                    RaisePropertyChanged();
                }
            }
        }

        /// <summary>
        /// Gets or sets the Longitude for the Depart request.
        /// </summary>
        /// <value>The Longitude of the Depart request.</value>
        [JsonProperty(PropertyName = "Longitude", Required = Required.Default,
            NullValueHandling = NullValueHandling.Ignore)]
        public double? Longitude
        {
            get { return _longitude; }
            set
            {
                if (_longitude != value)
                {
                    _longitude = value;
                    RaisePropertyChanged();
                }
            }
        }

        /// <summary>
        /// Gets or sets the VAccuracy for the Depart request.
        /// </summary>
        /// <value>The VAccuracy of the Depart request.</value>
        [JsonProperty(PropertyName = "VAccuracy", Required = Required.Default,
            NullValueHandling = NullValueHandling.Ignore)]
        public string VAccuracy
        {
            // Accuracy and provider are strings and are sent exactly as given, with no numeric
            // conversion.
            get { return _vAccuracy; }
            set
            {
                if (_vAccuracy != value)
                {
                    _vAccuracy = value;
                    RaisePropertyChanged();
                }
            }
        }

        /// <summary>
        /// Gets or sets the VProvider for the Depart request.
        /// </summary>
        /// <value>The VProvider of the Depart request.</value>
        [JsonProperty(PropertyName = "VProvider", Required = Required.Default,
            NullValueHandling = NullValueHandling.Ignore)]
        public string VProvider
        {
            get { return _vProvider; }
            set
            {
                if (_vProvider != value)
                {
                    _vProvider = value;
                    RaisePropertyChanged();
                }
            }
        }

        /// <summary>
        /// Gets or sets the DateTime for the Depart request.
        /// </summary>
        /// <value>The DateTime of the Depart request.</value>
        [JsonProperty(PropertyName = "DateTime", Required = Required.Default,
            NullValueHandling = NullValueHandling.Ignore)]
        public string DateTime
        {
            // In expressions inside this class, DateTime names this string property, so members of
            // the system type need the System. prefix.
            get { return _dateTime; }
            set
            {
                if (_dateTime != value)
                {
                    _dateTime = value;
                    RaisePropertyChanged();
                }
            }
        }

        /// <summary>
        /// Gets or sets the TimeZone for the Depart request.
        /// </summary>
        /// <value>The TimeZone of the Depart request.</value>
        [JsonProperty(PropertyName = "TimeZone", Required = Required.Default,
            NullValueHandling = NullValueHandling.Ignore)]
        public string TimeZone
        {
            get { return _timeZone; }
            set
            {
                if (_timeZone != value)
                {
                    _timeZone = value;
                    RaisePropertyChanged();
                }
            }
        }

        /// <summary>
        /// The event is not serialized; only the properties below the JsonProperty attributes form
        /// the body.
        /// </summary>
        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// To the json.
        /// </summary>
        /// <returns>The json.</returns>
        public string ToJson()
        {
            // Only the non-null parts are written, so a body carrying just an arrival has no
            // detention or departure keys.
            return JsonConvert.SerializeObject(this);
        }

        /// <summary>
        /// Froms the json.
        /// </summary>
        /// <returns>The json.</returns>
        /// <param name="data">Data.</param>
        public static CombinedDateDetentionUpdateRequest FromJson(string data)
        {
            return JsonConvert.DeserializeObject<CombinedDateDetentionUpdateRequest>(data);
        }

        /// <summary>
        /// Raises the property changed event for the specified propertyNames.
        /// If null/not specified will raise for all properties on our instance.
        /// </summary>
        /// <param name="propertyName">Property names.</param>
        protected virtual void RaisePropertyChanged([CallerMemberName] string propertyName = null)
        {
            // The local copy keeps a concurrent unsubscribe from leaving a null delegate between
            // the check and the call.
            var handler = PropertyChanged;
            if (handler != null)
            {
                handler(this, new PropertyChangedEventArgs(propertyName));
            }
        }
    }
}
