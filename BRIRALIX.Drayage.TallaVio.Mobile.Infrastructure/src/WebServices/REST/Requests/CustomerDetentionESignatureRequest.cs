/*
 * Holds a customer detention e-signature request and converts it to and from JSON with Json.NET.
 * The request carries the signature bytes, a refusal flag and reason, the signer's name and notes,
 * move, facility, customer and equipment codes, arrive and depart times, and the device's location
 * and time. Each setter compares the new value with the stored one and stores it only on a change.
 * It then raises PropertyChanged with the calling property's name through RaisePropertyChanged.
 * The JsonProperty attributes fix each JSON key to the property's name and drop null members,
 * while bool members are written every time. Nothing here checks that the fields agree with one
 * another.
 */
using System;
using Newtonsoft.Json;
using System.ComponentModel;
using System.Runtime.CompilerServices;


namespace BRIRALIX.Drayage.TallaVio.Mobile.Infrastructure.WebServices.REST.Requests
{
    public class CustomerDetentionESignatureRequest : INotifyPropertyChanged
    {
       private byte[] _eSignature;
       private string _externalMoveId;
       private string _facilityCode;
       private string _signeeFullName;
       private string _customerNotes;
       private bool _sendEmail;
       private double? _latitude;
       private double? _longitude;
       private string _vAccuracy;
       private string _vProvider;
       private string _dateTime;
       private string _timeZone;
       private string _customerCode;
       private string _equipmentScacCode;
       private string _equipmentNo;
       private string _chassisNo;
       private string _arriveTime;
       private string _departTime;
       private bool _refusedToSign;
       private string _refusalReason;
        
        /// <summary>
        /// The array is compared by reference. Assigning a new array with the same bytes raises the
        /// event, while changing bytes inside the current array raises nothing and is serialized as
        /// it stands. Json.NET writes a byte array as a base64 string.
        /// </summary>
        [JsonProperty("ESignature", NullValueHandling = NullValueHandling.Ignore)]
		public byte[] ESignature 
		{
            get { return _eSignature; }
            set 
            {
			    if (_eSignature != value) 
                {
				    _eSignature = value; 
				    RaisePropertyChanged(); 
			    }
            }
        }

        [JsonProperty("ExternalMoveId", NullValueHandling = NullValueHandling.Ignore)]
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

        [JsonProperty("FacilityCode", NullValueHandling = NullValueHandling.Ignore)]
		public string FacilityCode 
		{
            get { return _facilityCode; }
            set 
            {
			    if (_facilityCode != value) 
                {
				    _facilityCode = value; 
				    RaisePropertyChanged(); 
			    }
            }
        }

        [JsonProperty("SigneeFullName", NullValueHandling = NullValueHandling.Ignore)]
		public string SigneeFullName 
		{
            get { return _signeeFullName; }
            set 
            {
			    if (_signeeFullName != value) 
                {
				    _signeeFullName = value; 
				    RaisePropertyChanged(); 
			    }
            }
        }

        [JsonProperty("CustomerNotes", NullValueHandling = NullValueHandling.Ignore)]
		public string CustomerNotes 
		{
            get { return _customerNotes; }
            set 
            {
			    if (_customerNotes != value) 
                {
				    _customerNotes = value; 
				    RaisePropertyChanged(); 
			    }
            }
        }

        /// <summary>
        /// A bool is never null, so the Ignore setting has no effect here: false is serialized just
        /// like true. A JSON body without this key leaves the field at its default false after
        /// FromJson.
        /// </summary>
        [JsonProperty("SendEmail", NullValueHandling = NullValueHandling.Ignore)]
		public bool SendEmail 
		{
            get { return _sendEmail; }
            set 
            {
			    if (_sendEmail != value) 
                {
				    _sendEmail = value; 
				    RaisePropertyChanged(); 
			    }
            }
        }

        /// <summary>
        /// Latitude and Longitude are independent nullables. Either one can be null and left out of
        /// the JSON while the other is sent, because no setter requires both.
        /// </summary>
        [JsonProperty("Latitude", NullValueHandling = NullValueHandling.Ignore)]
		public double? Latitude 
		{
            get { return _latitude; }
            set 
            {
			    if (_latitude != value) 
                {
				    _latitude = value; 
				    RaisePropertyChanged(); 
			    }
            }
        }

        [JsonProperty("Longitude", NullValueHandling = NullValueHandling.Ignore)]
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

