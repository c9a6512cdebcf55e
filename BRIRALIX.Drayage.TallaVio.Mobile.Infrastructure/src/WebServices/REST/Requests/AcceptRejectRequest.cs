/*
 * Holds the body of an accept/reject request: a list of BEAcceptReject items plus location, date,
 * timezone and operation values. Each property's setter stores the value and raises
 * PropertyChanged only when it differs from the value already held. ToJson and FromJson convert
 * the whole object with Newtonsoft.Json, using the names given in the JsonProperty attributes. The
 * class has no opt-in JsonObject attribute, so Newtonsoft's default applies and all public
 * properties are written, except null ones, which NullValueHandling.Ignore leaves out.
 */
using System.Collections.Generic;
using Newtonsoft.Json;
using System.ComponentModel;
using System.Runtime.CompilerServices;
using global::System.Collections.ObjectModel;

namespace BRIRALIX.Drayage.TallaVio.Mobile.Infrastructure.WebServices.REST.Requests
{
    public class AcceptRejectRequest : System.ComponentModel.INotifyPropertyChanged
    {
        private List<BEAcceptReject> _beAcceptReject;
        private double? _latitude;
        private double? _longitude;
        private string _pDate;
        private string _timezone;
        private string _vAccuracy;
        /// <summary>
        /// Backs Operation. Because it is a plain int it can never be null, so
        /// NullValueHandling.Ignore never drops it, and an unset value is written as 0.
        /// </summary>
        private int _vOperation;
        private string _vProvider;

        /// <summary>
        /// The JSON key is not the property name: the list is written and read as
        /// "BEAcceptRejectList", so FromJson fills this property only from that key.
        /// </summary>
        [JsonProperty("BEAcceptRejectList", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public List<BEAcceptReject> BEAcceptReject
        {
            get
            {
                return _beAcceptReject;
            }
            set
            {
                var currentValue = _beAcceptReject;
                var newValue = value;
                
                // Lists are compared by reference here. Adding or removing items in the current
                // list raises no PropertyChanged; only assigning a different list instance does.
                if (currentValue != newValue)
                {
                    _beAcceptReject = value;
                    RaisePropertyChanged("BEAcceptReject");
                }
            }
        }

        [JsonProperty("Latitude", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public double? Latitude
        {
            get
            {
                return _latitude;
            }
            set
            {
                var currentValue = _latitude;
                var newValue = value;
                
                // This is a lifted comparison on double?. Changing null to a number, or a number
                // to null, counts as a change, and setting an equal number raises nothing.
                if (currentValue != newValue)
                {
                    _latitude = value;
                    RaisePropertyChanged("Latitude");
                }
            }
        }

        [JsonProperty("Longitude", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public double? Longitude
        {
            get
            {
                return _longitude;
            }
            set
            {
                var currentValue = _longitude;
                var newValue = value;
                
                if (currentValue != newValue)
                {
                    _longitude = value;
                    RaisePropertyChanged("Longitude");
                }
            }
        }

        [JsonProperty("PDate", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public string PDate
        {
            get
            {
                return _pDate;
            }
            set
            {
                var currentValue = _pDate;
                var newValue = value;
                
                // String != compares contents, so assigning an equal string held in a different
                // instance raises no event. The text is stored as given, without parsing.
                if (currentValue != newValue)
                {
                    _pDate = value;
                    RaisePropertyChanged("PDate");
                }
            }
        }

        [JsonProperty("Timezone", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public string Timezone
        {
            get
            {
                return _timezone;
            }
            set
            {
                var currentValue = _timezone;
                var newValue = value;
                
                if (currentValue != newValue)
                {
                    _timezone = value;
                    RaisePropertyChanged("Timezone");
                }
            }
        }

        [JsonProperty("VAccuracy", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public string VAccuracy
        {
            get
            {
                return _vAccuracy;
            }
            set
            {
                var currentValue = _vAccuracy;
                var newValue = value;
                
                if (currentValue != newValue)
                {
                    _vAccuracy = value;
                    RaisePropertyChanged("VAccuracy");
                }
            }
        }

        [JsonProperty("VProvider", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public string VProvider
        {
            get
            {
                return _vProvider;
            }
            set
            {
                var currentValue = _vProvider;
                var newValue = value;
                
                if (currentValue != newValue)
                {
                    _vProvider = value;
                    RaisePropertyChanged("VProvider");
                }
            }
        }
        
        [JsonProperty("Operation", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public int Operation
        {
            get
            {
                return _vOperation;
            }
            set
            {
                var currentValue = _vOperation;
                var newValue = value;
                
                if (currentValue != newValue)
                {
                    _vOperation = value;
                    RaisePropertyChanged("Operation");
                }
            }
        }

        public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged;

        public string ToJson()
        {
            // The output uses the attribute names and skips null properties, while Operation is
            // always present.
            return Newtonsoft.Json.JsonConvert.SerializeObject(this);
        }

        public static AcceptRejectRequest FromJson(string data)
        {
            // Deserialization goes through the public setters. A fresh instance has no subscribers
            // yet, so no PropertyChanged handler runs while it is being filled.
            return Newtonsoft.Json.JsonConvert.DeserializeObject<AcceptRejectRequest>(data);
        }

        /// <summary>
        /// The setters pass the property name explicitly. CallerMemberName fills the name only when
        /// a caller leaves the argument out.
        /// </summary>
        protected virtual void RaisePropertyChanged([System.Runtime.CompilerServices.CallerMemberName] string propertyName = null)
        {
            // Copying the delegate to a local first means that a handler removed between the null
            // check and the call cannot cause a null reference.
            var handler = PropertyChanged;
            if (handler != null)
                handler(this, new System.ComponentModel.PropertyChangedEventArgs(propertyName));
        }
    }
}
