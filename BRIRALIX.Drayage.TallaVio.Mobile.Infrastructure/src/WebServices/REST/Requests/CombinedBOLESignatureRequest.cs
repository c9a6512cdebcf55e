/*
 * Bundles an arrival order update, a detention signature request and a departure order update into
 * one request body, with a single shared set of location and time fields. It converts that body to
 * and from JSON with Json.NET. Each property setter stores a new value only when it differs from
 * the current one. It then calls RaisePropertyChanged, which passes the property's name to any
 * PropertyChanged subscribers. Null members are left out of the serialized JSON, so a caller can
 * send only the parts it has filled in.
 */
using System;
using Newtonsoft.Json;
using System.ComponentModel;
using System.Runtime.CompilerServices;
using BRIRALIX.Drayage.TallaVio.Mobile.Entity;

namespace BRIRALIX.Drayage.TallaVio.Mobile.Infrastructure.WebServices.REST.Requests
{
    public class CombinedBOLESignatureRequest : INotifyPropertyChanged
    {
       private BEOrder _arriveUpdateDto;
       private RetailBOLESignatureRequest _detentionSignatureDto;
       private BEOrder _departUpdateDto;
       private double? _latitude;
       private double? _longitude;
       private string _vAccuracy;
       private string _vProvider;
       private string _dateTime;
       private string _timeZone;
        
        /// <summary>
        /// A nested object is written as a JSON object inside this one. Editing a field of the
        /// assigned BEOrder does not raise this class's PropertyChanged; only assigning a different
        /// instance does.
        /// </summary>
        [JsonProperty("ArriveUpdateDto", NullValueHandling = NullValueHandling.Ignore)]
		public BEOrder ArriveUpdateDto 
		{
            get { return _arriveUpdateDto; }
            set 
            {
			    if (_arriveUpdateDto != value) 
                {
				    _arriveUpdateDto = value; 
				    RaisePropertyChanged(); 
			    }
            }
        }

        /// <summary>
        /// RetailBOLESignatureRequest defines no == of its own, so this check compares references.
        /// Assigning a different instance with identical field values still raises the event.
        /// </summary>
        [JsonProperty("DetentionSignatureDto", NullValueHandling = NullValueHandling.Ignore)]
		public RetailBOLESignatureRequest DetentionSignatureDto 
		{
            get { return _detentionSignatureDto; }
            set 
            {
			    if (_detentionSignatureDto != value) 
                {
				    _detentionSignatureDto = value; 
				    RaisePropertyChanged(); 
			    }
            }
        }

        [JsonProperty("DepartUpdateDto", NullValueHandling = NullValueHandling.Ignore)]
		public BEOrder DepartUpdateDto 
		{
            get { return _departUpdateDto; }
            set 
            {
			    if (_departUpdateDto != value) 
                {
				    _departUpdateDto = value; 
				    RaisePropertyChanged(); 
			    }
            }
        }

        /// <summary>
        /// For nullable doubles, null equals null and never equals a number, so the first
        /// assignment or a clear raises the event. A NaN compares unequal to itself, so assigning
        /// NaN raises the event every time.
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
        /// Inside this class the simple name DateTime resolves to this string property rather than
        /// System.DateTime, and TimeZone works the same way. Code added here that needs those types
        /// must qualify them with System.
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
        

        public event PropertyChangedEventHandler PropertyChanged;

        public string ToJson() { return JsonConvert.SerializeObject(this); }
        /// <summary>
        /// Json.NET fills the new object through the public setters, so each one calls
        /// RaisePropertyChanged. A freshly created instance has no subscribers, so nothing is
        /// delivered.
        /// </summary>
        public static CombinedBOLESignatureRequest FromJson(string data) { return JsonConvert.DeserializeObject<CombinedBOLESignatureRequest>(data); }
        protected virtual void RaisePropertyChanged([CallerMemberName] string propertyName = null) 
        { 
            // The delegate is copied to a local first, so the null check and the call use the same
            // delegate even if a subscriber is removed on another thread in between.
            var handler = PropertyChanged;
            if (handler != null) 
            {
                handler(this, new PropertyChangedEventArgs(propertyName));
            }
        }
    }
}
