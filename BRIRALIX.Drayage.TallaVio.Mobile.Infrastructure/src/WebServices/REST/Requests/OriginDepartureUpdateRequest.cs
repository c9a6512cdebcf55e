using System.ComponentModel;
using System.Runtime.CompilerServices;
using Newtonsoft.Json;
using BRIRALIX.Drayage.TallaVio.Mobile.Entity;

namespace BRIRALIX.Drayage.TallaVio.Mobile.Infrastructure.WebServices.REST.Requests
{
    /// <summary>
    /// Origin depart update request body.
    /// </summary>
    public class OriginDepartureUpdateRequest : INotifyPropertyChanged
    {
        /// <summary>
        /// The backing fields start at their defaults. A request serialized before any setter runs
        /// sends MoveId 0 and Signature false, and leaves out every string and the dwell time.
        /// </summary>
        private int _moveId;
        private string _originDestinationIndicator;
        private string _arriveDepartIndicator;
        private string _activityDate;
        private string _activityTime;
        private string _activityTimeZone;
        private bool _signature;
        private string _lateReasonCode;
        private string _customerSignerName;
        private string _lateReasonDescription;
        private string _externalMoveId;
        private DwellTimeCalc _dwellTime;

        /// <summary>
        /// Gets or sets the MoveId for the Depart request.
        /// </summary>
        /// <value>The MoveId of the Depart request.</value>
        [JsonProperty(PropertyName = "MoveId", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public int MoveId
        {
            // NullValueHandling.Ignore has no effect on a non-nullable int, so MoveId is always
            // written, and it is written as 0 when never set.
            get { return _moveId; }
            set
            {
                // Assigning the value already held raises no event, so setting the same id again
                // stays silent.
                if (_moveId != value)
                {
                    _moveId = value;
                    RaisePropertyChanged();
                }
            }
        }

        /// <summary>
        /// Gets or sets the OriginDestinationIndicator for the Depart request.
        /// </summary>
        /// <value>The OriginDestinationIndicator of the Depart request.</value>
        [JsonProperty(PropertyName = "OriginDestinationIndicator", Required = Required.Default,
            NullValueHandling = NullValueHandling.Ignore)]
        public string OriginDestinationIndicator
        {
            get { return _originDestinationIndicator; }
            set
            {
                // Strings compare by value here, so assigning an equal string built elsewhere
                // raises nothing. Going from null to an empty string, or back, counts as a change
                // and raises the event.
                if (_originDestinationIndicator != value)
                {
                    _originDestinationIndicator = value;
                    RaisePropertyChanged();
                }
            }
        }

        /// <summary>
        /// Gets or sets the ArriveDepartIndicator for the Depart request.
        /// </summary>
        /// <value>The ArriveDepartIndicator of the Depart request.</value>
        [JsonProperty(PropertyName = "ArriveDepartIndicator", Required = Required.Default,
            NullValueHandling = NullValueHandling.Ignore)]
        public string ArriveDepartIndicator
        {
            get { return _arriveDepartIndicator; }
            set
            {
                if (_arriveDepartIndicator != value)
                {
                    _arriveDepartIndicator = value;
                    RaisePropertyChanged();
                }
            }
        }

        /// <summary>
        /// Gets or sets the ActivityDate for the Depart request.
        /// </summary>
        /// <value>The ActivityDate of the Depart request.</value>
        [JsonProperty(PropertyName = "ActivityDate", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public string ActivityDate
        {
            // Date, time and zone are kept as separate strings and sent as given. Their format is
            // neither parsed nor checked.
            get { return _activityDate; }
            set
            {
                if (_activityDate != value)
                {
                    _activityDate = value;
                    RaisePropertyChanged();
                }
            }
        }

        /// <summary>
        /// Gets or sets the ActivityTime for the Depart request.
        /// </summary>
        /// <value>The ActivityTime of the Depart request.</value>
        [JsonProperty(PropertyName = "ActivityTime", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public string ActivityTime
        {
            get { return _activityTime; }
            set
            {
                if (_activityTime != value)
                {
                    _activityTime = value;
                    RaisePropertyChanged();
                }
            }
        }

        /// <summary>
        /// Gets or sets the ActivityTimeZone for the Depart request.
        /// </summary>
        /// <value>The ActivityTimeZone of the Depart request.</value>
        [JsonProperty(PropertyName = "ActivityTimeZone", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public string ActivityTimeZone
        {
            get { return _activityTimeZone; }
            set
            {
                if (_activityTimeZone != value)
                {
                    _activityTimeZone = value;
                    RaisePropertyChanged();
                }
            }
        }

        /// <summary>
        /// Gets or sets the signature for the Depart request.
        /// </summary>
        /// <value>The signature of the Depart request.</value>
        [JsonProperty(PropertyName = "Signature", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public bool Signature
        {
            // A bool can never be null, so Signature is always in the JSON, and false is sent
            // rather than omitted.
            get { return _signature; }
            set
            {
                if (_signature != value)
                {
                    _signature = value;
                    RaisePropertyChanged();
                }
            }
        }

        /// <summary>
        /// Gets or sets the LateReasonCode for the Depart request.
        /// </summary>
        /// <value>The LateReasonCode of the Depart request.</value>
        [JsonProperty(PropertyName = "LateReasonCode", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public string LateReasonCode
        {
            get { return _lateReasonCode; }
            set
            {
                if (_lateReasonCode != value)
                {
                    _lateReasonCode = value;
                    RaisePropertyChanged();
                }
            }
        }

        /// <summary>
        /// Gets or sets the CustomerSignerName for the Depart request.
        /// </summary>
        /// <value>The CustomerSignerName of the Depart request.</value>
        [JsonProperty(PropertyName = "CustomerSignerName", Required = Required.Default,
            NullValueHandling = NullValueHandling.Ignore)]
        public string CustomerSignerName
        {
            get { return _customerSignerName; }
            set
            {
                if (_customerSignerName != value)
                {
                    _customerSignerName = value;
                    RaisePropertyChanged();
                }
            }
        }

        /// <summary>
        /// Gets or sets the LateReasonDescription for the Depart request.
        /// </summary>
        /// <value>The LateReasonDescription of the Depart request.</value>
        [JsonProperty(PropertyName = "LateReasonDescription", Required = Required.Default,
            NullValueHandling = NullValueHandling.Ignore)]
        public string LateReasonDescription
        {
            get { return _lateReasonDescription; }
            set
            {
                if (_lateReasonDescription != value)
                {
                    _lateReasonDescription = value;
                    RaisePropertyChanged();
                }
            }
        }

        /// <summary>
        /// Gets or sets the ExternalMoveId for the Depart request.
        /// </summary>
        /// <value>The ExternalMoveId of the Depart request.</value>
        [JsonProperty(PropertyName = "ExternalMoveId", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public string ExternalMoveId
        {
            get { return _externalMoveId; }
            set
            {
                if (_externalMoveId != value)
                {
                    _externalMoveId = value;
                    RaisePropertyChanged();
                }
            }
        }

        /// <summary>
        /// Gets or sets the dwell time in the Depart request.
        /// </summary>
        /// <value>The dwell time in the Depart request.</value>
        [JsonProperty(PropertyName = "DwellTime", Required = Required.Default,
            NullValueHandling = NullValueHandling.Ignore)]
        public DwellTimeCalc DwellTime
        {
            // When this is null, the whole DwellTime key is left out of the JSON.
            get { return _dwellTime; }
            set
            {
                // This compares by reference, not by content. A new DwellTimeCalc with the same
                // values still raises the event, and changing fields inside the current instance
                // raises nothing here.
                if (!ReferenceEquals(_dwellTime, value))
                {
                    _dwellTime = value;
                    RaisePropertyChanged();
                }
            }
        }


        /// <summary>
        /// The event is not serialized. Only the public properties, under their JsonProperty names,
        /// make up the body.
        /// </summary>
        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// To the json.
        /// </summary>
        /// <returns>The json.</returns>
        public string ToJson()
        {
            // Null strings and a null DwellTime are omitted, while MoveId and Signature are always
            // present.
            return JsonConvert.SerializeObject(this);
        }

        /// <summary>
        /// Froms the json.
        /// </summary>
        /// <returns>The json.</returns>
        /// <param name="data">Data.</param>
        public static OriginDepartureUpdateRequest FromJson(string data)
        {
            // Setters run during deserialization and raise PropertyChanged, but a new instance has
            // no subscribers yet, so nobody is notified. A JSON literal null yields a null result.
            return JsonConvert.DeserializeObject<OriginDepartureUpdateRequest>(data);
        }

        /// <summary>
        /// Raises the property changed event for the specified propertyNames.
        /// If null/not specified will raise for all properties on our instance.
        /// </summary>
        /// <param name="propertyName">Property names.</param>
        protected virtual void RaisePropertyChanged([CallerMemberName] string propertyName = null)
        {
            // Copying the delegate first means a subscriber removed on another thread between the
            // check and the call cannot cause a null invocation.
            var handler = PropertyChanged;
            if (handler != null)
            {
                // CallerMemberName supplies the calling property's name. An explicit null goes out
                // as a null PropertyName, which by convention means every property changed.
                handler(this, new PropertyChangedEventArgs(propertyName));
            }
        }
    }
}
