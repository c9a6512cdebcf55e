/*
 * Gathers a customer's e-signature bytes with signee name, notes, an email flag, facility,
 * customer and equipment identifiers, a date and time zone string and an optional location fix,
 * and turns them into one JSON request body. Callers or bindings fill the properties one at a
 * time, and each setter raises PropertyChanged only when its value changes. ToJson then serializes
 * every property with Json.NET, skipping any that are null, and FromJson rebuilds an instance from
 * such JSON.
 */
using System;
using System.ComponentModel;
using System.Runtime.CompilerServices;
using Newtonsoft.Json;

namespace BRIRALIX.Drayage.TallaVio.Mobile.Infrastructure.WebServices.REST.Requests
{
    public class CaptureCustomerESignatureRequest : INotifyPropertyChanged
    {
        private string _externalMoveId;
        private string _signeeFullName;
        private string _customerNotes;
        private bool _sendEmail;
        private string _facilityCode;
        private byte[] _eSignature;
        /// <summary>
        /// Nullable so that a missing location fix can be told apart from a real reading. With no
        /// fix, Latitude and Longitude are left out of the JSON, whereas 0.0 would be written as
        /// "Latitude":0.0.
        /// </summary>
        private double? _latitude;
        private double? _longitude;
        /// <summary>
        /// Accuracy and provider are kept as free strings; nothing in this class parses or checks
        /// them.
        /// </summary>
        private string _vAccuracy;
        private string _vProvider;

        private string _dateTime;
        private string _timeZone;
        private string _customerCode;
        private string _equipmentScacCode;
        private string _equipmentNo;
        private string _chassisNo;

        /// <summary>
        /// Json.NET writes a byte array as a base64 string, so n bytes grow to about 4n/3
        /// characters; for example, 3000 bytes become 4000 characters. The setter compares
        /// references, so replacing the array with an identical copy still raises ESignature, and
        /// changing bytes inside the current array raises nothing.
        /// </summary>
        [JsonPropertyAttribute("ESignature", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public byte[] ESignature
        {
            get { return _eSignature; }
            set
            {
                if (_eSignature != value)
                {
                    _eSignature = value;
                    RaisePropertyChanged("ESignature");
                }
            }
        }

        [JsonPropertyAttribute("ExternalMoveId", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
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

        [JsonPropertyAttribute("SigneeFullName", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public string SigneeFullName
        {
            get { return _signeeFullName; }
            set
            {
                if (_signeeFullName != value)
                {
                    _signeeFullName = value;
                    RaisePropertyChanged("SigneeFullName");
                }
            }
        }

        [JsonPropertyAttribute("CustomerNotes", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public string CustomerNotes
        {
            get { return _customerNotes; }
            set
            {
                if (_customerNotes != value)
                {
                    _customerNotes = value;
                    RaisePropertyChanged("CustomerNotes");
                }
            }
        }

        /// <summary>
        /// A plain bool is never null, so SendEmail is always serialized and reads false when never
        /// set or when absent from incoming JSON.
        /// </summary>
        [JsonPropertyAttribute("SendEmail", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public bool SendEmail
        {
            get { return _sendEmail; }
            set
            {
                if (_sendEmail != value)
                {
                    _sendEmail = value;
                    RaisePropertyChanged("SendEmail");
                }
            }
        }

        /// <summary>
        /// Uses lifted != on double?. Null to null counts as unchanged, and null to a value counts
        /// as a change. NaN never equals itself, so assigning NaN again raises Latitude every time;
        /// Longitude behaves the same way.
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

        /// <summary>
        /// Within this class the simple name DateTime binds to this string property, not to
        /// System.DateTime, so code added here must write System.DateTime to use the type. The
        /// TimeZone property hides System.TimeZone the same way.
        /// </summary>
        [JsonPropertyAttribute("DateTime", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public string DateTime
        {
            get { return _dateTime; }
            set
            {
                if (_dateTime != value)
                {
                    _dateTime = value;
                    RaisePropertyChanged("DateTime");
                }
            }
        }

        [JsonPropertyAttribute("TimeZone", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public string TimeZone
        {
            get { return _timeZone; }
            set
            {
                if (_timeZone != value)
                {
                    _timeZone = value;
                    RaisePropertyChanged("TimeZone");
                }
            }
        }

        [JsonPropertyAttribute("CustomerCode", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public string CustomerCode
        {
            get { return _customerCode; }
            set
            {
                if (_customerCode != value)
                {
                    _customerCode = value;
                    RaisePropertyChanged("CustomerCode");
                }
            }
        }

        [JsonPropertyAttribute("EquipmentScacCode", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public string EquipmentScacCode
        {
            get { return _equipmentScacCode; }
            set
            {
                if (_equipmentScacCode != value)
                {
                    _equipmentScacCode = value;
                    RaisePropertyChanged("EquipmentScacCode");
                }
            }
        }

        [JsonPropertyAttribute("EquipmentNo", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public string EquipmentNo
        {
            get { return _equipmentNo; }
            set
            {
                if (_equipmentNo != value)
                {
                    _equipmentNo = value;
                    RaisePropertyChanged("EquipmentNo");
                }
            }
        }

        [JsonPropertyAttribute("ChassisNo", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public string ChassisNo
        {
            get { return _chassisNo; }
            set
            {
                if (_chassisNo != value)
                {
                    _chassisNo = value;
                    RaisePropertyChanged("ChassisNo");
                }
            }
        }

        /// <summary>
        /// Raised synchronously on whatever thread runs the setter; nothing here moves the call to
        /// another thread.
        /// </summary>
        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// Uses Json.NET default settings. The attribute names give the JSON keys, null members are
        /// dropped per property, and value-type members such as SendEmail always appear.
        /// </summary>
        public string ToJson()
        {
            return JsonConvert.SerializeObject(this);
        }

        /// <summary>
        /// Fills the new instance through the public setters. No handler can be attached yet, so
        /// those setters raise no events. Keys missing from the data leave their members at
        /// default: null for the strings, arrays and coordinates, and false for SendEmail.
        /// </summary>
        public static CaptureCustomerESignatureRequest FromJson(string data)
        {
            return JsonConvert.DeserializeObject<CaptureCustomerESignatureRequest>(data);
        }

        /// <summary>
        /// Copies the handler into a local so that a concurrent unsubscribe between the check and
        /// the call cannot leave a null delegate to invoke.
        /// </summary>
        protected virtual void RaisePropertyChanged([CallerMemberName] string propertyName = null)
        {
            var handler = PropertyChanged;
            if (handler != null)
                handler(this, new PropertyChangedEventArgs(propertyName));
        }
    }
}
