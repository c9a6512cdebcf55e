/*
 * Holds a retail bill of lading e-signature request and converts it to and from JSON through
 * Json.NET. It has the same members as CustomerDetentionESignatureRequest plus
 * OriginBillOfLadingContentManagerId. CombinedBOLESignatureRequest nests it as
 * DetentionSignatureDto. Every setter follows one rule: store the value and notify only when !=
 * reports a change. That means the equality of each field's type decides when PropertyChanged
 * fires: content for strings, value for bools and nullable doubles, reference for the byte array.
 */
using System;
using Newtonsoft.Json;
using System.ComponentModel;
using System.Runtime.CompilerServices;

namespace BRIRALIX.Drayage.TallaVio.Mobile.Infrastructure.WebServices.REST.Requests
{
    /// <summary>
    /// The class overrides neither Equals nor ==, so two instances with equal fields are still
    /// different objects. CombinedBOLESignatureRequest compares them by reference when its
    /// DetentionSignatureDto is replaced.
    /// </summary>
    public class RetailBOLESignatureRequest : INotifyPropertyChanged
    {
       private string _externalMoveId;
       private string _signeeFullName;
       private string _customerNotes;
       private bool _sendEmail;
       private string _facilityCode;
       private string _originBillOfLadingContentManagerId;
       private byte[] _eSignature;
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
        /// A null ExternalMoveId leaves the key out of the JSON, while an empty string is still
        /// written.
        /// </summary>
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
        /// NullValueHandling.Ignore cannot drop a bool, so SendEmail always appears in ToJson
        /// output. A missing key in FromJson input leaves it false.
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

        /// <summary>
        /// This member is the one that CustomerDetentionESignatureRequest lacks. Like the other
        /// strings, it is omitted from the JSON when null and sent unchanged otherwise.
        /// </summary>
        [JsonProperty("OriginBillOfLadingContentManagerId", NullValueHandling = NullValueHandling.Ignore)]
		public string OriginBillOfLadingContentManagerId 
		{
            get { return _originBillOfLadingContentManagerId; }
            set 
            {
			    if (_originBillOfLadingContentManagerId != value) 
                {
				    _originBillOfLadingContentManagerId = value; 
				    RaisePropertyChanged(); 
			    }
            }
        }

        /// <summary>
        /// This is again a reference comparison: a new array raises the event even with the same
        /// bytes, and in-place edits do not. Json.NET encodes the bytes as a base64 string in
        /// ToJson and decodes that string back in FromJson.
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

        /// <summary>
        /// Null is left out of the JSON, so a reading of 0 is still sent as 0 and stays distinct
        /// from having no reading.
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

        /// <summary>
        /// VAccuracy and VProvider are kept as strings, so the setter's check is an ordinal content
        /// comparison and no numeric parsing happens here.
        /// </summary>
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
        /// Within this class, DateTime and TimeZone name these string properties, hiding the System
        /// types of the same names.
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
        /// Stored as text exactly as provided. Nothing here checks that ArriveTime precedes
        /// DepartTime or that either one parses as a time.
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
        /// The refusal flag, RefusalReason and ESignature are set independently, and the class
        /// enforces no rule between them. All three travel in the same JSON object.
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
        /// Subscribers are called synchronously from the setter, on the thread doing the
        /// assignment.
        /// </summary>
        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// Serializes this instance with default Json.NET settings, letting the JsonProperty
        /// attributes choose the key names and omit null members.
        /// </summary>
        public string ToJson() { return JsonConvert.SerializeObject(this); }
        /// <summary>
        /// JSON keys are matched to the attribute names, which Json.NET by default also matches
        /// case-insensitively. Keys it cannot map are ignored, and a missing bool stays false.
        /// </summary>
        public static RetailBOLESignatureRequest FromJson(string data) { return JsonConvert.DeserializeObject<RetailBOLESignatureRequest>(data); }
        /// <summary>
        /// With CallerMemberName the setters need no argument: the compiler fills in the property
        /// name, for example "ChassisNo" from the ChassisNo setter.
        /// </summary>
        protected virtual void RaisePropertyChanged([CallerMemberName] string propertyName = null) 
        { 
            // Copying the delegate first keeps the null check and the call on one snapshot of the
            // subscribers.
            var handler = PropertyChanged;
            if (handler != null) 
            {
                handler(this, new PropertyChangedEventArgs(propertyName));
            }
        }
    }
}
