/*
 * Holds a print request body as observable properties and converts it to and from JSON with
 * Newtonsoft.Json. Each setter stores a new value only when it differs from the current one, then
 * raises PropertyChanged with the property's name. ToJson and FromJson serialize the whole object
 * and rebuild it from a string.
 */
using System;
using System.ComponentModel;
using System.Runtime.CompilerServices;
using Newtonsoft.Json;

namespace BRIRALIX.Drayage.TallaVio.Mobile.Infrastructure.WebServices.REST.Requests
{
    public class SendToKeyStonePrintRequest : INotifyPropertyChanged
    {
        /// <summary>
        /// This field is not nullable, so NullValueHandling.Ignore never drops it. An untouched
        /// instance serializes "DriverTerminalId": 0, and FromJson leaves it at 0 when the key is
        /// missing.
        /// </summary>
        private int driverTerminalId;
        private string unitNo;
        private string workOrderNo;
        private string action;
        private string documentType;

        [JsonProperty(PropertyName = "DriverTerminalId", Required = Required.Default,
            NullValueHandling = NullValueHandling.Ignore)]
        public int DriverTerminalId
        {
            get { return driverTerminalId; }
            set
            {
                // Plain int comparison: setting 12 twice in a row raises only one notification.
                if (driverTerminalId != value)
                {
                    driverTerminalId = value;
                    RaisePropertyChanged();
                }
            }
        }


        [JsonProperty(PropertyName = "UnitNo", Required = Required.Default,
            NullValueHandling = NullValueHandling.Ignore)]
        public string UnitNo
        {
            get { return unitNo; }
            set
            {
                if (unitNo != value)
                {
                    unitNo = value;
                    RaisePropertyChanged();
                }
            }
        }

       

        [JsonProperty(PropertyName = "WorkOrderNo", Required = Required.Default,
            NullValueHandling = NullValueHandling.Ignore)]
        public string WorkOrderNo
        {
            get { return workOrderNo; }
            set
            {
                if (workOrderNo != value)
                {
                    workOrderNo = value;
                    RaisePropertyChanged();
                }
            }
        }


        [JsonProperty(PropertyName = "Action", Required = Required.Default,
            NullValueHandling = NullValueHandling.Ignore)]
        public string Action
        {
            get { return action; }
            set
            {
                // Strings are compared by content, so setting null when the value is already null
                // raises nothing. A null Action is also left out of the ToJson output.
                if (action != value)
                {
                    action = value;
                    RaisePropertyChanged();
                }
            }
        }

        [JsonProperty(PropertyName = "DocumentType", Required = Required.Default,
            NullValueHandling = NullValueHandling.Ignore)]
        public string DocumentType
        {
            get { return documentType; }
            set
            {
                if (documentType != value)
                {
                    documentType = value;
                    RaisePropertyChanged();
                }
            }
        }
        public event PropertyChangedEventHandler PropertyChanged;
        public string ToJson()
        {
            // Serializes this instance directly, so each property is written under the name given
            // in its JsonProperty attribute.
            return JsonConvert.SerializeObject(this);
        }

        public static SendToKeyStonePrintRequest FromJson(string data)
        {
            return JsonConvert.DeserializeObject<SendToKeyStonePrintRequest>(data);
        }

        protected virtual void RaisePropertyChanged([CallerMemberName] string propertyName = null)
        {
            // The local copy guards against the event being cleared between the null check and the
            // call.
            var handler = PropertyChanged;
            if (handler != null)
            {
                handler(this, new PropertyChangedEventArgs(propertyName));
            }
        }
    }
}