        [JsonProperty("VAccuracy", NullValueHandling = NullValueHandling.Ignore)]
		public string VAccuracy 
		{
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

        [JsonProperty("VProvider", NullValueHandling = NullValueHandling.Ignore)]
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
        /// This string property hides System.DateTime inside the class, and TimeZone hides
        /// System.TimeZone, so new code here must write System.DateTime to reach the type. The
        /// value is stored and sent as given, with no parsing or format check.
        /// </summary>
        [JsonProperty("DateTime", NullValueHandling = NullValueHandling.Ignore)]
		public string DateTime 
		{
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

        [JsonProperty("TimeZone", NullValueHandling = NullValueHandling.Ignore)]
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

        [JsonProperty("CustomerCode", NullValueHandling = NullValueHandling.Ignore)]
		public string CustomerCode 
		{
            get { return _customerCode; }
            set 
            {
			    if (_customerCode != value) 
                {
				    _customerCode = value; 
				    RaisePropertyChanged(); 
			    }
            }
        }

        [JsonProperty("EquipmentScacCode", NullValueHandling = NullValueHandling.Ignore)]
		public string EquipmentScacCode 
		{
            get { return _equipmentScacCode; }
            set 
            {
			    if (_equipmentScacCode != value) 
                {
				    _equipmentScacCode = value; 
				    RaisePropertyChanged(); 
			    }
            }
        }

        [JsonProperty("EquipmentNo", NullValueHandling = NullValueHandling.Ignore)]
		public string EquipmentNo 
		{
            get { return _equipmentNo; }
            set 
            {
			    if (_equipmentNo != value) 
                {
				    _equipmentNo = value; 
				    RaisePropertyChanged(); 
			    }
            }
        }

        [JsonProperty("ChassisNo", NullValueHandling = NullValueHandling.Ignore)]
		public string ChassisNo 
		{
            get { return _chassisNo; }
            set 
            {
			    if (_chassisNo != value) 
                {
				    _chassisNo = value; 
				    RaisePropertyChanged(); 
			    }
            }
        }

        /// <summary>
        /// Arrive and depart times are plain strings, so no order between them is checked. String
        /// != compares content, so assigning an equal string counts as no change and raises no
        /// event.
        /// </summary>
        [JsonProperty("ArriveTime", NullValueHandling = NullValueHandling.Ignore)]
		public string ArriveTime 
		{
            get { return _arriveTime; }
            set 
            {
			    if (_arriveTime != value) 
                {
				    _arriveTime = value; 
				    RaisePropertyChanged(); 
			    }
            }
        }

        [JsonProperty("DepartTime", NullValueHandling = NullValueHandling.Ignore)]
		public string DepartTime 
		{
            get { return _departTime; }
            set 
            {
			    if (_departTime != value) 
                {
				    _departTime = value; 
				    RaisePropertyChanged(); 
			    }
            }
        }

        /// <summary>
        /// Like SendEmail, this bool is always written. With RefusedToSign false the JSON still
        /// contains false, and a null RefusalReason leaves the reason key out.
        /// </summary>
        [JsonProperty("RefusedToSign", NullValueHandling = NullValueHandling.Ignore)]
		public bool RefusedToSign 
		{
            get { return _refusedToSign; }
            set 
            {
			    if (_refusedToSign != value) 
                {
				    _refusedToSign = value; 
				    RaisePropertyChanged(); 
			    }
            }
        }

        [JsonProperty("RefusalReason", NullValueHandling = NullValueHandling.Ignore)]
		public string RefusalReason 
		{
            get { return _refusalReason; }
            set 
            {
			    if (_refusalReason != value) 
                {
				    _refusalReason = value; 
				    RaisePropertyChanged(); 
			    }
            }
        }
        

        /// <summary>
        /// Raised only by setters that actually change a value; assigning an equal value raises
        /// nothing.
        /// </summary>
        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// Uses Json.NET's default settings, so only the key names and null handling on the
        /// JsonProperty attributes shape the output.
        /// </summary>
        public string ToJson() { return JsonConvert.SerializeObject(this); }
        /// <summary>
        /// Deserialization runs the public setters, and each one calls RaisePropertyChanged. The
        /// new instance has no subscribers yet, so no event reaches anyone.
        /// </summary>
        public static CustomerDetentionESignatureRequest FromJson(string data) { return JsonConvert.DeserializeObject<CustomerDetentionESignatureRequest>(data); }
        /// <summary>
        /// CallerMemberName supplies the calling member's name, so a call from the Latitude setter
        /// raises the event with "Latitude". The method is virtual, so a subclass can override how
        /// notifications are sent.
        /// </summary>
        protected virtual void RaisePropertyChanged([CallerMemberName] string propertyName = null) 
        { 
            // Reading the event into a local first means the null check and the invocation act on
            // one snapshot of the subscriber list.
            var handler = PropertyChanged;
            if (handler != null) 
            {
                handler(this, new PropertyChangedEventArgs(propertyName));
            }
        }
    }
}
